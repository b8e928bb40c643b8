/*
 * Drives a single calculation screen, built on a Unity MonoBehaviour, whose input form is created
 * from an asset at startup and then filled from a saved XML file or from default values. The form
 * entries are addressed by fixed positions in the items array, and the same positions tie together
 * saving, loading, reading inputs and showing or hiding optional fields. A calculation reads the
 * form into an input object, runs it, and types a short result into a label, while a second view
 * shows the full result text. Access to the full result view and to copying depends on a stored
 * registration check, and a pop-up panel holds the display settings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Algorithm;
using System;
using System.Collections.Generic;
using InterfaceClass;
using System.Xml;
using UnityEngine.SceneManagement;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;


// 石油储罐工艺参数计算
public class GameManager62 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    /// <summary>
    /// Form entries returned by SceneBuilder in Start; every other method reads and writes them by
    /// fixed index, so reordering the asset shifts the meaning of each index.
    /// </summary>
    UiItem[] items;

    /// <summary>
    /// Pop-up settings controls; index 0 is the unit toggle, 1 the decimal count, 2 the safety
    /// factor, 3 the jump action and 4 the copy action, as wired in Start.
    /// </summary>
    PopContainerItem[] popItems;

    Text resultLabel;

    /// <summary>
    /// Set once in Start and reused in the save path, in both asset paths and as the scene node id,
    /// so nothing that depends on it may run before Start.
    /// </summary>
    string codeName;

    string type;

    string spriteV;

    ViewMode viewMode;

    /// <summary>
    /// Last input object built by RecalculateAndDisplay; ToggleResultView reads its full output
    /// only after recalculating, so it is never read while still null.
    /// </summary>
    BasicClass alg;

    List<GameObject> selectedObjects;

    public string TypeStr
    {
        get { return type; }
        set { type = value; }
    }

    public string SpriteStr
    {
        get { return spriteV; }
        set { spriteV = value; }
    }

    public ViewMode Mode
    {
        get { return viewMode; }
        set { viewMode = value; }
    }

    public List<GameObject> SelectedItems
    {
        get { return selectedObjects; }
        set { selectedObjects = value; }
    }

    /// <summary>
    /// Explicit interface members that forward to the public methods, so callers holding these
    /// interfaces reach the same code paths.
    /// </summary>
    string FileSaveTarget.typeStr { get { return TypeStr; } set { TypeStr = value; } }
    string FileSaveTarget.spriteStr { get { return SpriteStr; } set { SpriteStr = value; } }
    void FileSaveTarget.SaveFileAs(string n) { SaveToFile(n); }
    void ClickRelay.OnBackButtonClicked() { OnMainAction(); }
    void RefreshComponent.OnSceneBuilt() { ClearHandler(); }
    void RefreshComponent.OnCalculateClicked() { RecalculateAndDisplay(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    public void ClearHandler()
    {

    }

    /// <summary>
    /// Writes one XML file per call, named from codeName and the current file time, so repeated
    /// saves never overwrite each other.
    /// </summary>
    public void SaveToFile(string saveName)
    {
        XmlDocument doc = new XmlDocument();
        string stamp = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey507("") + codeName + StringDecryptor.DecryptStringWithKey507("Qw==") + stamp + StringDecryptor.DecryptStringWithKey507("");

        XmlElement parent = doc.CreateElement(StringDecryptor.DecryptStringWithKey507(""));
        // An empty save name falls back to the type string as the displayed file name.
        if (saveName != "")
        {
            parent.SetAttribute(StringDecryptor.DecryptStringWithKey507("K2lsZU5hbWU="), saveName);
        }
        else
        {
            parent.SetAttribute(StringDecryptor.DecryptStringWithKey507("K2lsZU5hbWU="), type);
        }
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey507(""), codeName);
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey507(""), type);
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey507("PnByaXRlU3Ry"), spriteV);
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey507("KWF0ZQ=="), stamp);
        doc.AppendChild(parent);
        // One child element is appended per form entry, in array order, and LoadConfig relies on
        // that same order to give each child back to its entry.
        foreach (UiItem item in items)
        {
            XmlElement child = doc.CreateElement(StringDecryptor.DecryptStringWithKey507(""));
            parent.AppendChild(item.SaveToXml(child));
        }
        doc.Save(path);
        new ToastMessage(StringDecryptor.DecryptStringWithKey507(""), false);
    }

    /// <summary>
    /// An empty name means nothing was chosen to open, so the form gets its defaults instead of
    /// reading a file.
    /// </summary>
    public void LoadConfig(string fileName)
    {
        if (fileName == "")
        {
            SetDefaultValues();
            return;
        }

        XmlDocument doc = new XmlDocument();
        // With no resolver, the document does not fetch external entities or DTDs while loading.
        doc.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey271("") + fileName;
        doc.Load(path);
        XmlNodeList nodes = doc.SelectSingleNode(StringDecryptor.DecryptStringWithKey271("")).ChildNodes;
        int count = nodes.Count;
        // Child i is applied to items[i], so the file must hold no more children than there are
        // form entries, or indexing past the array throws.
        for (int i = 0; i < count; i++)
        {
            items[i].ApplyXmlValue(nodes[i]);
        }

        // Restoring selected indices is followed by direct calls to the visibility handlers; in
        // Start this runs before the listeners are attached, so these calls are what match the
        // optional fields to the loaded choices.
        OnMemberKindChanged(items[5].selectedIndex);
        OnConcreteGradeChanged(items[14].selectedIndex);
        OnStirrupGradeChanged(items[18].selectedIndex);
        OnRebarGradeChanged(items[20].selectedIndex);
        new ToastMessage(StringDecryptor.DecryptStringWithKey271(""), false);
    }

    /// <summary>
    /// The flag starts true and is combined with &amp;=, which still evaluates every TryParse after
    /// a failure, so all parsable fields get values and the flag ends false if any field fails; a
    /// failed parse leaves that field at 0.
    /// </summary>
    private BasicClass ReadInputs(out bool flag)
    {
        flag = true;
        CalculationInput8 input = new CalculationInput8();

        flag &= double.TryParse(items[2].value, out input.b);
        flag &= double.TryParse(items[3].value, out input.h);
        flag &= double.TryParse(items[4].value, out input.hw);

        // Index 0 selects the standard kind and skips items[6], matching OnMemberKindChanged,
        // which hides that field for index 0.
        if (items[5].selectedIndex == 0)
        {
            input.Kind = CalculationKind.Standard;
        }
        else
        {
            input.Kind = CalculationKind.Custom;
            flag &= double.TryParse(items[6].value, out input.a);
        }

        flag &= double.TryParse(items[7].value, out input.Cover);
        flag &= double.TryParse(items[8].value, out input.Asb);
        flag &= double.TryParse(items[9].value, out input.alphaS);
        flag &= double.TryParse(items[10].value, out input.Asv);
        flag &= double.TryParse(items[11].value, out input.s);

        input.ConcreteOptions = new SecondaryOptions(items[14].selectedIndex);
        // The custom concrete values are read only when the shown text equals this fixed string,
        // while visibility is keyed on index 14, so the option text and its index must stay in
        // agreement.
        if (items[14].value == StringDecryptor.DecryptStringWithKey176(""))
        {
            flag &= double.TryParse(items[15].value, out input.ConcreteOptions.CustomFc62);
            flag &= double.TryParse(items[16].value, out input.ConcreteOptions.CustomFt62);
            flag &= double.TryParse(items[17].value, out input.ConcreteOptions.CustomEc62);
        }

        input.StirrupOptions = new ExtraOptions(items[18].selectedIndex);
        // The && means the custom yield strength is parsed only when the custom option is shown;
        // otherwise the flag is left untouched.
        if (items[18].value == StringDecryptor.DecryptStringWithKey176("") && !double.TryParse(items[19].value, out input.StirrupOptions.CustomFy62))
        {
            flag = false;
        }

        input.RebarOptions = new ExtraOptions(items[20].selectedIndex);
        if (items[20].value == StringDecryptor.DecryptStringWithKey176("") && !double.TryParse(items[21].value, out input.RebarOptions.CustomFy62))
        {
            flag = false;
        }

        return input;
    }

    /// <summary>
    /// Runs the calculation even when input is incomplete so that alg always holds a computed
    /// object, but it only updates the label when every field parsed.
    /// </summary>
    public void RecalculateAndDisplay()
    {
        string str1 = "";
        bool flag = true;
        alg = ReadInputs(out flag);

        if (!flag)
        { new ToastMessage("请填写完整信息！", true); }

        alg.calculation();
        if (!flag) return;
        str1 = Helpers.JoinWithSeparator(alg.simpleResultOutput());
        resultLabel.text = "";
        // Clears the label first, then types the joined short result into it over one second with
        // rich text enabled and no scrambling.
        resultLabel.DOText(str1, 1, true, ScrambleMode.None, null);
    }

    /// <summary>
    /// In input mode this acts as a back button that records codeName for the main scene and
    /// leaves; in result mode it returns to the input view.
    /// </summary>
    public void OnMainAction()
    {
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = codeName;
            SceneManager.LoadScene("MainScene");
            return;
        }
        ToggleResultView();
    }

    /// <summary>
    /// Without a valid registration, the purchase panel is refreshed and the view stays as it is.
    /// </summary>
    public void ToggleResultView()
    {
        if (!HasCustomerService())
        {
            GameObject.Find(StringDecryptor.DecryptStringWithKey417("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }

        Transform transform = GameObject.Find("Canvas").transform;
        Text resultText = transform.Find(StringDecryptor.DecryptStringWithKey417("")).GetComponent<Text>();
        GameObject inputPanel = transform.Find(StringDecryptor.DecryptStringWithKey417("")).gameObject;
        GameObject resultPanel = transform.Find(StringDecryptor.DecryptStringWithKey417("")).gameObject;
        _ = transform.Find(StringDecryptor.DecryptStringWithKey417("")).gameObject;
        Image image = transform.Find(StringDecryptor.DecryptStringWithKey417("")).GetComponent<Image>();

        // Switching to the full result view hides the input panel, swaps the button sprite and
        // recalculates before writing the long result, so the text always reflects the current
        // inputs.
        if (Mode == ViewMode.InputData)
        {
            Mode = ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            resultPanel.SetActive(true);
            resultText.gameObject.SetActive(true);
            image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey417(""));
            RecalculateAndDisplay();
            resultText.text = Helpers.JoinWithSeparator(alg.resultOutput());
            return;
        }

        // The reverse switch also recalculates, so the short label is refreshed on return.
        Mode = ViewMode.InputData;
        inputPanel.SetActive(true);
        resultPanel.SetActive(false);
        resultText.gameObject.SetActive(false);
        image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey417(""));
        RecalculateAndDisplay();
    }

    // 恢复初始界面
    private void SetDefaultValues()
    {
        // A fresh input object supplies the default numbers, so changing its initializers changes
        // the defaults shown here.
        CalculationInput8 item = new CalculationInput8();

        items[2].value = item.b.ToString();
        items[3].value = item.h.ToString();
        items[4].value = item.hw.ToString();
        items[5].selectedIndex = 0;
        items[5].value = StringDecryptor.DecryptStringWithKey45("ZTA=");
        items[6].value = item.a.ToString();
        items[7].value = item.Cover.ToString();
        items[8].value = item.Asb.ToString();
        items[9].value = item.alphaS.ToString();
        items[10].value = item.Asv.ToString();
        items[11].value = item.s.ToString();
        // Default indices 3, 0 and 2 differ from the custom indices 14, 4 and 4, so the custom
        // fields filled below stay hidden as Start left them, since this path does not call the
        // visibility handlers.
        items[14].selectedIndex = 3;
        items[14].value = StringDecryptor.DecryptStringWithKey45("1jMw");
        items[15].value = item.fc.ToString();
        items[16].value = item.ft.ToString();
        items[17].value = item.ConcreteModulus.ToString();
        items[18].selectedIndex = 0;
        items[18].value = StringDecryptor.DecryptStringWithKey45("3VBCMzAw");
        items[19].value = item.fyv.ToString();
        items[20].selectedIndex = 2;
        items[20].value = StringDecryptor.DecryptStringWithKey45("3VJCNDAw");
        items[21].value = item.fy.ToString();
    }

    /// <summary>
    /// Copying needs a valid registration and the full result view; without registration, senior
    /// accounts get a dialog that opens the terms panel and other accounts get the purchase panel.
    /// </summary>
    private void CopyResult()
    {
        if (HasCustomerService())
        {
            if (Mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find("Canvas").transform.Find("Result").GetComponent<Text>().text;
                new ToastMessage("结果复制成功", false);
            }
            else
            {
                new ToastMessage("公式已运用", true);
            }
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                Dialog dialog = new Dialog(true);
                dialog.SetTitleAndLabels(StringDecryptor.DecryptStringWithKey56(""), StringDecryptor.DecryptStringWithKey56(""));
                dialog.EnableTitleAutoFit();
                dialog.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            }
            else
            {
                GameObject.Find(StringDecryptor.DecryptStringWithKey56("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }
    }

    private void OnJumpRequested()
    {
        // Only the secondary button of the dialog sets the helper's static names and loads the
        // target scene; the other button just closes it.
        Dialog dialog = new Dialog(StringDecryptor.DecryptStringWithKey145("AKGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        dialog.AddSecondaryListener(() =>
        {
            GameManagerHelper.ScriptName = StringDecryptor.DecryptStringWithKey156("");
            GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey156("RDExNA==");
            GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey156("RDE5");
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey156(""));
        });
    }

    /// <summary>
    /// Stores the choice globally and applies it to every entry at once.
    /// </summary>
    private void OnShowUnitChanged(bool show)
    {
        AppSettings.isShowUnit = show;
        foreach (UiItem item in items)
        {
            item.SetUnitLabelVisible(show);
        }
        new ToastMessage(StringDecryptor.DecryptStringWithKey385Second(""), false);
    }

    /// <summary>
    /// Accepts whole numbers from 0 to 10 inclusive; for example "12" parses but is rejected and
    /// the field is reset to the stored value, while non-numeric text is ignored and left in the
    /// field.
    /// </summary>
    private void OnDecimalChanged(string text)
    {
        int value = 0;
        if (int.TryParse(text, out value))
        {
            if (value >= 0 && value <= 10)
            {
                AppSettings.Decimal = value;
                new ToastMessage(StringDecryptor.DecryptStringWithKey49Second("") + value + StringDecryptor.DecryptStringWithKey49Second(""), false);
                return;
            }
            new ToastMessage(StringDecryptor.DecryptStringWithKey49Second(""), true);
            popItems[1].setElement(AppSettings.Decimal.ToString());
        }
    }

    /// <summary>
    /// Any positive number is accepted; 0 or a negative value is rejected and the field is
    /// restored, while unparsable text is ignored.
    /// </summary>
    private void OnSafetyFactorChanged(string text)
    {
        float value = 0f;
        if (float.TryParse(text, out value))
        {
            if (value > 0f)
            {
                AppSettings.SafetyFactor = value;
                new ToastMessage(StringDecryptor.DecryptStringWithKey161Second(""), false);
                return;
            }
            new ToastMessage(StringDecryptor.DecryptStringWithKey161Second(""), true);
            popItems[2].setElement(AppSettings.SafetyFactor.ToString());
        }
    }

    /// <summary>
    /// Builds a six-character expected string from single characters of the device identifier and
    /// of stored preference values, then requires characters 2 to 7 of the registration code to
    /// match it and the validator to accept the code.
    /// </summary>
    private bool HasCustomerService()
    {
        // Any exception, for example a stored string or code too short for the indexing, is
        // swallowed and treated as not registered.
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.DecryptStringWithKey337("")))
            {
                string code = AppSettings.registrationCode;
                string deviceId = SystemInfo.deviceUniqueIdentifier;
                string lastValueText = ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey337("Em9udGg="), 0).ToString();
                string expected = deviceId.ToLower().Substring(8, 1)
                    + ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey337(""), "")[3].ToString()
                    + deviceId.ToUpper().Substring(3, 1)
                    + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey337("DGVjb25k"), 0).ToString().Substring(0, 1)
                    + lastValueText.Substring(lastValueText.Length - 1, 1)
                    + deviceId.ToLower().Substring(0, 1);

                if (code.Substring(2, 6) == expected
                    && ImageAdapt.RegistrationValidator.Verify(StringDecryptor.DecryptStringWithKey337(""), code, ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey337(""), "")))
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

    void Start()
    {
        Umeng.Analytics.OnEvent(StringDecryptor.DecryptStringWithKey394("ZTI="));
        codeName = StringDecryptor.DecryptStringWithKey394("ZTI=");

        Transform transform = GameObject.Find("Canvas").transform;
        resultLabel = transform.Find("Result").GetComponent<Text>();
        // The form is built from the asset path plus codeName, and the returned array fixes every
        // index used in this class.
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey394("C21scy8=") + codeName, this);

        items[4].SetTitleText(StringDecryptor.DecryptStringWithKey394(""));
        items[7].SetTitleText(StringDecryptor.DecryptStringWithKey394(""));
        items[9].SetTitleText(StringDecryptor.DecryptStringWithKey394(""));
        items[10].SetTitleText(StringDecryptor.DecryptStringWithKey394(""));
        items[11].SetTitleText(StringDecryptor.DecryptStringWithKey394(""));
        items[17].SetTitleText(StringDecryptor.DecryptStringWithKey394(""));

        // These fields hold custom values and start hidden; the handlers show them only for their
        // custom options.
        items[6].SetActive(false);
        items[15].SetActive(false);
        items[16].SetActive(false);
        items[17].SetActive(false);
        items[19].SetActive(false);
        items[21].SetActive(false);

        // Loading runs before the listeners are attached, so restoring selections here does not
        // depend on listener callbacks.
        LoadConfig(AppSettings.StatusText);

        items[5].AddIndexChangedListener(new UnityAction<int>(OnMemberKindChanged));
        items[14].AddIndexChangedListener(new UnityAction<int>(OnConcreteGradeChanged));
        items[18].AddIndexChangedListener(new UnityAction<int>(OnStirrupGradeChanged));
        items[20].AddIndexChangedListener(new UnityAction<int>(OnRebarGradeChanged));

        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey394("C21scy8=") + codeName);

        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(new UnityAction<bool>(OnShowUnitChanged));
        popItems[1].setElement(AppSettings.Decimal.ToString());
        popItems[1].addListener(new UnityAction<string>(OnDecimalChanged));
        // A factor of exactly 1 is shown as a fixed text rather than the number's default
        // formatting.
        if (AppSettings.SafetyFactor == 1f)
        { popItems[2].setElement(StringDecryptor.DecryptStringWithKey394("Yi4w")); }
        else
        { popItems[2].setElement(AppSettings.SafetyFactor.ToString()); }
        popItems[2].addListener(new UnityAction<string>(OnSafetyFactorChanged));
        popItems[3].addListener(new UnityAction(OnJumpRequested));
        popItems[4].addListener(new UnityAction(CopyResult));
    }

    /// <summary>
    /// Only index 0 hides items[6], which is the same case in which ReadInputs skips it.
    /// </summary>
    void OnMemberKindChanged(int bel)
    {
        if (bel == 0) { items[6].SetActive(false); }
        else { items[6].SetActive(true); }
    }

    void OnConcreteGradeChanged(int bel)
    {
        // Index 14 is the custom concrete option and reveals its three value fields; every other
        // index hides them.
        if (bel == 14) 
        {
            items[15].SetActive(true);
            items[16].SetActive(true);
            items[17].SetActive(true);
        }
        else 
        { 
            items[15].SetActive(false);
            items[16].SetActive(false);
            items[17].SetActive(false);
        }
    }

    void OnStirrupGradeChanged(int bel)
    {
        // Index 4 is the custom stirrup option and reveals its yield strength field.
        if (bel == 4) { items[19].SetActive(true); }
        else { items[19].SetActive(false); }
    }

    void OnRebarGradeChanged(int bel)
    {
        // Index 4 is the custom rebar option and reveals its yield strength field.
        if (bel == 4) { items[21].SetActive(true); }
        else { items[21].SetActive(false); }
    }
}
