/*
 * Runs one calculation screen: it builds its input fields from a scene asset, fills them with
 * defaults or a saved XML file, reads them into a CalcInput2 and shows the calculation result.
 * Start wires the dropdown listeners and the settings pop-up entries (unit display, decimals,
 * safety factor, navigation, copy). The field layout is positional: most methods address items by
 * fixed index, and the save and load code depends on the order of items. Mode is shared state.
 * ToggleResultView switches it between input and full-result views, and CopyResult and
 * OnConfirmClicked behave differently depending on it. The full-result view and copying both
 * require JudgeCanSaveResult to pass.
 */
using Algorithm;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using InterfaceClass;
using System;
using System.Collections.Generic;
using System.Xml;
using Umeng;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager54 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
	/// <summary>
	/// Input fields in the order SceneBuilder returns them; every index used in this class, and the
	/// child order of saved files, refers to this order.
	/// </summary>
	private UiItem[] items;
	private PopContainerItem[] popContainerItems;
	private Text calculate_result;
	private string NodeID;
	private string customTypeStr;
	private string spriteStrC;
	private ViewMode _mode;
	/// <summary>
	/// Last input object built by ReadInputs; ToggleResultView reads its full output right after
	/// RefreshResult sets it.
	/// </summary>
	private BasicClass currentCclass;
	private List<GameObject> _selectedItems;
	// Use this for initialization
	void Start()
	{
        Analytics.TrackEvent(StringDecryptor.DecryptStringWithKey303("FjQ="));

        // NodeID is used to pick the scene asset and pop-up layout, and it also prefixes every
        // saved file name and its Type attribute.
        NodeID = StringDecryptor.DecryptStringWithKey303("FjQ=");
        Transform bc = GameObject.Find("Canvas").transform;
		calculate_result = bc.Find("calculate_result").GetComponent<Text>();
		items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey303("e21scy8=") + NodeID, this);
		items[2].SetTitleText("kN/m2");
		items[4].SetTitleText("mm");
		items[5].SetTitleText("mm");
		items[6].SetTitleText("mm");
		// Fields 5, 6, 7, 19, 20, 22 and 23 start hidden; the column-type, concrete and steel
		// handlers show them again for the selections that need them.
		items[6].ResetState();
		items[7].SetTitleText("mm");
		items[7].ResetState();
		items[10].SetTitleText("mm");
		items[12].SetTitleText("mm");
		items[14].SetTitleText("mm");
		items[15].SetTitleText("mm");
        items[5].SetActive(false);
        items[6].SetActive(false);
        items[7].SetActive(false);
        items[19].SetActive(false);
        items[20].SetActive(false);
        items[22].SetActive(false);
        items[23].SetActive(false);

        // LoadFile runs before the listeners below are attached, which is why LoadFile calls the
        // three visibility handlers itself.
        this.LoadFile(AppSettings.StatusText);
        items[3].AddIndexChangedListener(delegate (int arg1)
		{
			OnColumnTypeChanged(arg1);
		});
		items[18].AddIndexChangedListener(delegate (int arg1)
		{
			OnConcreteGradeChanged(arg1);
		});
		items[21].AddIndexChangedListener(delegate (int arg1)
		{
			OnSteelGradeChanged(arg1);
		});
        popContainerItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey303("e21scy8=") + NodeID);
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addListener(delegate (bool arg0)
        {
            OnShowUnitChanged(arg0);
        });

        popContainerItems[1].setElement(AppSettings.Decimal + "");
        popContainerItems[1].addListener(delegate (string arg0)
        {
            ChangeDecimal(arg0);
        });
        // A safety factor of exactly 1 is shown as a fixed label rather than the number; any other
        // value is shown as its numeric text.
        if(AppSettings.SafetyFactor==1f)
            popContainerItems[2].setElement(StringDecryptor.DecryptStringWithKey303("Ei4w"));
        else
            popContainerItems[2].setElement(AppSettings.SafetyFactor + "");
        popContainerItems[2].addListener(delegate (string arg0)
        {
            ChangeSafetyFactor(arg0);
        });

        popContainerItems[3].addListener(delegate () {
            ShowNavigationDialog();
        });

        popContainerItems[4].addListener(delegate (){

            CopyResult();
        });
    }

	public void RefreshResult()
	{
		// Builds the input from the fields and still runs the calculation when input is
		// incomplete, but it only updates the short result text when every field was parsed.
		string output = "";
		bool allNumDone;
        currentCclass = ReadInputs(out allNumDone);
        if (!allNumDone)
        {
            new ToastMessage("数据不完整", true);
        }
        currentCclass.calculation();
        if (!allNumDone) return;
        output = Helpers.JoinWithSeparator(currentCclass.simpleResultOutput());
        // The text is cleared first so the one-second DOTween typing effect starts from empty
        // instead of morphing from the previous result.
        calculate_result.text = "";
        calculate_result.DOText(output.ToString(), 1f, true, ScrambleMode.None, null);
		return;
	}

    public void OnConfirmClicked()
    {
        // In input mode the button leaves this screen, passing NodeID to MainManager before
        // loading MainScene; in result mode it only returns to the input view.
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = NodeID;
            SceneManager.LoadScene("MainScene");
            return;
        }
        ToggleResultView();
    }

    public void Reserved()
    {
    }

    void FileSaveTarget.SaveFileAs(string n) { SaveWithName(n); }
    void ClickRelay.OnBackButtonClicked() { OnConfirmClicked(); }
    void RefreshComponent.OnSceneBuilt() { Reserved(); }
    void RefreshComponent.OnCalculateClicked() { RefreshResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    /// <summary>
    /// Copies the full result text to the system clipboard only when the registration check passes
    /// and the full-result view is open; if the check passes in input mode it asks the user to
    /// calculate first. If the check fails, senior accounts get a dialog that opens the terms
    /// panel, and other users get the purchase container.
    /// </summary>
    private void CopyResult()
	{
        if (JudgeCanSaveResult())
        {
            if (Mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find("Canvas").transform.Find("Big_Result_Show_Container").GetComponent<Text>().text;
                new ToastMessage("复制成功", false);
            }
            else
            {
                new ToastMessage("请先计算", true);
            }
        }
        else
		{
            if (AppSettings.isSeniorAccount)
            {
                Dialog dialog = new Dialog(true);
                dialog.SetTitleAndLabels("用户尊享", "前往商城");
                dialog.EnableTitleAutoFit();
                dialog.AddPrimaryListener(delegate ()
                {
                    MainManager.mainManager.ShowTermsPanel();
                });
            }
            else
            {
                GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();

            }
		}
	}

    /// <summary>
    /// Asks for confirmation, and only the secondary button sets the helper's static scene values
    /// and loads GameScene; the dialog text and values are stored encrypted.
    /// </summary>
    private void ShowNavigationDialog()
    {
        Dialog dialog = new Dialog(StringDecryptor.DecryptStringWithKey201("jaGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        dialog.AddSecondaryListener(delegate ()
        {
            GameManagerHelper.ScriptName = "MainScene";
            GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey96("+TExNQ==");
            GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey96("+TIz");
            SceneManager.LoadScene("GameScene");
        });
    }

    /// <summary>
    /// Accepts only whole numbers from 0 to 10, for example "3" sets AppSettings.Decimal to 3,
    /// while "12" is rejected and the field reverts to the current setting. Text that does not
    /// parse, such as "2.5", changes nothing and shows no message.
    /// </summary>
    private void ChangeDecimal(string inputDecimalString)
    {
        int inputDecimal = 0;
        if (Int32.TryParse(inputDecimalString, out inputDecimal))
        {
            if (inputDecimal >= 0 && inputDecimal <= 10)
            {
                AppSettings.Decimal = inputDecimal;
                new ToastMessage("计算结果将会保留" + inputDecimal + "位小数", false);
            }
            else
            {
                new ToastMessage("超出允许范围", true);
                popContainerItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }
    /// <summary>
    /// Any positive number is accepted, for example "1.2"; "0" or "-1" are rejected and the field
    /// reverts. As the toast says, the new value only affects results calculated afterwards.
    /// </summary>
    private void ChangeSafetyFactor(string inputSafetyFactor)
    {
        float saFac = 0f;
        if (float.TryParse(inputSafetyFactor, out saFac))
        {
            if (saFac > 0)
            {
                AppSettings.SafetyFactor = saFac;
                new ToastMessage("本次变更将在重新计算并生成计算书后生效", false);
            }
            else
            {
                new ToastMessage("超出允许范围", true);
                popContainerItems[2].setElement(AppSettings.SafetyFactor + "");
            }
        }
    }

    /// <summary>
    /// Shows or hides the unit label on every input field and stores the choice in AppSettings.
    /// </summary>
    private void OnShowUnitChanged(bool a)
    {
        AppSettings.isShowUnit = a;
        foreach (UiItem item in items)
        {
            item.SetUnitLabelVisible(a);
        }
        new ToastMessage("修改成功", false);
    }

    public ViewMode Mode
    {
        get
        {
            return this._mode;
        }
        set
        {
            this._mode = value;
        }
    }

    public string spriteStr
    {
        get
        {
            return spriteStrC;
        }
        set
        {
            this.spriteStrC = value;
        }
    }

    public List<GameObject> selectedItems
    {
        get
        {
            return _selectedItems;
        }
        set
        {
            this._selectedItems = value;
        }
    }

    public string typeStr
    {
        get
        {
            return customTypeStr;
        }
        set
        {
            this.customTypeStr = value;
        }
    }

    /// <summary>
    /// Shows only the inputs that ReadInputs reads for each column type: 0 shows field 6, 1 shows 4
    /// and 5, 2 shows 5 and 6, 3 shows 6 and 7, 4 shows 4. Any other index leaves visibility
    /// unchanged.
    /// </summary>
    private void OnColumnTypeChanged(int a)
    {
        switch (a)
        {
            case 0:
                items[6].SetActive(true);
                items[4].SetActive(false);
                items[5].SetActive(false);
                items[7].SetActive(false);
                break;
            case 1:
                items[4].SetActive(true);
                items[5].SetActive(true);
                items[6].SetActive(false);
                items[7].SetActive(false);
                break;
            case 2:
                items[5].SetActive(true);
                items[6].SetActive(true);
                items[4].SetActive(false);
                items[7].SetActive(false);
                break;
            case 3:
                items[6].SetActive(true);
                items[7].SetActive(true);
                items[4].SetActive(false);
                items[5].SetActive(false);
                break;
            case 4:
                items[4].SetActive(true);
                items[5].SetActive(false);
                items[6].SetActive(false);
                items[7].SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Without a passing registration check it opens the purchase container and keeps the current
    /// mode.
    /// </summary>
    public void ToggleResultView()
    {
        if (!JudgeCanSaveResult())
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform bj = GameObject.Find("Canvas").transform;
        Text big_result_show_container = bj.Find("Big_Result_Show_Container").GetComponent<Text>();
        GameObject toggle_item_actionable = bj.Find("toggle_item_actionable_normal").gameObject;
        GameObject toggle_item_actionable_specialOne = bj.Find("toggle_item_actionable_special_one").gameObject;
        GameObject toggle_item_actionable_specialTwo = bj.Find("toggle_item_actionable_special_two").gameObject;
        Image toggle_itemOff = bj.Find("toggle_itemOff").GetComponent<Image>();
        if (Mode.Equals(ViewMode.InputData))
        {
            Mode = ViewMode.BigResultOutput;
            toggle_item_actionable.SetActive(false);
            toggle_item_actionable_specialOne.SetActive(true);
            big_result_show_container.gameObject.SetActive(true);
            toggle_itemOff.sprite = Helpers.LoadSpriteFromResources("ap3");
            // RefreshResult must run before the next line, because it replaces currentCclass with
            // one built from the current inputs and calculated.
            this.RefreshResult();
            big_result_show_container.text = Helpers.JoinWithSeparator(currentCclass.resultOutput());
        }
        else
        {
            Mode = ViewMode.InputData;
            toggle_item_actionable.SetActive(true);
            toggle_item_actionable_specialOne.SetActive(false);
            big_result_show_container.gameObject.SetActive(false);
            toggle_itemOff.sprite = Helpers.LoadSpriteFromResources("ap2");
            this.RefreshResult();
        }
    }

    /// <summary>
    /// Values come from a fresh CalcInput2, so its field defaults are the screen defaults; the two
    /// grade dropdowns get fixed indexes together with matching labels stored encrypted.
    /// </summary>
    private void SetDefaultValues()
    {
        CalcInput2 defaults = new CalcInput2();
        items[2].value = defaults.l0.ToString();
        items[3].value = "Xzcaryingload";
        items[4].value = defaults.e0.ToString();
        items[5].value = defaults.eta.ToString();
        items[6].value = defaults.M2.ToString();
        items[7].value = defaults.M1.ToString();
        items[10].value = defaults.N.ToString();
        items[11].value = defaults.b.ToString();
        items[12].value = defaults.h.ToString();
        items[13].value = defaults.Cover.ToString();
        items[14].value = defaults.SubsidiaryBeamAllocation.ToString();
        items[15].value = defaults.OrdinaryBeamStar.ToString();
        items[18].selectedIndex = 3;
        items[18].value = StringDecryptor.DecryptStringWithKey229Second("XDMw");
        items[19].value = defaults.fc.ToString();
        items[20].value = defaults.ft.ToString();
        items[21].selectedIndex = 2;
        items[21].value = StringDecryptor.DecryptStringWithKey229Second("V1JCNDAw");

        items[22].value = defaults.fy.ToString();
        items[23].value = defaults.Es.ToString();
    }

    /// <summary>
    /// An empty name means no saved file, so the fields get their defaults. Otherwise the file is
    /// read from the conf folder under persistentDataPath.
    /// </summary>
    public void LoadFile(string a)
    {
        if (a == "")
        {
            SetDefaultValues();
            return;
        }
        else
        {
            XmlDocument reader = new XmlDocument();
            string filepath = Application.persistentDataPath + "/conf/" + a;

            reader.Load(filepath);
            XmlNodeList nodes = reader.SelectSingleNode(StringDecryptor.DecryptStringWithKey161("w2F2ZUZpbGU=")).ChildNodes;
            int nodeCount = nodes.Count;
            // Child elements are applied by position, so element i of the saved file restores
            // items[i]; this relies on SaveWithName writing them in the same order.
            for (int i = 0; i < nodeCount; i++)
            {
                items[i].ApplyXmlValue(nodes[i]);
            }
            // Re-runs the visibility handlers for the loaded selections so the shown fields match
            // the restored dropdowns.
            OnColumnTypeChanged(items[3].selectedIndex);
            OnConcreteGradeChanged(items[18].selectedIndex);
            OnSteelGradeChanged(items[21].selectedIndex);
            new ToastMessage("加载成功", false);
        }
    }
    public void SaveWithName(string saveName)
    {
        XmlDocument writer = new XmlDocument();
        // The file time of the current moment makes each save a new file, and the same number is
        // stored as an attribute on the root element.
        string fileNameSuffix = DateTime.Now.ToFileTime().ToString();
        string filepath = Application.persistentDataPath + "/conf/" + NodeID + StringDecryptor.DecryptStringWithKey410("Cw==") + fileNameSuffix + ".xml";
        XmlElement xe = writer.CreateElement(StringDecryptor.DecryptStringWithKey161("w2F2ZUZpbGU="));
        // An empty save name falls back to typeStr as the stored name.
        if (saveName != "")
        {
            xe.SetAttribute(StringDecryptor.DecryptStringWithKey410("Y2lsZU5hbWU="), saveName);
        }
        else
        {
            xe.SetAttribute(StringDecryptor.DecryptStringWithKey410("Y2lsZU5hbWU="), customTypeStr);  
        }
        xe.SetAttribute("Type", NodeID);
        xe.SetAttribute("typeStr", customTypeStr);
        xe.SetAttribute(StringDecryptor.DecryptStringWithKey410("dnByaXRlU3Ry"), spriteStrC);
        xe.SetAttribute(StringDecryptor.DecryptStringWithKey410("YWF0ZQ=="), fileNameSuffix);
        writer.AppendChild(xe);
        // Writes one item element per input field in array order, which is the order LoadFile
        // reads back.
        foreach (UiItem itemA in items)
        {
            XmlElement xeThis = writer.CreateElement("item");
            xe.AppendChild(itemA.SaveToXml(xeThis));
        }
        writer.Save(filepath);
        new ToastMessage("保存成功", false);
    }

    /// <summary>
    /// Parses each field the current column type needs and also the shared section and material
    /// fields. A failed parse clears allDone but does not stop reading, so every remaining field is
    /// still tried. The failed field is left at 0, because double.TryParse sets its out value to 0
    /// when it fails.
    /// </summary>
    private BasicClass ReadInputs(out bool allDone)
    {
        allDone = true;
        CalcInput2 input = new CalcInput2();
        // Second-order effects are on by default; only column type 4 turns them off, and that case
        // leaves ColumnType at the CalcInput2 default.
        input.ConsiderSecondOrder = true;
        if (!double.TryParse(items[2].value, out input.l0))
        {
            allDone = false;
        }
        switch (items[3].selectedIndex)
        {
            case 0:
                input.ColumnType = CalcInput2.FormulaKind.IH;
                if (!double.TryParse(items[6].value, out input.M2))
                {
                    allDone = false;
                }
                break;
            case 1:
                input.ColumnType = CalcInput2.FormulaKind.IL;
                if (!double.TryParse(items[4].value, out input.e0))
                {
                    allDone = false;
                }
                if (!double.TryParse(items[5].value, out input.eta))
                {
                    allDone = false;
                }
                break;
            case 2:
                input.ColumnType = CalcInput2.FormulaKind.HL;
                if (!double.TryParse(items[5].value, out input.eta))
                {
                    allDone = false;
                }
                if (!double.TryParse(items[6].value, out input.M2))
                {
                    allDone = false;
                }

                break;
            case 3:
                input.ColumnType = CalcInput2.FormulaKind.IHL;
                if (!double.TryParse(items[6].value, out input.M2))
                {
                    allDone = false;
                }
                if (!double.TryParse(items[7].value, out input.M1))
                {
                    allDone = false;
                }
                break;
            case 4:
                input.ConsiderSecondOrder = false;
                if (!double.TryParse(items[4].value, out input.e0))
                {
                    allDone = false;
                }
                break;
        }

        if (!double.TryParse(items[10].value, out input.N))
        {
            allDone = false;
        }
        if (!double.TryParse(items[11].value, out input.b))
        {
            allDone = false;
        }
        if (!double.TryParse(items[12].value, out input.h))
        {
            allDone = false;
        }
        if (!double.TryParse(items[13].value, out input.Cover))
        {
            allDone = false;
        }
        if (!double.TryParse(items[14].value, out input.SubsidiaryBeamAllocation))
        {
            allDone = false;
        }
        if (!double.TryParse(items[15].value, out input.OrdinaryBeamStar))
        {
            allDone = false;
        }

        // Grade options are built from the dropdown index. Custom strengths are read only when the
        // visible label is the custom entry, and ApplyCustomStrengths54 runs after both reads.
        input.ConcreteOptions = new SecondaryOptions(items[18].selectedIndex);
        if (items[18].value == "自定义")
        {
            if (!double.TryParse(items[19].value, out input.ConcreteOptions.CustomFc54))
            {
                allDone = false;
            }
            if (!double.TryParse(items[20].value, out input.ConcreteOptions.CustomFt54))
            {
                allDone = false;
            }
            input.ConcreteOptions.ApplyCustomStrengths54();
        }

        // Steel works like concrete above: the index builds the options, and only the custom label
        // reads the yield strength and modulus from fields 22 and 23.
        input.SteelOptions = new ExtraOptions(items[21].selectedIndex);
        if (items[21].value == "自定义")
        {
            if (!double.TryParse(items[22].value, out input.SteelOptions.CustomFy54))
            {
                allDone = false;
            }
            if (!double.TryParse(items[23].value, out input.SteelOptions.CustomEs54))
            {
                allDone = false;
            }
        }

        return input;
    }

    /// <summary>
    /// Only index 14 shows the two concrete strength fields; every other index hides them.
    /// </summary>
    private void OnConcreteGradeChanged(int a)
    {
        switch (a)
        {
            case 14:
                items[19].SetActive(true);
                items[20].SetActive(true);
                break;
            default:
                items[19].SetActive(false);
                items[20].SetActive(false);
                break;
        }
    }


    /// <summary>
    /// Returns true only when the stored "result_with_special" key exists, a six-character slice of
    /// the registration code matches a string built from device-identifier characters and stored
    /// preference values, and the validator accepts the code. Any exception, such as a Substring
    /// index past the end of a short code, is caught and yields false.
    /// </summary>
    private bool JudgeCanSaveResult()
    {
        try
        {
            if (ObscuredPrefs.HasKey("result_with_special"))
            {
                string rst = AppSettings.registrationCode;
                if (rst.Substring(2, 6).Equals(SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("result_with_special", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("result_with_special", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey70("2G9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey70("2G9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)))
                {
                    return ImageAdapt.RegistrationValidator.Verify("result_with_special", rst, ObscuredPrefs.GetString("result_with_special", ""));
                }
            }
        }
        catch (Exception)
        {
            return false;
        }

        return false;
    }

    /// <summary>
    /// Only index 4 shows the two steel property fields; every other index hides them.
    /// </summary>
    private void OnSteelGradeChanged(int a)
    {
        if (a == 4)
        {
            items[22].SetActive(true);
            items[23].SetActive(true);
        }
        else
        {
            items[22].SetActive(false);
            items[23].SetActive(false);
        }
    }
}
