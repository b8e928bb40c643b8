/*
 * Drives one calculation screen: Start builds the input items from a scene asset, loads a saved
 * record or defaults, and wires the settings pop-up handlers. Input values flow from the UI items
 * through ReadInputs into basicClass, whose short output is typed into newText and whose full
 * output fills the large result view. Records are saved as XML with one child per item, in item
 * order, and loaded back by position. The result view, clipboard copy and scene exit depend on the
 * mode field and on the registration check.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using crel = StringDecryptor;
using InterfaceClass;
using Algorithm;
using ImageAdapt;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;

public class GameManager84 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable {
    /// <summary>
    /// Filled in Start; positions are fixed by use: 2, 3 and 4 hold V, b and h0, 5 the web ratio
    /// choice, 8 the concrete grade, and 9 and 10 the custom fc and ft.
    /// </summary>
    UiItem[] items;
    PopContainerItem[] popContainerItems;
    /// <summary>
    /// Short result label; its text is cleared and then animated in by DOText.
    /// </summary>
    Text newText;
    /// <summary>
    /// Set in Start; used in the scene asset path, in saved file names and as MainManager.nodeID
    /// when leaving the screen.
    /// </summary>
    string nodeID;
    string m_typeStr;
    string imgStr;
    ViewMode m_mode;
    /// <summary>
    /// Replaced by every UpdateResult or CalculateAndShow, so it holds the inputs from the most
    /// recent read.
    /// </summary>
    BasicClass basicClass;
    List<GameObject> m_items;

    public string typeStr
    {
        get
        {
            return m_typeStr;
        }

        set
        {
            m_typeStr = value;
        }
    }

    public string spriteStr
    {
        get
        {
            return imgStr;
        }

        set
        {
            imgStr = value;
        }
    }

    public List<GameObject> selectedItems
    {
        get
        {
            return m_items;
        }

        set
        {
            m_items = value;
        }
    }

    /// <summary>
    /// Without registration, only the purchase container is refreshed. Otherwise the screen flips
    /// between input view and large result view. UpdateResult runs before resultOutput is read,
    /// because it rebuilds basicClass from the current inputs.
    /// </summary>
    public void ToggleView()
    {
        if (!CheckRegistraton())
        {
            GameObject.Find(crel.ResolveText417("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
        else
        {
            Transform _ResultTransform = GameObject.Find(crel.ResolveText417("")).transform;

            Text _ResultText = _ResultTransform.Find(crel.ResolveText417("")).GetComponent<Text>();
            GameObject _children = _ResultTransform.Find(crel.ResolveText417("")).gameObject;
            GameObject _ResultOutput = _ResultTransform.Find(crel.ResolveText417("")).gameObject;
            GameObject _F2Manager = _ResultTransform.Find(crel.ResolveText417("")).gameObject;
            Image _Inputimg = _ResultTransform.Find(crel.ResolveText417("")).GetComponent<Image>();

            if (mode == ViewMode.InputData)
            {
                mode = ViewMode.BigResultOutput;
                _children.SetActive(false);
                _ResultOutput.SetActive(true);
                _ResultText.gameObject.SetActive(true);
                _Inputimg.sprite = Helpers.LoadSpriteFromResources(crel.ResolveText417(""));
                UpdateResult();
                _ResultText.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
            }
            else
            {
                mode = ViewMode.InputData;
                _children.SetActive(true);
                _ResultOutput.SetActive(false);
                _ResultText.gameObject.SetActive(false);
                _Inputimg.sprite = Helpers.LoadSpriteFromResources(crel.ResolveText417(""));
                UpdateResult();
            }
        }
    }
    /// <summary>
    /// In input mode, the node id is handed over through a static field before the next scene
    /// loads; in result mode, the same action goes back to the input view instead.
    /// </summary>
    public void ConfirmAndLoad()
    {
        if(mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(crel.ResolveText303(""));
        }
        else
        {
            ToggleView();
        }
    }

    public void SetSelectedItems(List<GameObject> m_i)
    {
        m_items = m_i;
    }
    /// <summary>
    /// An empty path restores defaults. Otherwise the XML file under persistentDataPath is loaded,
    /// and its root's children are applied to items by position, so the child count must not exceed
    /// the item count.
    /// </summary>
    public void LoadRecords(string path)
    {
        if(path == "")
        {
            InitalParam();
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references in the file are not fetched while it loads.
            xmlDoc.XmlResolver = null;
            string filePath = Application.persistentDataPath + crel.ResolveText186("") + path;
            xmlDoc.Load(filePath);
            XmlNodeList nodeList = xmlDoc.SelectSingleNode(crel.ResolveText186("wWF2ZUZpbGU=")).ChildNodes;
            int counts = nodeList.Count;
            for (int i = 0; i < counts; i++)
            {
                items[i].ApplyXmlValue(nodeList[i]);
            }
            // Applying values does not fire the grade listener, so the custom fc and ft fields are
            // shown or hidden here by hand.
            OnConcreteGradeChanged(items[8].selectedIndex);
            new ToastMessage(crel.ResolveText186(""), false);
        }
    }
    /// <summary>
    /// On unreadable input, a warning toast is shown and the calculation still runs, but the
    /// displayed text stays as it was; on good input, the joined short output is typed out over one
    /// second.
    /// </summary>
    public void UpdateResult()
    {
        
        string text = "";
        bool RightInput = true;
        basicClass = ReadInputs(out RightInput);
        if (!RightInput)
        {
            new ToastMessage(crel.ResolveText153Copy2(""), true);
        }
        basicClass.calculation();
        if (!RightInput) return;
        text = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());
        newText.text = "";
        newText.DOText(text.ToString(), 1.0f);
    }

    /// <summary>
    /// File name is the current time in Windows file-time ticks (100 ns units), so separate saves
    /// get distinct names unless two fall in the same tick. A non-empty bty becomes an attribute;
    /// an empty one falls back to m_typeStr.
    /// </summary>
    public void SaveRecordAs(string bty)
    {
        XmlDocument doc = new XmlDocument();
        string FileName = System.DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + crel.ResolveText441("") + nodeID + crel.ResolveText441("yA==") + FileName + crel.ResolveText441("");
        XmlElement xmlElem = doc.CreateElement(crel.ResolveText441("tWF2ZUZpbGU="));
        if (bty != "")
        {
            xmlElem.SetAttribute(crel.ResolveText441(""), bty);
        }
        else
        {
            xmlElem.SetAttribute(crel.ResolveText441(""), m_typeStr);
        }
        xmlElem.SetAttribute(crel.ResolveText441(""), nodeID);
        xmlElem.SetAttribute(crel.ResolveText441(""), m_typeStr);
        xmlElem.SetAttribute(crel.ResolveText441("tXByaXRlU3Ry"), imgStr);
        xmlElem.SetAttribute(crel.ResolveText441("omF0ZQ=="), FileName);
        doc.AppendChild(xmlElem);

        // One element per item, in items order; loading depends on this order, since it matches
        // children by index.
        foreach (UiItem i in items)
        {

            XmlElement item = doc.CreateElement(crel.ResolveText441(""));
            xmlElem.AppendChild(i.SaveToXml(item));
        }
        doc.Save(filePath);
        new ToastMessage(crel.ResolveText441(""), false);
    }

    public ViewMode mode
    {
        get
        {
            return m_mode;
        }

        set
        {
            m_mode = value;
        }
    }

    /// <summary>
    /// Order matters: items must exist before LoadRecords fills them, and the grade listener is
    /// added only after loading.
    /// </summary>
    void Start()
    {
        Umeng.Analytics.SendEvent(crel.ResolveText156(""));
        nodeID = crel.ResolveText156("TTQ=");
        Transform myTransform = GameObject.Find(crel.ResolveText156("")).transform;
        newText = myTransform.Find(crel.ResolveText156("")).GetComponent<Text>();
        items = SceneBuilder.BuildSceneFromAsset(crel.ResolveText156("LW1scy8=") + nodeID, this);
        items[2].SetTitleText(crel.ResolveText156(""));
        items[3].SetTitleText(crel.ResolveText156(""));
        items[4].SetTitleText(crel.ResolveText156(""));
        items[10].SetTitleText(crel.ResolveText156(""));
        // Custom strength fields start hidden; OnConcreteGradeChanged shows them only for grade
        // index 14.
        items[9].SetActive(false);
        items[10].SetActive(false);
        LoadRecords(AppSettings.StatusText);
        items[8].AddIndexChangedListener(OnConcreteGradeChanged);
        popContainerItems = PopContainerBuilder.LoadItems(crel.ResolveText156("LW1scy8=") + nodeID);
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addListener(OnShowUnitChanged);
        popContainerItems[1].setElement(AppSettings.Decimal + "");
        popContainerItems[1].addListener(OnDecimalChange);
        // A float of exactly 1.0 turns into "1" when concatenated with a string, so this case
        // shows a fixed text instead.
        if (AppSettings.SafetyFactor == 1.0f)
        {
            popContainerItems[2].setElement(crel.ResolveText156("RC4w"));
        }
        else
        {
            popContainerItems[2].setElement(AppSettings.SafetyFactor + "");
        }

        popContainerItems[2].addListener(OnSafetyFactorChange);
        popContainerItems[3].addListener(OnCopyToClip);
    }

    /// <summary>
    /// With registration, the large result text is copied only in result mode; input mode gets a
    /// warning toast. Without registration, senior accounts get a dialog whose primary button opens
    /// the terms panel, and others get the purchase container.
    /// </summary>
    void OnCopyToClip()
    {
        if (CheckRegistraton())
        {
            if (mode == ViewMode.BigResultOutput)
            {

                GUIUtility.systemCopyBuffer = GameObject.Find(crel.ResolveText32("")).transform.Find(crel.ResolveText32("")).GetComponent<Text>().text;
                new ToastMessage(crel.ResolveText32(""), false);
            }
            else
            {
                new ToastMessage(crel.ResolveText32(""), true);
            }
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                Dialog newDialog = new Dialog(true);
                newDialog.SetTitleAndLabels(crel.ResolveText32(""), crel.ResolveText32(""));
                newDialog.EnableTitleAutoFit();
                newDialog.AddPrimaryListener(delegate () { MainManager.mainManager.ShowTermsPanel(); });
            }
            else
            {
                GameObject.Find(crel.ResolveText32("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }
    }
    /// <summary>
    /// Text that is not an integer is ignored silently. Accepted range is 0 to 10 inclusive; for
    /// example, "12" is rejected and the field is reset to the stored AppSettings.Decimal.
    /// </summary>
    void OnDecimalChange(string value)
    {

        int counts = 0;
        if (int.TryParse(value, out counts))
        {
            if(counts >= 0 && counts <= 10)
            {
                AppSettings.Decimal = counts;
                new ToastMessage(crel.ResolveText49("") + counts + crel.ResolveText49(""), false);
            }
            else
            {
                new ToastMessage(crel.ResolveText49(""), true);
                popContainerItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    /// <summary>
    /// Text that is not a number is ignored silently. Only values above zero are stored; for
    /// example, "0" or "-1" gets an error toast and the field goes back to the stored factor.
    /// </summary>
    void OnSafetyFactorChange(string value)
    {
        float sf = 0;
        if (float.TryParse(value, out sf))
        {
            if (sf > 0)
            {
                AppSettings.SafetyFactor = sf;
                new ToastMessage(crel.ResolveText369Copy2("pLuT5p6E6YeN6KaB5oCn57O75pWwzrNv6K6+572u5oiQ5YqfCs6zb+S4gOiIrOWPluWAvO+8mjAuOeOAgTEuMOOAgTEuMQ=="), false);
            }
            else
            {
                new ToastMessage(crel.ResolveText369Copy2("pLuT5p6E6YeN6KaB5oCn57O75pWw5bqU5aSn5LqOMA=="), true);
                popContainerItems[2].setElement(AppSettings.SafetyFactor + "");
            }
        }
    }

    /// <summary>
    /// Stores the flag and applies it to every item's unit label at once.
    /// </summary>
    void OnShowUnitChanged(bool isTrue)
    {
        AppSettings.isShowUnit = isTrue;
        foreach (UiItem i in items)
        {
            i.SetUnitLabelVisible(isTrue);
        }
        new ToastMessage(crel.ResolveText396(""), false);
    }

    /// <summary>
    /// Same steps as ToggleView.
    /// </summary>
    public void ToggleViewByRegistration()
    {
        
        if (!CheckRegistraton())
        {
            GameObject.Find(crel.ResolveText417("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
        else
        {
            Transform _ResultTransform = GameObject.Find(crel.ResolveText417("")).transform;
            Text _ResultText = _ResultTransform.Find(crel.ResolveText417("")).GetComponent<Text>();
            GameObject _children = _ResultTransform.Find(crel.ResolveText417("")).gameObject;
            GameObject _ResultOutput = _ResultTransform.Find(crel.ResolveText417("")).gameObject;
            GameObject _F2Manager = _ResultTransform.Find(crel.ResolveText417("")).gameObject;
            Image _Inputimg = _ResultTransform.Find(crel.ResolveText417("")).GetComponent<Image>();
            if (mode == ViewMode.InputData)
            {
                mode = ViewMode.BigResultOutput;
                _children.SetActive(false);
                _ResultOutput.SetActive(true);
                _ResultText.gameObject.SetActive(true);
                _Inputimg.sprite = Helpers.LoadSpriteFromResources(crel.ResolveText417(""));
                UpdateResult();
                _ResultText.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
            }
            else
            {
                mode = ViewMode.InputData;
                _children.SetActive(true);
                _ResultOutput.SetActive(false);
                _ResultText.gameObject.SetActive(false);
                _Inputimg.sprite = Helpers.LoadSpriteFromResources(crel.ResolveText417(""));
                UpdateResult();
            }
        }
        
    }

    /// <summary>
    /// Default numbers come from a fresh InputValues2. The web ratio choice starts at index 0,
    /// which ReadInputs reads as WebRatioAtMost4 = true, and the grade starts at index 3.
    /// </summary>
    void InitalParam()
    {
        InputValues2 defaults = new InputValues2();
        items[2].value = defaults.V.ToString();
        items[3].value = defaults.b.ToString();
        items[4].value = defaults.h0.ToString();
        items[5].selectedIndex = 0;
        items[5].value = crel.ResolveText337("uZiv");
        items[8].selectedIndex = 3;
        items[8].value = crel.ResolveText337("HDMw");
        items[9].value = defaults.fc.ToString();
        items[10].value = defaults.ft.ToString();
    }

    /// <summary>
    /// Returns true only when a stored key exists, a six-character slice of the registration code
    /// matches a value built from device identifier characters and stored prefs, and
    /// RegistrationValidator.Verify accepts the code. Any exception, such as a string too short to
    /// slice, counts as unregistered.
    /// </summary>
    bool CheckRegistraton()
    {
        try
        {
            if (ObscuredPrefs.HasKey(crel.ResolveText296("")))
            {
                string auCode = AppSettings.registrationCode;
                if (auCode.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(crel.ResolveText296(""), "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(crel.ResolveText296(""), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(crel.ResolveText296(""), 0).ToString().Substring(ObscuredPrefs.GetInt(crel.ResolveText296(""), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1) && RegistrationValidator.Verify(crel.ResolveText296(""), auCode, ObscuredPrefs.GetString(crel.ResolveText296(""), "")))
                {
                    return true;
                }
            }
        }
        catch (System.Exception)
        {
        }
        return false;
    }
    /// <summary>
    /// Each numeric field that fails to parse clears boolInput but does not stop reading, so all
    /// fields are still tried. Custom fc and ft are parsed only when the grade's displayed value
    /// equals one fixed text.
    /// </summary>
    BasicClass ReadInputs(out bool boolInput)
    {
        boolInput = true;
        InputValues2 input = new InputValues2();
        if (double.TryParse(items[2].value, out input.V) == false) { boolInput = false; }
        if (double.TryParse(items[3].value, out input.b) == false) { boolInput = false; }
        if (double.TryParse(items[4].value, out input.h0) == false) { boolInput = false; }
        
        // Index 0 of item 5 means the web ratio is at most 4; any other index means it is not.
        if (items[5].selectedIndex == 0)
        {
            input.WebRatioAtMost4 = true;
        }
        else
        {
            input.WebRatioAtMost4 = false;
        }
        // The grade index is wrapped here, and a later custom-value match can override strengths
        // inside it.
        input.ConcreteOptions = new SecondaryOptions(items[8].selectedIndex);
        if (items[8].value == crel.ResolveText490(""))
        {
            if (double.TryParse(items[9].value, out input.ConcreteOptions.CustomFc84) == false) { boolInput = false; }
            if (double.TryParse(items[10].value, out input.ConcreteOptions.CustomFt84) == false) { boolInput = false; }
        }
        return input;
    }
    public ViewMode GetMode()
    {
        return m_mode;
    }

    /// <summary>
    /// Same steps as UpdateResult.
    /// </summary>
    public void CalculateAndShow()
    {

        string text = "";
        bool RightInput = true;
        basicClass = ReadInputs(out RightInput);
        if (!RightInput)
        {
            new ToastMessage(crel.ResolveText153Copy2(""), true);
        }
        basicClass.calculation();
        if (!RightInput) return;
        text = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());
        newText.text = "";
        newText.DOText(text.ToString(), 1.0f);
    }
    public List<GameObject> GetSelectedItems()
    {
        return m_items;
    }
    public void SetMode(ViewMode m_)
    {
        m_mode = m_;
    }
    public string GetSpriteStr()
    {
        return imgStr;
    }
    /// <summary>
    /// Index 14 is the only grade that shows the custom fc and ft inputs.
    /// </summary>
    void OnConcreteGradeChanged(int value)
    {
        if (value == 14)
        {
            items[9].SetActive(true);
            items[10].SetActive(true);

        }
        else
        {
            items[9].SetActive(false);
            items[10].SetActive(false);
        }
    }
    public void SetSpriteStr(string t_)
    {
        imgStr = t_;
    }

    public string GetTypeStr()
    {
        return m_typeStr;
    }

    public void OnReserved()
    {

    }

    /// <summary>
    /// These members forward interface callbacks to the public methods: save-as, back button, scene
    /// built, calculate, and view toggle.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveRecordAs(n); }
    void ClickRelay.OnBackButtonClicked() { ConfirmAndLoad(); }
    void RefreshComponent.OnSceneBuilt() { OnReserved(); }
    void RefreshComponent.OnCalculateClicked() { UpdateResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleView(); }

    /// <summary>
    /// Same steps as SaveRecordAs, with path used where bty is used there.
    /// </summary>
    public void SaveRecord(string path)
    {
        XmlDocument doc = new XmlDocument();
        string FileName = System.DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + crel.ResolveText441("") + nodeID + crel.ResolveText441("yA==") + FileName + crel.ResolveText441("");
        XmlElement xmlElem = doc.CreateElement(crel.ResolveText441("tWF2ZUZpbGU="));
        if (path != "")
        {
            xmlElem.SetAttribute(crel.ResolveText441(""), path);
        }
        else
        {
            xmlElem.SetAttribute(crel.ResolveText441(""), m_typeStr);
        }
        xmlElem.SetAttribute(crel.ResolveText441(""), nodeID);
        xmlElem.SetAttribute(crel.ResolveText441(""), m_typeStr);
        xmlElem.SetAttribute(crel.ResolveText441("tXByaXRlU3Ry"), imgStr);
        xmlElem.SetAttribute(crel.ResolveText441("omF0ZQ=="), FileName);
        doc.AppendChild(xmlElem);

        foreach (UiItem i in items)
        {

            XmlElement item = doc.CreateElement(crel.ResolveText441(""));
            xmlElem.AppendChild(i.SaveToXml(item));
        }
        doc.Save(filePath);
        new ToastMessage(crel.ResolveText441(""), false);
    }

    /// <summary>
    /// Same steps as ConfirmAndLoad.
    /// </summary>
    public void Confirm()
    {
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(crel.ResolveText303(""));
        }
        else
        {
            ToggleView();
        }
    }

    public void SetTypeStr(string ts_)
    {
        m_typeStr = ts_;
    }

    public void OnPlaceholder()
    {
        
    }

    /// <summary>
    /// Same steps as LoadRecords, with V_ as the file path.
    /// </summary>
    public void ImportRecords(string V_)
    {
        if (V_ == "")
        {
            InitalParam();
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            string filePath = Application.persistentDataPath + crel.ResolveText186("") + V_;
            xmlDoc.Load(filePath);
            XmlNodeList nodeList = xmlDoc.SelectSingleNode(crel.ResolveText186("wWF2ZUZpbGU=")).ChildNodes;
            int counts = nodeList.Count;
            for (int i = 0; i < counts; i++)
            {
                items[i].ApplyXmlValue(nodeList[i]);
            }
            OnConcreteGradeChanged(items[8].selectedIndex);
            new ToastMessage(crel.ResolveText186(""), false);
        }
    }
}
