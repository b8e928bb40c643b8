/*
 * Drives one calculation screen: Start builds the input items and the settings pop-up from assets
 * keyed by nodeId, fills the items from a saved file or from defaults, and wires the dropdown and
 * settings listeners. Recalculate reads the items into a CalculationInput2, runs its calculation
 * and animates the short result into the dialog text. ToggleResultView switches between the input
 * view and a full result view, and it and CopyResult are gated by judgeAccountState. SaveState and
 * LoadState write and read item values as XML under persistentDataPath. Items are addressed by
 * fixed index, so the asset must keep its item order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Algorithm;
using ImageAdapt;
using CodeStage.AntiCheat.Storage;
using System.Xml;
using System;
using UnityEngine.SceneManagement;
using InterfaceClass;
using DG.Tweening;

public class GameManager32 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable

{
    /// <summary>
    /// Built in Start and addressed by position: 2 and 5 are numeric inputs, 8 and 10 are grade
    /// dropdowns, and 9 and 11 are custom-value fields that only those dropdowns reveal.
    /// </summary>
    UiItem[] items;

    /// <summary>
    /// Settings entries in order: show units, decimal places, safety factor and copy result.
    /// </summary>
    PopContainerItem[] sets;

    Text text;

    /// <summary>
    /// Set once in Start. Used in the asset paths, in saved file names and attributes, and handed
    /// to MainManager when leaving the scene.
    /// </summary>
    string nodeId;

    string type1;

    string spriteStr1;



    ViewMode mode1;

    /// <summary>
    /// Holds the inputs from the last Recalculate, so ToggleResultView can ask it for the full
    /// result right afterwards.
    /// </summary>
    BasicClass calculator;

    List<GameObject> selectedItem1;

    /// <summary>
    /// Returns true only if a stored key exists, and six characters of the registration code
    /// starting at index 2 match a string built from the device identifier and stored values, and
    /// RegistrationValidator also accepts the code. Any exception on the way, such as a string that
    /// is too short for Substring, is swallowed and gives false.
    /// </summary>
    bool judgeAccountState()
    {
        bool judgeResult = false;
        try
        {
            if (ObscuredPrefs.HasKey(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Y3NjeENDQQ=="))))
            {
                string registrationCode1 = AppSettings.registrationCode;
                if (registrationCode1.Substring(2, 6) == (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)) +
                    (ObscuredPrefs.GetString(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Y3NjeENDQQ==")))[3]) +
                    (SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)) + (ObscuredPrefs.GetInt(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Y3NjeENDQQ==")))).ToString().Substring(0, 1)
                    + (ObscuredPrefs.GetInt(StringDecryptor.bvy("s29udGg="))).ToString().Substring((ObscuredPrefs.GetInt(StringDecryptor.bvy("s29udGg="))).ToString().Length - 1, 1) + (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)))
                {
                    if (ImageAdapt.RegistrationValidator.Verify(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Y3NjeENDQQ=="))
                        , registrationCode1, ObscuredPrefs.GetString(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Y3NjeENDQQ==")))))
                    {
                        judgeResult = true;
                    }
                }
            }
        }
        catch (Exception)
        {

        }
        return judgeResult;
    }


    /// <summary>
    /// The order matters here: items must exist before LoadState fills them, and the custom fields
    /// are hidden first so LoadState can reveal them from the loaded dropdown indices.
    /// </summary>
    void Start()
    {
        Umeng.Analytics.bgu(StringDecryptor.bvr("OjI="));
        nodeId = StringDecryptor.bvr("OjI=");
        text = GameObject.Find(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("RGlhbG9n"))).transform.
            Find(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("dGV4dA=="))).GetComponent<Text>();
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.bvr("UW1scy8=") + nodeId, this);
        items[2].SetTitleText(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")));
        items[9].SetActive(false); items[11].SetActive(false);
        LoadState(AppSettings.StatusText);
        items[8].AddIndexChangedListener(onConcreteGradeChanged);
        items[10].AddIndexChangedListener(onSteelGradeChanged);
        sets = PopContainerBuilder.LoadItems(StringDecryptor.bvr("UW1scy8=") + nodeId);
        sets[0].setElement(AppSettings.isShowUnit);
        sets[0].addListener(onShowUnitChanged);
        sets[1].setElement(AppSettings.Decimal + "");
        sets[1].addListener(decimalPlacesChanged);
        // An exact factor of 1 shows a fixed label in the field instead of the numeric text.
        if (AppSettings.SafetyFactor == 1f)
        {
            sets[2].setElement(StringDecryptor.bvr("OC4w"));
        }
        else
        {
            sets[2].setElement(AppSettings.SafetyFactor + "");
        }
        sets[2].addListener(onSafetyFactorChanged);
        sets[3].addListener(CopyResult);
    }
    /// <summary>
    /// Numeric defaults come from a fresh CalculationInput2. Each dropdown gets both an index and a
    /// matching display string, because ReadInputs checks the display value.
    /// </summary>
    void SetDefaultValues()
    {
        CalculationInput2 defaultBC = new CalculationInput2();
        items[2].value = defaultBC.FlangeOverhangArea.ToString();
        items[5].value = defaultBC.A.ToString();

        items[8].selectedIndex = 3;
        items[8].value = StringDecryptor.bwd("WTMw");
        items[9].value = defaultBC.ft.ToString();
        items[10].selectedIndex = 2;

        items[10].value = StringDecryptor.bwd("UlJCNDAw");

        items[11].value = defaultBC.fy.ToString();
    }
    /// <summary>
    /// Only dropdown index 14 reveals the custom field, item 9. Any other index hides it, but the
    /// value it holds is kept.
    /// </summary>
    void onConcreteGradeChanged(int tmp)
    {
        if (tmp == 14)
        {
            items[9].SetActive(true);
        }
        else
        {
            items[9].SetActive(false);
        }
    }
    /// <summary>
    /// Text that does not parse is ignored with no toast and no reset. A parsed value of 0 or below
    /// shows an error and puts the current setting back in the field. For example "1.2" is stored,
    /// and "0" is rejected.
    /// </summary>
    void onSafetyFactorChanged(string tmp)
    {
        float tmp1 = 0;
        if (float.TryParse(tmp, out tmp1))
        {
            if (tmp1 > 0)
            {
                AppSettings.SafetyFactor = tmp1;
                new ToastMessage(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("5a6J5YWo57O75pWw5Y+Y5pu05oiQ5Yqf")), false);
            }
            else
            {
                new ToastMessage(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("5a6J5YWo57O75pWw6L6T5YWl5Lyo5bCx")), true);
                sets[2].setElement(AppSettings.SafetyFactor + "");
            }
        }
    }
    /// <summary>
    /// Only dropdown index 4 reveals the custom field, item 11.
    /// </summary>
    void onSteelGradeChanged(int tmp)
    {
        if (tmp == 4)
        {
            items[11].SetActive(true);
        }
        else
        {
            items[11].SetActive(false);
        }
    }
    /// <summary>
    /// The unit labels of every item follow the new setting at once, not only after the next
    /// rebuild.
    /// </summary>
    void onShowUnitChanged(bool tmp)
    {
        AppSettings.isShowUnit = tmp;
        foreach (UiItem tmp1 in items)
        {
            tmp1.SetUnitLabelVisible(tmp);
        }
        new ToastMessage(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("5Z2H5oiQ5Yqf")), false);
    }
    /// <summary>
    /// Accepts integers from 0 to 10 inclusive. For example, "11" shows an error and the field is
    /// reset to the stored value. Non-integer text is ignored without any message.
    /// </summary>
    void decimalPlacesChanged(string tmp)
    {
        int tmp1 = 0;
        if (int.TryParse(tmp, out tmp1))
        {
            if (tmp1 >= 0 && tmp1 <= 10)
            {
                AppSettings.Decimal = tmp1;
                new ToastMessage(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("5Liq5pWw6L6T5Ye65oiQ5Yqf6K6+572u5Li6")) + tmp1 + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("5L2N5bCP5pWw")), false);
            }
            else
            {
                new ToastMessage(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("6K+35Yqh5b+F6L6T5YWl5pW05pWwMC0xMOeahOaVtOaVsA==")), true);
                sets[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    /// <summary>
    /// With a valid account, text is copied only in the full result view, and the input view gives
    /// an error toast. Without one, senior accounts get a dialog that leads to the terms panel, and
    /// other accounts get the purchase container refreshed.
    /// </summary>
    void CopyResult()
    {
        if (judgeAccountState())
        {
            if (mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.bwa("")).transform.Find(StringDecryptor.bwa("")).GetComponent<Text>().text;
                new ToastMessage(StringDecryptor.bwa(""), false);
                return;
            }
            new ToastMessage(StringDecryptor.bwa(""), true);
            return;
        }
        if (AppSettings.isSeniorAccount)
        {
            Dialog dialog = new Dialog(true);
            dialog.SetTitleAndLabels(StringDecryptor.bwa(""), StringDecryptor.bwa(""));
            dialog.EnableTitleAutoFit();
            dialog.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            return;
        }
        GameObject.Find(StringDecryptor.bwa("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
    }

    /// <summary>
    /// Every field is parsed even after an earlier one fails, so isValid is false if any parse
    /// fails. The partly filled input is still returned.
    /// </summary>
    BasicClass ReadInputs(out bool isValid)
    {
        isValid = true;
        CalculationInput2 input = new CalculationInput2();
        if (!double.TryParse(items[2].value, out input.FlangeOverhangArea))
        {
            isValid = false;
        }
        if (!double.TryParse(items[5].value, out input.A))
        {
            isValid = false;
        }
        input.ConcreteOptions = new SecondaryOptions(items[8].selectedIndex);
        // The custom value is parsed only when the dropdown shows the matching display value.
        // Otherwise ft keeps whatever SecondaryOptions set.
        if (items[8].value == StringDecryptor.bvu("") && !double.TryParse(items[9].value, out input.ConcreteOptions.ft))
        {
            isValid = false;
        }
        input.SteelOptions = new ExtraOptions(items[10].selectedIndex);
        if (items[10].value == StringDecryptor.bvu("") && !double.TryParse(items[11].value, out input.SteelOptions.fy))
        {
            isValid = false;
        }
        return input;
    }

    /// <summary>
    /// In the input view, back leaves the scene after storing nodeId in MainManager. In the result
    /// view, it only returns to the input view.
    /// </summary>
    public void OnBackClicked()
    {
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene(StringDecryptor.bvs(""));
            return;
        }
        ToggleResultView();
    }

    public void SaveState(string saveFileName1)
    {
        XmlDocument doc = new XmlDocument();
        // File time counts 100-nanosecond ticks, so each save gets a distinct file name.
        string time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.bwb("") + nodeId + StringDecryptor.bwb("Xw==") + time + StringDecryptor.bwb("");
        XmlElement root = doc.CreateElement(StringDecryptor.bwb("ImF2ZUZpbGU="));
        // An empty name falls back to type1 for the display name attribute.
        if (saveFileName1 != "")
        {
            root.SetAttribute(StringDecryptor.bwb("N2lsZU5hbWU="), saveFileName1);
        }
        else
        {
            root.SetAttribute(StringDecryptor.bwb("N2lsZU5hbWU="), type1);
        }
        root.SetAttribute(StringDecryptor.bwb(""), nodeId);
        root.SetAttribute(StringDecryptor.bwb(""), type1);
        root.SetAttribute(StringDecryptor.bwb("InByaXRlU3Ry"), spriteStr1);
        root.SetAttribute(StringDecryptor.bwb("NWF0ZQ=="), time);
        doc.AppendChild(root);
        // One child element is written per item, in items order, which LoadState relies on when it
        // maps children back by position.
        foreach (UiItem item in items)
        {
            XmlElement element = doc.CreateElement(StringDecryptor.bwb(""));
            root.AppendChild(item.SaveToXml(element));
        }
        doc.Save(path);
        new ToastMessage(StringDecryptor.bwb(""), false);
    }

    /// <summary>
    /// An empty name means there is no saved file, so the defaults are applied instead.
    /// </summary>
    public void LoadState(string fileName1)
    {
        if (fileName1 == "")
        {
            SetDefaultValues();
            return;
        }
        XmlDocument doc = new XmlDocument();
        // With no resolver, external entities and DTDs in the file are not fetched while loading.
        doc.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecryptor.bwc("") + fileName1;
        doc.Load(path);
        XmlNodeList nodes = doc.SelectSingleNode(StringDecryptor.bwc("OmF2ZUZpbGU=")).ChildNodes;
        int count = nodes.Count;
        // Child i is applied to items[i], so a file must not have more children than there are
        // items.
        for (int i = 0; i < count; i++)
        {
            items[i].ApplyXmlValue(nodes[i]);
        }
        // The dropdown handlers are replayed so the custom fields show or hide to match the loaded
        // indices.
        onConcreteGradeChanged(items[8].selectedIndex);
        onSteelGradeChanged(items[10].selectedIndex);
        new ToastMessage(StringDecryptor.bwc(""), false);
    }

    public void OnDestroyed()
    {
    }

    /// <summary>
    /// When the input is invalid, an error toast is shown and the method returns before the text is
    /// touched, so the previous result stays on screen.
    /// </summary>
    public void Recalculate()
    {
        string result = "";
        bool isValid = true;
        calculator = ReadInputs(out isValid);
        if (!isValid)
        {
            new ToastMessage(StringDecryptor.bvt(""), true);
        }
        calculator.calculation();
        if (!isValid) return;
        result = Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        text.text = "";
        // The text is cleared first so DOTween types the new result in from empty over one second,
        // with rich text enabled.
        text.DOText(result, 1f, true, ScrambleMode.None, null);
    }

    /// <summary>
    /// With no valid account, the view does not change and the purchase container is refreshed
    /// instead.
    /// </summary>
    public void ToggleResultView()
    {
        if (!judgeAccountState())
        {
            GameObject.Find(StringDecryptor.bvv("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform dialog = GameObject.Find(StringDecryptor.bvv("")).transform;
        Text resultText = dialog.Find(StringDecryptor.bvv("")).GetComponent<Text>();
        GameObject inputObject = dialog.Find(StringDecryptor.bvv("")).gameObject;
        GameObject resultObject = dialog.Find(StringDecryptor.bvv("")).gameObject;
        _ = dialog.Find(StringDecryptor.bvv("")).gameObject;
        Image icon = dialog.Find(StringDecryptor.bvv("")).GetComponent<Image>();
        // The mode is switched before Recalculate runs. In the result branch, calculator is only
        // read after Recalculate has reassigned it from the current inputs.
        if (mode == ViewMode.InputData)
        {
            mode = ViewMode.BigResultOutput;
            inputObject.SetActive(false);
            resultObject.SetActive(true);
            resultText.gameObject.SetActive(true);
            icon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.bvv(""));
            Recalculate();
            resultText.text = Helpers.JoinWithSeparator(calculator.resultOutput());
            return;
        }
        mode = ViewMode.InputData;
        inputObject.SetActive(true);
        resultObject.SetActive(false);
        resultText.gameObject.SetActive(false);
        icon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.bvv(""));
        Recalculate();
    }

    public string typeStr
    {
        get { return type1; }
        set { type1 = value; }
    }

    /// <summary>
    /// Read by CopyResult, OnBackClicked and ToggleResultView to decide what each action does.
    /// </summary>
    public ViewMode mode
    {
        get { return mode1; }
        set { mode1 = value; }
    }

    public string spriteStr
    {
        get { return spriteStr1; }
        set { spriteStr1 = value; }
    }

    public List<GameObject> selectedItems { get { return selectedItem1; } set { selectedItem1 = value; } }

    /// <summary>
    /// These explicit interface members only forward to the public methods above.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveState(n); }
    void ClickRelay.OnBackButtonClicked() { OnBackClicked(); }
    void RefreshComponent.OnSceneBuilt() { OnDestroyed(); }
    void RefreshComponent.OnCalculateClicked() { Recalculate(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
}
