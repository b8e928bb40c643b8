/*
 * Runs an input form for a section calculation. Start builds the form's input rows from an asset
 * keyed by nodeId, fills them from a saved XML record or defaults, and attaches listeners to the
 * grade selectors and the five popup settings. AnimateResult parses the rows into a BasicClass
 * calculator, runs it and types the short result into resultText. ToggleResultView switches
 * between the input panel and a full-result panel, and some features depend on IsRegistered.
 * SaveRecord and LoadRecordFile write and read rows by position, so the row order from the scene
 * asset must not change between a save and a load.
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

public class GameManager44 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    /// <summary>
    /// Form rows addressed by fixed index: 2, 5, 6, 7 and 8 are numbers, 11, 15 and 18 are grade
    /// selectors, and 12–14, 16–17 and 19 are the custom-value rows those selectors reveal.
    /// </summary>
    private UiItem[] items;
    /// <summary>
    /// Popup settings, used by index: 0 unit labels, 1 decimals, 2 safety factor, 3 navigation
    /// dialog, 4 copy result.
    /// </summary>
    private PopContainerItem[] popItems;
    private Text resultText;
    private string nodeId;
    private string typeString;
    private string spriteString;
    private ViewMode currentMode;
    /// <summary>
    /// Assigned only in AnimateResult, so any read of it must come after at least one calculation.
    /// </summary>
    private BasicClass calculator;
    private List<GameObject> selectedObjects;

    public ViewMode mode
    {
        get
        {
            return currentMode;
        }

        set
        {
            currentMode = value;
        }
    }

    public string typeStr
    {
        get
        {
            return typeString;
        }

        set
        {
            typeString = value;
        }
    }

    public string spriteStr
    {
        get
        {
            return spriteString;
        }

        set
        {
            spriteString = value;
        }
    }

    public List<GameObject> selectedItems
    {
        get
        {
            return selectedObjects;
        }

        set
        {
            selectedObjects = value;
        }
    }

    public void NoOpHook()
    {
    }
    /// <summary>
    /// These explicit members forward callbacks to the matching public methods.
    /// </summary>
    void RefreshComponent.OnSceneBuilt() { NoOpHook(); }
    void RefreshComponent.OnCalculateClicked() { AnimateResult(); }
    void ClickRelay.OnBackButtonClicked() { OnPrimaryButtonClick(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
    void FileSaveTarget.SaveFileAs(string n) { SaveRecord(n); }

    public void NoOpHandler()
    {
    }

    /// <summary>
    /// The listener sets the helper's static fields before it requests the scene load.
    /// </summary>
    private void ShowNavigationDialog()
    {
        Dialog dialog = new Dialog(StringDecryptor.DecryptDialogText(""), true);
        dialog.AddSecondaryListener(() =>
       {
           GameManagerHelper.ScriptName = StringDecryptor.DecryptCallbackText("tPuamdiCafOTALbNUjA1");
           GameManagerHelper.CurrentName = StringDecryptor.DecryptCallbackText("8rZkwHkYAkrafLCJFIPC");
           GameManagerHelper.codePage = StringDecryptor.DecryptCallbackText("DzE1");
           SceneManager.LoadScene(StringDecryptor.DecryptCallbackText("BDEyUMcYhrdoiGeelCXu"));
       });
    }

    /// <summary>
    /// If not registered, it only refreshes the purchase container. Otherwise it flips the mode and
    /// the panels. Going to BigResultOutput calls AnimateResult before reading resultOutput,
    /// because that call rebuilds calculator from the current rows. The full text therefore matches
    /// the inputs, and calculator is never unset on the first toggle.
    /// </summary>
    public void ToggleResultView()
    {
        if (!IsRegistered())
        {
            GameObject.Find(StringDecryptor.DecryptViewText("jYCB8recggCBtEE9Xfnb")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
        else
        {
            Transform panel = GameObject.Find(StringDecryptor.DecryptViewText("L0WvWv7WJko8lDftK8XX")).transform;
            Text ResultCanvasText = panel.Find(StringDecryptor.DecryptViewText("LnWPXUUKKpRUkNe2wDPw")).GetComponent<Text>();
            GameObject inputPanel = panel.Find(StringDecryptor.DecryptViewText("8xnvUDJGk2c15SdKJWiN")).gameObject;
            GameObject resultPanel = panel.Find(StringDecryptor.DecryptViewText("fMq8AqiuiGhRyGlrvDnF")).gameObject;
            Image switchImage = panel.Find(StringDecryptor.DecryptViewText("qDKbSVqzEPZssfEhSPOb")).GetComponent<Image>();
            if (mode == ViewMode.InputData)
            {
                mode = ViewMode.BigResultOutput;
                inputPanel.SetActive(false);
                resultPanel.SetActive(true);
                ResultCanvasText.gameObject.SetActive(true);
                switchImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptViewText("C03pCbvdeFCOuggVSk29"));
                AnimateResult();
                ResultCanvasText.text = Helpers.JoinWithSeparator(calculator.resultOutput());
            }
            else
            {
                mode = ViewMode.InputData;
                inputPanel.SetActive(true);
                resultPanel.SetActive(false);
                ResultCanvasText.gameObject.SetActive(false);
                switchImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptViewText("9dbI95GCIyQL5yv2TJ5n"));
                AnimateResult();
            }
        }
    }

    public void SwitchResultView()
    {
        ToggleResultView();
    }

    /// <summary>
    /// Text that does not parse is ignored without a message. For example "1.2" is stored as 1.2,
    /// while "0" or "-1" is rejected and the popup goes back to the current factor.
    /// </summary>
    private void AdjustSafetyFactor(string text)
    {
        float factor = 0f;
        if (float.TryParse(text, out factor))
        {
            if (factor > 0)
            {
                AppSettings.SafetyFactor = factor;
                new ToastMessage(StringDecryptor.DecryptSafetyText("sWlehqmpUEauLanhdVAq"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptSafetyText("FPIKrJDszy2KIeHgNmQC"), true);
                popItems[2].setElement("" + AppSettings.SafetyFactor);
            }
        }
    }

    /// <summary>
    /// Accepts 0 to 10 inclusive. "4" is stored, "11" is rejected and the popup shows the old value
    /// again, and text that does not parse is ignored.
    /// </summary>
    private void AdjustDecimal(string text)
    {
        int tempDecimal = 0;
        if (int.TryParse(text, out tempDecimal))
        {
            if (tempDecimal >= 0 && tempDecimal <= 10)
            {
                AppSettings.Decimal = tempDecimal;
                new ToastMessage(StringDecryptor.DecryptDecimalText("") + tempDecimal + StringDecryptor.DecryptDecimalText(""), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptDecimalText(""), true);
                popItems[1].setElement("" + AppSettings.Decimal);
            }
        }
    }

    /// <summary>
    /// Every numeric row is parsed even after one fails, and isValid ends false if any parse fails.
    /// The custom rows are read only when the selector's displayed text is the custom entry. That
    /// check uses the text, while row visibility goes by selected index.
    /// </summary>
    private BasicClass ReadInputs(out bool isValid)
    {
        isValid = true;
        InputValues5 input = new InputValues5();
        if (!double.TryParse(items[2].value, out input.M))
            isValid = false;
        if (!double.TryParse(items[5].value, out input.SectionWidth))
            isValid = false;
        if (!double.TryParse(items[6].value, out input.SectionDepth))
            isValid = false;
        if (!double.TryParse(items[7].value, out input.a_s))
            isValid = false;
        if (!double.TryParse(items[8].value, out input.a_sPrime))
            isValid = false;

        input.ConcreteOptions = new SecondaryOptions(items[11].selectedIndex);
        if (items[11].value == "自定义")
        {
            if (!double.TryParse(items[12].value, out input.ConcreteOptions.CustomFc44))
                isValid = false;
            if (!double.TryParse(items[13].value, out input.ConcreteOptions.CustomFt44))
                isValid = false;
            if (!double.TryParse(items[14].value, out input.ConcreteOptions.CustomEc44))
                isValid = false;
            // Called after the three custom concrete values are parsed, so it sees the values just
            // entered.
            input.ConcreteOptions.ApplyCustomStrengths44();
        }


        input.TensionSteelOptions = new ExtraOptions(items[15].selectedIndex);
        if (items[15].value == "自定义")
        {
            if (!double.TryParse(items[16].value, out input.TensionSteelOptions.CustomFy44))
                isValid = false;
            if (!double.TryParse(items[17].value, out input.TensionSteelOptions.CustomEs44))
                isValid = false;
        }

        input.CompressionSteelOptions = new ExtraOptions(items[18].selectedIndex);
        if (items[18].value == "自定义")
        {
            if (!double.TryParse(items[19].value, out input.CompressionSteelOptions.CustomFy44))
                isValid = false;
        }
        return input;
    }

    /// <summary>
    /// An empty name loads the defaults instead of reading a file.
    /// </summary>
    public void LoadRecordFile(string FileName)
    {
        if (FileName == "")
        {
            SetDefaultValues();
            return;
        }
        XmlDocument doc = new XmlDocument();
        // With no resolver, loading does not fetch external entities or DTDs.
        doc.XmlResolver = null;
        string filePath = Application.persistentDataPath + StringDecryptor.DecryptLoadText("Ml4wk3fIxgr04beInTxq1rGirhNaWKPMy7fYV2Yxg502lYSB") + FileName;
        doc.Load(filePath);
        XmlNodeList childNodes = doc.SelectSingleNode(StringDecryptor.DecryptLoadText("iGF2ZUZpbGU=")).ChildNodes;
        // Child nodes map to rows by position, in the order SaveRecord wrote them. A file with
        // more children than there are rows would index past the end of items.
        for (int i = 0, iCount = childNodes.Count; i < iCount; i++)
            items[i].ApplyXmlValue(childNodes[i]);
        // The grade handlers run directly because in Start this method runs before their listeners
        // are attached. This keeps the custom rows shown or hidden to match the loaded selections.
        OnConcreteGradeChanged(items[11].selectedIndex);
        OnTensionSteelGradeChanged(items[15].selectedIndex);
        OnCompressionSteelGradeChanged(items[18].selectedIndex);
        new ToastMessage(StringDecryptor.DecryptLoadText("j5rWgAhIWOqUN45dO6br"), false);
    }

    public void LoadRecordOrDefaults(string FileName)
    {
        LoadRecordFile(FileName);
    }

    /// <summary>
    /// In input mode it hands nodeId to MainManager and leaves the scene. In result mode it only
    /// returns to the input view.
    /// </summary>
    public void OnPrimaryButtonClick()
    {
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene(StringDecryptor.DecryptSceneName("ZpquZaXVwfBnOibNZgx0"));
        }
        else
        {
            ToggleResultView();
        }
    }

    public void OnMainActionPressed()
    {
        OnPrimaryButtonClick();
    }

    /// <summary>
    /// Needs a stored key. Characters 2–7 of the registration code must equal a six-character
    /// string built from single characters of the device identifier and stored preference values,
    /// and the verifier must also accept the code. Any exception, such as a string too short for
    /// Substring or an index out of range, ends as unregistered.
    /// </summary>
    private bool IsRegistered()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.DecryptLicenseText("M2htHyCpRKFUhDrdQ8MB")))
            {
                string code = AppSettings.registrationCode;
                if (code.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecryptor.DecryptLicenseText("2oKk0Pqnsa6CYg58jg2k"), "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecryptor.DecryptLicenseText("oe0R8pTbKiJqmbDuXgDT"), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.DecryptLicenseText("9fHNFi27ThKwTW3aH9Cq"), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.DecryptLicenseText("9fHNFi27ThKwTW3aH9Cq"), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                    && RegistrationValidator.Verify(StringDecryptor.DecryptLicenseText("M2htHyCpRKFUhDrdQ8MB"), code, ObscuredPrefs.GetString(StringDecryptor.DecryptLicenseText("M2htHyCpRKFUhDrdQ8MB"), "")))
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

    public void SaveRecord(string FileName)
    {
        XmlDocument doc = new XmlDocument();
        // File time counts 100-nanosecond ticks since 1601, so each save normally gets a new file
        // name and adds a file rather than replacing one.
        string fileTime = DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + StringDecryptor.DecryptSaveText("Ml4wk3fIxgr04beInTxq1rGirhNaWKPMy7fYV2Yxg502lYSB") + nodeId + StringDecryptor.DecryptSaveText("AQ==") + fileTime + StringDecryptor.DecryptSaveText("Ml4wk3fIxgr04beInTxq/v1ePExHteH5hfOdR1KQ4505");
        XmlElement FileNode = doc.CreateElement(StringDecryptor.DecryptSaveText("fGF2ZUZpbGU="));
        // With no name given, typeString is used as the record's display name.
        if (FileName != "")
            FileNode.SetAttribute(StringDecryptor.DecryptSaveText("sxMRot5vryX+/WZBQQna"), FileName);
        else
            FileNode.SetAttribute(StringDecryptor.DecryptSaveText("sxMRot5vryX+/WZBQQna"), typeString);
        FileNode.SetAttribute(StringDecryptor.DecryptSaveText("e3lwZQ=="), nodeId);
        FileNode.SetAttribute(StringDecryptor.DecryptSaveText("e3lwZVN0cg=="), typeString);
        FileNode.SetAttribute(StringDecryptor.DecryptSaveText("fHByaXRlU3Ry"), spriteString);
        FileNode.SetAttribute(StringDecryptor.DecryptSaveText("a2F0ZQ=="), fileTime);
        doc.AppendChild(FileNode);
        // One element is written per row in items order, which is the positional order
        // LoadRecordFile depends on.
        foreach (UiItem item in items)
        {
            XmlElement element = doc.CreateElement(StringDecryptor.DecryptSaveText("LM6VGCZIeZmx5Ut41qBO"));
            FileNode.AppendChild(item.SaveToXml(element));
        }
        doc.Save(filePath);
        new ToastMessage(StringDecryptor.DecryptSaveText("s14qx9ASo4LCd5jIFvxD"), false);
    }

    public void SaveRecordAs(string FileName)
    {
        SaveRecord(FileName);
    }

    /// <summary>
    /// Copying needs registration and the full-result view. Otherwise a senior account sees a
    /// dialog linking to the terms panel, and other accounts get the purchase container.
    /// </summary>
    private void CopyResult()
    {
        if (IsRegistered())
        {
            if (mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.DecryptCopyText("L0WvWv7WJko8lDftK8XX")).transform.Find(StringDecryptor.DecryptCopyText("LnWPXUUKKpRUkNe2wDPw")).GetComponent<Text>().text;
                new ToastMessage(StringDecryptor.DecryptCopyText("Num1VwaDI13EAGv8I3IP"), false);
            }
            else
                new ToastMessage(StringDecryptor.DecryptCopyText("LRGxV1wyPMYfNjYnMF9n"), true);
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                Dialog item0 = new Dialog(true);
                item0.SetTitleAndLabels(StringDecryptor.DecryptCopyText("E48ENPY22oiqxpP4y98d"), StringDecryptor.DecryptCopyText("FIxvNWwX7AFIRJzcoKU1"));
                item0.EnableTitleAutoFit();
                item0.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            }
            else
            {
                GameObject.Find(StringDecryptor.DecryptCopyText("9t3Ul8WmpzYmJPUAiri5")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }
    }

    /// <summary>
    /// On a parse failure it shows an error toast, still runs the calculation, then returns so
    /// resultText keeps its previous text.
    /// </summary>
    public void AnimateResult()
    {
        string result = "";
        bool isValid = true;
        calculator = ReadInputs(out isValid);
        if (!isValid)
            new ToastMessage(StringDecryptor.DecryptCalcText("YCKNh7kn0fxeFCszTBio"), true);
        calculator.calculation();
        if (!isValid) return;
        result = Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        // Clearing first makes the one-second DOText tween type the result out from empty, with
        // rich text enabled and no scrambling.
        resultText.text = "";
        resultText.DOText(result.ToString(), 1, true, ScrambleMode.None);
    }

    public void ShowSimpleResult()
    {
        AnimateResult();
    }

    /// <summary>
    /// The flag is stored in AppSettings and then applied to every row at once.
    /// </summary>
    private void ToggleUnitDisplay(bool x)
    {
        AppSettings.isShowUnit = x;
        foreach (UiItem item in items)
            item.SetUnitLabelVisible(x);
        new ToastMessage(StringDecryptor.DecryptUnitText("A8K5ufHRZDsx3Oj8VPSH"), false);
    }

    /// <summary>
    /// Each selector index is set together with its display text, because ReadInputs checks the
    /// text and the handlers check the index. The custom rows get default values even though they
    /// stay hidden.
    /// </summary>
    private void SetDefaultValues()
    {
        InputValues5 DefaultValue = new InputValues5();
        items[2].value = DefaultValue.M.ToString();
        items[5].value = DefaultValue.SectionWidth.ToString();
        items[6].value = DefaultValue.SectionDepth.ToString();
        items[7].value = DefaultValue.a_s.ToString();
        items[8].value = DefaultValue.a_sPrime.ToString();

        items[11].selectedIndex = 3;
        items[11].value = StringDecryptor.DecryptDefaultText("uDMw");
        items[12].value = DefaultValue.fc.ToString();
        items[13].value = DefaultValue.ft.ToString();
        items[14].value = DefaultValue.Ec.ToString();

        items[15].selectedIndex = 2;
        items[15].value = StringDecryptor.DecryptDefaultText("s1JCNDAw");
        items[16].value = DefaultValue.fy1.ToString();
        items[17].value = DefaultValue.Es1.ToString();

        items[18].selectedIndex = 2;
        items[18].value = StringDecryptor.DecryptDefaultText("s1JCNDAw");
        items[19].value = DefaultValue.fy2.ToString();
    }

    /// <summary>
    /// Only index 14 shows the three custom concrete rows, and any other index hides them.
    /// </summary>
    private void OnConcreteGradeChanged(int x)
    {
        if (x == 14)
        {
            items[12].SetActive(true);
            items[13].SetActive(true);
            items[14].SetActive(true);
        }
        else
        {
            items[12].SetActive(false);
            items[13].SetActive(false);
            items[14].SetActive(false);
        }
    }

    /// <summary>
    /// Only index 4 shows the custom tension-steel rows.
    /// </summary>
    private void OnTensionSteelGradeChanged(int x)
    {
        if (x == 4)
        {
            items[16].SetActive(true);
            items[17].SetActive(true);
        }
        else
        {
            items[16].SetActive(false);
            items[17].SetActive(false);
        }
    }

    /// <summary>
    /// Only index 4 shows the custom compression-steel row.
    /// </summary>
    private void OnCompressionSteelGradeChanged(int x)
    {
        if (x == 4)
        {
            items[19].SetActive(true);
        }
        else
        {
            items[19].SetActive(false);
        }
    }

    /// <summary>
    /// The order matters here. nodeId must be set before the asset path is built, the rows must
    /// exist before they are hidden or loaded, and the listeners are attached after loading.
    /// </summary>
    private void Start()
    {
        Umeng.Analytics.LogEvent(StringDecryptor.DecryptStartText("WDQ="));
        nodeId = StringDecryptor.DecryptStartText("WDQ=");
        Transform panel = GameObject.Find(StringDecryptor.DecryptStartText("z1f9XncIJLMEtzDPpTvH")).transform;
        resultText = panel.Find(StringDecryptor.DecryptStartText("bElVdQl5EMTP8ECIhSMz")).GetComponent<Text>();
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStartText("NG1scy8=") + nodeId, this);
        items[2].ResetState();
        items[2].SetTitleText(StringDecryptor.DecryptStartText(""));
        items[7].SetTitleText(StringDecryptor.DecryptStartText(""));
        items[8].SetTitleText(StringDecryptor.DecryptStartText(""));

        // The custom rows start hidden, and LoadRecordFile then shows them to match the loaded
        // grades.
        items[12].SetActive(false);
        items[13].SetActive(false);
        items[14].SetActive(false);
        items[16].SetActive(false);
        items[17].SetActive(false);
        items[19].SetActive(false);

        // An empty StatusText gives the default values.
        LoadRecordFile(AppSettings.StatusText);

        items[11].AddIndexChangedListener(OnConcreteGradeChanged);
        items[15].AddIndexChangedListener(OnTensionSteelGradeChanged);
        items[18].AddIndexChangedListener(OnCompressionSteelGradeChanged);


        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStartText("NG1scy8=") + nodeId);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(ToggleUnitDisplay);

        popItems[1].setElement(AppSettings.Decimal.ToString());
        popItems[1].addListener(AdjustDecimal);

        // A factor of exactly 1 is shown as fixed text instead of its numeric string.
        if (AppSettings.SafetyFactor == 1)
            popItems[2].setElement(StringDecryptor.DecryptStartText("XS4w"));
        else
            popItems[2].setElement("" + AppSettings.SafetyFactor);
        popItems[2].addListener(AdjustSafetyFactor);

        popItems[3].addListener(ShowNavigationDialog);
        popItems[4].addListener(CopyResult);

    }
}
