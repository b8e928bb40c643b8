/*
 * Drives one calculator screen. Start builds the input rows and the settings popup from assets
 * looked up by nodeId, restores a saved state or default values, and wires the listeners.
 * BuildCalculation reads the rows into a CalculationInput10, which is calculated and typed into
 * resultText with an animation. The toggle methods swap between the input panel and a full-result
 * panel, but only after a registration check. Saving and loading use XML files under
 * Application.persistentDataPath whose child elements map to items by position, so the order of
 * items is also the file layout.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using DG.Tweening;
using Algorithm;
using InterfaceClass;
using System.Xml;
using CodeStage.AntiCheat.Storage;
/// <summary>
/// Every handler, save and load method indexes items and popItems directly, so none of them may run
/// before Start has filled both arrays.
/// </summary>
public class GameManager81 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
/// <summary>
/// 配置器數組
/// </summary>
    private UiItem[] items;
    /// <summary>
    /// Popup rows, in the order Start wires them: unit visibility, decimal places, safety factor,
    /// navigation dialog and copy result.
    /// </summary>
    private PopContainerItem[] popItems;
    /// <summary>
    /// 結果輸出文本框
    /// </summary>
    private Text resultText;
    /// <summary>
    /// 節點編號 
    /// </summary>
    private string nodeId;
    /// <summary>
    /// Both values are only stored and returned here; SaveToFile writes them as attributes and uses
    /// typeName as the save name when none is given.
    /// </summary>
    private string typeName, spriteName;
/// <summary>
/// 計算器
/// </summary>
    private BasicClass calculator;
    private List<GameObject> selectedObjects;
 /// <summary>
 /// Without registration it only asks the MusicManager on a scene object to refresh the purchase
 /// container, and the mode stays unchanged. From InputData it moves to BigResultOutput, hides the
 /// input panel and fills the big text with the full output. From any other mode it returns to
 /// InputData. Both branches call ShowSimpleResult first, so calculator is rebuilt from the current
 /// rows before resultOutput is read.
 /// </summary>
 public void ToggleResultView()
    {
        if (!IsRegistered())
        {
            GameObject.Find(StringDecryptor.ResolveText351("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform panel = GameObject.Find (StringDecryptor.ResolveText351("")).transform;
        Text bigResultText = panel.Find(StringDecryptor.ResolveText351("")).GetComponent<Text>();
        GameObject inputPanel = panel.Find (StringDecryptor.ResolveText351("")).gameObject;
        GameObject resultPanel = panel.Find(StringDecryptor.ResolveText351("")).gameObject;
         GameObject switchButton=panel.Find(StringDecryptor.ResolveText351("")).gameObject;
        Image switchIcon = panel.Find(StringDecryptor.ResolveText351("")).GetComponent<Image>();
        // Only InputData leads to the result panel; every other mode value falls through to the
        // input branch below.
        if (Mode == ViewMode.InputData)
        {
            Mode = ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            resultPanel.SetActive(true);
            bigResultText.gameObject.SetActive(true);
            switchIcon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText351(""));
            ShowSimpleResult();
            bigResultText.text = Helpers.JoinWithSeparator(calculator.resultOutput());
            return;
        }
        Mode = ViewMode.InputData;
        inputPanel.SetActive(true);
        resultPanel.SetActive(false);
        bigResultText.gameObject.SetActive(false);
        switchIcon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText351(""));
        ShowSimpleResult();
        return;
    }
/// <summary>
/// 模式 
/// </summary>
    private ViewMode viewMode;
   public ViewMode Mode
    {
        get
        {
            return viewMode;
        }
        set
        {
            viewMode = value;
        }
 
    }
    /// <summary>
    /// An empty path restores the defaults through ResetInputs instead of reading a file. Otherwise
    /// it loads persistentDataPath + "/" + path and applies the children of the valueItems node to
    /// items by index: child 0 to items[0], child 1 to items[1], and so on. A file with more
    /// children than there are items throws IndexOutOfRange, and a file with fewer children leaves
    /// the remaining rows unchanged. If the valueItems node is missing, SelectSingleNode returns
    /// null and reading ChildNodes throws.
    /// </summary>
    public void LoadStateFromPath(string path)
    {
        if (path == "")
        {
            ResetInputs();
            return;
        }
        XmlDocument document = new XmlDocument();
        // With no resolver, Load does not fetch external DTDs or entities that the file refers to.
        document.XmlResolver = null;
        string fullPath = Application.persistentDataPath + "/" + path;
        document.Load(fullPath);
        XmlNodeList nodes = document.SelectSingleNode("valueItems").ChildNodes;
        int count = nodes.Count;
        for (int j = 0; j < count; j++)
        {
            items[j].ApplyXmlValue(nodes[j]);
        }
        // Recomputes whether row 11 is visible from the loaded grade index, because the loaded
        // selection may differ from the one set up in Start.
        OnConcreteGradeChanged(items[10].selectedIndex);
        ToastMessage loadedInfo = new ToastMessage(StringDecryptor.ResolveText5(""), false);
    }
    public ViewMode GetMode()
    {
        return viewMode;
    }
    public void SetMode(ViewMode mode)
    {
        viewMode = mode;
    }
 /// <summary>
 /// Builds a dialog whose secondary action assigns three static GameManagerHelper fields and then
 /// loads a scene; static fields keep their values across the scene load.
 /// </summary>
 private void ShowNavigationDialog()
    { 
       Dialog dialog = new Dialog(StringDecryptor.ResolveText399(""), true);
        dialog.AddSecondaryListener(
            delegate ()
            {
                GameManagerHelper.ScriptName = StringDecryptor.ResolveText219("");
                GameManagerHelper.CurrentName = StringDecryptor.ResolveText219("");
                GameManagerHelper.codePage = StringDecryptor.ResolveText219("iDE0"); SceneManager.LoadScene(StringDecryptor.ResolveText219("")); }
            );
        
    }
    public void Refresh()
    {
    }
   /// <summary>
   /// 計算式種類 
   /// </summary>
    public void SetTypeString(string value)
    {
        typeName = value;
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
/// <summary>
/// Order matters. nodeId is set first because the scene asset and the popup asset are both looked
/// up by a prefix plus nodeId. Rows 3 to 7 get their titles and row 11 is hidden before the saved
/// state loads. The grade listener is attached only after loading. AppSettings.StatusText names the
/// file to load, and an empty value gives default inputs.
/// </summary>
void Start()
    {
         Umeng.Analytics.bgu("springbridge");
         nodeId = StringDecryptor.ResolveText315("IDE=");
        Transform canvas = GameObject.Find(StringDecryptor.ResolveText315("")).transform;
        resultText = canvas.Find(StringDecryptor.ResolveText315("")).GetComponent<Text>();
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.ResolveText315("QG1scy8=") + nodeId, this);
        items[3].SetTitleText(StringDecryptor.ResolveText315(""));
        items[4].SetTitleText(StringDecryptor.ResolveText315(""));
        items[5].SetTitleText(StringDecryptor.ResolveText315(""));
        items[6].SetTitleText(StringDecryptor.ResolveText315(""));
        items[7].SetTitleText(StringDecryptor.ResolveText315(""));
        // Row 11 is the custom ft input that BuildCalculation parses; it starts hidden, and only
        // OnConcreteGradeChanged with index 14 shows it.
        items[11].SetActive(false);
        LoadStateFromFile(AppSettings.StatusText);

        items[10].AddIndexChangedListener(new UnityAction<int>(OnConcreteGradeChanged));

        popItems = PopContainerBuilder.LoadItems(StringDecryptor.ResolveText315("QG1scy8=") + nodeId);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(new UnityAction<bool>(OnShowUnitChanged));
        popItems[1].setElement(AppSettings.Decimal + "");
        popItems[1].addListener(new UnityAction<string>(OnDecimalChanged));

        // A safety factor of exactly 1 is shown as a fixed resolved text instead of the numeric
        // string "1".
        if (AppSettings.SafetyFactor == 1)
        {
            popItems[2].setElement(StringDecryptor.ResolveText315("KS4w"));
        }
        else
        {
            popItems[2].setElement(AppSettings.SafetyFactor + "");
        }
        popItems[2].addListener(new UnityAction<string>(OnSafetyFactorChanged));

        // Popup rows 3 and 4 carry no value, so only click listeners are attached to them.
        popItems[3].addListener(new UnityAction(ShowNavigationDialog));
        popItems[4].addListener(new UnityAction(CopyResult));
    }

    /// <summary>
    /// In InputData it stores nodeId in MainManager.nodeID and then loads the resolved scene. In
    /// the result view it calls SwitchResultView, which returns a registered user to InputData.
    /// </summary>
    public void OnConfirmPressed()
    {
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId; SceneManager.LoadScene(StringDecryptor.ResolveText0("e2FpblNjZW5l"));
        }
        else
        {
            SwitchResultView();
        }
    } 
    /// <summary>
    /// Returns true only when three conditions hold: the NSHMDdd key exists, six characters of the
    /// registration code starting at index 2 equal a string built from the device identifier and
    /// stored prefs, and RegistrationValidator.Verify accepts the code. Any exception counts as not
    /// registered, for example a code shorter than eight characters or a stored string shorter than
    /// four.
    /// </summary>
    private bool IsRegistered()
    {
        try
        {
            if (ObscuredPrefs.HasKey("NSHMDdd"))
            {
                string registrationCode = AppSettings.registrationCode;
                // The compared string has six characters, in this order: device id char 8 in lower
                // case, char 3 of the NSHMDdd string, device id char 3 in upper case, the first
                // digit of the NSHU int, the last digit of a second stored int, and device id char
                // 0 in lower case. For example, a second int of 1234 contributes '4'.
                if (registrationCode.Substring(2, 6) == UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("NSHMDdd", "")[3].ToString() + UnityEngine.SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("NSHU", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.ResolveText281("7G9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.ResolveText281("7G9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                    && ImageAdapt.RegistrationValidator.Verify(StringDecryptor.ResolveText281(""), registrationCode, ObscuredPrefs.GetString("NSHMDdd", "")))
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
    public string typeStr
    {
        get
        {
            return typeName;
        }
        set
        {
            typeName = value;
        }
    }
/// <summary>
/// Builds a new document on every call. The file name joins nodeId, a resolved separator, the
/// current local time as a Windows file time (100-nanosecond ticks since 1601) and ".sb", so each
/// save creates a new file instead of overwriting one. An empty saveName falls back to typeName.
/// Each item writes itself into a fresh valueItem element in array order, which is the order the
/// load methods apply children in.
/// </summary>
public void SaveToFile(string saveName)
    {
        XmlDocument document = new XmlDocument();
        string timeStamp = System.DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + "/" + nodeId + StringDecryptor.ResolveText412("rg==") + timeStamp + ".sb";
        XmlElement root = document.CreateElement(StringDecryptor.ResolveText412("02F2ZUZpbGU="));
        if (saveName != "")
        {
            root.SetAttribute("saveName", saveName);

        }
        else
        {
            root.SetAttribute("saveName", typeName);
        }
        root.SetAttribute(StringDecryptor.ResolveText412("1HlwZQ=="), nodeId);
        root.SetAttribute(StringDecryptor.ResolveText412("1HlwZVN0cg=="), typeName);
        root.SetAttribute(StringDecryptor.ResolveText412("03ByaXRlU3Ry"), spriteName);
        // The date attribute holds the same value as the timestamp in the file name, so the two
        // stay matched.
        root.SetAttribute(StringDecryptor.ResolveText412("xGF0ZQ=="), timeStamp);
        document.AppendChild(root);

        foreach(UiItem item in items)
        { 

        XmlElement element = document.CreateElement("valueItem");
            root.AppendChild(item.SaveToXml(element));
        }
   document.Save(filePath);
        ToastMessage saveInfo = new ToastMessage(StringDecryptor.ResolveText412(""), false);
    }

public string GetTypeString()
    {
        return typeName;
    }
/// <summary>
/// Same steps as LoadStateFromPath; Start calls this one with AppSettings.StatusText, so an empty
/// setting means default inputs.
/// </summary>
public void LoadStateFromFile(string fileName)
    {
        if (fileName == "")
        {
            ResetInputs();
            return;
        }
        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        string fullPath = Application.persistentDataPath + "/" + fileName ;
        document.Load(fullPath);
        XmlNodeList nodes = document.SelectSingleNode("valueItems").ChildNodes;
        int count = nodes.Count;
        for (int j = 0; j < count; j++)
        {
            items[j].ApplyXmlValue(nodes[j]);
        }
        OnConcreteGradeChanged(items[10].selectedIndex);
        ToastMessage loadedInfo = new ToastMessage(StringDecryptor.ResolveText5(""), false);
    }

    /// <summary>
    /// Writes the same layout as SaveToFile, under a new timestamped file name.
    /// </summary>
    public void SaveToPath(string saveName)
    {
        XmlDocument document = new XmlDocument();
        string timeStamp = System.DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + "/" + nodeId + StringDecryptor.ResolveText412("rg==") + timeStamp + ".sb";
        XmlElement root = document.CreateElement(StringDecryptor.ResolveText412("02F2ZUZpbGU="));
        if (saveName != "")
        {
            root.SetAttribute("saveName", saveName);

        }
        else
        {
            root.SetAttribute("saveName", typeName);
        }
        root.SetAttribute(StringDecryptor.ResolveText412("1HlwZQ=="), nodeId);
        root.SetAttribute(StringDecryptor.ResolveText412("1HlwZVN0cg=="), typeName);
        root.SetAttribute(StringDecryptor.ResolveText412("03ByaXRlU3Ry"), spriteName);
        root.SetAttribute(StringDecryptor.ResolveText412("xGF0ZQ=="), timeStamp);
        document.AppendChild(root);

        foreach (UiItem item in items)
        {

            XmlElement element = document.CreateElement("valueItem");
            root.AppendChild(item.SaveToXml(element));
        }
        document.Save(filePath);
        ToastMessage saveInfo = new ToastMessage(StringDecryptor.ResolveText412(""), false);
    }


  /// <summary>
  /// Rebuilds calculator and runs calculation() even when a row failed to parse; in that case it
  /// shows an error toast and the result text keeps its old content. On success it clears
  /// resultText, and DOText types the joined simple output over one second.
  /// </summary>
  public void RunSimpleCalculation()
    {
        string result = "";
        bool isValid = true;
        calculator = BuildCalculation(out isValid);
        if (!isValid)
        {
            ToastMessage info = new ToastMessage(StringDecryptor.ResolveText334(""), true);
        }
        // This runs before the validity check, so calculator always holds a computed model for the
        // result panel; any field that failed to parse is 0, because TryParse writes 0 on failure.
        calculator.calculation();
        if (!isValid) return;
        result = Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        resultText.text = "";
        resultText.DOText(result.ToString(), 1);
    }

    public string GetSpriteString()
    {
        return spriteName;
    }
    /// <summary>
    /// Stores the choice in AppSettings and applies it to every row's unit label.
    /// </summary>
    private void OnShowUnitChanged(bool isShow)
    { 
       AppSettings.isShowUnit = isShow;
        foreach (UiItem item in items)
        {
            item.SetUnitLabelVisible(isShow);
        }
        ToastMessage info = new ToastMessage(StringDecryptor.ResolveText358Copy2(""), false);
    }

    /// <summary>
    /// Fills the rows from a fresh CalculationInput10, so the defaults are that type's initial
    /// values. Row 6 is set to index 0 and row 10 to index 3, each with matching fixed text. Row 11
    /// gets the default ft but stays hidden, because index 3 is not 14 and OnConcreteGradeChanged
    /// is not called here.
    /// </summary>
    private void ResetInputs()
    {
        CalculationInput10 model = new CalculationInput10();
        items[2].value = model.h.ToString();
        items[3].value = model.a.ToString();
        items[4].value = model.b.ToString();
        items[5].value = model.Fl.ToString();
        items[6].selectedIndex = 0;
        items[6].value = StringDecryptor.ResolveText261Copy2("Abit5p+x");
        items[7].value = model.Cover.ToString();
        items[10].selectedIndex = 3;
        items[10].value = StringDecryptor.ResolveText261Copy2("pjMw");
        items[11].value = model.ft.ToString();
    }
    public List<GameObject> GetSelectedItems()
    {
        return selectedObjects;
    }
    /// <summary>
    /// Same steps as ToggleResultView; OnConfirmPressed and OnConfirmClicked call this one.
    /// </summary>
    public void SwitchResultView()
    {
        if (!IsRegistered())
        {
            GameObject.Find(StringDecryptor.ResolveText351("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform panel = GameObject.Find(StringDecryptor.ResolveText351("")).transform;
        Text bigResultText = panel.Find(StringDecryptor.ResolveText351("")).GetComponent<Text>();
        GameObject inputPanel = panel.Find(StringDecryptor.ResolveText351("")).gameObject;
        GameObject resultPanel = panel.Find(StringDecryptor.ResolveText351("")).gameObject;
         GameObject switchButton=panel.Find(StringDecryptor.ResolveText351("")).gameObject;
        Image switchIcon = panel.Find(StringDecryptor.ResolveText351("")).GetComponent<Image>();
        if (Mode == ViewMode.InputData)
        {
            Mode = ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            resultPanel.SetActive(true);
            bigResultText.gameObject.SetActive(true);
            switchIcon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText351(""));
            ShowSimpleResult();
            bigResultText.text = Helpers.JoinWithSeparator(calculator.resultOutput());
            return;
        }
        Mode = ViewMode.InputData;
        inputPanel.SetActive(true);
        resultPanel.SetActive(false);
        bigResultText.gameObject.SetActive(false);
        switchIcon.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText351(""));
        ShowSimpleResult();
        return;
    }

    public void SetSelectedItems(List<GameObject> value)
    {
        selectedObjects = value;
    }
    public void PlaceholderUpdate()
    {
    }
    /// <summary>
    /// Same branching as OnConfirmPressed.
    /// </summary>
    public void OnConfirmClicked()
    {
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId; SceneManager.LoadScene(StringDecryptor.ResolveText0("e2FpblNjZW5l"));
        }
        else
        {
            SwitchResultView();
        }

    }
    /// <summary>
    /// Parses rows 2, 3, 4, 5 and 7 into h, a, b, Fl and Cover. A failure sets isValid to false,
    /// but the remaining rows are still read, so one toast covers several bad entries. Row 6's
    /// selected index is cast straight to CalcMethod, so the dropdown order has to match that enum.
    /// Rows 0, 1, 8 and 9 are not read.
    /// </summary>
    private BasicClass BuildCalculation(out bool isValid)
    {
        isValid = true;
        CalculationInput10 model = new CalculationInput10();
        if (!double.TryParse(items[2].value, out model.h))
        {
            isValid = false;
        }
        if (!double.TryParse(items[3].value, out model.a))
        {
            isValid = false;
        }
        if (!double.TryParse(items[4].value, out model.b))
        {
            isValid = false;
        }
        if (!double.TryParse(items[5].value, out model.Fl))
        {
            isValid = false;
        }
        model.ColumnPosition = (CalculationInput10.CalcMethod)(items[6].selectedIndex);
        if (!double.TryParse(items[7].value, out model.Cover))
        {
            isValid = false;
        }
        model.Concrete = new SecondaryOptions(items[10].selectedIndex);
        // Picks the custom branch by the row's displayed text, whereas row 11's visibility is
        // chosen by index 14; only in this branch is ft parsed and bpe() called.
        if (items[10].value == StringDecryptor.ResolveText19(""))
        {
            if (!double.TryParse(items[11].value, out model.Concrete.ft))
            {
                isValid = false;
            }
            model.Concrete.bpe();
        }
        // The CalculationInput10 is returned as BasicClass, and callers use only its calculation
        // and output methods.
        return model;
    }

public void SetSpriteString(string value)
    {
        spriteName = value;
    }
   /// <summary>
   /// Accepts any parsed value above 0. An entry of 0 or -2 shows an error and puts the stored
   /// factor back into the popup. Text that does not parse, such as "abc", changes nothing and
   /// shows no toast.
   /// </summary>
   private void OnSafetyFactorChanged(string text)
    { 
       float safetyFactor = 0;
        if (float.TryParse(text, out safetyFactor))
        {
            if (safetyFactor > 0)
            {
                AppSettings.SafetyFactor = safetyFactor;
                ToastMessage safetyFactorInfo = new ToastMessage(StringDecryptor.ResolveText152(""), false); 
            }
            else
            {
                ToastMessage info = new ToastMessage(StringDecryptor.ResolveText152(""), true);
                popItems[2].setElement(AppSettings.SafetyFactor + "");
            }
        }
    }
   /// <summary>
   /// Accepts 0 to 10 inclusive. For "3" the value is stored and announced in a toast built from
   /// two resolved texts around the number. For "12" an error toast appears and the popup is reset
   /// to the stored AppSettings.Decimal. Non-numeric text is ignored.
   /// </summary>
   private void OnDecimalChanged(string text)
    { 
       int decimalValue = 0;
        if (int.TryParse(text, out decimalValue))
        {
            if (decimalValue >= 0 && decimalValue <= 10)
            {
                AppSettings.Decimal = decimalValue;
                ToastMessage decimalInfo = new ToastMessage(StringDecryptor.ResolveText427("") + decimalValue+StringDecryptor.ResolveText427(""), false);
            }
            else
            {
                ToastMessage info = new ToastMessage(StringDecryptor.ResolveText427(""), true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    /// <summary>
    /// A registered user can copy only in BigResultOutput, where the full result text is read from
    /// a scene object into the system clipboard; in input mode they get an error toast instead. An
    /// unregistered user with AppSettings.isSeniorAccount set gets a dialog whose primary action
    /// opens the terms panel. Everyone else is sent to the purchase container.
    /// </summary>
    private void CopyResult()
    {
        if (IsRegistered())
        {
            if (Mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.ResolveText26Copy2("")).transform.Find(StringDecryptor.ResolveText26Copy2("")).GetComponent<Text>().text;
                ToastMessage info = new ToastMessage(StringDecryptor.ResolveText26Copy2(""), false);
            }
            else
            {
                ToastMessage info = new ToastMessage(StringDecryptor.ResolveText26Copy2(""), true);
            }
            return;
        }
        if (AppSettings.isSeniorAccount)
        {
            Dialog dialog = new Dialog(true);
            dialog.SetTitleAndLabels(StringDecryptor.ResolveText26Copy2(""), StringDecryptor.ResolveText26Copy2(""));
            dialog.EnableTitleAutoFit();
            dialog.AddPrimaryListener(
            delegate ()
            {
                 MainManager.mainManager.ShowTermsPanel();
            }
            );
            return;
        }
        
        GameObject.Find(StringDecryptor.ResolveText26Copy2("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
    }


    public string spriteStr
    {
        get
        {
            return spriteName;
        }
        set
        {
            spriteName = value;
        }
    }
    /// <summary>
    /// These explicit interface members route the shared save, back, scene-built, calculate and
    /// toggle calls to this class's own methods.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveToFile(n); }
    void ClickRelay.OnBackButtonClicked() { OnConfirmPressed(); }
    void RefreshComponent.OnSceneBuilt() { Refresh(); }
    void RefreshComponent.OnCalculateClicked() { RunSimpleCalculation(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
    /// <summary>
    /// Same steps as RunSimpleCalculation; the toggle methods call this one before reading
    /// calculator's full output.
    /// </summary>
    public void ShowSimpleResult()
    {
        string result = "";
        bool isValid = true;
        calculator = BuildCalculation(out isValid);
        if (!isValid)
        {
            ToastMessage info = new ToastMessage(StringDecryptor.ResolveText334(""), true);
        }
        calculator.calculation();
        if (!isValid) return;
        result = Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        resultText.text = "";
        resultText.DOText(result.ToString(), 1);
    }
    /// <summary>
    /// Index 14 is the only value that shows row 11, the custom ft input that BuildCalculation
    /// reads; every other index hides it.
    /// </summary>
    private void OnConcreteGradeChanged(int index)
    {
        if (index == 14)
        {
            items[11].SetActive(true);
        }
        else
        {
            items[11].SetActive(false);
        }
    }
}
