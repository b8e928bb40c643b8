/*
 * Drives a Unity scene that collects section sizes, reinforcement areas and material choices in a
 * grid of UiItem fields, runs a BasicClass calculation on them and shows the result. Start builds
 * the fields from an asset keyed by nodeId. It hides the custom-material fields, fills values from
 * a saved XML record or from CalculationInput19 defaults, and wires the grade pickers and the
 * settings popup. ReadInput turns the field strings into a CalculationInput19. RefreshDisplay and
 * ToggleResultView run it and show either a short animated summary or the full output. SaveRecord
 * writes field values to XML one element per item, and LoadRecord restores them by position.
 */
using Algorithm;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using InterfaceClass;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager43 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
	/// <summary>
	/// Repeats the steps of RefreshDisplay exactly, so a change to one should be made to the other.
	/// </summary>
	public void RefreshDisplayAlt()
	{
		string s = "";
		bool flag = true;
		// ReadInput always returns an input object; any field that fails to parse is left at zero
		// and only reported through flag.
		this.calculation = this.ReadInput(out flag);
		if (!flag)
		{
			new ToastMessage(StringDecryptor.bze(134227350), true);
		}
		this.calculation.calculation();
		// The calculation above still runs when parsing failed, but the summary is only replaced
		// when every field parsed, so the earlier text stays on screen after an error toast.
		if (!flag) return;
		s = Helpers.JoinWithSeparator(this.calculation.simpleResultOutput());
		// Clearing the text first makes the DOTween DOText tween type the summary in from empty
		// over one second, with rich text on and no scrambling.
		this.resultText.text = "";
		this.resultText.DOText(s.ToString(), 1f, true, ScrambleMode.None, null);
	}

	private void Start()
	{
		Umeng.Analytics.bgu(StringDecryptor.bzc("IDM="));
		// nodeId names this screen: it keys the scene asset, the settings asset, saved file names
		// and MainManager.nodeID on exit.
		this.nodeId = StringDecryptor.bzc("IDM=");
		Transform transform = GameObject.Find(StringDecryptor.bzc(83889508)).transform;
		this.resultText = transform.Find(StringDecryptor.bzc(83886955)).GetComponent<Text>();
		// Every later index into items (2–7 numbers, 10/14/17 pickers, 11–13/15–16/18 custom
		// values) depends on the order of fields in this asset.
		this.items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.bzc("TG1scy8=") + this.nodeId, this);
		this.items[5].SetTitleText(StringDecryptor.bzc(67110790));
		this.items[7].SetTitleText(StringDecryptor.bzc(67113160));
		// The custom-value fields start hidden here because ApplyDefaults never calls the
		// visibility handlers; its preset indexes 3 and 2 are neither 14 nor 4, so hidden is the
		// right state for defaults.
		this.items[11].SetActive(false);
		this.items[12].SetActive(false);
		this.items[13].SetActive(false);
		this.items[15].SetActive(false);
		this.items[16].SetActive(false);
		this.items[18].SetActive(false);
		// Runs before the picker listeners are attached, which is why LoadRecord calls the three
		// visibility handlers itself after restoring values.
		this.LoadRecord(AppSettings.StatusText);
		this.items[10].AddIndexChangedListener(this.OnConcreteGradeChanged);
		this.items[14].AddIndexChangedListener(this.OnTensionSteelGradeChanged);
		this.items[17].AddIndexChangedListener(this.OnCompressionSteelGradeChanged);
		// Settings popup entries are used by position: 0 unit labels, 1 decimal places, 2 safety
		// factor, 3 leave dialog, 4 copy result.
		this.settingItems = PopContainerBuilder.LoadItems(StringDecryptor.bzc("TG1scy8=") + this.nodeId);
		this.settingItems[0].setElement(AppSettings.isShowUnit);
		this.settingItems[0].addListener(delegate(bool show)
		{
			AppSettings.isShowUnit = show;
			// The unit toggle applies to every item at once and is stored in AppSettings so later
			// screens start with the same choice.
			foreach (UiItem item in this.items)
			{
				item.SetUnitLabelVisible(show);
			}
			new ToastMessage(StringDecryptor.bzh(134225464), false);
		});
		this.settingItems[1].setElement(string.Concat(AppSettings.Decimal));
		this.settingItems[1].addListener(delegate(string text)
		{
			int places;
			// Text that is not an integer changes nothing: no toast, and the field keeps what was
			// typed.
			if (int.TryParse(text, out places))
			{
				// The range is inclusive: "0" and "10" are stored, "11" or "-1" shows an error and
				// the field is reset to the stored value.
				if (places >= 0 && places <= 10)
				{
					AppSettings.Decimal = places;
					new ToastMessage(StringDecryptor.bzi(67110793) + places + StringDecryptor.bzi(100668439), false);
					return;
				}
				new ToastMessage(StringDecryptor.bzi(83886590), true);
				this.settingItems[1].setElement(string.Concat(AppSettings.Decimal));
			}
		});
		// An exact 1f shows a fixed text rather than the float's own ToString form; any other
		// value is shown as its string.
		if (AppSettings.SafetyFactor == 1f)
		{
			this.settingItems[2].setElement(StringDecryptor.bzc("JS4w"));
		}
		else
		{
			this.settingItems[2].setElement(string.Concat(AppSettings.SafetyFactor));
		}
		this.settingItems[2].addListener(delegate(string text)
		{
			float safetyFactor;
			if (float.TryParse(text, out safetyFactor))
			{
				// Only positive values are kept: "1.1" is stored, "0" or "-0.5" shows an error and
				// restores the previous factor.
				if (safetyFactor > 0f)
				{
					AppSettings.SafetyFactor = safetyFactor;
					new ToastMessage(StringDecryptor.bzj(83883751), false);
					return;
				}
				new ToastMessage(StringDecryptor.bzj(100674174), true);
				this.settingItems[2].setElement(string.Concat(AppSettings.SafetyFactor));
			}
		});
		this.settingItems[3].addListener(delegate()
		{
			Dialog dialog = new Dialog(StringDecryptor.bzk("zaGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
			// Navigation happens only from the dialog's secondary button; the static
			// GameManagerHelper fields are set before LoadScene so the next scene can read them.
			dialog.AddSecondaryListener(delegate()
			{
				GameManagerHelper.ScriptName = StringDecryptor.bzb("");
				GameManagerHelper.CurrentName = StringDecryptor.bzb("NTExMw==");
				GameManagerHelper.codePage = StringDecryptor.bzb("NTE1");
				SceneManager.LoadScene(StringDecryptor.bzb(""));
			});
		});
		this.settingItems[4].addListener(delegate()
		{
			if (this.IsRegistered())
			{
				// Copying needs both registration and the big result view, because the copied Text
				// is the one filled by ToggleResultView.
				if (this.mode == ViewMode.BigResultOutput)
				{
					GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.bzl(134227838)).transform.Find(StringDecryptor.bzl(134225842)).GetComponent<Text>().text;
					new ToastMessage(StringDecryptor.bzl(67113684), false);
					return;
				}
				new ToastMessage(StringDecryptor.bzl(100668961), true);
				return;
			}
			else
			{
				// Unregistered users with isSeniorAccount set get a dialog leading to the terms
				// panel; all others are sent to the purchase container.
				if (AppSettings.isSeniorAccount)
				{
					Dialog dialog = new Dialog(true);
					dialog.SetTitleAndLabels(StringDecryptor.bzl(134227959), StringDecryptor.bzl(134225870));
					dialog.EnableTitleAutoFit();
					dialog.AddPrimaryListener(delegate()
					{
						MainManager.mainManager.ShowTermsPanel();
					});
					return;
				}
				GameObject.Find(StringDecryptor.bzl(134227838)).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
				return;
			}
		});
	}

	/// <summary>
	/// Index 14 shows the three concrete property fields that ReadInput parses into fc, ft and Ec;
	/// every other index hides them.
	/// </summary>
	private void OnConcreteGradeChanged(int index)
	{
		if (index == 14)
		{
			this.items[11].SetActive(true);
			this.items[12].SetActive(true);
			this.items[13].SetActive(true);
			return;
		}
		this.items[11].SetActive(false);
		this.items[12].SetActive(false);
		this.items[13].SetActive(false);
	}

	/// <summary>
	/// Index 4 shows the two fields ReadInput parses into fy and Es for the tension steel; any
	/// other index hides both.
	/// </summary>
	private void OnTensionSteelGradeChanged(int index)
	{
		if (index == 4)
		{
			this.items[15].SetActive(true);
			this.items[16].SetActive(true);
			return;
		}
		this.items[15].SetActive(false);
		this.items[16].SetActive(false);
	}

	/// <summary>
	/// Index 4 shows the single field ReadInput parses into fy for the compression steel.
	/// </summary>
	private void OnCompressionSteelGradeChanged(int index)
	{
		if (index == 4)
		{
			this.items[18].SetActive(true);
			return;
		}
		this.items[18].SetActive(false);
	}

	private bool IsRegistered()
	{
		try
		{
			// Six characters of the registration code (positions 2–7) must equal six single
			// characters built in order: device id lowercased at 8, character 3 of a stored
			// string, device id uppercased at 3, first digit of one stored int, last digit of
			// another, device id lowercased at 0. RegistrationValidator.Verify must also pass. Any
			// exception, such as a string too short for Substring, falls through to false.
			if (ObscuredPrefs.HasKey(StringDecryptor.bzp(134217660)))
			{
				string registrationCode = AppSettings.registrationCode;
				if (registrationCode.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecryptor.bzp(134217660), "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecryptor.bzp("72Vjb25k"), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.bzp("8W9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.bzp("8W9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1) && RegistrationValidator.Verify(StringDecryptor.bzp(134217660), registrationCode, ObscuredPrefs.GetString(StringDecryptor.bzp(100668905), "")))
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

	public void ToggleResultView()
	{
		// Without registration the view does not change and the purchase container is shown
		// instead.
		if (!this.IsRegistered())
		{
			GameObject.Find(StringDecryptor.bzg(67113552)).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
			return;
		}
		Transform transform = GameObject.Find(StringDecryptor.bzg(83889530)).transform;
		Text textsResultOutPut = transform.Find(StringDecryptor.bzg(67112233)).GetComponent<Text>();
		GameObject gameObject = transform.Find(StringDecryptor.bzg(100670723)).gameObject;
		GameObject gameObject2 = transform.Find(StringDecryptor.bzg(83888464)).gameObject;
		GameObject gameObject3 = transform.Find(StringDecryptor.bzg(83889878)).gameObject;
		Image image = transform.Find(StringDecryptor.bzg(100670329)).GetComponent<Image>();
		// Going to the big view hides one panel, shows another plus the full-output text, and
		// swaps the button sprite.
		if (this.mode == ViewMode.InputData)
		{
			this.mode = ViewMode.BigResultOutput;
			gameObject.SetActive(false);
			gameObject2.SetActive(true);
			textsResultOutPut.gameObject.SetActive(true);
			image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.bzg(67112642));
			// RefreshDisplay must run before resultOutput is read, since it replaces calculation
			// with one built from the current field values.
			this.RefreshDisplay();
			textsResultOutPut.text = Helpers.JoinWithSeparator(this.calculation.resultOutput());
			return;
		}
		// Returning to input hides the full output and recomputes so the short summary matches the
		// fields.
		this.mode = ViewMode.InputData;
		gameObject.SetActive(true);
		gameObject2.SetActive(false);
		textsResultOutPut.gameObject.SetActive(false);
		image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.bzg(83888813));
		this.RefreshDisplay();
	}

	public void SwitchResultView()
	{
		this.ToggleResultView();
	}

	public void Reset()
	{
	}
	/// <summary>
	/// These explicit interface members only forward to the public methods, so the behaviour lives
	/// in Reset, RefreshDisplay, OnExitPressed, ToggleResultView and SaveRecord.
	/// </summary>
	void RefreshComponent.OnSceneBuilt() { this.Reset(); }
	void RefreshComponent.OnCalculateClicked() { this.RefreshDisplay(); }
	void ClickRelay.OnBackButtonClicked() { this.OnExitPressed(); }
	void SpriteButton.OnToggleViewClicked() { this.ToggleResultView(); }
	void FileSaveTarget.SaveFileAs(string n) { this.SaveRecord(n); }

	public void Placeholder()
	{
	}

	public void OnExitPressed()
	{
		// In input mode the back action leaves the screen after storing nodeId in
		// MainManager.nodeID; in the result view it only switches back to input.
		if (this.mode == ViewMode.InputData)
		{
			MainManager.nodeID = this.nodeId;
			SceneManager.LoadScene(StringDecryptor.bzd(100668187));
			return;
		}
		this.SwitchResultView();
	}

	public void ExitOrSwitchView()
	{
		this.OnExitPressed();
	}

	public void SaveRecord(string _saveName = "")
	{
		XmlDocument xmlDocument = new XmlDocument();
		// DateTime.ToFileTime counts 100-nanosecond ticks since 1601 UTC; it goes into both the
		// file name and a date attribute, so each save writes a new file.
		string str = DateTime.Now.ToFileTime().ToString();
		string str2 = Application.persistentDataPath + StringDecryptor.bzm(100670025) + this.nodeId + StringDecryptor.bzm("hw==") + str + StringDecryptor.bzm(83889360);
		XmlElement xmlElement = xmlDocument.CreateElement(StringDecryptor.bzm("+mF2ZUZpbGU="));
		// An empty name falls back to typeString for the file-name attribute.
		if (_saveName != "")
		{
			xmlElement.SetAttribute(StringDecryptor.bzm("72lsZU5hbWU="), _saveName);
		}
		else
		{
			xmlElement.SetAttribute(StringDecryptor.bzm("72lsZU5hbWU="), this.typeString);
		}
		xmlElement.SetAttribute(StringDecryptor.bzm(83890508), this.nodeId);
		xmlElement.SetAttribute(StringDecryptor.bzm(100663103), this.typeString);
		xmlElement.SetAttribute(StringDecryptor.bzm("+nByaXRlU3Ry"), this.spriteString);
		xmlElement.SetAttribute(StringDecryptor.bzm("7WF0ZQ=="), str);
		xmlDocument.AppendChild(xmlElement);
		foreach (UiItem item in this.items)
		{
			// One child element per item, in array order; LoadRecord maps children back to items
			// purely by that position.
			XmlElement xmlElement2 = xmlDocument.CreateElement(StringDecryptor.bzm(67113012));
			xmlElement.AppendChild(item.SaveToXml(xmlElement2));
		}
		xmlDocument.Save(str2);
		new ToastMessage(StringDecryptor.bzm(71653463), false);
	}

	public void LoadRecord(string _file_name)
	{
		// An empty name means no record: defaults are applied and no load toast is shown.
		if (_file_name == "")
		{
			this.ApplyDefaults();
			return;
		}
		XmlDocument xmlDocument = new XmlDocument();
		// With no resolver, external resources referenced from the file are not fetched while
		// loading.
		xmlDocument.XmlResolver = null;
		string text = Application.persistentDataPath + StringDecryptor.bzn(83888160) + _file_name;
		xmlDocument.Load(text);
		// If the root element has another name, SelectSingleNode returns null and this line
		// throws.
		XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecryptor.bzn("F2F2ZUZpbGU=")).ChildNodes;
		int count = childNodes.Count;
		// Child i goes to items[i]; a file with fewer children leaves the remaining items at their
		// current values.
		for (int i = 0; i < count; i++)
		{
			this.items[i].ApplyXmlValue(childNodes[i]);
		}
		// Visibility is re-applied from the restored picker selections so custom-value fields
		// match what was loaded.
		this.OnConcreteGradeChanged(this.items[10].selectedIndex);
		this.OnTensionSteelGradeChanged(this.items[14].selectedIndex);
		this.OnCompressionSteelGradeChanged(this.items[17].selectedIndex);
		new ToastMessage(StringDecryptor.bzn(134227893), false);
	}

	public void LoadRecordFromPath(string _file_name)
	{
		this.LoadRecord(_file_name);
	}

	/// <summary>
	/// Builds the same file as SaveRecord, so a change to the saved format belongs in both.
	/// </summary>
	public void SaveRecordWithName(string _save_name)
	{
		XmlDocument xmlDocument = new XmlDocument();
		string str = DateTime.Now.ToFileTime().ToString();
		string str2 = Application.persistentDataPath + StringDecryptor.bzm(100670025) + this.nodeId + StringDecryptor.bzm("hw==") + str + StringDecryptor.bzm(83889360);
		XmlElement xmlElement = xmlDocument.CreateElement(StringDecryptor.bzm("+mF2ZUZpbGU="));
		if (_save_name != "")
		{
			xmlElement.SetAttribute(StringDecryptor.bzm("72lsZU5hbWU="), _save_name);
		}
		else
		{
			xmlElement.SetAttribute(StringDecryptor.bzm("72lsZU5hbWU="), this.typeString);
		}
		xmlElement.SetAttribute(StringDecryptor.bzm(83890508), this.nodeId);
		xmlElement.SetAttribute(StringDecryptor.bzm(100663103), this.typeString);
		xmlElement.SetAttribute(StringDecryptor.bzm("+nByaXRlU3Ry"), this.spriteString);
		xmlElement.SetAttribute(StringDecryptor.bzm("7WF0ZQ=="), str);
		xmlDocument.AppendChild(xmlElement);
		foreach (UiItem item in this.items)
		{
			XmlElement xmlElement2 = xmlDocument.CreateElement(StringDecryptor.bzm(67113012));
			xmlElement.AppendChild(item.SaveToXml(xmlElement2));
		}
		xmlDocument.Save(str2);
		new ToastMessage(StringDecryptor.bzm(71653463), false);
	}

	public void RefreshDisplay()
	{
		string s = "";
		bool flag = true;
		this.calculation = this.ReadInput(out flag);
		if (!flag)
		{
			new ToastMessage(StringDecryptor.bze(134227350), true);
		}
		this.calculation.calculation();
		if (!flag) return;
		s = Helpers.JoinWithSeparator(this.calculation.simpleResultOutput());
		this.resultText.text = "";
		this.resultText.DOText(s.ToString(), 1f, true, ScrambleMode.None, null);
	}

	private BasicClass ReadInput(out bool flag)
	{
		flag = true;
		CalculationInput19 input = new CalculationInput19();
		// Six numeric fields are always parsed; failed parses set flag but the loop continues so
		// every error is caught in one pass.
		if (!double.TryParse(this.items[2].value, out input.b))
		{
			flag = false;
		}
		if (!double.TryParse(this.items[3].value, out input.h))
		{
			flag = false;
		}
		if (!double.TryParse(this.items[4].value, out input.a_s))
		{
			flag = false;
		}
		if (!double.TryParse(this.items[5].value, out input.a_sPrime))
		{
			flag = false;
		}
		if (!double.TryParse(this.items[6].value, out input.As))
		{
			flag = false;
		}
		if (!double.TryParse(this.items[7].value, out input.AsPrime))
		{
			flag = false;
		}
		// Options start from the picker's index; the custom values are only read when the picker
		// text equals a fixed decrypted string.
		input.ConcreteOptions = new SecondaryOptions(this.items[10].selectedIndex);
		if (this.items[10].value == StringDecryptor.bzf(134226231))
		{
			if (!double.TryParse(this.items[11].value, out input.ConcreteOptions.fc))
			{
				flag = false;
			}
			if (!double.TryParse(this.items[12].value, out input.ConcreteOptions.ft))
			{
				flag = false;
			}
			if (!double.TryParse(this.items[13].value, out input.ConcreteOptions.Ec))
			{
				flag = false;
			}
			// bpe runs after fc, ft and Ec are filled, so it sees the user's custom values rather
			// than the index-based ones.
			input.ConcreteOptions.bpe();
		}
		input.TensionSteelOptions = new ExtraOptions(this.items[14].selectedIndex);
		if (this.items[14].value == StringDecryptor.bzf(134226231))
		{
			if (!double.TryParse(this.items[15].value, out input.TensionSteelOptions.fy))
			{
				flag = false;
			}
			if (!double.TryParse(this.items[16].value, out input.TensionSteelOptions.Es))
			{
				flag = false;
			}
		}
		input.CompressionSteelOptions = new ExtraOptions(this.items[17].selectedIndex);
		// The && stops at the first test, so field 18 is parsed only for the matching choice;
		// otherwise its text is ignored.
		if (this.items[17].value == StringDecryptor.bzf(134226231) && !double.TryParse(this.items[18].value, out input.CompressionSteelOptions.fy))
		{
			flag = false;
		}
		return input;
	}

	private void ApplyDefaults()
	{
		// Field values come from a fresh CalculationInput19; each picker gets its index and
		// matching text together so the two stay consistent.
		CalculationInput19 defaults = new CalculationInput19();
		this.items[2].value = defaults.b.ToString();
		this.items[3].value = defaults.h.ToString();
		this.items[4].value = defaults.a_s.ToString();
		this.items[5].value = defaults.a_sPrime.ToString();
		this.items[6].value = defaults.As.ToString();
		this.items[7].value = defaults.AsPrime.ToString();
		this.items[10].selectedIndex = 3;
		this.items[10].value = StringDecryptor.bzo("wTMw");
		this.items[11].value = defaults.fc.ToString();
		this.items[12].value = defaults.ft.ToString();
		this.items[13].value = defaults.Ec.ToString();
		this.items[14].selectedIndex = 2;
		this.items[14].value = StringDecryptor.bzo("ylJCNDAw");
		this.items[15].value = defaults.fy1.ToString();
		this.items[16].value = defaults.Es1.ToString();
		this.items[17].selectedIndex = 2;
		this.items[17].value = StringDecryptor.bzo("ylJCNDAw");
		this.items[18].value = defaults.fy2.ToString();
	}

	public ViewMode mode
	{
		get
		{
			return this.currentMode;
		}
		set
		{
			this.currentMode = value;
		}
	}

	public string typeStr
	{
		get
		{
			return this.typeString;
		}
		set
		{
			this.typeString = value;
		}
	}

	public string spriteStr
	{
		get
		{
			return this.spriteString;
		}
		set
		{
			this.spriteString = value;
		}
	}

	public List<GameObject> selectedItems
	{
		get
		{
			return this.selectedObjects;
		}
		set
		{
			this.selectedObjects = value;
		}
	}

	private UiItem[] items;

	private PopContainerItem[] settingItems;

	/// <summary>
	/// Target of the animated short summary; found once in Start.
	/// </summary>
	private Text resultText;

	private string nodeId;

	private string typeString;

	private string spriteString;

	private ViewMode currentMode;

	/// <summary>
	/// Holds the last calculation built by RefreshDisplay; ToggleResultView reads its full output
	/// right after refreshing it.
	/// </summary>
	private BasicClass calculation;

	private List<GameObject> selectedObjects;
}
