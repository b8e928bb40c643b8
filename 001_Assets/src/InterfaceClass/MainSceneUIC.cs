/*
 * Defines four kinds of main-menu entries, each built from an XmlNode and a vertical interval
 * passed to MainSceneItem, that choose an icon sprite from node attributes and may switch on the
 * vipLb marker. Three of them run a device-bound registration check that combines ObscuredPrefs
 * values, AppSettings.registrationCode and SystemInfo.deviceUniqueIdentifier. While the marker is
 * hidden or that check passes, a click loads a game scene or a child item list. Otherwise a senior
 * account sees a dialog and other users get a purchase container refreshed on the MusicManager
 * object. LinkItem3 bases its marker on isSeniorAccount alone, and a click on it offers a dialog
 * whose primary action opens a URL.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Text;
using CodeStage.AntiCheat.Storage;
using UnityEngine.SceneManagement;
using DG.Tweening;
using ZXing.QrCode.Internal;
using ZXing;
using System;
using ZXing.QrCode;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using ZXing.Common;
using UnityEngine.Events;

namespace InterfaceClass {
	/// <summary>
	/// MainScene中进入场景的项目图标.
	/// </summary>
	public class SecureSceneItem:MainSceneItem {
		/// <summary>
		/// 场景标识.
		/// </summary>
		public string SceneName;
		
		/// <summary>
		/// 如果满足付费条件则返回99.
		/// </summary>
		/// <returns>99，否则为-1.</returns>
		private int GetPaidCode() {
			// Returns 99 only when key P1 exists, the six characters of the registration code from
			// index 2 equal a six-character string built below, and Verify accepts. Any exception
			// is swallowed and gives -1, for example a code shorter than 8 characters, a P1 string
			// shorter than 4, or a device id shorter than 9.
			string text;
			try { 			
				if (ObscuredPrefs.HasKey("P1")) {
					text = AppSettings.registrationCode;
					string text2 = text.Substring(2, 6);
					// The characters are, in order: the lowercase device-id character at index 8,
					// the fourth character of P1, the uppercase device-id character at index 3,
					// the first and last characters of P2 as text, and the first lowercase
					// device-id character. With P2 = 4721 the middle pair is "41". With the
					// default 0 it is "00".
					string str = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("P1", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("P2", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt("P2", 0).ToString().Substring(ObscuredPrefs.GetInt("P2", 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
					// The equality is ordinal and case-sensitive, and Verify runs only after it
					// holds.
					if (text2 == str && ImageAdapt.RegistrationValidator.Verify("P4", text, ObscuredPrefs.GetString("P3", ""))) {
						return 99;
					}
				}
			} catch (Exception) {
			}
			return -1;
		}
		
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public virtual void HandleSceneAction() {
			// Because of the short-circuit, a hidden marker means the item opens without any
			// check, and GetPaidCode runs only for marked items.
			if (!base.vipLb.gameObject.activeInHierarchy || this.GetPaidCode() == 99) {
				AppSettings.StatusText = "";
				// The scene key is stored before LoadScene is requested; SceneName "3" gives
				// "GameScene3".
				GameManagerHelper.ScriptName = "GameScene" + this.SceneName;
				SceneManager.LoadScene(StringDecryptor.ReadText117C(""));
				return;
			}
			// A locked item opened by a senior account shows a dialog whose primary button opens
			// the terms panel instead of the scene.
			if (AppSettings.isSeniorAccount) {
				Dialog adjustPopUp = new Dialog(true);
				adjustPopUp.SetTitleAndLabels("高级账户！", "您已拥有高级账户权限！");
				adjustPopUp.EnableTitleAutoFit();
				adjustPopUp.AddPrimaryListener(new UnityAction(() => MainManager.mainManager.ShowTermsPanel()));
				return;
			}
			GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
		}
		
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public override void OnClick() {
			// Follows the same three branches as HandleSceneAction.
			if (!base.vipLb.gameObject.activeInHierarchy || this.GetPaidCode() == 99) {
				AppSettings.StatusText = "";
				GameManagerHelper.ScriptName = "GameScene" + this.SceneName;
				SceneManager.LoadScene(StringDecryptor.ReadText117C(""));
				return;
			}
			if (AppSettings.isSeniorAccount) {
				Dialog adjustPopUp = new Dialog(true);
				adjustPopUp.SetTitleAndLabels("高级账户！", "您已拥有高级账户权限！");
				adjustPopUp.EnableTitleAutoFit();
				adjustPopUp.AddPrimaryListener(new UnityAction(() => MainManager.mainManager.ShowTermsPanel()));
				return;
			}
			GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
		}
		
		/// <summary>
		/// The base constructor runs first, so iconImage and vipLb already exist here.
		/// </summary>
		public SecureSceneItem(XmlNode node, float verticalInterval) : base(node, verticalInterval) {
			if (node.Attributes[StringDecryptor.ReadText444("i2lj")] == null) {
				base.iconImage.sprite = MainManager.mainManager.itemBImage;
			} else {
				Sprite sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ReadText444("") + node.Attributes[StringDecryptor.ReadText444("i2lj")].Value);
				base.iconImage.sprite = sprite;
			}
			// The node must carry this attribute, because Value is read without a null test.
			this.SceneName = node.Attributes[StringDecryptor.ReadText444("iGNyaXB0")].Value;
			// The marker is shown only when the attribute exists, matches the compared value, and
			// the check fails. GetPaidCode is evaluated last.
			if (node.Attributes[StringDecryptor.ReadText444("jUlQ")] != null && node.Attributes[StringDecryptor.ReadText444("jUlQ")].Value == StringDecryptor.ReadText444("j3J1ZQ==") && this.GetPaidCode() != 99) {
				base.vipLb.gameObject.SetActive(true);
			}
		}
	}

	
	/// <summary>
	/// Menu entry that opens a nested list. An allowed click passes its own itemNode to
	/// LoadNodeItems instead of loading a scene.
	/// </summary>
	public class ReturnToMenuItem:MainSceneItem {
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public override void OnClick() {
			// 102 is this class's success value from its own GetPaidCode.
			if (!base.vipLb.gameObject.activeInHierarchy || this.GetPaidCode() == 102) {
				MainManager.mainManager.LoadNodeItems(this.itemNode);
				return;
			}
			if (AppSettings.isSeniorAccount) {
				Dialog adjustPopUp = new Dialog(true);
				adjustPopUp.SetTitleAndLabels("高级账户！", "您已拥有高级账户权限！");
				adjustPopUp.EnableTitleAutoFit();
				adjustPopUp.AddPrimaryListener(new UnityAction(() => MainManager.mainManager.ShowTermsPanel()));
				return;
			}
			GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
		}
		
		/// <summary>
		/// 如果满足付费条件则返回102.
		/// </summary>
		/// <returns>102，否则为-1.</returns>
		private int GetPaidCode() {
			// Same check as SecureSceneItem.GetPaidCode, but it reads P108, P110 and P109 and
			// returns 102. The name P110 is used both for the integer and as Verify's first
			// argument.
			string text;
			try {                                                   	
				if (ObscuredPrefs.HasKey("P108")) {
					text = AppSettings.registrationCode;
					string text2 = text.Substring(2, 6);
					string str = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("P108", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("P110", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt("P110", 0).ToString().Substring(ObscuredPrefs.GetInt("P110", 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
					if (text2 == str && ImageAdapt.RegistrationValidator.Verify("P110", text, ObscuredPrefs.GetString("P109", ""))) {
						return 102;
					}
				}
			} catch (Exception) {
			}
			return -1;
		}
		
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public virtual void HandleReturnAction() {
			// Follows the same branches as OnClick.
			if (!base.vipLb.gameObject.activeInHierarchy || this.GetPaidCode() == 102) {
				MainManager.mainManager.LoadNodeItems(this.itemNode);
				return;
			}
			if (AppSettings.isSeniorAccount) {
				Dialog adjustPopUp = new Dialog(true);
				adjustPopUp.SetTitleAndLabels("高级账户！", "您已拥有高级账户权限！");
				adjustPopUp.EnableTitleAutoFit();
				adjustPopUp.AddPrimaryListener(new UnityAction(() => MainManager.mainManager.ShowTermsPanel()));
				return;
			}
			GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
		}
		
		/// <summary>
		/// The marker test comes before the icon choice here.
		/// </summary>
		public ReturnToMenuItem(XmlNode node, float verticalInterval) : base(node, verticalInterval) {
			if (node.Attributes[StringDecryptor.ReadText313B("ZklQ")] != null && node.Attributes[StringDecryptor.ReadText313B("ZklQ")].Value == StringDecryptor.ReadText313B("ZHJ1ZQ==") && this.GetPaidCode() != 102) {
				base.vipLb.gameObject.SetActive(true);
			}
			// Without an icon attribute the default itemAImage is used and the constructor returns
			// early, so the 21color tint applies only to a custom icon.
			if (node.Attributes[StringDecryptor.ReadText313B("YGlj")] == null) {
				base.iconImage.sprite = MainManager.mainManager.itemAImage;
				return;
			}
			Sprite sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ReadText313B("") + node.Attributes[StringDecryptor.ReadText313B("YGlj")].Value);
			base.iconImage.sprite = sprite;
			if (node.Attributes["21color"] != null) {
				// The tint comes from a hex string in the node.
				base.iconImage.color = MarkupHelpers.ParseColorHexExt(node.Attributes["21color"].Value);
			}
		}
	}

	
	/// <summary>
	/// Scene entry like SecureSceneItem that also hands a display name and a file name to
	/// GameManagerHelper when it opens.
	/// </summary>
	public class PageSceneItem:MainSceneItem {
		/// <summary>
		/// 场景标识.
		/// </summary>
		public string SceneName;
		
		/// <summary>
		/// 方案名称.
		/// </summary>
		public string DisplayName;
		
		/// <summary>
		/// 文件名.
		/// </summary>
		public string CodePage;
		
		/// <summary>
		/// 如果满足付费条件则返回99.
		/// </summary>
		/// <returns>'c'，否则为'3'.</returns>
		private char GetPaidFlag() {
			// Same check pattern on keys P112, P114, P115 and P116. It returns the character 'c'
			// on success and '3' otherwise, including after any swallowed exception.
			string text;
			try { 			
				if (ObscuredPrefs.HasKey("P112")) {
					text = AppSettings.registrationCode;
					string text2 = text.Substring(2, 6);
					string str = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("P112", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("P114", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt("P114", 0).ToString().Substring(ObscuredPrefs.GetInt("P114", 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
					if (text2 == str && ImageAdapt.RegistrationValidator.Verify("P116", text, ObscuredPrefs.GetString("P115", ""))) {
						return '\u0063';
					}
				}
			} catch (Exception) {
			}
			return '\u0033';
		}
		
		public PageSceneItem(XmlNode node, float verticalInterval) : base(node, verticalInterval) {
			// With no icon attribute the shared itemBImage is used.
			if (node.Attributes[StringDecryptor.ReadText216B("y2lj")] == null) {
				base.iconImage.sprite = MainManager.mainManager.itemBImage;
			} else {
				Sprite sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ReadText216B("") + node.Attributes[StringDecryptor.ReadText216B("y2lj")].Value);
				base.iconImage.sprite = sprite;
			}
			this.SceneName = node.Attributes[StringDecryptor.ReadText216B("yGNyaXB0")].Value;
			// DisplayName and CodePage stay null when their attributes are absent.
			if (node.Attributes[StringDecryptor.ReadText216B("w21s")] != null) {
				this.DisplayName = node.Attributes[StringDecryptor.ReadText216B("w21s")].Value;
			}
			if (node.Attributes[StringDecryptor.ReadText216B("y2FnZQ==")] != null) {
				this.CodePage = node.Attributes[StringDecryptor.ReadText216B("y2FnZQ==")].Value;
			}
			// The marker is shown only when the attribute matches and the check does not return
			// 'c'.
			if (node.Attributes[StringDecryptor.ReadText216B("zUlQ")] != null && node.Attributes[StringDecryptor.ReadText216B("zUlQ")].Value == StringDecryptor.ReadText216B("z3J1ZQ==") && this.GetPaidFlag() != '\u0063') {
				base.vipLb.gameObject.SetActive(true);
			}
		}
		
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public virtual void HandleScenePageAction() {
			// All three static fields are set before LoadScene is requested, and null values are
			// passed on as they are.
			if (!base.vipLb.gameObject.activeInHierarchy || this.GetPaidFlag() == '\u0063') {
				AppSettings.StatusText = "";
				GameManagerHelper.ScriptName = "GameScene" + this.SceneName;
				GameManagerHelper.CurrentName = this.DisplayName;
				GameManagerHelper.codePage = this.CodePage;
				SceneManager.LoadScene(StringDecryptor.ReadText325B(""));
				return;
			}
			if (AppSettings.isSeniorAccount) {
				Dialog adjustPopUp = new Dialog(true);
				adjustPopUp.SetTitleAndLabels("高级账户！", "您已拥有高级账户权限！");
				adjustPopUp.EnableTitleAutoFit();
				adjustPopUp.AddPrimaryListener(new UnityAction(() => MainManager.mainManager.ShowTermsPanel()));
				return;
			}
			GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
		}
		
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public override void OnClick() {
			// Follows the same branches as HandleScenePageAction.
			if (!base.vipLb.gameObject.activeInHierarchy || this.GetPaidFlag() == '\u0063') {
				AppSettings.StatusText = "";
				GameManagerHelper.ScriptName = "GameScene" + this.SceneName;
				GameManagerHelper.CurrentName = this.DisplayName;
				GameManagerHelper.codePage = this.CodePage;
				SceneManager.LoadScene(StringDecryptor.ReadText325B(""));
				return;
			}
			if (AppSettings.isSeniorAccount) {
				Dialog adjustPopUp = new Dialog(true);
				adjustPopUp.SetTitleAndLabels("高级账户！", "您已拥有高级账户权限！");
				adjustPopUp.EnableTitleAutoFit();
				adjustPopUp.AddPrimaryListener(new UnityAction(() => MainManager.mainManager.ShowTermsPanel()));
				return;
			}
			GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
		}
	}

	
	/// <summary>
	/// Link entry whose marker depends only on isSeniorAccount. Clicks are never gated by the
	/// marker.
	/// </summary>
	public class LinkItem3:MainSceneItem {
		public LinkItem3(XmlNode node, float verticalInterval) : base(node, verticalInterval) {
			if (node.Attributes[StringDecryptor.ReadText183("4UlQ")] != null && node.Attributes[StringDecryptor.ReadText183("4UlQ")].Value == StringDecryptor.ReadText183("43J1ZQ==") && !AppSettings.isSeniorAccount) {
				base.vipLb.gameObject.SetActive(true);
			}
			// Without an icon attribute the default itemBImage is used and the constructor stops
			// there.
			if (node.Attributes[StringDecryptor.ReadText183("52lj")] == null) {
				base.iconImage.sprite = MainManager.mainManager.itemBImage;
				return;
			}
			Sprite sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ReadText183("") + node.Attributes[StringDecryptor.ReadText183("52lj")].Value);
			base.iconImage.sprite = sprite;
		}
		
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public virtual void HandleLinkAction() {
			// Builds a dialog with a fixed title and two decoded labels. The URL is decoded and
			// opened only when the primary button's listener fires.
			Dialog adjustPopUp = new Dialog(true);
			adjustPopUp.SetLabelsByOrder("官方网站", StringDecryptor.ReadText256("SYmN5b6AQXBw"), StringDecryptor.ReadText256("SY+W5raI"));
			adjustPopUp.EnableTitleAutoFit();
			adjustPopUp.AddPrimaryListener(new UnityAction(() => Application.OpenURL(StringDecryptor.ReadText325C(""))));
		}
		
		/// <summary>
		/// 点击功能的实现.
		/// </summary>
		public override void OnClick() {
			// Builds the same dialog as HandleLinkAction.
			Dialog adjustPopUp = new Dialog(true);
			adjustPopUp.SetLabelsByOrder("官方网站", StringDecryptor.ReadText256("SYmN5b6AQXBw"), StringDecryptor.ReadText256("SY+W5raI"));
			adjustPopUp.EnableTitleAutoFit();
			adjustPopUp.AddPrimaryListener(new UnityAction(() => Application.OpenURL(StringDecryptor.ReadText325C(""))));
		}
	}
}
