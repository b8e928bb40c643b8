/*
 * Runs one calculator screen in a Unity scene. Start builds the input items and a settings pop-up
 * from an asset path ending in nodeID, restores saved or default inputs, and wires the handlers.
 * ReadInputs parses the item values into a CalculationInput20, and calculation() fills the
 * results, which appear either as an animated short text or as the full text in the big result
 * view. Mode decides which view is active and what the back, toggle and copy actions do. Saving
 * writes the items in order as XML children and loading reads them back by position; the big
 * result view and copying need judgeFun4 to return 'T', and otherwise a purchase or terms prompt
 * is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Xml;
using System;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using DG.Tweening;
public class GameManager41 : MonoBehaviour, InterfaceClass.ISaveable2, InterfaceClass.ISaveable, InterfaceClass.IResettable, InterfaceClass.IModeSwitchable, InterfaceClass.IClickable, InterfaceClass.IPersistable
{
    /// <summary>
    /// Indexes matter across the file: 2 to 5 are parsed as b, h, As and a_s; 8 and 12 are
    /// selectors whose chosen entry decides whether 9 to 11 and 13 to 14 are shown and read.
    /// LoadSettings and SaveProgress also map XML children to this array by position.
    /// </summary>
    private InterfaceClass.UiItem[] items;
    /// <summary>
    /// Settings pop-up entries wired in Start: 0 is the unit toggle, 1 the decimal count, 2 the
    /// safety factor, 3 the leave dialog and 4 the copy action.
    /// </summary>
    private InterfaceClass.PopContainerItem[] popConItem;
    /// <summary>
    /// Short result text that RunCalculation and RunCalculationFromUi clear and then animate.
    /// </summary>
    private Text ResultInfo;
    /// <summary>
    /// Set in Start and reused in the asset paths, in the save file name and attributes, and in
    /// MainManager.nodeID before a scene change.
    /// </summary>
    private string nodeID;
    private string typeString;
    private string spriteString;
    private InterfaceClass.ViewMode sceneMode;
    /// <summary>
    /// Holds the last parsed input. ToggleResultView reads resultOutput() from it right after a
    /// recalculation.
    /// </summary>
    private BasicClass calculator;
    private List<GameObject> selectedObjects;



    /// <summary>
    /// Items 9 to 11 are visible only when the selector is at index 14. Every other index hides
    /// them, so values left in them stay in the items but cannot be edited.
    /// </summary>
    private void OnConcreteGradeChanged(int n)
    {
        if (n == 14)
        {
            items[9].SetActive(true);
            items[10].SetActive(true);
            items[11].SetActive(true);
        }
        else
        {
            items[9].SetActive(false);
            items[10].SetActive(false);
            items[11].SetActive(false);
        }
    }
    /// <summary>
    /// Text that does not parse as a float is ignored with no toast and no reset. A positive value
    /// such as "1.5" is stored. Zero or a negative value shows an error toast and puts the stored
    /// factor back into entry 2.
    /// </summary>
    private void OnSafetyFactorChanged(string txt)
    {
        float n;
        if (float.TryParse(txt, out n) == true)
        {
            if (n > 0)
            {
                AppSettings.SafetyFactor = n;
                new InterfaceClass.ToastMessage(StringDecryptor.byg(""), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.byg(""), true);
                popConItem[2].setElement("" + AppSettings.SafetyFactor);
            }
        }
    }
    /// <summary>
    /// Stores and returns the list reference as given, with no copy.
    /// </summary>
    public List<GameObject> selectedItems
    {
        set { selectedObjects = value; }
        get { return selectedObjects; }
    }

    /// <summary>
    /// In the input view this stores nodeID for the next scene and loads that scene, so the toggle
    /// never runs. In any other mode it switches back through ToggleResultView.
    /// </summary>
    public void NavigateOrToggle()
    {
        if (Mode == InterfaceClass.ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(StringDecryptor.bxz(""));
            return;
        }
        ToggleResultView();
    }

    public void NavigateOrToggleAlt()
    {
        if (Mode == InterfaceClass.ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(StringDecryptor.bxz(""));
            return;
        }
        ToggleResultView();
    }


    /// <summary>
    /// Returns 'T' only when the preference key exists and two checks both pass. First, the six
    /// characters at indices 2 to 7 of the registration code must match a six-character string
    /// built from device-identifier characters, a character of a stored string, and the first and
    /// last digits of two stored integers. Second, RegistrationValidator.Verify must accept the
    /// key. Any exception, such as a string too short for Substring or an index, falls through to
    /// 'C'.
    /// </summary>
    char judgeFun4()
    {

        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.byf("")))
            {
                string key = AppSettings.registrationCode;
                string s2 = key.Substring(2, 6);
                string s1 = SystemInfo.deviceUniqueIdentifier.ToLower().Substring( 8, 1 ) + ObscuredPrefs.GetString( StringDecryptor.byf(""), "" )[ 3 ] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring( 3, 1 ) + ObscuredPrefs.GetInt( StringDecryptor.byf("KWVjb25k"), 0 ).ToString().Substring( 0, 1 ) + ObscuredPrefs.GetInt( StringDecryptor.byf("N29udGg="), 0 ).ToString().Substring( ObscuredPrefs.GetInt( StringDecryptor.byf("N29udGg="), 0 ).ToString().Length - 1, 1 ) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring( 0, 1 );
                if (s2 == s1 && RegistrationValidator.Verify(StringDecryptor.byf(""), key, ObscuredPrefs.GetString(StringDecryptor.byf(""), "")))
                    return 'T';
            }
        }
        catch (Exception)
        {
        }
        return 'C';

    }


    /// <summary>
    /// The scene change and the GameManagerHelper assignments happen only in the dialog's secondary
    /// listener. Dismissing the dialog any other way leaves the screen as it is.
    /// </summary>
    void confirmLeave()
    {

        InterfaceClass.Dialog dialog = new InterfaceClass.Dialog(StringDecryptor.byh("nKGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        dialog.AddSecondaryListener(() =>
        {
            GameManagerHelper.ScriptName = StringDecryptor.bxx("");
            GameManagerHelper.CurrentName = StringDecryptor.bxx("EDExMw==");
            GameManagerHelper.codePage = StringDecryptor.bxx("EDE1");
            SceneManager.LoadScene(StringDecryptor.bxx(""));
        });

    }
    /// <summary>
    /// Items 13 and 14 are shown only at selector index 4 and hidden for every other index.
    /// </summary>
    void OnSteelGradeChanged(int n)
    {
        if (n == 4)
        {

            items[13].SetActive(true);
            items[14].SetActive(true);

        }
        else
        {

            items[13].SetActive(false);
            items[14].SetActive(false);
        }
    }


    /// <summary>
    /// With a 'T' license result, copying works only in the big result view: the found Text is put
    /// into the system clipboard, and any other mode gets an error toast. Without it, an account
    /// flagged isSeniorAccount gets a dialog that opens the terms panel, and every other account
    /// gets the purchase container refresh.
    /// </summary>
    private void copyResult()
    {
        if (judgeFun4() == 'T')
        {
            if (Mode == InterfaceClass.ViewMode.BigResultOutput)
            {

                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.byi(""))
                    .transform.Find(StringDecryptor.byi(""))
                    .GetComponent<Text>().text;
                new InterfaceClass.ToastMessage(StringDecryptor.byi(""), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.byi(""), true);
            }
        }
        else if (AppSettings.isSeniorAccount)
        {
            InterfaceClass.Dialog box = new InterfaceClass.Dialog(true);
            box.SetTitleAndLabels(StringDecryptor.byi(""), StringDecryptor.byi(""));
            box.EnableTitleAutoFit();
            box.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
        }
        else
        {
            GameObject.Find(StringDecryptor.byi("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
    }

    /// <summary>
    /// Stores the flag and applies it to every item's unit label before confirming with a toast.
    /// </summary>
    void OnShowUnitChanged(bool b)
    {
        AppSettings.isShowUnit = b;
        foreach (InterfaceClass.UiItem element in items)
        {
            element.SetUnitLabelVisible(b);
        }
        new InterfaceClass.ToastMessage(StringDecryptor.byd(""), false); 
    }

    /// <summary>
    /// Accepts whole numbers from 0 to 10 inclusive. For example, "12" gives an error toast and
    /// restores the stored value in entry 1, while text that is not an integer is ignored without
    /// any feedback.
    /// </summary>
    private void OnDecimalChanged(string txt)
    {
        int n;
        if (Int32.TryParse(txt, out n) == true)
        {
            if (n >= 0 && n <= 10)
            {
                AppSettings.Decimal = n;
                new InterfaceClass.ToastMessage( StringDecryptor.bye("") +n + StringDecryptor.bye(""), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.bye(""), true);
                popConItem[1].setElement("" + AppSettings.Decimal);
            }
        }
    }


    /// <summary>
    /// Backing value for the view mode. ToggleResultView is the only method here that changes it.
    /// </summary>
    public InterfaceClass.ViewMode Mode
    {
        set { sceneMode = value; }
        get { return sceneMode; }
    }
    /// <summary>
    /// spriteStr and SpriteText share one field, which SaveProgress writes as an attribute.
    /// </summary>
    public string spriteStr
    {
        set { spriteString = value; }
        get { return spriteString; }
    }
    public string SpriteText
    {
        set { spriteString = value; }
        get { return spriteString; }
    }

    /// <summary>
    /// An empty fileName loads defaults instead of a file. Otherwise the file under
    /// persistentDataPath must exist and contain the root element. Children are applied by
    /// position, so a file with more children than items would overrun the array.
    /// </summary>
    public void LoadSettings(string fileName)
    {
        if (fileName == "")
        {
            SetDefaultValues();
        }
        else
        {
            
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver keeps XmlDocument from resolving external resources referenced by
            // the file.
            doc.XmlResolver = null;
            string path = Application.persistentDataPath + StringDecryptor.byk("") + fileName;
            doc.Load(path);
            XmlNode rootNode = doc.SelectSingleNode(StringDecryptor.byk("12F2ZUZpbGU="));
            XmlNodeList childNodes = rootNode.ChildNodes;
            int nn = childNodes.Count;
            for (int i = 0; i < nn; i++)
            {
                items[i].ApplyXmlValue(childNodes[i]);
            }
            // Selector visibility is reapplied here because Start attaches the index listeners
            // only after loading.
            OnConcreteGradeChanged(items[8].selectedIndex);
            OnSteelGradeChanged(items[12].selectedIndex);
            new InterfaceClass.ToastMessage(StringDecryptor.byk(""), false);
        }
    }

    public void LoadSettingsFromPath(string fileName)
    {
        if (fileName == "")
        {
            SetDefaultValues();
        }
        else
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            string path = Application.persistentDataPath + StringDecryptor.byk("") + fileName;
            doc.Load(path);
            XmlNode rootNode = doc.SelectSingleNode(StringDecryptor.byk("12F2ZUZpbGU="));
            XmlNodeList childNodes = rootNode.ChildNodes;
            int nn = childNodes.Count;
            for (int i = 0; i < nn; i++)
            {
                items[i].ApplyXmlValue(childNodes[i]);
            }
            OnConcreteGradeChanged(items[8].selectedIndex);
            OnSteelGradeChanged(items[12].selectedIndex);
            new InterfaceClass.ToastMessage(StringDecryptor.byk(""), false);
        }
    }

    /// <summary>
    /// Each call writes a new file, because the name includes ToFileTime of the current moment
    /// (100-nanosecond ticks), so two saves never overwrite each other. An empty fileName falls
    /// back to typeString for the name attribute. One child is written per item in array order,
    /// which is the order LoadSettings expects.
    /// </summary>
    public void SaveProgress(string fileName)
    {
        XmlDocument doc = new XmlDocument();
        string time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.byj("") + nodeID + StringDecryptor.byj("tQ==") + time + StringDecryptor.byj("");
        XmlElement root = doc.CreateElement(StringDecryptor.byj("yGF2ZUZpbGU="));
        if (fileName != "")
        {
            root.SetAttribute(StringDecryptor.byj("3WlsZU5hbWU="), fileName);
        }
        else
        {
            root.SetAttribute(StringDecryptor.byj("3WlsZU5hbWU="), typeString);
        }
        root.SetAttribute(StringDecryptor.byj("z3lwZQ=="), nodeID);
        root.SetAttribute(StringDecryptor.byj("z3lwZVN0cg=="), typeString);
        root.SetAttribute(StringDecryptor.byj("yHByaXRlU3Ry"), spriteString);
        root.SetAttribute(StringDecryptor.byj("32F0ZQ=="), time);
        doc.AppendChild(root);
        foreach (InterfaceClass.UiItem item in items)
        {
            XmlElement element = doc.CreateElement(StringDecryptor.byj(""));
            root.AppendChild(item.SaveToXml(element));
        }
        doc.Save(path);
        new InterfaceClass.ToastMessage(StringDecryptor.byj(""), false);
    }

    public void SaveProgressAs(string fileName)
    {
        XmlDocument doc = new XmlDocument();
        string time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.byj("") + nodeID + StringDecryptor.byj("tQ==") + time + StringDecryptor.byj("");
        XmlElement root = doc.CreateElement(StringDecryptor.byj("yGF2ZUZpbGU="));
        if (fileName != "")
        {
            root.SetAttribute(StringDecryptor.byj("3WlsZU5hbWU="), fileName);
        }
        else
        {
            root.SetAttribute(StringDecryptor.byj("3WlsZU5hbWU="), typeString);
        }
        root.SetAttribute(StringDecryptor.byj("z3lwZQ=="), nodeID);
        root.SetAttribute(StringDecryptor.byj("z3lwZVN0cg=="), typeString);
        root.SetAttribute(StringDecryptor.byj("yHByaXRlU3Ry"), spriteString);
        root.SetAttribute(StringDecryptor.byj("32F0ZQ=="), time);
        doc.AppendChild(root);
        foreach (InterfaceClass.UiItem item in items)
        {
            XmlElement element = doc.CreateElement(StringDecryptor.byj(""));
            root.AppendChild(item.SaveToXml(element));
        }
        doc.Save(path);
        new InterfaceClass.ToastMessage(StringDecryptor.byj(""), false);
    }

    /// <summary>
    /// typeStr and TypeLabel share one field, which is also the fallback file name in SaveProgress.
    /// </summary>
    public string typeStr
    {
        set { typeString = value; }
        get { return typeString; }
    }
    public string TypeLabel
    {
        set { typeString = value; }
        get { return typeString; }
    }

    /// <summary>
    /// A failed parse does not stop the method: it clears isValid, TryParse leaves that field at 0,
    /// and parsing continues. The custom concrete values are read and bpe() is called only when the
    /// item 8 label matches; the steel values in 13 and 14 likewise depend on the item 12 label.
    /// Otherwise the options keep whatever their constructors set from the selected index.
    /// </summary>
    BasicClass ReadInputs(out bool isValid)
    {
        isValid = true;
        CalculationInput20 elementItem = new CalculationInput20();
        if (false == double.TryParse(items[2].value, out elementItem.b))
        {
            isValid = false;
        }
        if (false == double.TryParse(items[3].value, out elementItem.h))
        {
            isValid = false;
        }
        if (false == double.TryParse(items[4].value, out elementItem.As))
        {
            isValid = false;
        }
        if (false == double.TryParse(items[5].value, out elementItem.a_s))
        {
            isValid = false;
        }
        elementItem.ConcreteOptions = new SecondaryOptions(items[8].selectedIndex);
        if (items[8].value == StringDecryptor.byb(""))
        {
            if (false == double.TryParse(items[9].value, out elementItem.ConcreteOptions.fc)) { isValid = false; }
            if (false == double.TryParse(items[10].value, out elementItem.ConcreteOptions.ft)) { isValid = false; }
            if (false == double.TryParse(items[11].value, out elementItem.ConcreteOptions.Ec)) { isValid = false; }
            elementItem.ConcreteOptions.bpe();

        }
        elementItem.SteelOptions = new ExtraOptions(items[12].selectedIndex);
        if (items[12].value == StringDecryptor.byb(""))
        {
            if (false == double.TryParse(items[13].value, out elementItem.SteelOptions.fy)) { isValid = false; }
            if (false == double.TryParse(items[14].value, out elementItem.SteelOptions.Es)) { isValid = false; }
        }
     
        return elementItem;
    }

    /// <summary>
    /// Copies the defaults of a fresh CalculationInput20 into the items. It sets both selectedIndex
    /// and value on the two selectors so that ReadInputs, which reads both, stays consistent.
    /// Neither index is 14 or 4, so the custom fields stay hidden.
    /// </summary>
    void SetDefaultValues()
    {
        CalculationInput20 elementData = new CalculationInput20();
        items[2].value = elementData.b.ToString();
        items[3].value = elementData.h.ToString();
        items[4].value = elementData.As.ToString();
        items[5].value = elementData.a_s.ToString();
        items[8].selectedIndex = 3;
        items[8].value = StringDecryptor.byl("gjMw");
        items[9].value = elementData.fc.ToString();
        items[10].value = elementData.ft.ToString();
        items[11].value = elementData.Ec.ToString();

        items[12].selectedIndex = 2;
        items[12].value = StringDecryptor.byl("iVJCNDAw");
        items[13].value = elementData.fy.ToString();
        items[14].value = elementData.Es.ToString();


    }

    /// <summary>
    /// Invalid input first shows an error toast. calculation() still runs on the partly zeroed
    /// input, but the method then returns before ResultInfo changes, so the previous result text
    /// remains. Valid results are joined and animated over one second with rich text enabled and no
    /// scramble.
    /// </summary>
    public void RunCalculationFromUi()
    {
        string txt = "";
        bool isValid = true;
        calculator = ReadInputs(out isValid);
        if (isValid == false)
            new InterfaceClass.ToastMessage(StringDecryptor.bya(""), true);
        calculator.calculation();
        if (isValid == false) return;
        txt = InterfaceClass.Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        ResultInfo.text = "";

        ResultInfo.DOText(txt.ToString(), 1, true, DG.Tweening.ScrambleMode.None);

    }

    public void RunCalculation()
    {
        string txt = "";
        bool isValid = true;
        calculator = ReadInputs(out isValid);
        if (isValid == false)
            new InterfaceClass.ToastMessage(StringDecryptor.bya(""), true);
        calculator.calculation();
        if (isValid == false) return;
        txt = InterfaceClass.Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        ResultInfo.text = "";

        ResultInfo.DOText(txt.ToString(), 1, true, DG.Tweening.ScrambleMode.None);
    }

    /// <summary>
    /// Without a 'T' license result, only the purchase container is refreshed and the mode stays
    /// unchanged. From the input view it switches to the big result view, recalculates, and fills
    /// the full result text from resultOutput(). From any other mode it returns to the input view
    /// and recalculates so that the short text is current.
    /// </summary>
    public void ToggleResultView()
    {
        if (judgeFun4() != 'T')
        {
            GameObject.Find(StringDecryptor.byc("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform panel = GameObject.Find(StringDecryptor.byc("")).transform;
        Text resultText = panel.Find(StringDecryptor.byc("")).GetComponent<Text>();
        GameObject inputPanel = panel.Find(StringDecryptor.byc("")).gameObject;
        GameObject outputPanel = panel.Find(StringDecryptor.byc("")).gameObject;
        // The looked-up object is discarded, but Find still runs on it.
        _ = panel.Find(StringDecryptor.byc("")).gameObject;
        Image switchImage = panel.Find(StringDecryptor.byc("")).GetComponent<Image>();
        if (Mode == InterfaceClass.ViewMode.InputData)
        {
            Mode = InterfaceClass.ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            outputPanel.SetActive(true);
            resultText.gameObject.SetActive(true);
            switchImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.byc(""));
            RunCalculationFromUi();
            resultText.text = InterfaceClass.Helpers.JoinWithSeparator(calculator.resultOutput());
            return;
        }
        Mode = InterfaceClass.ViewMode.InputData;
        inputPanel.SetActive(true);
        outputPanel.SetActive(false);
        resultText.gameObject.SetActive(false);
        switchImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.byc(""));
        RunCalculationFromUi();
    }

    public void ToggleResultDisplay()
    {
        if (judgeFun4() != 'T')
        {
            GameObject.Find(StringDecryptor.byc("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform panel = GameObject.Find(StringDecryptor.byc("")).transform;
        Text resultText = panel.Find(StringDecryptor.byc("")).GetComponent<Text>();
        GameObject inputPanel = panel.Find(StringDecryptor.byc("")).gameObject;
        GameObject outputPanel = panel.Find(StringDecryptor.byc("")).gameObject;
        _ = panel.Find(StringDecryptor.byc("")).gameObject;
        Image switchImage = panel.Find(StringDecryptor.byc("")).GetComponent<Image>();
        if (Mode == InterfaceClass.ViewMode.InputData)
        {
            Mode = InterfaceClass.ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            outputPanel.SetActive(true);
            resultText.gameObject.SetActive(true);
            switchImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.byc(""));
            RunCalculationFromUi();
            resultText.text = InterfaceClass.Helpers.JoinWithSeparator(calculator.resultOutput());
            return;
        }
        Mode = InterfaceClass.ViewMode.InputData;
        inputPanel.SetActive(true);
        outputPanel.SetActive(false);
        resultText.gameObject.SetActive(false);
        switchImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.byc(""));
        RunCalculationFromUi();
    }

    public void ReservedHook()
    {
    }
    /// <summary>
    /// Explicit interface members forward to the public methods. The file-save target goes to
    /// SaveProgress, so "save as" also creates a new timestamped file.
    /// </summary>
    void InterfaceClass.RefreshComponent.OnSceneBuilt() { ReservedHook(); }
    void InterfaceClass.RefreshComponent.OnCalculateClicked() { RunCalculation(); }
    void InterfaceClass.ClickRelay.OnBackButtonClicked() { NavigateOrToggle(); }
    void InterfaceClass.SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
    void InterfaceClass.FileSaveTarget.SaveFileAs(string n) { SaveProgress(n); }

    public void PlaceholderHandler()
    {
    }

    // Use this for initialization
    void Start()
    {
        // The same literal is passed to the analytics call and becomes nodeID, which must be set
        // before the asset paths below are built.
        Umeng.Analytics.bgu(StringDecryptor.bxy("VjE="));
        nodeID = StringDecryptor.bxy("VjE=");
        Transform panelOut = GameObject.Find(StringDecryptor.bxy("")).transform;
        ResultInfo = panelOut.Find(StringDecryptor.bxy("")).GetComponent<Text>();
        items = InterfaceClass.SceneBuilder.BuildSceneFromAsset(StringDecryptor.bxy("Om1scy8=") + nodeID, this);
        items[5].SetTitleText(StringDecryptor.bxy(""));
        // Hides the custom fields before loading. The default branch of LoadSettings does not call
        // the visibility handlers, so these lines are what keeps the fields hidden there.
        items[9].SetActive(false);
        items[10].SetActive(false);
        items[11].SetActive(false);
        items[13].SetActive(false);
        items[14].SetActive(false);
        // AppSettings.StatusText chooses the file to load, and an empty value gives defaults.
        LoadSettings(AppSettings.StatusText);
        items[8].AddIndexChangedListener(OnConcreteGradeChanged);
        items[12].AddIndexChangedListener(OnSteelGradeChanged);
        popConItem = InterfaceClass.PopContainerBuilder.LoadItems(StringDecryptor.bxy("Om1scy8=") + nodeID);
        popConItem[0].setElement(AppSettings.isShowUnit);
        popConItem[0].addListener((OnShowUnitChanged));
        popConItem[1].setElement("" + AppSettings.Decimal);
        popConItem[1].addListener((OnDecimalChanged));
        // Only a factor of exactly 1.0 shows the fixed label; any other value is shown as its
        // number.
        if (AppSettings.SafetyFactor == 1.0f)
            popConItem[2].setElement(StringDecryptor.bxy("Uy4w"));
        else
        {
            popConItem[2].setElement("" + AppSettings.SafetyFactor);
        }
        popConItem[2].addListener((OnSafetyFactorChanged));
        popConItem[3].addListener((confirmLeave));
        popConItem[4].addListener((copyResult));
       
    }
}
