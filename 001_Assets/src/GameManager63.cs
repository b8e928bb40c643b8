/*
 * Runs one calculation screen. Start builds the input rows from an asset keyed by nodeID, hides
 * the conditional rows, fills values from a saved XML file or from defaults, and then wires the
 * dropdown and settings-panel listeners. The dropdown handlers show or hide dependent rows, and
 * LoadFromFile calls them again after restoring values so that visibility matches the loaded
 * selections. ReadInputs turns the row values into a CalcInput, CalculateAndShow runs it and
 * animates the short result into outputText, and ToggleResultView swaps between the input and
 * result pages behind the InolicenseFile check. SaveToXml writes every row, in order, to a
 * timestamped XML file under the persistent data path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// items and popItems are assigned only in Start, so every other method here expects Start to have
/// run first.
/// </summary>
public class GameManager63 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    /// <summary>
    /// These are the input rows in the order the scene asset produced them. Every handler,
    /// ReadInputs and importCalculateDefaultValue address them by fixed index, so reordering the
    /// asset changes what each index means.
    /// </summary>
    UiItem[] items;
    /// <summary>
    /// Settings-panel entries, used by index in Start: 0 is the unit toggle, 1 the decimal count, 2
    /// the safety factor, 3 opens the navigation dialog and 4 copies the result.
    /// </summary>
    PopContainerItem[] popItems;

    /// <summary>
    /// This is found once in Start. ToggleResultView declares a local of the same name and looks it
    /// up again on each call.
    /// </summary>
    Text outputText;
    /// <summary>
    /// nodeID is set in Start. It keys the scene asset, the settings panel, the save-file path and
    /// the root attribute, and it is handed to MainManager before leaving the scene.
    /// </summary>
    string nodeID;
    string _typeStr;
    string _spriteStr;
    ViewMode _Mode;
    public ViewMode mode { get { return _Mode; } set { _Mode = value; } }
    /// <summary>
    /// This holds the CalcInput last built by ReadInputs. ToggleResultView reads its resultOutput
    /// right after CalculateAndShow has refreshed it.
    /// </summary>
    BasicClass _BC;

    List<GameObject> _selectedItems;
    public List<GameObject> selectedItems { get => _selectedItems; set => _selectedItems = value; }
    public string typeStr { get => _typeStr; set => _typeStr = value; }
    public string spriteStr { get => _spriteStr; set => _spriteStr = value; }

    /// <summary>
    /// The Get/Set methods and the properties above share the same backing fields, so a change
    /// through either route is seen by the other.
    /// </summary>
    public ViewMode GetMode()
    {
        return _Mode;
    }
    public void SetMode(ViewMode value)
    {
        _Mode = value;
    }
    public string GetTypeStr()
    {
        return _typeStr;
    }
    public void SetTypeStr(string value)
    {
        _typeStr = value;
    }
    public string GetSpriteStr()
    {
        return _spriteStr;
    }
    public void SetSpriteStr(string value)
    {
        _spriteStr = value;
    }
    public List<GameObject> GetSelectedItems()
    {
        return _selectedItems;
    }
    public void SetSelectedItems(List<GameObject> value)
    {
        _selectedItems = value;
    }

    /// <summary>
    /// Each explicit interface member only forwards to the public method, so callers that go
    /// through these interfaces reach the same logic.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveToXml(n); }
    void ClickRelay.OnBackButtonClicked() { ConfirmClick(); }
    void RefreshComponent.OnSceneBuilt() { EmptyHandler(); }
    void RefreshComponent.OnCalculateClicked() { CalculateAndShow(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    /// <summary>
    /// Called from settings entry 0. It stores the choice globally, applies it to every row's unit
    /// label and then confirms with a toast.
    /// </summary>
    void OnShowUnitChanged(bool isShowUnit)
    {
        AppSettings.isShowUnit = isShowUnit;
        foreach (UiItem p in items)
        {
            p.SetUnitLabelVisible(isShowUnit);
        }
        new ToastMessage(StringDecryptor.DecryptStringWithKey342("cUx2NnU="), false);
    }

    /// <summary>
    /// In input mode, it publishes nodeID to MainManager and leaves for another scene. In any other
    /// mode, it goes back to the input page through ToggleResultView instead.
    /// </summary>
    public void ConfirmClick()
    {
        if (_Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey126(""));
            return;
        }
        ToggleResultView();
    }

    public void ConfirmAction()
    {
        ConfirmClick();
    }

    /// <summary>
    /// The scene-built callback needs no extra work on this screen.
    /// </summary>
    public void EmptyHandler()
    {
    }

    public void OnHook()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        // The same string is used both as the tracked event name and as nodeID.
        Umeng.Analytics.TrackEvent(StringDecryptor.DecryptStringWithKey321("+DM="));
        nodeID = StringDecryptor.DecryptStringWithKey321("+DM=");
        // GameObject.Find returns null when nothing matches, and reading transform would then
        // throw, so the scene must contain this object.
        Transform t = GameObject.Find(StringDecryptor.DecryptStringWithKey321("e1lDUydCM0t8")).transform;
        outputText = t.Find(StringDecryptor.DecryptStringWithKey321("NAVI43s=")).GetComponent<Text>();
        // The asset name is a fixed prefix followed by nodeID. The same key is reused for the
        // settings panel below.
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey321("lm1scy8=") + nodeID, this);
        items[2].SetTitleText(StringDecryptor.DecryptStringWithKey321("0YOz"));
        items[8].SetTitleText(StringDecryptor.DecryptStringWithKey321("0YOz"));
        items[11].SetTitleText(StringDecryptor.DecryptStringWithKey321("0YOz"));
        items[12].SetTitleText(StringDecryptor.DecryptStringWithKey321("0YOz"));
        items[18].SetTitleText(StringDecryptor.DecryptStringWithKey321("0YOz"));
        // Conditional rows start hidden. With the defaults (member kind 0, concrete 3, stirrup 0,
        // rebar 2), no handler's trigger index is selected, so this hidden state is already
        // correct.
        items[10].SetActive(false);
        items[16].SetActive(false);
        items[17].SetActive(false);
        items[18].SetActive(false);
        items[20].SetActive(false);
        items[22].SetActive(false);

        // An empty StatusText makes LoadFromFile fill the defaults. Otherwise that saved file is
        // restored.
        LoadFromFile(AppSettings.StatusText);

        // The listeners are attached only after loading, so loading does not fire them. That is
        // why LoadFromFile calls the four handlers itself.
        items[9].AddIndexChangedListener(OnMemberKindChanged);
        items[15].AddIndexChangedListener(OnConcreteGradeChanged);
        items[19].AddIndexChangedListener(OnStirrupGradeChanged);
        items[21].AddIndexChangedListener(OnRebarGradeChanged);

        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey321("lm1scy8=") + nodeID);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(OnShowUnitChanged);
        popItems[1].setElement(AppSettings.Decimal.ToString());
        popItems[1].addListener(modifyDecimal);
        // For the exact value 1 a fixed string is shown instead of the output of ToString.
        if (AppSettings.SafetyFactor == 1)//系统默认1.0
                                //可能出现滑块设置了1.0 退出游戏 重进再次进来 1.0变1
        {
            popItems[2].setElement(StringDecryptor.DecryptStringWithKey321("/y4w"));
        }
        else
        {
            popItems[2].setElement(AppSettings.SafetyFactor.ToString());
        }
        popItems[2].addListener(modifySafetyFactor);
        popItems[3].addListener(ShowNavigationDialog);
        popItems[4].addListener(CopyResult);
    }
    /// <summary>
    /// Rebar index 4 reveals row 22, which ReadInputs parses as the rebar's custom yield value. Any
    /// other index hides it, and the return there has no further effect.
    /// </summary>
    private void OnRebarGradeChanged(int index)
    {
        if (index == 4)
        {
            items[22].SetActive(true);
        }
        else
        {
            items[22].SetActive(false);
            return;
        }
    }
    /// <summary>
    /// Concrete index 14 reveals rows 16 to 18. ReadInputs reads them into CustomFc63, CustomFt63
    /// and CustomEc63.
    /// </summary>
    private void OnConcreteGradeChanged(int index)
    {
        if (index == 14)
        {
            items[16].SetActive(true);
            items[17].SetActive(true);
            items[18].SetActive(true);
        }
        else
        {
            items[16].SetActive(false);
            items[17].SetActive(false);
            items[18].SetActive(false);
        }

    }
    /// <summary>
    /// Stirrup index 4 reveals row 20, which feeds StirrupOptions.CustomFy63.
    /// </summary>
    private void OnStirrupGradeChanged(int selectedIndex)
    {
        if (selectedIndex == 4)
        {
            items[20].SetActive(true);
        }
        else
        {
            items[20].SetActive(false);
        }
    }
    /// <summary>
    /// The file name is the persistent data path, a prefix, nodeID, a separator, the current
    /// FileTime and a suffix. The time changes between calls, so successive saves normally create
    /// separate files rather than overwriting one.
    /// </summary>
    public void SaveToXml(string fileName)
    {
        XmlDocument doc1 = new XmlDocument();

        string times = System.DateTime.Now.ToFileTime().ToString();
        string path1 = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey454Third("eiUv") + nodeID + StringDecryptor.DecryptStringWithKey454Third("BQ==") + times + StringDecryptor.DecryptStringWithKey454Third("Em1s");

        XmlElement parent = doc1.CreateElement(StringDecryptor.DecryptStringWithKey454Third("eGF2ZUZpbGU="));
        // A non-empty fileName becomes the display-name attribute. An empty one falls back to
        // _typeStr.
        if (fileName != "")
        {
            parent.SetAttribute(StringDecryptor.DecryptStringWithKey454Third("qqid5ZCN"), fileName);
        }
        else
        {
            parent.SetAttribute(StringDecryptor.DecryptStringWithKey454Third("qqid5ZCN"), _typeStr);
        }
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey454Third("f3lwZQ=="), nodeID);
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey454Third("f3lwZVN0cg=="), _typeStr);
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey454Third("eHByaXRlU3Ry"), _spriteStr);
        parent.SetAttribute(StringDecryptor.DecryptStringWithKey454Third("b2F0ZQ=="), times);
        doc1.AppendChild(parent);
        // One child element is written per row, in items order. LoadFromFile maps child j back to
        // items[j], so both loops must keep the same order.
        foreach (UiItem item in items)
        {
            XmlElement e1 = doc1.CreateElement(StringDecryptor.DecryptStringWithKey454Third(""));
            parent.AppendChild(item.SaveToXml(e1));
        }

        doc1.Save(path1);
        // The success toast comes after Save, so it appears only if writing the file did not
        // throw.
        new ToastMessage(StringDecryptor.DecryptStringWithKey454Third("3Y2z5a2Y5oiQ5YqfIQ=="), false);
    }

    public void SaveWithName(string fileName)
    {
        SaveToXml(fileName);
    }

    /// <summary>
    /// Invalid input shows an error toast. Execution then still reaches calculation, but the return
    /// that follows skips the display, so outputText keeps its previous text.
    /// </summary>
    public void CalculateAndShow()
    {
        string resultStr = "";
        bool isCorrect = true;
        _BC = ReadInputs(out isCorrect);
        if (!isCorrect)
        {
            new ToastMessage(StringDecryptor.DecryptStringWithKey249Second("6L6T5YWl5pyJ6K+v77yM6K+36YeN5paw6L6T5YWl77yB"), true);
        }
        BasicClass bcs = _BC;
        bcs.calculation();
        if (!isCorrect) return;
        resultStr = Helpers.JoinWithSeparator(bcs.simpleResultOutput());

        // The text is cleared first so that DOText types the new string from empty over one
        // second.
        outputText.text = "";
        outputText.DOText(resultStr.ToString(), 1f);
    }

    public void RecalculateAndShow()
    {
        CalculateAndShow();
    }

    /// <summary>
    /// If the check does not return 'r', the purchase container is refreshed and the mode stays
    /// unchanged. Otherwise the page objects are looked up under one root on every call.
    /// </summary>
    public void ToggleResultView()
    {
        if (InolicenseFile() != 'r')
        {
            GameObject.Find(StringDecryptor.DecryptStringWithKey219("bWU1M3Is")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform t = GameObject.Find(StringDecryptor.DecryptStringWithKey219("bWU1M3Is")).transform;
        Text outputText = t.Find(StringDecryptor.DecryptStringWithKey219("NAVI43s=")).GetComponent<Text>();
        GameObject inputPage = t.Find(StringDecryptor.DecryptStringWithKey219("FAVJ3w==")).gameObject;
        GameObject resultOutputPage = t.Find(StringDecryptor.DecryptStringWithKey219("FgVI1o4=")).gameObject;
        GameObject passwordOutPage = t.Find(StringDecryptor.DecryptStringWithKey219("EwRE1Y8=")).gameObject;
        Image card = t.Find(StringDecryptor.DecryptStringWithKey219("FQVD1o0=")).GetComponent<Image>();
        // Going to the result page: it hides the input page, shows the result page and its text,
        // swaps the card sprite, recalculates, and then fills the text with the full resultOutput
        // rather than the short form.
        if (_Mode == ViewMode.InputData)
        {
            _Mode = ViewMode.BigResultOutput;
            inputPage.SetActive(false);
            resultOutputPage.SetActive(true);
            outputText.gameObject.SetActive(true);
            card.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey219("3Y2z5a2Y"));
            CalculateAndShow();
            outputText.text = Helpers.JoinWithSeparator(_BC.resultOutput());
            return;
        }
        // Going back to input: it restores the page visibility and the sprite, then recalculates
        // so the short result stays current.
        _Mode = ViewMode.InputData;
        inputPage.SetActive(true);
        resultOutputPage.SetActive(false);
        outputText.gameObject.SetActive(false);
        card.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey219("jbim5a2Y"));
        CalculateAndShow();
    }

    public void SwitchResultView()
    {
        ToggleResultView();
    }

    /// <summary>
    /// It accepts whole numbers from 0 to 10 inclusive. For example, "3" sets three decimals. "12"
    /// is rejected with an error toast and the field is reset to the current setting. Text that is
    /// not an integer is ignored without any toast or reset.
    /// </summary>
    private void modifyDecimal(string text)
    {
        int digit = 0;
        if (int.TryParse(text, out digit))
        {
            if (digit >= 0 && digit <= 10)
            {
                AppSettings.Decimal = digit;
                new ToastMessage(StringDecryptor.DecryptStringWithKey217Third("uK+m5a2Y5Y+C5pWw5L+u5pS55oiQ5Yqf77ya5bCP5pWw6L+b5L2N5L+d55WZ")
                                        + digit + StringDecryptor.DecryptStringWithKey217Third("QQ=="), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptStringWithKey217Third("5bCP5pWw6L+b5L2N6K6+5a6a5LiN55uR5bqU5aSn5LqOMTA="), true);
                popItems[1].setElement(AppSettings.Decimal.ToString());
            }
        }
    }
    /// <summary>
    /// Any value above zero is stored. "0" or "-1" is rejected and the field is reset to the stored
    /// factor. Text that does not parse is ignored silently.
    /// </summary>
    private void modifySafetyFactor(string text)
    {
        float safetyFactor = 0;
        if (float.TryParse(text, out safetyFactor))
        {
            if (safetyFactor > 0)
            {
                AppSettings.SafetyFactor = safetyFactor;
                new ToastMessage(StringDecryptor.DecryptStringWithKey421("6K6+572u5a6M77yI5LuF6ZKI5a+56L275Y+v6Z2g5p+l55yL6K6+572u5Zu+77yJ"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptStringWithKey421("6K+35oKo6K6+572u5L+h5b+D5Y+C5pWw5Li65aSn5LqO6YeH5Y+W5YC8"), true);
                popItems[2].setElement(AppSettings.SafetyFactor.ToString());
            }
        }
    }

    /// <summary>
    /// Index 0 hides row 10, and any other index shows it. ReadInputs parses row 10 only when the
    /// index is not 0.
    /// </summary>
    private void OnMemberKindChanged(int selectedIndex)
    {
        if (selectedIndex == 0)
        {
            items[10].SetActive(false);
        }
        else
        {
            items[10].SetActive(true);
        }
    }
    /// <summary>
    /// An empty name loads the defaults instead of reading a file.
    /// </summary>
    public void LoadFromFile(string fileName)
    {
        if (fileName == "")
        {
            importCalculateDefaultValue();
            return;
        }
        XmlDocument doc = new XmlDocument();
        // A null XmlResolver stops XmlDocument from resolving external resources such as DTDs
        // while loading.
        doc.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey236("eiUv") + fileName;
        doc.Load(path);
        XmlNodeList list = doc.SelectSingleNode(StringDecryptor.DecryptStringWithKey236("jWF2ZUZpbGU=")).ChildNodes;

        // Child j is applied to items[j] for every child in the file, so the file must have been
        // written in the same row order as SaveToXml uses.
        int i = list.Count;

        for (int j = 0; j < i; j++)
        {
            items[j].ApplyXmlValue(list[j]);
        }
        // The listeners are not attached during Start's call to this method, so the handlers are
        // run directly to match row visibility to the restored selections.
        OnMemberKindChanged(items[9].selectedIndex);
        OnConcreteGradeChanged(items[15].selectedIndex);
        OnStirrupGradeChanged(items[19].selectedIndex);
        OnRebarGradeChanged(items[21].selectedIndex);
        new ToastMessage(StringDecryptor.DecryptStringWithKey236("5aSN5Yi25pWw5o2u5oiQ5Yqf77yB"), false);
    }

    public void ReloadFromFile(string fileName)
    {
        LoadFromFile(fileName);
    }

    /// <summary>
    /// The scene changes only when the dialog's secondary button is pressed. The three
    /// GameManagerHelper statics are set first so they are in place before LoadScene runs.
    /// </summary>
    private void ShowNavigationDialog()
    {
        Dialog i = new Dialog(StringDecryptor.DecryptStringWithKey58("HqGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        i.AddSecondaryListener(() =>
        {
            GameManagerHelper.ScriptName = StringDecryptor.DecryptStringWithKey111("wL4=");
            GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey111("HDExNA==");
            GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey111("HDE5");
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey111(""));
        });
    }
    /// <summary>
    /// There are four outcomes. When licensed on the result page, the output text is copied to the
    /// clipboard. When licensed on the input page, a toast is shown instead. When unlicensed with a
    /// senior account, a dialog opens whose primary button shows the terms panel. Every other case
    /// refreshes the purchase container.
    /// </summary>
    private void CopyResult()
    {
        if (InolicenseFile() == 'r')
        {
            if (_Mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.DecryptStringWithKey120("bWU1M3Is")).transform.Find(StringDecryptor.DecryptStringWithKey120("NAVI43s=")).GetComponent<Text>().text;
                new ToastMessage(StringDecryptor.DecryptStringWithKey120("5aSN5Yi26K6h566X5Lmm44CC"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptStringWithKey120("6K+35YiH5o2i5Li65piO57uG6K6h566X5Lmm"), true);
            }

        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                Dialog h = new Dialog(true);

                h.SetTitleAndLabels(StringDecryptor.DecryptStringWithKey120("5b2T5YmN6K6h566X5Lmm5Li65pmu6YCa6LSm5Y+377yM5Y2H57qn6LSm5Y+35L2/55So5piO57uG5p+l55yL6K6h566X5Lmm44CCCgoJ5Y2H57qn5piO57uG6LSm5Y+35Lya5Y+W5raIUERG6K6h566X5Lmm5L2/55SoLg=="), StringDecryptor.DecryptStringWithKey120("5piO57uG6K6h566X5Lmm5Z+6562J5Lu35Yi25L2/55SoLiA05a+55rOo5YaM55So5oi35Y6L57yp77yM5Y2H57qn6LSm5Y+3LCDosIPnm5Z56K6h566X5Lmm"));
                h.EnableTitleAutoFit();
                h.AddPrimaryListener(
                    () =>
                    {
                        MainManager.mainManager.ShowTermsPanel();
                    }
                );
            }
            else
            {
                GameObject.Find(StringDecryptor.DecryptStringWithKey120("bWU1M3Is")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }
    }

    /// <summary>
    /// Numeric rows take the field values of a fresh CalcInput. Each dropdown gets both an index
    /// and a display value, which ReadInputs later reads separately.
    /// </summary>
    private void importCalculateDefaultValue()
    {
        CalcInput defaults = new CalcInput();
        items[2].value = defaults.V.ToString();
        items[3].selectedIndex = 4;
        items[3].value = StringDecryptor.DecryptStringWithKey227("kbiN5oqX6ZyH");
        items[6].value = defaults.b.ToString();
        items[7].value = defaults.h.ToString();
        items[8].value = defaults.h0.ToString();
        items[9].selectedIndex = 0;
        items[9].value = StringDecryptor.DecryptStringWithKey227("");
        items[10].value = defaults.a.ToString();
        items[11].value = defaults.Cover.ToString();
        items[12].value = defaults.Asb.ToString();
        items[15].selectedIndex = 3;
        items[15].value = StringDecryptor.DecryptStringWithKey227("NjMw");
        items[16].value = defaults.fc.ToString();
        items[17].value = defaults.ft.ToString();
        items[18].value = defaults.Ec.ToString();
        items[19].selectedIndex = 0;
        items[19].value = StringDecryptor.DecryptStringWithKey227("PVBCMzAw");
        items[20].value = defaults.StirrupFy.ToString();
        items[21].selectedIndex = 2;
        items[21].value = StringDecryptor.DecryptStringWithKey227("");
        items[22].value = defaults.RebarFy.ToString();
    }
    /// <summary>
    /// It returns 'r' only when the stored key exists, characters 2 to 7 of the registration code
    /// equal the six characters assembled below, and RegistrationValidator.Verify accepts the code.
    /// Every other path, including any exception, returns 't'.
    /// </summary>
    char InolicenseFile()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.DecryptStringWithKey22("ZXhAbAcKA2lfAS1i")))
            {
                string theString = AppSettings.registrationCode;
                string theSumString = theString.Substring(2, 6);
                // The six characters are taken from the device identifier and from stored
                // ObscuredPrefs values. A string too short for one of these Substring or index
                // calls throws, and the catch turns that into 't'.
                string sumString = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
                        + ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey22("ZXhAbAcKA2lfAS1i"), "")[3].ToString()
                        + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
                        + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey22("c1lmU0Ag"), 0).ToString().Substring(0, 1)
                        + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey22("AG9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey22("AG9udGg="), 0).ToString().Length - 1, 1)
                        + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);

                if (theSumString == sumString)
                {
                    if (RegistrationValidator.Verify(StringDecryptor.DecryptStringWithKey22("ZXhAbAcKA2lfAS1i"), theString, ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey22("ZXhAbFIDA34="), "")))
                    {
                        return 'r';
                    }
                }
                return 't';
            }
        }
        catch (System.Exception)
        {

        }
        return 't';
    }

    /// <summary>
    /// A failed parse clears isCorrect but does not stop reading, so every row is still parsed.
    /// TryParse leaves the target field at 0 on failure.
    /// </summary>
    private BasicClass ReadInputs(out bool isCorrect)
    {
        isCorrect = true;
        CalcInput algo = new CalcInput();
        if (!double.TryParse(items[2].value, out algo.V)) { isCorrect = false; }
        // The seismic grade is the dropdown index cast directly to CalcMode, so the dropdown order
        // must match the order of that enum.
        algo.SeismicGrade = (CalcMode)items[3].selectedIndex;
        if (!double.TryParse(items[6].value, out algo.b)) { isCorrect = false; }
        if (!double.TryParse(items[7].value, out algo.h)) { isCorrect = false; }
        if (!double.TryParse(items[8].value, out algo.h0)) { isCorrect = false; }
        // Row 10 is parsed only for index 0's alternative. This is the same condition
        // OnMemberKindChanged uses to show the row.
        if (items[9].selectedIndex == 0)
        {
            algo.MemberKind = CalcInput.ToggleMode.Default;
        }
        else
        {
            algo.MemberKind = CalcInput.ToggleMode.Custom;
            if (!double.TryParse(items[10].value, out algo.a)) { isCorrect = false; }
        }

        if (!double.TryParse(items[11].value, out algo.Cover)) { isCorrect = false; }
        if (!double.TryParse(items[12].value, out algo.Asb)) { isCorrect = false; }

        // The custom concrete values are parsed only when the dropdown's display value equals a
        // fixed string. The index, which the visibility handler uses, is not checked here.
        algo.ConcreteOptions = new SecondaryOptions(items[15].selectedIndex);
        if (items[15].value == StringDecryptor.DecryptStringWithKey479("tPH7"))
        {
            if (!double.TryParse(items[16].value, out algo.ConcreteOptions.CustomFc63)) { isCorrect = false; }
            if (!double.TryParse(items[17].value, out algo.ConcreteOptions.CustomFt63)) { isCorrect = false; }
            if (!double.TryParse(items[18].value, out algo.ConcreteOptions.CustomEc63)) { isCorrect = false; }
        }
        algo.StirrupOptions = new ExtraOptions(items[19].selectedIndex);
        // With && the custom stirrup value is parsed only when the custom option is chosen. A
        // failed parse in that case marks the input invalid.
        if (items[19].value == StringDecryptor.DecryptStringWithKey479("tPH7") && !double.TryParse(items[20].value, out algo.StirrupOptions.CustomFy63))
        { isCorrect = false; }

        algo.RebarOptions = new ExtraOptions(items[21].selectedIndex);

        if (items[21].value == StringDecryptor.DecryptStringWithKey479("tPH7") && !double.TryParse(items[22].value, out algo.RebarOptions.CustomFy63))
        { isCorrect = false; }

        // The filled CalcInput is returned as a BasicClass, which CalculateAndShow then runs.
        return algo;
    }
}
