/*
 * Runs a Unity input screen for a flanged section: UiItem fields hold sizes, reinforcement areas
 * and material picks, which BuildInput turns into a CalcInput3 for a BasicClass calculation. Start
 * builds the fields from an asset keyed by nodeId, hides custom-material fields, restores values
 * from XML or defaults, and attaches the picker and settings handlers. RecalculateResult animates
 * a short summary; ToggleMode, gated by IsRegistered, switches to the full output. SaveState
 * writes each item as one XML element, and LoadSavedState reads them back by position and
 * re-applies visibility. Mode, typeStr, spriteStr and selectedItems go through small getter and
 * setter methods over private fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager45 : UnityEngine.MonoBehaviour, InterfaceClass.ISaveable2, InterfaceClass.ISaveable, InterfaceClass.IResettable, InterfaceClass.IModeSwitchable, InterfaceClass.IClickable, InterfaceClass.IPersistable
{
	public string typeStr
	{
		get
		{
			return this.GetTypeText();
		}
		set
		{
			this.SetTypeText(value);
		}
	}

	public string spriteStr
	{
		get
		{
			return this.GetSpriteText();
		}
		set
		{
			this.SetSpriteText(value);
		}
	}

	public List<GameObject> selectedItems
	{
		get
		{
			return this.GetSelectedItems();
		}
		set
		{
			this.SetSelectedItems(value);
		}
	}

	/// <summary>
	/// Mode is backed by viewMode through GetMode and SetMode; ToggleMode and the back action
	/// branch on it.
	/// </summary>
	public InterfaceClass.ViewMode Mode
	{
		get
		{
			return this.GetMode();
		}
		set
		{
			this.SetMode(value);
		}
	}

	private void Start()
	{
		Umeng.Analytics.bgu(StringDecryptor.cag("zTU="));
		// nodeId keys this screen's scene asset, settings asset, saved file names and
		// MainManager.nodeID on exit.
		this.nodeId = StringDecryptor.cag("zTU=");
		Transform transform = GameObject.Find(StringDecryptor.cag("")).transform;
		this.outputText = transform.Find(StringDecryptor.cag("")).GetComponent<Text>();
		// Indexes used below depend on this asset's field order: 2–9 numbers, 12/16/19 pickers,
		// 13–15/17–18/20 custom values.
		this.items = InterfaceClass.SceneBuilder.BuildSceneFromAsset(StringDecryptor.cag("oW1scy8=") + this.nodeId, this);
		this.items[4].SetTitleText(StringDecryptor.cag(""));
		this.items[5].SetTitleText(StringDecryptor.cag(""));
		this.items[7].SetTitleText(StringDecryptor.cag(""));
		this.items[9].SetTitleText(StringDecryptor.cag(""));
		// Custom-value fields start hidden because LoadDefaultValues never calls the visibility
		// handlers; its preset indexes 3 and 2 are neither 14 nor 4.
		this.items[13].SetActive(false);
		this.items[14].SetActive(false);
		this.items[15].SetActive(false);
		this.items[17].SetActive(false);
		this.items[18].SetActive(false);
		this.items[20].SetActive(false);
		// Loading happens before the picker listeners exist, so LoadSavedState calls the
		// visibility handlers directly after restoring a file.
		this.LoadSavedState(AppSettings.StatusText);
		this.items[12].AddIndexChangedListener(new UnityAction<int>(this.OnConcreteGradeChanged));
		this.items[16].AddIndexChangedListener(new UnityAction<int>(this.OnTensionSteelGradeChanged));
		this.items[19].AddIndexChangedListener(new UnityAction<int>(this.OnCompressionSteelGradeChanged));
		// Popup entries are positional: 0 unit labels, 1 decimal places, 2 safety factor, 3 leave
		// dialog, 4 copy result.
		this.popItems = InterfaceClass.PopContainerBuilder.LoadItems(StringDecryptor.cag("oW1scy8=") + this.nodeId);
		this.popItems[0].setElement(AppSettings.isShowUnit);
		this.popItems[0].addListener(new UnityAction<bool>(this.OnShowUnitChanged));
		this.popItems[1].setElement(AppSettings.Decimal.ToString());
		this.popItems[1].addListener(new UnityAction<string>(this.OnDecimalChanged));
		// An exact 1f shows a fixed text instead of the float's own string form.
		if (AppSettings.SafetyFactor == 1f)
		{
			this.popItems[2].setElement(StringDecryptor.cag("yC4w"));
		}
		else
		{
			this.popItems[2].setElement(AppSettings.SafetyFactor.ToString());
		}
		this.popItems[2].addListener(new UnityAction<string>(this.OnSafetyFactorChanged));
		this.popItems[3].addListener(new UnityAction(this.ShowLeaveDialog));
		this.popItems[4].addListener(new UnityAction(this.CopyResult));
	}

	public void RecalculateResult()
	{
		string result = "";
		bool flag;
		// BuildInput always returns an input; a parse failure only clears flag, and the failing
		// fields stay zero.
		this.calculator = this.BuildInput(out flag);
		if (!flag)
		{
			new InterfaceClass.ToastMessage(StringDecryptor.cai(""), true);
		}
		this.calculator.calculation();
		// The calculation runs either way, but the summary is replaced only when every field
		// parsed, leaving the previous text after an error toast.
		if (!flag) return;
		result = InterfaceClass.Helpers.JoinWithSeparator(this.calculator.simpleResultOutput());
		// Emptying the text first lets DOText type the summary in from nothing over one second,
		// rich text on, no scrambling.
		this.outputText.text = "";
		this.outputText.DOText(result.ToString(), 1f, true, ScrambleMode.None, null);
	}

	/// <summary>
	/// Same behaviour as OnPrimaryAction: leave the screen from input mode, otherwise switch back
	/// to input.
	/// </summary>
	public void OnPrimaryActionAlt()
	{
		if (this.Mode == InterfaceClass.ViewMode.InputData)
		{
			MainManager.nodeID = this.nodeId;
			SceneManager.LoadScene(StringDecryptor.cah(""));
			return;
		}
		this.ToggleMode();
	}

	public void ResetState()
	{
	}
	/// <summary>
	/// These explicit interface members forward to ResetState, RecalculateResult, OnPrimaryAction,
	/// ToggleMode and SaveState.
	/// </summary>
	void InterfaceClass.RefreshComponent.OnSceneBuilt() { this.ResetState(); }
	void InterfaceClass.RefreshComponent.OnCalculateClicked() { this.RecalculateResult(); }
	void InterfaceClass.ClickRelay.OnBackButtonClicked() { this.OnPrimaryAction(); }
	void InterfaceClass.SpriteButton.OnToggleViewClicked() { this.ToggleMode(); }
	void InterfaceClass.FileSaveTarget.SaveFileAs(string n) { this.SaveState(n); }

	public void SaveState(string name)
	{
		XmlDocument xmlDocument = new XmlDocument();
		// ToFileTime gives 100-nanosecond ticks since 1601 UTC; it is used in the file name and as
		// a date attribute, so each save makes a separate file.
		string text = DateTime.Now.ToFileTime().ToString();
		string xmlFileName = Application.persistentDataPath + StringDecryptor.caq("") + this.nodeId + StringDecryptor.caq("Yg==") + text + StringDecryptor.caq("YnhtbA==");
		XmlElement xmlElement = xmlDocument.CreateElement(StringDecryptor.caq("H2F2ZUZpbGU="));
		// An empty name falls back to typeText for the name attribute.
		if (name != "")
		{
			xmlElement.SetAttribute(StringDecryptor.caq(""), name);
		}
		else
		{
			xmlElement.SetAttribute(StringDecryptor.caq(""), this.typeText);
		}
		xmlElement.SetAttribute(StringDecryptor.caq(""), this.nodeId);
		xmlElement.SetAttribute(StringDecryptor.caq(""), this.typeText);
		xmlElement.SetAttribute(StringDecryptor.caq("H3ByaXRlU3Ry"), this.spriteText);
		xmlElement.SetAttribute(StringDecryptor.caq("CGF0ZQ=="), text);
		xmlDocument.AppendChild(xmlElement);
		foreach (InterfaceClass.UiItem item in this.items)
		{
			// Items are written in array order, one element each; LoadSavedState depends on that
			// order to match elements to items.
			XmlElement el = xmlDocument.CreateElement(StringDecryptor.caq(""));
			xmlElement.AppendChild(item.SaveToXml(el));
		}
		xmlDocument.Save(xmlFileName);
		new InterfaceClass.ToastMessage(StringDecryptor.caq(""), false);
	}

	public void SaveStateWithName(string name)
	{
		this.SaveState(name);
	}

	private Algorithm.BasicClass BuildInput(out bool isSuccess)
	{
		isSuccess = true;
		Algorithm.CalcInput3 input = new Algorithm.CalcInput3();
		// Eight numeric fields are parsed in sequence; each failure clears isSuccess without
		// stopping, so later fields are still filled.
		if (!double.TryParse(this.items[2].value, out input.b))
		{
			isSuccess = false;
		}
		if (!double.TryParse(this.items[3].value, out input.h))
		{
			isSuccess = false;
		}
		if (!double.TryParse(this.items[4].value, out input.FlangeWidth))
		{
			isSuccess = false;
		}
		if (!double.TryParse(this.items[5].value, out input.FlangeThickness))
		{
			isSuccess = false;
		}
		if (!double.TryParse(this.items[6].value, out input.a_s))
		{
			isSuccess = false;
		}
		if (!double.TryParse(this.items[7].value, out input.a_sPrime))
		{
			isSuccess = false;
		}
		if (!double.TryParse(this.items[8].value, out input.As))
		{
			isSuccess = false;
		}
		if (!double.TryParse(this.items[9].value, out input.AsPrime))
		{
			isSuccess = false;
		}
		// Options are built from the picker index; only when the picker text equals a fixed
		// decrypted string are the three custom values read.
		input.ConcreteOptions = new Algorithm.SecondaryOptions(this.items[12].selectedIndex);
		if (this.items[12].value == StringDecryptor.caj(""))
		{
			if (!double.TryParse(this.items[13].value, out input.ConcreteOptions.fc))
			{
				isSuccess = false;
			}
			if (!double.TryParse(this.items[14].value, out input.ConcreteOptions.ft))
			{
				isSuccess = false;
			}
			if (!double.TryParse(this.items[15].value, out input.ConcreteOptions.Ec))
			{
				isSuccess = false;
			}
			// bpe is called after fc, ft and Ec are assigned so it works from the custom values
			// just parsed.
			input.ConcreteOptions.bpe();
		}
		// For tension steel the custom case parses both fy and Es from fields 17 and 18.
		input.TensionSteelOptions = new Algorithm.ExtraOptions(this.items[16].selectedIndex);
		if (this.items[16].value == StringDecryptor.caj(""))
		{
			if (!double.TryParse(this.items[17].value, out input.TensionSteelOptions.fy))
			{
				isSuccess = false;
			}
			if (!double.TryParse(this.items[18].value, out input.TensionSteelOptions.Es))
			{
				isSuccess = false;
			}
		}
		input.CompressionSteelOptions = new Algorithm.ExtraOptions(this.items[19].selectedIndex);
		// Because && short-circuits, field 20 is parsed only when the compression picker matches
		// the custom choice.
		if (this.items[19].value == StringDecryptor.caj("") && !double.TryParse(this.items[20].value, out input.CompressionSteelOptions.fy))
		{
			isSuccess = false;
		}
		return input;
	}

	/// <summary>
	/// Index 14 shows fields 13–15 read as fc, ft and Ec; any other index hides them.
	/// </summary>
	private void OnConcreteGradeChanged(int index)
	{
		if (index == 14)
		{
			this.items[13].SetActive(true);
			this.items[14].SetActive(true);
			this.items[15].SetActive(true);
			return;
		}
		this.items[13].SetActive(false);
		this.items[14].SetActive(false);
		this.items[15].SetActive(false);
	}

	/// <summary>
	/// Index 4 shows fields 17 and 18; any other index hides both.
	/// </summary>
	private void OnTensionSteelGradeChanged(int index)
	{
		if (index == 4)
		{
			this.items[17].SetActive(true);
			this.items[18].SetActive(true);
			return;
		}
		this.items[17].SetActive(false);
		this.items[18].SetActive(false);
	}

	/// <summary>
	/// Index 4 shows field 20; any other index hides it.
	/// </summary>
	private void OnCompressionSteelGradeChanged(int index)
	{
		if (index == 4)
		{
			this.items[20].SetActive(true);
			return;
		}
		this.items[20].SetActive(false);
	}

	/// <summary>
	/// Applies the unit-label choice to every item and stores it for later screens.
	/// </summary>
	private void OnShowUnitChanged(bool value)
	{
		AppSettings.isShowUnit = value;
		foreach (InterfaceClass.UiItem item in this.items)
		{
			item.SetUnitLabelVisible(value);
		}
		new InterfaceClass.ToastMessage(StringDecryptor.cal(""), false);
	}

	private void OnDecimalChanged(string value)
	{
		int num;
		// Non-integer text is ignored without a toast, leaving the typed text in place.
		if (int.TryParse(value, out num))
		{
			// Bounds are inclusive: "0" through "10" are stored; "11" shows an error and the field
			// is reset to the stored value.
			if (num >= 0 && num <= 10)
			{
				AppSettings.Decimal = num;
				new InterfaceClass.ToastMessage(StringDecryptor.cam("") + num + StringDecryptor.cam(""), false);
				return;
			}
			new InterfaceClass.ToastMessage(StringDecryptor.cam(""), true);
			this.popItems[1].setElement(AppSettings.Decimal.ToString());
		}
	}

	private void OnSafetyFactorChanged(string value)
	{
		if (float.TryParse(value, out float num))
		{
			// Only positive factors are accepted; "0" or a negative value shows an error and
			// restores the previous factor in the field.
			if (num > 0f)
			{
				AppSettings.SafetyFactor = num;
				new InterfaceClass.ToastMessage(StringDecryptor.can("eruT5p6E6YeN6KaB5oCn57O75pWwzrNv6K6+572u5oiQ5YqfCs6zb+S4gOiIrOWPluWAvO+8mjAuOeOAgTEuMOOAgTEuMQ=="), false);
				return;
			}
			new InterfaceClass.ToastMessage(StringDecryptor.can("eruT5p6E6YeN6KaB5oCn57O75pWw5bqU5aSn5LqOMA=="), true);
			this.popItems[2].setElement(AppSettings.SafetyFactor.ToString());
		}
	}

	private void ShowLeaveDialog()
	{
		// Scene change happens only from the dialog's secondary button, after the static
		// GameManagerHelper fields are set for the next scene to read.
		InterfaceClass.Dialog dialog = new InterfaceClass.Dialog(StringDecryptor.cao("uaGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
		dialog.AddSecondaryListener(delegate
		{
			GameManagerHelper.ScriptName = StringDecryptor.caf("");
			GameManagerHelper.CurrentName = StringDecryptor.caf("OjExMw==");
			GameManagerHelper.codePage = StringDecryptor.caf("OjE1");
			SceneManager.LoadScene(StringDecryptor.caf(""));
		});
	}

	private void CopyResult()
	{
		// Copying needs registration and the big result view, since the copied Text is filled only
		// by ToggleMode.
		if (this.IsRegistered())
		{
			if (this.Mode == InterfaceClass.ViewMode.BigResultOutput)
			{
				GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.cap("")).transform.Find(StringDecryptor.cap("")).GetComponent<Text>().text;
				new InterfaceClass.ToastMessage(StringDecryptor.cap(""), false);
				return;
			}
			new InterfaceClass.ToastMessage(StringDecryptor.cap(""), true);
			return;
		}
		else
		{
			// Unregistered users with isSeniorAccount get a dialog that opens the terms panel;
			// everyone else sees the purchase container.
			if (AppSettings.isSeniorAccount)
			{
				InterfaceClass.Dialog dialog = new InterfaceClass.Dialog(true);
				dialog.SetTitleAndLabels(StringDecryptor.cap(""), StringDecryptor.cap(""));
				dialog.EnableTitleAutoFit();
				dialog.AddPrimaryListener(delegate
				{
					MainManager.mainManager.ShowTermsPanel();
				});
				return;
			}
			GameObject.Find(StringDecryptor.cap("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
			return;
		}
	}

	private void LoadDefaultValues()
	{
		// Numeric fields take a fresh CalcInput3's values; each picker gets an index and its
		// matching text together.
		Algorithm.CalcInput3 input = new Algorithm.CalcInput3();
		this.items[2].value = input.b.ToString();
		this.items[3].value = input.h.ToString();
		this.items[4].value = input.FlangeWidth.ToString();
		this.items[5].value = input.FlangeThickness.ToString();
		this.items[6].value = input.a_s.ToString();
		this.items[7].value = input.a_sPrime.ToString();
		this.items[8].value = input.As.ToString();
		this.items[9].value = input.AsPrime.ToString();
		this.items[12].selectedIndex = 3;
		this.items[12].value = StringDecryptor.cas("eDMw");
		this.items[13].value = input.fc.ToString();
		this.items[14].value = input.ft.ToString();
		this.items[15].value = input.Ec.ToString();
		this.items[16].selectedIndex = 2;
		this.items[16].value = StringDecryptor.cas("c1JCNDAw");
		this.items[17].value = input.fy1.ToString();
		this.items[18].value = input.Es1.ToString();
		this.items[19].selectedIndex = 2;
		this.items[19].value = StringDecryptor.cas("c1JCNDAw");
		this.items[20].value = input.fy2.ToString();
	}

	public void LoadSavedState(string fileName)
	{
		// An empty name applies defaults and shows no toast.
		if (fileName == "")
		{
			this.LoadDefaultValues();
			return;
		}
		XmlDocument xmlDocument = new XmlDocument();
		// No resolver means external resources referenced from the file are not fetched.
		xmlDocument.XmlResolver = null;
		string filename = Application.persistentDataPath + StringDecryptor.car("") + fileName;
		xmlDocument.Load(filename);
		// A root element with another name makes SelectSingleNode return null, and the ChildNodes
		// access then throws.
		XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecryptor.car("cGF2ZUZpbGU=")).ChildNodes;
		int count = childNodes.Count;
		// Child i is applied to items[i]; with fewer children the rest keep their current values.
		for (int i = 0; i < count; i++)
		{
			this.items[i].ApplyXmlValue(childNodes[i]);
		}
		// Visibility is recomputed from the restored selections because the listeners are not yet
		// attached when Start loads.
		this.OnConcreteGradeChanged(this.items[12].selectedIndex);
		this.OnTensionSteelGradeChanged(this.items[16].selectedIndex);
		this.OnCompressionSteelGradeChanged(this.items[19].selectedIndex);
		new InterfaceClass.ToastMessage(StringDecryptor.car(""), false);
	}

	public void LoadSavedFile(string fileName)
	{
		this.LoadSavedState(fileName);
	}

	private bool IsRegistered()
	{
		try
		{
			if (ObscuredPrefs.HasKey(StringDecryptor.cat("3GN0aXZhdGlvbkNvZGU=")))
			{
				string supplemental = AppSettings.registrationCode;
				// Characters 2–7 of the registration code must equal six single characters built
				// in order from the device id, a stored string and two stored ints.
				// RegistrationValidator.Verify must also pass. Any exception, such as a too-short
				// string, ends in false.
				if (supplemental.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecryptor.cat("xGVhcg=="), "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecryptor.cat("zmVjb25k"), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.cat("0G9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.cat("0G9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1) && ImageAdapt.RegistrationValidator.Verify(StringDecryptor.cat("rDU4NDU5OTd8MTI2fDI5NHwzMjh8NHwxNDA0Njc3MQ=="), supplemental, ObscuredPrefs.GetString(StringDecryptor.cat("3GN0aXZhdGlvbkNvZGU="), "")))
				{
					return true;
				}
			}
		}
		catch (Exception)
		{
		}
		return false;
	}

	public void ClearState()
	{
	}

	/// <summary>
	/// Same steps as RecalculateResult; ToggleMode calls this one, so both should change together.
	/// </summary>
	public void UpdateResult()
	{
		string result = "";
		bool flag;
		this.calculator = this.BuildInput(out flag);
		if (!flag)
		{
			new InterfaceClass.ToastMessage(StringDecryptor.cai(""), true);
		}
		this.calculator.calculation();
		if (!flag) return;
		result = InterfaceClass.Helpers.JoinWithSeparator(this.calculator.simpleResultOutput());
		this.outputText.text = "";
		this.outputText.DOText(result.ToString(), 1f, true, ScrambleMode.None, null);
	}

	public void OnPrimaryAction()
	{
		if (this.Mode == InterfaceClass.ViewMode.InputData)
		{
			MainManager.nodeID = this.nodeId;
			SceneManager.LoadScene(StringDecryptor.cah(""));
			return;
		}
		this.ToggleMode();
	}

	public void ToggleMode()
	{
		// Without registration the mode stays as it is and the purchase container is shown.
		if (!this.IsRegistered())
		{
			GameObject.Find(StringDecryptor.cak("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
			return;
		}
		Transform transform = GameObject.Find(StringDecryptor.cak("")).transform;
		Text component = transform.Find(StringDecryptor.cak("")).GetComponent<Text>();
		GameObject gameObject = transform.Find(StringDecryptor.cak("")).gameObject;
		GameObject gameObject2 = transform.Find(StringDecryptor.cak("")).gameObject;
		GameObject gameObject3 = transform.Find(StringDecryptor.cak("")).gameObject;
		Image component2 = transform.Find(StringDecryptor.cak("")).GetComponent<Image>();
		if (this.Mode == InterfaceClass.ViewMode.InputData)
		{
			this.Mode = InterfaceClass.ViewMode.BigResultOutput;
			gameObject.SetActive(false);
			gameObject2.SetActive(true);
			component.gameObject.SetActive(true);
			component2.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.cak(""));
			// UpdateResult must run before resultOutput is read, because it rebuilds calculator
			// from the current fields.
			this.UpdateResult();
			component.text = InterfaceClass.Helpers.JoinWithSeparator(this.calculator.resultOutput());
			return;
		}
		// Returning to input hides the full output and recomputes so the summary matches the
		// fields.
		this.Mode = InterfaceClass.ViewMode.InputData;
		gameObject.SetActive(true);
		gameObject2.SetActive(false);
		component.gameObject.SetActive(false);
		component2.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.cak(""));
		this.UpdateResult();
	}

	public void ToggleDisplayMode()
	{
		this.ToggleMode();
	}

	public void SetMode(InterfaceClass.ViewMode value)
	{
		this.viewMode = value;
	}

	public List<GameObject> GetSelectedItems()
	{
		return this.selectedObjects;
	}

	public void SetTypeText(string value)
	{
		this.typeText = value;
	}

	public InterfaceClass.ViewMode GetMode()
	{
		return this.viewMode;
	}

	public string GetTypeText()
	{
		return this.typeText;
	}

	public void SetSelectedItems(List<GameObject> value)
	{
		this.selectedObjects = value;
	}

	public void SetSpriteText(string value)
	{
		this.spriteText = value;
	}

	public string GetSpriteText()
	{
		return this.spriteText;
	}

	private InterfaceClass.UiItem[] items;

	private InterfaceClass.PopContainerItem[] popItems;

	private Text outputText;

	private string nodeId;

	private string typeText;

	private string spriteText;

	private InterfaceClass.ViewMode viewMode;

	/// <summary>
	/// Last calculation built from the fields; ToggleMode reads its full output right after
	/// UpdateResult replaces it.
	/// </summary>
	private Algorithm.BasicClass calculator;

	private List<GameObject> selectedObjects;
}
