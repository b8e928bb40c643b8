/*
 * Drives one calculation screen: Start builds the input rows and the settings popup from an asset,
 * fills the inputs from a saved XML file or from CalculatorInput defaults, and wires the grade
 * dropdowns and popup controls. The calculate action reads the rows into a CalculatorInput and
 * writes a short result into the registration text cell. The primary and toggle actions switch
 * between input and full-result views. Save and load write and read XML in persistentDataPath with
 * one element per row, in the order of the items array. The full result view and copying the
 * result both need IsRegistered to pass.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using InterfaceClass;
using UnityEngine;
using DG.Tweening;
using Umeng;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager58 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
	/// <summary>
	/// Input rows built by SceneBuilder, addressed by fixed index everywhere below, so the asset's
	/// row order must not change.
	/// </summary>
	private UiItem[] items;

	private PopContainerItem[] popWinItems;
	private Text outCell;
	private string typeStr;

	private string spriteStr;

	/// <summary>
	/// Starts in input mode; ToggleResultView flips it, and OnPrimaryAction and OnCopyResultClicked
	/// branch on it.
	/// </summary>
	private ViewMode mode = ViewMode.InputData;

	/// <summary>
	/// 计算类型
	/// </summary>
	private BasicClass calculator = null;

	/// <summary>
	/// Only exposed through SelectedItems; nothing in this class reads it.
	/// </summary>
	private List<GameObject> selectedItems;
	string nodeName;

	public ViewMode ViewMode
	{
		get { return mode; }
		set { mode = value; }
	}

	public string ItemType
	{
		get { return typeStr; }
		set { typeStr = value; }
	}

	public string SpriteName
	{
		get { return spriteStr; }
		set { spriteStr = value; }
	}

	public List<GameObject> SelectedItems
	{
		get { return selectedItems; }
		set { selectedItems = value; }
	}

	/// <summary>
	/// 初始化方法侦听点击事件
	/// </summary>
	void Start()
	{
		// nodeName must be set before the scene and popup are built, because both asset paths end
		// with it.
		Analytics.CustomEvent(StringDecryptor.DecryptStringWithKey268("+Dg="));
		nodeName = StringDecryptor.DecryptStringWithKey268("+Dg=");
		Transform t = GameObject.Find("Registration").transform;
		outCell = t.Find("Text").GetComponent<Text>();

		items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey268("lW1scy8=") + nodeName, this);

		items[2].SetTitleText("25");
		items[3].SetTitleText("0");
		items[8].SetTitleText("800.3");
		items[9].SetTitleText("800.3");

		// The three custom-value rows start hidden; on the default path nothing re-runs the
		// visibility handlers, and the default indices (3, 2, 2) are not the custom ones, so they
		// stay hidden.
		items[13].SetActive(false);
		items[15].SetActive(false);
		items[17].SetActive(false);

		// Loading runs before the index listeners are attached, so LoadSavedInputs calls the
		// handlers itself to set visibility.
		this.LoadSavedInputs(AppSettings.StatusText);

		items[12].AddIndexChangedListener(OnConcreteGradeChanged);
		items[14].AddIndexChangedListener(OnRebarGradeChanged);
		items[16].AddIndexChangedListener(OnStirrupGradeChanged);

		popWinItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey268("lW1scy8=") + nodeName);

		popWinItems[0].setElement(AppSettings.isShowUnit);
		popWinItems[0].addListener(OnShowUnitChanged);

		popWinItems[1].setElement(AppSettings.Decimal + "");
		popWinItems[1].addListener(OnDecimalChanged);

		// A factor of exactly 1 is shown as a fixed string instead of its number.
		if(AppSettings.SafetyFactor == 1)
			popWinItems[2].setElement(StringDecryptor.DecryptStringWithKey268("/C4w"));
		else
			popWinItems[2].setElement(AppSettings.SafetyFactor + "");
		popWinItems[2].addListener(OnSafetyFactorChanged);

		popWinItems[3].addListener(ShowNavigationDialog);
		popWinItems[4].addListener(OnCopyResultClicked);
	}

	private void OnShowUnitChanged(bool isShow)
	{
		AppSettings.isShowUnit = isShow;
		foreach (UiItem i in items)
		{
			i.SetUnitLabelVisible(isShow);
		}
		// Applies the flag to every row at once and saves it in AppSettings for later screens.
		new ToastMessage(StringDecryptor.DecryptStringWithKey16Second(""), false);
	}

	private void OnDecimalChanged(string value)
	{
		int d = 0;
		// Input that is not an integer is ignored with no toast, and the popup keeps what was
		// typed.
		if (int.TryParse(value, out d))
		{
			// Accepts 0 to 10 inclusive; for example "12" gives an error toast, and the popup is
			// reset to the stored value.
			if (0 <= d && d <= 10)
			{
				AppSettings.Decimal = d;
				new ToastMessage(StringDecryptor.DecryptStringWithKey217Second("") + d + StringDecryptor.DecryptStringWithKey217Second(""), false);
			}
			else
			{
				new ToastMessage(StringDecryptor.DecryptStringWithKey217Second(""), true);
				popWinItems[1].setElement(AppSettings.Decimal + "");
			}
		}
	}

	private void OnSafetyFactorChanged(string value)
	{
		float d = 0;
		if (float.TryParse(value, out d))
		{
			// Zero and negative factors are rejected and the popup is reset; input that does not
			// parse is ignored silently.
			if (d > 0)
			{
				AppSettings.SafetyFactor = d;
				new ToastMessage(StringDecryptor.DecryptStringWithKey454(""), false);
			}
			else
			{
				new ToastMessage(StringDecryptor.DecryptStringWithKey454(""), true);
				popWinItems[2].setElement(AppSettings.SafetyFactor + "");
			}
		}
	}

	private void ShowNavigationDialog()
	{
		Dialog dialog = new Dialog(StringDecryptor.DecryptStringWithKey7(""), true);
		// The global names and the scene load run only if the dialog's secondary button is
		// pressed.
		dialog.AddSecondaryListener(() => {
			GameManagerHelper.ScriptName = StringDecryptor.DecryptStringWithKey329Second("");
			GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey329Second("1TExNQ==");
			GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey329Second("1TIz");
			SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey329Second(""));
		});
	}

	private void OnCopyResultClicked()
	{
		// Registered users can copy only from the full result view; in input mode they get an
		// error toast.
		if (IsRegistered())
		{
			if (mode == ViewMode.BigResultOutput)
			{
				Transform panel = GameObject.Find(StringDecryptor.DecryptStringWithKey128("")).transform;
				GUIUtility.systemCopyBuffer = panel.Find(StringDecryptor.DecryptStringWithKey128("")).GetComponent<Text>().text;
				new ToastMessage(StringDecryptor.DecryptStringWithKey128(""), false);
				return;
			}
			new ToastMessage(StringDecryptor.DecryptStringWithKey128(""), true);
			return;
		}
		// Unregistered senior accounts get a dialog that opens the terms panel; all other
		// unregistered users get the purchase container.
		if (AppSettings.isSeniorAccount)
		{
			Dialog dialog = new Dialog(true);
			dialog.SetTitleAndLabels(StringDecryptor.DecryptStringWithKey128(""), StringDecryptor.DecryptStringWithKey128(""));
			dialog.EnableTitleAutoFit();
			dialog.AddPrimaryListener(() => {
				MainManager.mainManager.ShowTermsPanel();
			});
			return;
		}
		GameObject.Find(StringDecryptor.DecryptStringWithKey128("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
	}

	private void OnConcreteGradeChanged(int index)
	{
		// The custom strength row is shown only while this dropdown is on index 14, the custom
		// entry.
		items[13].SetActive(index == 14);
	}

	private void OnRebarGradeChanged(int index)
	{
		items[15].SetActive(index == 4);
	}

	private void OnStirrupGradeChanged(int index)
	{
		items[17].SetActive(index == 4);
	}

	private void SetDefaultValues()
	{
		// Numeric fields come from a fresh CalculatorInput, so its field initialisers are the
		// single source of defaults; each dropdown gets both an index and a matching display
		// string.
		CalculatorInput defaults = new CalculatorInput();
		items[2].value = defaults.d.ToString();
		items[3].value = defaults.l0.ToString();
		items[6].value = defaults.CompressionSteelArea.ToString();
		items[7].value = defaults.dcor.ToString();
		items[8].value = defaults.s.ToString();
		items[9].value = defaults.Ass1.ToString();
		items[12].selectedIndex = 3;
		items[12].value = StringDecryptor.DecryptStringWithKey367("ujMw");
		items[13].value = defaults.DefaultFc.ToString();
		items[14].selectedIndex = 2;
		items[14].value = StringDecryptor.DecryptStringWithKey367("sVJCNDAw");
		items[15].value = defaults.DefaultFy.ToString();
		items[16].selectedIndex = 2;
		items[16].value = StringDecryptor.DecryptStringWithKey367("sVJCNDAw");
		items[17].value = defaults.DefaultFyv.ToString();
	}

	/// <summary>
	/// Returns the filled CalculatorInput as the calculator. A failed parse sets isValid false but
	/// does not stop the method: that field is left at 0 by TryParse and the other fields are still
	/// read.
	/// </summary>
	private BasicClass BuildCalculator(out bool isValid)
	{
		isValid = true;
		CalculatorInput input = new CalculatorInput();
		if (!double.TryParse(items[2].value, out input.d))
			isValid = false;
		if (!double.TryParse(items[3].value, out input.l0))
			isValid = false;
		if (!double.TryParse(items[6].value, out input.CompressionSteelArea))
			isValid = false;
		if (!double.TryParse(items[7].value, out input.dcor))
			isValid = false;
		if (!double.TryParse(items[8].value, out input.s))
			isValid = false;
		if (!double.TryParse(items[9].value, out input.Ass1))
			isValid = false;

		string customOption = StringDecryptor.DecryptStringWithKey468("");

		input.ConcreteOptions = new SecondaryOptions(items[12].selectedIndex);
		// Custom mode is detected by comparing the row's display string, not its index, to
		// customOption.
		if (items[12].value == customOption)
		{
			if (!double.TryParse(items[13].value, out input.ConcreteOptions.CustomFc58))
				isValid = false;
			// Runs even when the custom value failed to parse, applying the 0 that TryParse left.
			input.ConcreteOptions.ApplyCustomFc58();
		}

		input.RebarOptions = new ExtraOptions(items[14].selectedIndex);
		// The custom yield value is parsed only when the rebar row is on the custom option;
		// otherwise ExtraOptions uses only the selected index.
		if (items[14].value == customOption && !double.TryParse(items[15].value, out input.RebarOptions.CustomFy58))
			isValid = false;

		input.StirrupOptions = new ExtraOptions(items[16].selectedIndex);
		if (items[16].value == customOption && !double.TryParse(items[17].value, out input.StirrupOptions.CustomFy58))
			isValid = false;

		return input;
	}

	private bool IsRegistered()
	{
		try
		{
			// Returns true only when the stored key exists, characters 2 to 7 of the registration
			// code equal a six-character string built from the device id and stored prefs, and
			// RegistrationValidator.Verify accepts the code.
			if (ObscuredPrefs.HasKey(StringDecryptor.DecryptStringWithKey26("")))
			{
				string code = AppSettings.registrationCode;
				string deviceId = SystemInfo.deviceUniqueIdentifier;
				string monthText = ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey26("RG9udGg="), 0).ToString();
				// Taken in order: device id character 8, character 3 of a stored string, device id
				// character 3 in upper case, the first digit of a stored int, the last digit of
				// the stored month value, and device id character 0.
				string expected = string.Concat(new string[]
				{
					deviceId.ToLower().Substring(8, 1),
					ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey26(""), "")[3].ToString(),
					deviceId.ToUpper().Substring(3, 1),
					ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey26(""), 0).ToString().Substring(0, 1),
					monthText.Substring(monthText.Length - 1, 1),
					deviceId.ToLower().Substring(0, 1)
				});
				if (code.Substring(2, 6) == expected
					&& RegistrationValidator.Verify(StringDecryptor.DecryptStringWithKey26(""), code, ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey26(""), "")))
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

	public void OnPrimaryAction()
	{
		// In input mode the node id is passed to MainManager before leaving the scene; in any
		// other mode the action toggles the view instead.
		if (mode == ViewMode.InputData)
		{
			MainManager.nodeID = nodeName;
			SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey455Second(""));
			return;
		}
		ToggleResultView();
	}

	public void OnPrimaryActionAlt()
	{
		OnPrimaryAction();
	}

	public void Placeholder()
	{
	}

	public void PlaceholderAlt()
	{
	}

	public void ShowResultAlt()
	{
		string result = "";
		bool isValid = true;
		// calculator is always replaced, even when inputs are invalid, so later resultOutput calls
		// have an object to read.
		calculator = BuildCalculator(out isValid);
		if (!isValid)
		{
			new ToastMessage(StringDecryptor.DecryptStringWithKey125(""), true);
		}
		calculator.calculation();
		// On invalid input the calculation still runs, but the short result text is left as it
		// was.
		if (!isValid) return;
		result = Helpers.JoinWithSeparator(calculator.simpleResultOutput());
		outCell.text = "";
		// Clears the cell and types the new text in over one second with a DOTween text animation.
		outCell.DOText(result, 1f, true, ScrambleMode.None, null);
	}

	public void ShowResult()
	{
		ShowResultAlt();
	}

	public void ToggleResultView()
	{
		// Unregistered users never change mode; they are sent to the purchase container.
		if (!IsRegistered())
		{
			GameObject.Find(StringDecryptor.DecryptStringWithKey79("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
			return;
		}
		Transform panel = GameObject.Find(StringDecryptor.DecryptStringWithKey79("")).transform;
		Text resultText = panel.Find(StringDecryptor.DecryptStringWithKey79("")).GetComponent<Text>();
		GameObject inputView = panel.Find(StringDecryptor.DecryptStringWithKey79("")).gameObject;
		GameObject resultView = panel.Find(StringDecryptor.DecryptStringWithKey79("")).gameObject;
		Image icon = panel.Find(StringDecryptor.DecryptStringWithKey79("")).GetComponent<Image>();
		if (mode == ViewMode.InputData)
		{
			mode = ViewMode.BigResultOutput;
			inputView.SetActive(false);
			resultView.SetActive(true);
			resultText.gameObject.SetActive(true);
			icon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey79(""));
			// The result is recalculated before the full output is read, so the big view always
			// reflects the current inputs.
			this.ShowResultAlt();
			resultText.text = Helpers.JoinWithSeparator(calculator.resultOutput());
			return;
		}
		mode = ViewMode.InputData;
		inputView.SetActive(true);
		resultView.SetActive(false);
		resultText.gameObject.SetActive(false);
		icon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey79(""));
		// Switching back also recalculates, refreshing the short result cell.
		this.ShowResultAlt();
	}

	public void ToggleResultViewAlt()
	{
		ToggleResultView();
	}

	public void SaveInputsToFileAlt(string name)
	{
		XmlDocument doc = new XmlDocument();
		// ToFileTime gives a number that differs for each save, so repeated saves of the same
		// screen get distinct file names.
		string time = DateTime.Now.ToFileTime().ToString();
		string path = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey96Second("") + nodeName
			+ StringDecryptor.DecryptStringWithKey96Second("5g==") + time + StringDecryptor.DecryptStringWithKey96Second("");
		XmlElement root = doc.CreateElement(StringDecryptor.DecryptStringWithKey96Second("m2F2ZUZpbGU="));
		// An empty name falls back to the item type as the display name.
		if (name != "")
			root.SetAttribute(StringDecryptor.DecryptStringWithKey96Second(""), name);
		else
			root.SetAttribute(StringDecryptor.DecryptStringWithKey96Second(""), typeStr);
		root.SetAttribute(StringDecryptor.DecryptStringWithKey96Second(""), nodeName);
		root.SetAttribute(StringDecryptor.DecryptStringWithKey96Second(""), typeStr);
		root.SetAttribute(StringDecryptor.DecryptStringWithKey96Second("m3ByaXRlU3Ry"), spriteStr);
		root.SetAttribute(StringDecryptor.DecryptStringWithKey96Second("jGF0ZQ=="), time);
		doc.AppendChild(root);
		// One child per row in items order; LoadSavedInputs relies on this order to map nodes back
		// by index.
		foreach (UiItem item in items)
		{
			XmlElement element = doc.CreateElement(StringDecryptor.DecryptStringWithKey96Second(""));
			root.AppendChild(item.SaveToXml(element));
		}
		doc.Save(path);
		new ToastMessage(StringDecryptor.DecryptStringWithKey96Second(""), false);
	}

	public void SaveInputsToFile(string name)
	{
		SaveInputsToFileAlt(name);
	}

	public void LoadSavedInputs(string fileName)
	{
		// An empty file name means no saved state, so the defaults are used and the file system is
		// not touched.
		if (fileName == "")
		{
			SetDefaultValues();
			return;
		}
		XmlDocument doc = new XmlDocument();
		// With no resolver, external DTDs and entities are not fetched while loading.
		doc.XmlResolver = null;
		string path = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey368("") + fileName;
		doc.Load(path);
		XmlNodeList nodes = doc.SelectSingleNode(StringDecryptor.DecryptStringWithKey368("")).ChildNodes;
		// Node i goes to row i, so a file with more child nodes than rows throws, and one with
		// fewer leaves the remaining rows as built.
		for (int count = nodes.Count, i = 0; i < count; i++)
		{
			items[i].ApplyXmlValue(nodes[i]);
		}
		// Re-runs the visibility handlers so the custom-value rows match the loaded dropdown
		// selections.
		OnConcreteGradeChanged(items[12].selectedIndex);
		OnRebarGradeChanged(items[14].selectedIndex);
		OnStirrupGradeChanged(items[16].selectedIndex);
		new ToastMessage(StringDecryptor.DecryptStringWithKey368(""), false);
	}

	public void LoadSavedInputsAlt(string fileName)
	{
		LoadSavedInputs(fileName);
	}

	/// <summary>
	/// These explicit interface members only forward to the public members above.
	/// </summary>
	string FileSaveTarget.typeStr { get { return ItemType; } set { ItemType = value; } }
	string FileSaveTarget.spriteStr { get { return SpriteName; } set { SpriteName = value; } }
	void FileSaveTarget.SaveFileAs(string n) { SaveInputsToFile(n); }
	void ClickRelay.OnBackButtonClicked() { OnPrimaryAction(); }
	void RefreshComponent.OnSceneBuilt() { Placeholder(); }
	void RefreshComponent.OnCalculateClicked() { ShowResult(); }
	void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
}
