/*
 * Drives one calculation screen: Start builds the input fields and the settings popup from a scene
 * asset keyed by nodeId, fills them from a saved XML record or from defaults, and wires the
 * selection and settings handlers. Recalculate reads the fields into a calculation input, runs it
 * and animates a short result into resultText, while ToggleResultView switches between input mode
 * and a full result view. SaveToFile and LoadFromPath store and restore field values by position
 * in XML files under persistentDataPath/SavedData. The full result view, copying and
 * saving-related paths are gated by AuthenticationMethod2, which checks a stored registration code
 * against device and preference values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The explicit interface members at the end forward to the public methods, so each entry point is
/// reachable through either name.
/// </summary>
public class GameManager33 : MonoBehaviour, InterfaceClass.ISaveable2, InterfaceClass.ISaveable, InterfaceClass.IResettable, InterfaceClass.IModeSwitchable, InterfaceClass.IClickable, InterfaceClass.IPersistable
{
    /// <summary>
    /// Built in Start and addressed only by index: 2 is the shape selector, 3 to 6 are numeric
    /// inputs, 9 and 11 are grade selectors, and 10 and 12 hold custom values shown only for one
    /// grade each.
    /// </summary>
    private InterfaceClass.UiItem[] items;
    /// <summary>
    /// Settings popup entries by index: 0 unit display, 1 decimal places, 2 safety factor, 3
    /// navigation dialog, 4 copy result.
    /// </summary>
    private InterfaceClass.PopContainerItem[] popContainerItem;
    /// <summary>
    /// Set once in Start and reused for the scene asset path, the saved file name, the Type
    /// attribute and MainManager.nodeID.
    /// </summary>
    private string nodeId;
    private Text resultText;

    /// <summary>
    /// These properties read and write the same backing fields as the Get/Set methods further down,
    /// so either form can be used.
    /// </summary>
    public string typeStr
    {
        get
        {
            return this.typeStr1;
        }
        set
        {
            this.typeStr1 = value;
        }
    }

    public string spriteStr
    {
        get
        {
            return this.spriteStr1;
        }
        set
        {
            this.spriteStr1 = value;
        }
    }

    public List<GameObject> selectedItems
    {
        get
        {
            return this.selectedItems1;
        }
        set
        {
            this.selectedItems1 = value;
        }
    }

    public InterfaceClass.ViewMode Mode
    {
        get
        {
            return this.mode1;
        }
        set
        {
            this.mode1 = value;
        }
    }

    /// <summary>
    /// In input mode this leaves the screen after handing nodeId to MainManager; in result mode it
    /// only returns to input mode.
    /// </summary>
    public void OnNextClicked()
    {
        if (this.Mode == InterfaceClass.ViewMode.InputData)
        {
            MainManager.nodeID = this.nodeId;
            SceneManager.LoadScene(StringDecryptor.ForScene(""));
        }
        else
        {
            this.ToggleResultView();
        }
    }

    public void OnNextPressed()
    {
        this.OnNextClicked();
    }

    /// <summary>
    /// Without a valid registration nothing changes and the purchase container is refreshed
    /// instead.
    /// </summary>
    public void ToggleResultView()
    {
        if (!this.AuthenticationMethod2())
        {
            GameObject.Find("Scripts_MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform transform = GameObject.Find("Screen Space-Overlay/imgBackGop").transform;
        Text component = transform.Find("imgBackGop/Scroll View/Viewport/Content/Text").GetComponent<Text>();
        GameObject gameObject = transform.Find("imgBackGop/text").gameObject;
        GameObject gameObject2 = transform.Find("imgBackGop/pic").gameObject;
        GameObject gameObject3 = transform.Find("imgBackGop/print").gameObject;
        Image component2 = transform.Find("ButtonBack/Image").GetComponent<Image>();
        // Mode is flipped before Recalculate, so a failed toggle never leaves the view and the
        // mode out of step.
        if (this.Mode == InterfaceClass.ViewMode.InputData)
        {
            this.Mode = InterfaceClass.ViewMode.BigResultOutput;
            gameObject.SetActive(false);
            gameObject2.SetActive(true);
            component.gameObject.SetActive(true);
            component2.sprite = InterfaceClass.Helpers.LoadSpriteFromResources("close");
            this.Recalculate();
            // resultOutput reads basicClass, which Recalculate has just replaced, so Recalculate
            // must run first or the big view would show the previous inputs.
            component.text = InterfaceClass.Helpers.JoinWithSeparator(this.basicClass.resultOutput());
            return;
        }
        // Returning to input mode also recalculates, which refreshes the short animated result.
        this.Mode = InterfaceClass.ViewMode.InputData;
        gameObject.SetActive(true);
        gameObject2.SetActive(false);
        component.gameObject.SetActive(false);
        component2.sprite = InterfaceClass.Helpers.LoadSpriteFromResources("icon_dianchu_control");
        this.Recalculate();
    }

    public void ToggleResultPanel()
    {
        this.ToggleResultView();
    }

    /// <summary>
    /// Only the full result view has text to copy; in input mode an error toast is shown.
    /// Unregistered users see either a limit dialog that opens the terms panel (senior accounts) or
    /// the purchase container.
    /// </summary>
    private void CopyResult()
    {
        if (this.AuthenticationMethod2())
        {
            if (this.Mode == InterfaceClass.ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find("Screen Space-Overlay").transform.Find("imgBackGop/Scroll View/Viewport/Content/Text").GetComponent<Text>().text;
                new InterfaceClass.ToastMessage("复制成功", false);
                return;
            }
            new InterfaceClass.ToastMessage("无复制项", true);
            return;
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.Dialog confirmationBox = new InterfaceClass.Dialog(true);
                confirmationBox.SetTitleAndLabels("功能限制", "试用版只能复制3次");
                confirmationBox.EnableTitleAutoFit();
                confirmationBox.AddPrimaryListener(delegate
                {
                    MainManager.mainManager.ShowTermsPanel();
                });
                return;
            }
            GameObject.Find("Scripts_MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
    }

    /// <summary>
    /// The file name joins nodeId, a separator and the current file time, so successive saves
    /// normally create new files rather than overwrite. An empty name falls back to typeStr1 for
    /// the display name attribute.
    /// </summary>
    public void SaveToFile(string name)
    {
        XmlDocument d = new XmlDocument();
        string str = DateTime.Now.ToFileTime().ToString();
        string text = Application.persistentDataPath + "/SavedData/" + this.nodeId + StringDecryptor.ForSave("Fw==") + str + ".xml";
        XmlElement xmlElement = d.CreateElement(StringDecryptor.ForSave("amF2ZUZpbGU="));
        if (name != "")
        {
            xmlElement.SetAttribute(StringDecryptor.ForSave("f2lsZU5hbWU="), name);
        }
        else
        {
            xmlElement.SetAttribute(StringDecryptor.ForSave("f2lsZU5hbWU="), this.typeStr1);
        }
        xmlElement.SetAttribute("Type", this.nodeId);
        xmlElement.SetAttribute("type", this.typeStr1);
        xmlElement.SetAttribute(StringDecryptor.ForSave("anByaXRlU3Ry"), this.spriteStr1);
        xmlElement.SetAttribute(StringDecryptor.ForSave("fWF0ZQ=="), str);
        d.AppendChild(xmlElement);
        // Items are written in array order; LoadFromPath restores them purely by position, so
        // adding or reordering items changes which field each saved value lands in.
        foreach (InterfaceClass.UiItem inputItem in this.items)
        {
            XmlElement xmlElement2 = d.CreateElement("Item");
            xmlElement.AppendChild(inputItem.SaveToXml(xmlElement2));
        }
        d.Save(text);
        new InterfaceClass.ToastMessage("保存记录成功", false);
    }

    public void SaveNamedFile(string name)
    {
        this.SaveToFile(name);
    }

    public void LoadFromFile(string dataName)
    {
        this.LoadFromPath(dataName);
    }

    /// <summary>
    /// The scene change and the GameManagerHelper statics are set only when the dialog's secondary
    /// button is used; closing the dialog otherwise leaves the screen as it is.
    /// </summary>
    private void ShowNavigationDialog()
    {
        InterfaceClass.Dialog confirmationBox = new InterfaceClass.Dialog(StringDecryptor.ForExit("ZqGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        confirmationBox.AddSecondaryListener(delegate
        {
            GameManagerHelper.ScriptName = StringDecryptor.ForNavigation("");
            GameManagerHelper.CurrentName = StringDecryptor.ForNavigation("uzExNQ==");
            GameManagerHelper.codePage = StringDecryptor.ForNavigation("uzIz");
            SceneManager.LoadScene(StringDecryptor.ForNavigation(""));
        });
    }

    /// <summary>
    /// Stores the choice in AppSettings and applies it to every item at once, then confirms with a
    /// toast.
    /// </summary>
    private void OnShowUnitChanged(bool arg0)
    {
        AppSettings.isShowUnit = arg0;
        foreach (InterfaceClass.UiItem ityybase in this.items)
        {
            ityybase.SetUnitLabelVisible(arg0);
        }
        new InterfaceClass.ToastMessage("单位设置成功", false);
    }

    /// <summary>
    /// Accepts whole numbers 0 to 10 inclusive. For example "12" parses but is out of range, so an
    /// error toast is shown and the field is reset to the current AppSettings.Decimal; text that is
    /// not an integer, such as "abc", is ignored and left in the field.
    /// </summary>
    private void OnDecimalChanged(string arg0)
    {
        if (int.TryParse(arg0, out int decimal2))
        {
            if (decimal2 >= 0 && decimal2 <= 10)
            {
                AppSettings.Decimal = decimal2;
                new InterfaceClass.ToastMessage(StringDecryptor.ForDecimal("") + decimal2 +
                                                 StringDecryptor.ForDecimal(""), false);
                return;
            }
            new InterfaceClass.ToastMessage(StringDecryptor.ForDecimal(""), true);
            this.popContainerItem[1].setElement(AppSettings.Decimal + "");
        }
    }

    /// <summary>
    /// Only values greater than zero are stored; "0" or "-1" shows an error toast and restores the
    /// current factor, while non-numeric text is ignored without any message.
    /// </summary>
    private void OnSafetyFactorChanged(string arg0)
    {
        if (float.TryParse(arg0, out var num))
        {
            if (num > 0f)
            {
                AppSettings.SafetyFactor = num;
                new InterfaceClass.ToastMessage(StringDecryptor.ForSafetyFactor(""), false);
                return;
            }
            new InterfaceClass.ToastMessage(StringDecryptor.ForSafetyFactor(""), true);
            this.popContainerItem[2].setElement(AppSettings.SafetyFactor + "");
        }
    }

    /// <summary>
    /// nodeId must be set before the asset path is built from it. Items 10 and 12 start hidden and
    /// are shown again only by the grade handlers.
    /// </summary>
    private void Start()
    {
        Umeng.Analytics.OnUmeng(StringDecryptor.ForStartup("6jM="));
        this.nodeId = StringDecryptor.ForStartup("6jM=");
        Transform transform = GameObject.Find("Screen Space-Overlay").transform;
        this.resultText = transform.Find("imgBackGop/Scroll View/Viewport/Content/Text").GetComponent<Text>();
        this.items = InterfaceClass.SceneBuilder.BuildSceneFromAsset(StringDecryptor.ForStartup("gW1scy8=") + this.nodeId, this);
        this.items[5].SetTitleText("");
        this.items[10].SetActive(false);
        this.items[12].SetActive(false);
        // An empty AppSettings.StatusText means defaults are loaded; otherwise the named record is
        // read. Loading runs before the listeners are attached and calls the handlers itself.
        this.LoadFromPath(AppSettings.StatusText);
        this.items[2].AddIndexChangedListener(new UnityEngine.Events.UnityAction<int>(this.OnShapeChanged));
        this.items[9].AddIndexChangedListener(new UnityEngine.Events.UnityAction<int>(this.OnConcreteGradeChanged));
        this.items[11].AddIndexChangedListener(new UnityEngine.Events.UnityAction<int>(this.OnSteelGradeChanged));
        this.popContainerItem = InterfaceClass.PopContainerBuilder.LoadItems(StringDecryptor.ForStartup("gW1scy8=") + this.nodeId);
        this.popContainerItem[0].setElement(AppSettings.isShowUnit);
        this.popContainerItem[0].addListener(new UnityEngine.Events.UnityAction<bool>(this.OnShowUnitChanged));
        this.popContainerItem[1].setElement(AppSettings.Decimal + "");
        this.popContainerItem[1].addListener(new UnityEngine.Events.UnityAction<string>(this.OnDecimalChanged));
        // An exact factor of 1 is shown using a fixed string from StringDecryptor rather than the
        // number's own formatting.
        if (AppSettings.SafetyFactor == 1f)
        {
            this.popContainerItem[2].setElement(StringDecryptor.ForStartup("6C4w"));
        }
        else
        {
            this.popContainerItem[2].setElement(AppSettings.SafetyFactor + "");
        }
        this.popContainerItem[2].addListener(new UnityEngine.Events.UnityAction<string>(this.OnSafetyFactorChanged));
        this.popContainerItem[3].addListener(new UnityEngine.Events.UnityAction(this.ShowNavigationDialog));
        this.popContainerItem[4].addListener(new UnityEngine.Events.UnityAction(this.CopyResult));
    }

    /// <summary>
    /// Empty input sets defaults with no toast. A name is resolved inside the SavedData folder;
    /// XmlDocument.Load throws if the file is missing. Each child node of the root element is
    /// applied to the item with the same index.
    /// </summary>
    public void LoadFromPath(string str)
    {
        if (str == "")
        {
            this.SetDefaultValues();
            return;
        }
        XmlDocument xmlDocument = new XmlDocument();
        string filename = Application.persistentDataPath + "/SavedData/" + str;
        xmlDocument.Load(filename);
        XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecryptor.ForLoad("FGF2ZUZpbGU=")).ChildNodes;
        int count = childNodes.Count;
        for (int i = 0; i < count; i++)
        {
            this.items[i].ApplyXmlValue(childNodes[i]);
        }
        // The three handlers are called directly so that labels and custom-value visibility match
        // the loaded selections.
        this.OnShapeChanged(this.items[2].selectedIndex);
        this.OnConcreteGradeChanged(this.items[9].selectedIndex);
        this.OnSteelGradeChanged(this.items[11].selectedIndex);
        new InterfaceClass.ToastMessage("读取记录成功", false);
    }

    public void NoOp()
    {
    }

    public void Idle()
    {
    }

    /// <summary>
    /// Values come from a freshly constructed CalculationInput. The grade selectors get both an
    /// index and the matching display text, because ReadInputs compares the text, not the index, to
    /// decide whether to parse custom values.
    /// </summary>
    private void SetDefaultValues()
    {
        Algorithm.CalculationInput basicClass1 = new Algorithm.CalculationInput();
        this.items[3].value = basicClass1.SectionWidth.ToString();
        this.items[4].value = basicClass1.SectionDepth.ToString();
        this.items[5].value = basicClass1.l0.ToString();
        this.items[6].value = basicClass1.AsPrime.ToString();
        this.items[9].selectedIndex = 3;
        this.items[9].value = StringDecryptor.ForReset("ejMw");
        this.items[10].value = basicClass1.fc.ToString();
        this.items[11].selectedIndex = 2;
        this.items[11].value = StringDecryptor.ForReset("cVJCNDAw");
        this.items[12].value = basicClass1.SteelYieldStrength.ToString();
    }

    public string GetTypeText()
    {
        return this.typeStr1;
    }

    public void SetTypeText(string typeStr)
    {
        this.typeStr1 = typeStr;
    }

    public string GetSpriteText()
    {
        return this.spriteStr1;
    }

    public void SetSpriteText(string spriteStr)
    {
        this.spriteStr1 = spriteStr;
    }

    public List<GameObject> GetSelectedItems()
    {
        return this.selectedItems1;
    }

    public void SetSelectedItems(List<GameObject> selectedItems)
    {
        this.selectedItems1 = selectedItems;
    }

    public InterfaceClass.ViewMode GetMode()
    {
        return this.mode1;
    }

    public void SetMode(InterfaceClass.ViewMode Mode)
    {
        this.mode1 = Mode;
    }

    /// <summary>
    /// The shape selection decides the calculation kind and which fields items 3 and 4 feed; an
    /// index other than 0, 1 or 2 leaves the kind at its default and reads neither. A failed parse
    /// clears isValid but reading continues, so the returned object can be partly filled.
    /// </summary>
    private Algorithm.BasicClass ReadInputs(out bool isValid)
    {
        isValid = true;
        Algorithm.CalculationInput input = new Algorithm.CalculationInput();
        switch (this.items[2].selectedIndex)
        {
            case 0:
                input.Kind = Algorithm.CalcKind.TierConversionSketchPlate;
                if (!double.TryParse(this.items[3].value, out input.SectionWidth))
                {
                    isValid = false;
                }
                if (!double.TryParse(this.items[4].value, out input.SectionDepth))
                {
                    isValid = false;
                }
                break;
            case 1:
                // Shape 1 reads only item 3, matching OnShapeChanged, which hides item 4 for this
                // shape.
                input.Kind = Algorithm.CalcKind.RollPlate;
                if (!double.TryParse(this.items[3].value, out input.d))
                {
                    isValid = false;
                }
                break;
            case 2:
                input.Kind = Algorithm.CalcKind.Round;
                if (!double.TryParse(this.items[3].value, out input.i))
                {
                    isValid = false;
                }
                if (!double.TryParse(this.items[4].value, out input.A))
                {
                    isValid = false;
                }
                break;
        }
        if (!double.TryParse(this.items[5].value, out input.l0))
        {
            isValid = false;
        }
        if (!double.TryParse(this.items[6].value, out input.AsPrime))
        {
            isValid = false;
        }
        input.ConcreteOptions = new Algorithm.SecondaryOptions(this.items[9].selectedIndex);
        // The custom value is parsed only when the selector's text is the custom label; otherwise
        // the options object keeps what its constructor set from the index.
        if ("自定义" == this.items[9].value &&
            !double.TryParse(this.items[10].value, out input.ConcreteOptions.CustomFc33))
        {
            isValid = false;
        }
        input.SteelOptions = new Algorithm.ExtraOptions(this.items[11].selectedIndex);
        if ("自定义" == this.items[11].value && !double.TryParse(this.items[12].value, out input.SteelOptions.CustomFy))
        {
            isValid = false;
        }

        return input;
    }

    /// <summary>
    /// Returns true only when a registration preference exists, a six-character slice of the stored
    /// code matches a string built from the device identifier and stored preference values, and
    /// RegistrationValidator.Verify also accepts the code.
    /// </summary>
    private bool AuthenticationMethod2()
    {
        bool result;
        try
        {
            if (!ObscuredPrefs.HasKey(StringDecryptor.ForRegistration("")))
            {
                result = false;
            }
            else
            {
                string registrationCode = AppSettings.registrationCode;
                // Characters 2 to 7 of the code are compared with, in order: device id character 8
                // in lower case, character 3 of a stored string, device id character 3 in upper
                // case, the first digit of one stored int, the last digit of another, and device
                // id character 0 in lower case.
                if (registrationCode.Substring(2, 6) ==
                    SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) +
                    ObscuredPrefs.GetString(StringDecryptor.ForRegistration(""), "")[3].ToString() +
                    SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs
                        .GetInt(StringDecryptor.ForRegistration(""), 0)
                        .ToString().Substring(0, 1) + ObscuredPrefs
                        .GetInt(StringDecryptor.ForRegistration("KG9udGg="), 0).ToString().Substring(
                        ObscuredPrefs.GetInt(StringDecryptor.ForRegistration("KG9udGg="), 0).ToString().Length - 1, 1) +
                    SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1) &&
                    ImageAdapt.RegistrationValidator.Verify(StringDecryptor.ForRegistration(""), registrationCode,
                        ObscuredPrefs.GetString(StringDecryptor.ForRegistration(""), "")))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
        }
        catch (Exception)
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// A missing or unreadable field shows a toast, but the calculation still runs on the partly
    /// filled input; only the animated short result is skipped.
    /// </summary>
    public void Recalculate()
    {
        this.basicClass = this.ReadInputs(out bool flag);
        if (!flag)
        {
            new InterfaceClass.ToastMessage("缺少必要信息！", true);
        }

        this.basicClass.calculation();
        if (!flag) return;
        string str = InterfaceClass.Helpers.JoinWithSeparator(this.basicClass.simpleResultOutput());
        // The text is cleared first so the one-second DOTween animation types the new result in
        // from empty.
        this.resultText.text = "";
        this.resultText.DOText(str.ToString(), 1f, true, ScrambleMode.None, null);
    }

    public void CalculateAndShow()
    {
        this.Recalculate();
    }

    /// <summary>
    /// Only selection 14 shows the custom concrete field, item 10; every other index hides it.
    /// </summary>
    private void OnConcreteGradeChanged(int num)
    {
        if (14 == num)
        {
            this.items[10].SetActive(true);
            return;
        }

        this.items[10].SetActive(false);
    }

    /// <summary>
    /// Only selection 4 shows the custom steel field, item 12.
    /// </summary>
    private void OnSteelGradeChanged(int num)
    {
        if (4 == num)
        {
            this.items[12].SetActive(true);
            return;
        }

        this.items[12].SetActive(false);
    }

    /// <summary>
    /// Each shape relabels item 3 and shows or hides item 4 to match the fields ReadInputs reads;
    /// an unknown index changes nothing.
    /// </summary>
    private void OnShapeChanged(int num)
    {
        switch (num)
        {
            case 0:
                InterfaceClass.Helpers.SetFieldLabelsAlt(this.items[3], "注：", StringDecryptor.ForShape("JA=="), StringDecryptor.ForShape("KG0="));
                this.items[4].SetActive(true);
                InterfaceClass.Helpers.SetFieldLabelsAlt(this.items[4], "注：", StringDecryptor.ForShape("Jw=="), StringDecryptor.ForShape("KG0="));
                return;
            case 1:
                InterfaceClass.Helpers.SetFieldLabelsAlt(this.items[3], StringDecryptor.ForShape("opu05b6E"), StringDecryptor.ForShape("IQ=="), StringDecryptor.ForShape("KG0="));
                this.items[4].SetActive(false);
                return;
            case 2:
                InterfaceClass.Helpers.SetFieldLabelsAlt(this.items[3], "注：", StringDecryptor.ForShape("LA=="), StringDecryptor.ForShape("KG0="));
                this.items[4].SetActive(true);
                InterfaceClass.Helpers.SetFieldLabelsAlt(this.items[4], "注：", StringDecryptor.ForShape("BA=="), StringDecryptor.ForShape("KMKy"));
                return;
            default:
                return;
        }
    }

    private string typeStr1;

    private string spriteStr1;

    private List<GameObject> selectedItems1;
    /// <summary>
    /// Replaced by every Recalculate and read by ToggleResultView for the full result text.
    /// </summary>
    private Algorithm.BasicClass basicClass;

    private InterfaceClass.ViewMode mode1;

    /// <summary>
    /// Explicit interface members that only forward, so callers using these interfaces reach the
    /// same behaviour as the public methods.
    /// </summary>
    void InterfaceClass.FileSaveTarget.SaveFileAs(string n) { SaveToFile(n); }
    void InterfaceClass.ClickRelay.OnBackButtonClicked() { OnNextClicked(); }
    void InterfaceClass.RefreshComponent.OnSceneBuilt() { NoOp(); }
    void InterfaceClass.RefreshComponent.OnCalculateClicked() { Recalculate(); }
    void InterfaceClass.SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
}
