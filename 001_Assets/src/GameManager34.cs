/*
 * Drives a Unity screen that takes form input, runs a calculation and shows its result, either as
 * a short animated summary or as a full detailed text. Start builds the form items and
 * settings-popup entries from an asset keyed by the node id, restores saved inputs or defaults,
 * then wires the dropdown and popup callbacks. ReadInputs turns the current form values into a
 * parameter object, ShowResult runs its calculation, and ToggleMode swaps between the input view
 * and the detailed result view. Save and load go through an XML file under persistentDataPath that
 * holds one child element per form item, so both sides depend on the items array keeping the same
 * order. Detailed output and copying are gated by IfAllow, which checks a stored registration code
 * against device and stored-preference data.
 */
using Algorithm;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager34 : MonoBehaviour, InterfaceClass.ISaveable2, InterfaceClass.ISaveable, InterfaceClass.IResettable, InterfaceClass.IModeSwitchable, InterfaceClass.IClickable, InterfaceClass.IPersistable
{
    /// <summary>
    /// Form items built by SceneBuilder, addressed by fixed position: 2 and 8 are numeric inputs, 5
    /// is the shape dropdown, 6 and 7 hold the shape's dimensions, 11 and 14 are grade dropdowns,
    /// and 12, 13 and 15 are custom values that are shown only for particular grade choices.
    /// </summary>
    private InterfaceClass.UiItem[] items;
    /// <summary>
    /// Settings-popup entries addressed by position: 0 toggles unit labels, 1 sets decimal places,
    /// 2 sets the safety factor, 3 opens a navigation dialog and 4 copies the detailed result.
    /// </summary>
    private InterfaceClass.PopContainerItem[] popItems;
    private Text simpleResultText;
    /// <summary>
    /// Set once in Start, then used for the asset name, the save-file path and MainManager.nodeID
    /// when leaving the scene.
    /// </summary>
    private string nodeId;
    private string typeText;
    private string spriteText;
    private InterfaceClass.ViewMode myMode;
    /// <summary>
    /// Replaced on every ShowResult; ToggleMode reads its detailed output right after ShowResult
    /// has refreshed it.
    /// </summary>
    private BasicClass myBasicClass;
    private List<GameObject> selectedObjects;

    public string typeStr
    {
        get { return typeText; }
        set { typeText = value; }
    }

    public string spriteStr
    {
        get { return spriteText; }
        set { spriteText = value; }
    }

    public InterfaceClass.ViewMode Mode
    {
        get { return myMode; }
        set { myMode = value; }
    }

    public List<GameObject> selectedItems
    {
        get { return selectedObjects; }
        set { selectedObjects = value; }
    }

    /// <summary>
    /// These method pairs duplicate the properties above and read and write the same backing
    /// fields.
    /// </summary>
    public string GetTypeText()
    {
        return typeText;
    }

    public void SetTypeText(string value)
    {
        typeText = value;
    }

    public string GetSpriteText()
    {
        return spriteText;
    }

    public void SetSpriteText(string value)
    {
        spriteText = value;
    }

    public InterfaceClass.ViewMode GetMode()
    {
        return myMode;
    }

    public void SetMode(InterfaceClass.ViewMode mode)
    {
        myMode = mode;
    }

    public List<GameObject> GetSelectedItems()
    {
        return selectedObjects;
    }

    public void SetSelectedItems(List<GameObject> value)
    {
        selectedObjects = value;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Sends an analytics event using the same key that becomes nodeId on the next line.
        global::Umeng.Analytics.bgu(StringDecryptor.bwv("9jQ="));
        nodeId = StringDecryptor.bwv("9jQ=");

        //大纸显示窗口
        Transform nodeP = GameObject.Find(StringDecryptor.bwv("")).transform;
        simpleResultText = nodeP.Find(StringDecryptor.bwv("")).GetComponent<Text>();

        // The asset name is a fixed prefix plus nodeId, and that asset decides which item sits at
        // each index used throughout this class.
        items = InterfaceClass.SceneBuilder.BuildSceneFromAsset(StringDecryptor.bwv("nW1scy8=") + nodeId, this);
        items[2].SetTitleText(StringDecryptor.bwv(""));
        items[8].SetTitleText(StringDecryptor.bwv(""));
        // Custom concrete values start hidden; OnConcreteGradeChanged shows them again only when
        // grade index 14 is selected.
        items[12].SetActive(false);
        items[13].SetActive(false);
        //拼版
        items[15].SetActive(false);
        //读入记录文件
        LoadState(AppSettings.StatusText);
        items[5].AddIndexChangedListener(OnShapeChanged);
        items[11].AddIndexChangedListener(OnConcreteGradeChanged);
        items[14].AddIndexChangedListener(OnSteelGradeChanged);

        popItems = InterfaceClass.PopContainerBuilder.LoadItems(StringDecryptor.bwv("nW1scy8=") + nodeId);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(OnShowUnitChanged);
        popItems[1].setElement($"{AppSettings.Decimal}");
        popItems[1].addListener(OnDecimalChanged);
        // An exact match on 1 shows a fixed preset string; any other factor is shown with default
        // float formatting.
        if (AppSettings.SafetyFactor == 1f) {
            popItems[2].setElement(StringDecryptor.bwv("9C4w"));
        } else {
            popItems[2].setElement($"{AppSettings.SafetyFactor}");
        }
        
        popItems[2].addListener(OnSafetyFactorChanged);
        popItems[3].addListener(ShowNavigationDialog);
        popItems[4].addListener(CopyResult);
    }

    #region 主函數
    /// <summary>
    /// 跳转游戏主画面
    /// </summary>
    public void OnBack()
    {
        // In input mode, Back stores the node id for MainManager and leaves the scene; in the
        // detailed view it only switches back to input mode.
        if(myMode == InterfaceClass.ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene(StringDecryptor.bww(""));
        } else
        {
            ToggleMode();
        }       
    }

    public void OnBackClicked()
    {
        OnBack();
    }

    public void DoNothing()
    {
    }

    /// <summary>
    /// 运算
    /// </summary>
    public void ShowResult()
    {
        string str = "";
        // calculation() runs before the validity return, so it also runs on partly parsed input,
        // but the on-screen text is replaced only when every field parsed.
        myBasicClass = ReadInputs(out bool isValid);
        if (!isValid)
        {
            new InterfaceClass.ToastMessage(StringDecryptor.bwx(""), true);
        }
        myBasicClass.calculation();
        if (!isValid) return;
        str = InterfaceClass.Helpers.JoinWithSeparator(myBasicClass.simpleResultOutput());

        // Clearing first makes the DOTween text animation type the new string from empty over one
        // second, instead of morphing from the previous result.
        simpleResultText.text = "";
        simpleResultText.DOText(str, 1f);
    }

    public void RunCalculation()
    {
        ShowResult();
    }

    /// <summary>
    /// 显示详细
    /// </summary>
    public void ToggleMode()
    {
        // Without a valid registration the purchase container is refreshed and the mode stays
        // unchanged.
        if (!IfAllow())
        {
            GameObject.Find(StringDecryptor.bwz("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform viewport = GameObject.Find(StringDecryptor.bwz("")).transform;
        Text resultText = viewport.Find(StringDecryptor.bwz("")).GetComponent<Text>();
        GameObject DataInput = viewport.Find(StringDecryptor.bwz("")).gameObject;
        GameObject BigResult = viewport.Find(StringDecryptor.bwz("")).gameObject;
        GameObject btnDetail = viewport.Find(StringDecryptor.bwz("")).gameObject;
        Image switchImage = viewport.Find(StringDecryptor.bwz("")).GetComponent<Image>();
        if (myMode == InterfaceClass.ViewMode.InputData)
        {
            myMode = InterfaceClass.ViewMode.BigResultOutput;
            DataInput.SetActive(false);
            BigResult.SetActive(true);
            resultText.gameObject.SetActive(true);
            switchImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.bwz(""));

            // ShowResult has to run before resultOutput is read, because it replaces myBasicClass
            // with the result for the current inputs.
            ShowResult();
            resultText.text = InterfaceClass.Helpers.JoinWithSeparator(myBasicClass.resultOutput());
        }
        else
        {
            myMode = InterfaceClass.ViewMode.InputData;
            DataInput.SetActive(true);
            BigResult.SetActive(false);
            resultText.gameObject.SetActive(false);
            switchImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.bwz(""));
            // Recalculating on the way back keeps the short summary in step with any inputs that
            // changed.
            ShowResult();
        }
        
    }

    public void ToggleResultView()
    {
        ToggleMode();
    }

    /// <summary>
    /// Every field is parsed with TryParse, and parsing carries on after a failure, so the method
    /// always returns an object; a failed field is left at 0 and isValid becomes false. For
    /// example, "abc" in item 2 gives l0 = 0 and isValid = false.
    /// </summary>
    private BasicClass ReadInputs(out bool isValid) {
        isValid = true;
        CalcParameters input = new CalcParameters();
        if(!double.TryParse(items[2].value, out input.l0)) 
        {
            isValid = false;
        }
        // The shape index decides which parameter fields items 6 and 7 feed; an index outside 0–2
        // leaves Kind and the dimensions at their defaults.
        switch (items[5].selectedIndex) {
            case 0:
                input.Kind = CalcKind._1;
                if (!double.TryParse(items[6].value, out input.SectionWidth)) 
                {
                    isValid = false;
                }
                if (!double.TryParse(items[7].value, out input.SectionDepth)) 
                {
                    isValid = false;
                }
                break;
            case 1:
                input.Kind = CalcKind._2;
                if (!double.TryParse(items[6].value, out input.d)) 
                {
                    isValid = false;
                }
                break;
            case 2:
                input.Kind = CalcKind._3;
                if (!double.TryParse(items[6].value, out input.i)) 
                {
                    isValid = false;
                }
                if (!double.TryParse(items[7].value, out input.A)) 
                {
                    isValid = false;
                }
                break;
        }
        if (!double.TryParse(items[8].value, out input.AsPrime)) 
        {
            isValid = false;
        }
        input.ConcreteOptions = new SecondaryOptions(items[11].selectedIndex);
        // Custom values override the grade preset only when the displayed grade text equals "自定义"
        // (custom), while field visibility is driven by dropdown index instead.
        if(items[11].value == "自定义") 
        {
            if (!double.TryParse(items[12].value, out input.ConcreteOptions.fc)) 
            {
                isValid = false;
            }
            if (!double.TryParse(items[13].value, out input.ConcreteOptions.ft)) 
            {
                isValid = false;
            }
        }
        input.SteelOptions = new ExtraOptions(items[14].selectedIndex);
        if(items[14].value == "自定义") 
        {
            if (!double.TryParse(items[15].value, out input.SteelOptions.fy)) 
            {
                isValid = false;
            }
        }
        return input;
    }
    #endregion

    #region interface Methodss
    /// <summary>
    /// 恢復到最初狀態
    /// </summary>
    private void ResetToOriginalDefaults()
    {
        // Refills the form from a fresh CalcParameters and puts the grade dropdowns at fixed
        // indices 3 and 2, each paired with its display text; the shape dropdown and field
        // visibility are not touched.
        CalcParameters defaults = new CalcParameters();
        items[2].value = defaults.l0.ToString();
        items[6].value = defaults.SectionWidth.ToString();
        items[7].value = defaults.SectionDepth.ToString();
        items[8].value = defaults.AsPrime.ToString();
        items[11].selectedIndex = 3;
        items[11].value = StringDecryptor.bxi("KTMw");
        items[12].value = defaults.fc.ToString();
        items[13].value = defaults.ft.ToString();
        items[14].selectedIndex = 2;
        items[14].value = StringDecryptor.bxi("IlJCNDAw");
        items[15].value = defaults.fy.ToString();
    }

    /// <summary>
    /// 将数据导出至文件
    /// </summary>
    /// <param name="fileName">文件名,若为空则使用机型字符串</param>
    public void SaveStateAs(string fileName)
    {
        XmlDocument doc = new XmlDocument();
        // ToFileTime gives 100-nanosecond ticks since 1601, so each save gets its own file name
        // built from nodeId and that value.
        string fileTime = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.bxg("") + nodeId + StringDecryptor.bxg("2g==") + fileTime + StringDecryptor.bxg("");

        XmlElement Data = doc.CreateElement(StringDecryptor.bxg("p2F2ZUZpbGU="));
        // With an empty fileName the type text is stored as the name instead.
        if (fileName != "")
        {
            Data.SetAttribute(StringDecryptor.bxg(""), fileName);
        }
        else
        {
            Data.SetAttribute(StringDecryptor.bxg(""), typeText);
        }
        Data.SetAttribute(StringDecryptor.bxg(""), nodeId);
        Data.SetAttribute(StringDecryptor.bxg(""), typeText);
        Data.SetAttribute(StringDecryptor.bxg("p3ByaXRlU3Ry"), spriteText);
        Data.SetAttribute(StringDecryptor.bxg("sGF0ZQ=="), fileTime);

        doc.AppendChild(Data);
        // Each item writes into its own child element in array order, and LoadState relies on that
        // order to map elements back to items.
        foreach (InterfaceClass.UiItem item in items)
        {
            XmlElement XML = doc.CreateElement(StringDecryptor.bxg(""));
            Data.AppendChild(item.SaveToXml(XML));
        }

        
        doc.Save(path);
        new InterfaceClass.ToastMessage(StringDecryptor.bxg(""), false);
    }

    public void SaveState(string fileName)
    {
        SaveStateAs(fileName);
    }

    /// <summary>
    /// 导入文件资料
    /// </summary>
    /// <param name="path">文件的路径</param>
    public void LoadState(string path)
    {
        // An empty path means no saved file, so the form gets default values instead.
        if (path == "")
        {
            ResetToOriginalDefaults();
            return;
        }
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, loading never fetches external DTDs or entities.
        xmlDocument.XmlResolver = null;
        string filePath = Application.persistentDataPath + StringDecryptor.bxh("") + path;

        xmlDocument.Load(filePath);
        XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecryptor.bxh("O2F2ZUZpbGU=")).ChildNodes;
        int count = childNodes.Count;
        // Child i is applied to items[i] purely by position, so the file's element order has to
        // match the current item layout.
        for (int i = 0; i < count; i++)
        {
            items[i].ApplyXmlValue(childNodes[i]);
        }
        // The handlers are called directly so that field labels and visibility match the loaded
        // selections, whether or not the listeners fired.
        OnShapeChanged(items[5].selectedIndex);
        OnConcreteGradeChanged(items[11].selectedIndex);
        OnSteelGradeChanged(items[14].selectedIndex);

        new InterfaceClass.ToastMessage(StringDecryptor.bxh(""), false);
    }

    public void LoadStateFile(string path)
    {
        LoadState(path);
    }

    public void ResetState()
    {
    }

    /// <summary>
    /// The secondary button stores three values in static GameManagerHelper fields, which carry
    /// them across the scene load that follows.
    /// </summary>
    private void ShowNavigationDialog()
    {
        InterfaceClass.Dialog dialog = new InterfaceClass.Dialog(StringDecryptor.bxe(""), true);
        dialog.AddSecondaryListener(delegate
        {
            GameManagerHelper.ScriptName = StringDecryptor.bwu("");
            GameManagerHelper.CurrentName = StringDecryptor.bwu("yjExNQ==");
            GameManagerHelper.codePage = StringDecryptor.bwu("yjIz");
            SceneManager.LoadScene(StringDecryptor.bwu(""));
        });
    }
    #endregion

    #region 主页面用函数
    /// <summary>
    /// 按标准变动时
    /// </summary>
    private void OnShapeChanged(int a)
    {
        // Shapes 0 and 2 use two dimension fields and shape 1 uses only item 6, so item 7 is
        // hidden for it; each call sets three label strings on an item, and an index outside 0–2
        // changes nothing.
        switch (a) {
            case 0:
                InterfaceClass.Helpers.SetFieldLabelsAlt(items[6], StringDecryptor.bxa(""), StringDecryptor.bxa("wA=="), StringDecryptor.bxa("zG0="));
                items[7].SetActive(true);
                InterfaceClass.Helpers.SetFieldLabelsAlt(items[7], StringDecryptor.bxa(""), StringDecryptor.bxa("ww=="), StringDecryptor.bxa("zG0="));
                break;
            case 1:
                InterfaceClass.Helpers.SetFieldLabelsAlt(items[6], StringDecryptor.bxa("Rpu05b6E"), StringDecryptor.bxa("xQ=="), StringDecryptor.bxa("zG0="));
                items[7].SetActive(false);
                break;
            case 2:
                InterfaceClass.Helpers.SetFieldLabelsAlt(items[6], StringDecryptor.bxa(""), StringDecryptor.bxa("yA=="), StringDecryptor.bxa("zG0="));
                items[7].SetActive(true);
                InterfaceClass.Helpers.SetFieldLabelsAlt(items[7], StringDecryptor.bxa(""), StringDecryptor.bxa("4A=="), StringDecryptor.bxa("zMKy"));
                break;
        }
    }
    /// <summary>
    /// 按阴影状态变动时
    /// </summary>
    private void OnConcreteGradeChanged(int a)
    {
        // Only grade index 14 shows the two custom concrete fields.
        if(a == 14)
        {
            items[12].SetActive(true);
            items[13].SetActive(true);
        }
        else
        {
            items[12].SetActive(false);
            items[13].SetActive(false);
        }
    }
    /// <summary>
    /// 按拼版状态变动时
    /// </summary>
    private void OnSteelGradeChanged(int a)
    {
        // Only grade index 4 shows the custom steel field.
        if (a == 4)
        {
            items[15].SetActive(true);
        }
        else
        {
            items[15].SetActive(false);
        }
    }
    /// <summary>
    /// 简略代号状态开关时
    /// </summary>
    /// <param name="isOn"></param>
    private void OnShowUnitChanged(bool isOn)
    {
        // Saves the choice in AppSettings and applies it to every form item.
        AppSettings.isShowUnit = isOn;
        foreach (InterfaceClass.UiItem item in items)
        {
            item.SetUnitLabelVisible(isOn);
        }
        new InterfaceClass.ToastMessage(StringDecryptor.bxb(""), false);
    }
    /// <summary>
    /// 四舍五入的位元状态点开关时
    /// </summary>
    /// <param name="i"></param>
    private void OnDecimalChanged(string i)
    {
        int j = 0;
        // Text that is not an integer is ignored with no message. Values from 0 to 10 inclusive
        // are saved; any other value, such as 12, shows an error and puts the stored setting back
        // in the field.
        if (int.TryParse(i, out j))
        {
            if (j >= 0 && j <= 10)
            {
                AppSettings.Decimal = j;
                new InterfaceClass.ToastMessage(StringDecryptor.bxc("") + j + StringDecryptor.bxc(""), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.bxc(""), true);
                popItems[1].setElement(AppSettings.Decimal.ToString());
            }
        }

    }
    /// <summary>
    /// 调整安全系数状态打开时
    /// </summary>
    /// <param name="i"></param>
    private void OnSafetyFactorChanged(string i)
    {
        float j = 0f;
        // Any positive float is accepted. Zero or a negative value is rejected and the field
        // reverts, and because the stored value is written back with ToString, 1 then shows as "1"
        // rather than the preset string used in Start.
        if (float.TryParse(i, out j))
        {
            if (j > 0)
            {
                AppSettings.SafetyFactor = j;
                new InterfaceClass.ToastMessage(StringDecryptor.bxd(""), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.bxd(""), true);
                popItems[2].setElement(AppSettings.SafetyFactor.ToString());
            }
        }
    }
    /// <summary>
    /// 复制按钮按下时
    /// </summary>
    private void CopyResult()
    {
        // A registered user can copy only from the detailed view; in input mode an error toast
        // appears instead.
        if (IfAllow())
        {
            if (myMode == InterfaceClass.ViewMode.BigResultOutput) {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.bxf("")).transform.Find(StringDecryptor.bxf("")).GetComponent<Text>().text;
                new InterfaceClass.ToastMessage(StringDecryptor.bxf(""), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.bxf(""), true);
            }
            
        }
        else {
            // An unregistered senior account gets a dialog whose primary button opens the terms
            // panel, while any other unregistered user gets the purchase container.
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.Dialog popPass = new InterfaceClass.Dialog(true);
                popPass.SetTitleAndLabels(StringDecryptor.bxf(""), StringDecryptor.bxf(""));
                popPass.EnableTitleAutoFit();
                popPass.AddPrimaryListener(delegate
                {
                    MainManager.mainManager.ShowTermsPanel();
                });
            }
            else
            {
                GameObject.Find(StringDecryptor.bxf("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
            
        }
    }

    /// <summary>
    /// Builds a six-character string from chosen characters of the device id and from stored
    /// preferences, and requires it to match characters 2–7 of the registration code and also pass
    /// RegistrationValidator.Verify. Any exception returns false, for example Substring(2, 6) on a
    /// code shorter than eight characters.
    /// </summary>
    private bool IfAllow()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.bxj("")))
            {
                string code = AppSettings.registrationCode;
                string codePart = code.Substring(2, 6);
                string deviceId = SystemInfo.deviceUniqueIdentifier;
                string expected = string.Concat(new string[]
                {
                    deviceId.ToLower().Substring(8, 1),
                    ObscuredPrefs.GetString(StringDecryptor.bxj(""), "")[3].ToString(),
                    deviceId.ToUpper().Substring(3, 1),
                    ObscuredPrefs.GetInt(StringDecryptor.bxj(""), 0).ToString().Substring(0, 1),
                    ObscuredPrefs.GetInt(StringDecryptor.bxj(""), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.bxj(""), 0).ToString().Length - 1, 1),
                    deviceId.ToLower().Substring(0, 1)
                });
                if (codePart == expected && RegistrationValidator.Verify(StringDecryptor.bxj(""), code, ObscuredPrefs.GetString(StringDecryptor.bxj(""), "")))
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
    #endregion

    /// <summary>
    /// Explicit interface members that forward to the public methods above; OnSceneBuilt does
    /// nothing.
    /// </summary>
    void InterfaceClass.FileSaveTarget.SaveFileAs(string n) { SaveStateAs(n); }
    void InterfaceClass.ClickRelay.OnBackButtonClicked() { OnBack(); }
    void InterfaceClass.RefreshComponent.OnSceneBuilt() { DoNothing(); }
    void InterfaceClass.RefreshComponent.OnCalculateClicked() { RunCalculation(); }
    void InterfaceClass.SpriteButton.OnToggleViewClicked() { ToggleMode(); }
}
