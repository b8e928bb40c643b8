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
    private InterfaceClass.UiItem[] items;
    private InterfaceClass.PopContainerItem[] toggles;
    private Text BigResultOutput;
    private string PascalStr;
    private string typeText;
    private string spriteText;
    private InterfaceClass.ViewMode myMode;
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
        global::Umeng.Analytics.bgu(StringDecryptor.bwv("9jQ="));
        PascalStr = StringDecryptor.bwv("9jQ=");

        //大纸显示窗口
        Transform nodeP = GameObject.Find(StringDecryptor.bwv("")).transform;
        BigResultOutput = nodeP.Find(StringDecryptor.bwv("")).GetComponent<Text>();

        items = InterfaceClass.SceneBuilder.BuildSceneFromAsset(StringDecryptor.bwv("nW1scy8=") + PascalStr, this);
        items[2].SetTitleText(StringDecryptor.bwv(""));
        items[8].SetTitleText(StringDecryptor.bwv(""));
        items[12].SetActive(false);
        items[13].SetActive(false);
        //拼版
        items[15].SetActive(false);
        //读入记录文件
        LoadState(AppSettings.StatusText);
        items[5].AddIndexChangedListener(ItemStandardOnChange);
        items[11].AddIndexChangedListener(ItemShadowOnChange);
        items[14].AddIndexChangedListener(ItemImposition);

        toggles = InterfaceClass.PopContainerBuilder.LoadItems(StringDecryptor.bwv("nW1scy8=") + PascalStr);
        toggles[0].setElement(AppSettings.isShowUnit);
        toggles[0].addListener(ToggleShowOnValueChanged);
        toggles[1].setElement($"{AppSettings.Decimal}");
        toggles[1].addListener(ToggleDecimalOnValueChanged);
        if (AppSettings.SafetyFactor == 1f) {
            toggles[2].setElement(StringDecryptor.bwv("9C4w"));
        } else {
            toggles[2].setElement($"{AppSettings.SafetyFactor}");
        }
        
        toggles[2].addListener(ToggleRagfactorOnValueChanged);
        toggles[3].addListener(To_Return);
        toggles[4].addListener(myOutProtected);
    }

    #region 主函數
    /// <summary>
    /// 跳转游戏主画面
    /// </summary>
    public void OnBack()
    {
        if(myMode == InterfaceClass.ViewMode.InputData)
        {
            MainManager.nodeID = PascalStr;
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
        myBasicClass = Calculate(out bool IsNormal);
        if (!IsNormal)
        {
            new InterfaceClass.ToastMessage(StringDecryptor.bwx(""), true);
        }
        myBasicClass.calculation();
        str = InterfaceClass.Helpers.JoinWithSeparator(myBasicClass.simpleResultOutput());

        BigResultOutput.text = "";
        BigResultOutput.DOText(str, 1f);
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
        Image Mask = viewport.Find(StringDecryptor.bwz("")).GetComponent<Image>();
        if (myMode == InterfaceClass.ViewMode.InputData)
        {
            myMode = InterfaceClass.ViewMode.BigResultOutput;
            DataInput.SetActive(false);
            BigResult.SetActive(true);
            resultText.gameObject.SetActive(true);
            Mask.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.bwz(""));

            ShowResult();
            resultText.text = InterfaceClass.Helpers.JoinWithSeparator(myBasicClass.resultOutput());
        }
        else
        {
            myMode = InterfaceClass.ViewMode.InputData;
            DataInput.SetActive(true);
            BigResult.SetActive(false);
            resultText.gameObject.SetActive(false);
            Mask.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.bwz(""));
            ShowResult();
        }
        
    }

    public void ToggleResultView()
    {
        ToggleMode();
    }

    private BasicClass Calculate(out bool IsNormal) {
        IsNormal = true;
        CalcParameters dGH = new CalcParameters();
        if(!double.TryParse(items[2].value, out dGH.hq)) 
        {
            IsNormal = false;
        }
        switch (items[5].selectedIndex) {
            case 0:
                dGH.hj = CalcKind._1;
                if (!double.TryParse(items[6].value, out dGH.a)) 
                {
                    IsNormal = false;
                }
                if (!double.TryParse(items[7].value, out dGH.b)) 
                {
                    IsNormal = false;
                }
                break;
            case 1:
                dGH.hj = CalcKind._2;
                if (!double.TryParse(items[6].value, out dGH.d)) 
                {
                    IsNormal = false;
                }
                break;
            case 2:
                dGH.hj = CalcKind._3;
                if (!double.TryParse(items[6].value, out dGH.i)) 
                {
                    IsNormal = false;
                }
                if (!double.TryParse(items[7].value, out dGH.A)) 
                {
                    IsNormal = false;
                }
                break;
        }
        if (!double.TryParse(items[8].value, out dGH.hk)) 
        {
            IsNormal = false;
        }
        dGH.hh = new SecondaryOptions(items[11].selectedIndex);
        if(items[11].value == "自定义") 
        {
            if (!double.TryParse(items[12].value, out dGH.hh.fc)) 
            {
                IsNormal = false;
            }
            if (!double.TryParse(items[13].value, out dGH.hh.ft)) 
            {
                IsNormal = false;
            }
        }
        dGH.hi = new ExtraOptions(items[14].selectedIndex);
        if(items[14].value == "自定义") 
        {
            if (!double.TryParse(items[15].value, out dGH.hi.fy)) 
            {
                IsNormal = false;
            }
        }
        return dGH;
    }
    #endregion

    #region interface Methodss
    /// <summary>
    /// 恢復到最初狀態
    /// </summary>
    private void ResetToOriginalDefaults()
    {
        CalcParameters dGH = new CalcParameters();
        items[2].value = dGH.hq.ToString();
        items[6].value = dGH.a.ToString();
        items[7].value = dGH.b.ToString();
        items[8].value = dGH.hk.ToString();
        items[11].selectedIndex = 3;
        items[11].value = StringDecryptor.bxi("KTMw");
        items[12].value = dGH.fc.ToString();
        items[13].value = dGH.ft.ToString();
        items[14].selectedIndex = 2;
        items[14].value = StringDecryptor.bxi("IlJCNDAw");
        items[15].value = dGH.fy.ToString();
    }

    /// <summary>
    /// 将数据导出至文件
    /// </summary>
    /// <param name="fileName">文件名,若为空则使用机型字符串</param>
    public void SaveStateAs(string fileName)
    {
        XmlDocument doc = new XmlDocument();
        string ID2 = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.bxg("") + PascalStr + StringDecryptor.bxg("2g==") + ID2 + StringDecryptor.bxg("");

        XmlElement Data = doc.CreateElement(StringDecryptor.bxg("p2F2ZUZpbGU="));
        if (fileName != "")
        {
            Data.SetAttribute(StringDecryptor.bxg(""), fileName);
        }
        else
        {
            Data.SetAttribute(StringDecryptor.bxg(""), typeText);
        }
        Data.SetAttribute(StringDecryptor.bxg(""), PascalStr);
        Data.SetAttribute(StringDecryptor.bxg(""), typeText);
        Data.SetAttribute(StringDecryptor.bxg("p3ByaXRlU3Ry"), spriteText);
        Data.SetAttribute(StringDecryptor.bxg("sGF0ZQ=="), ID2);

        doc.AppendChild(Data);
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
        if (path == "")
        {
            ResetToOriginalDefaults();
            return;
        }
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        string filePath = Application.persistentDataPath + StringDecryptor.bxh("") + path;

        xmlDocument.Load(filePath);
        XmlNodeList Machine_List = xmlDocument.SelectSingleNode(StringDecryptor.bxh("O2F2ZUZpbGU=")).ChildNodes;
        int Machine_List_Count = Machine_List.Count;
        for (int i = 0; i < Machine_List_Count; i++)
        {
            items[i].ApplyXmlValue(Machine_List[i]);
        }
        ItemStandardOnChange(items[5].selectedIndex);
        ItemShadowOnChange(items[11].selectedIndex);
        ItemImposition(items[14].selectedIndex);

        new InterfaceClass.ToastMessage(StringDecryptor.bxh(""), false);
    }

    public void LoadStateFile(string path)
    {
        LoadState(path);
    }

    public void ResetState()
    {
    }

    private void To_Return()
    {
        InterfaceClass.Dialog popPass = new InterfaceClass.Dialog(StringDecryptor.bxe(""), true);
        popPass.AddSecondaryListener(delegate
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
    private void ItemStandardOnChange(int a)
    {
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
    private void ItemShadowOnChange(int a)
    {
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
    private void ItemImposition(int a)
    {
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
    private void ToggleShowOnValueChanged(bool isOn)
    {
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
    private void ToggleDecimalOnValueChanged(string i)
    {
        int j = 0;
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
                toggles[1].setElement(AppSettings.Decimal.ToString());
            }
        }

    }
    /// <summary>
    /// 调整安全系数状态打开时
    /// </summary>
    /// <param name="i"></param>
    private void ToggleRagfactorOnValueChanged(string i)
    {
        float j = 0f;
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
                toggles[2].setElement(AppSettings.SafetyFactor.ToString());
            }
        }
    }
    /// <summary>
    /// 复制按钮按下时
    /// </summary>
    private void myOutProtected()
    {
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

    void InterfaceClass.FileSaveTarget.SaveFileAs(string n) { SaveStateAs(n); }
    void InterfaceClass.ClickRelay.OnBackButtonClicked() { OnBack(); }
    void InterfaceClass.RefreshComponent.OnSceneBuilt() { DoNothing(); }
    void InterfaceClass.RefreshComponent.OnCalculateClicked() { RunCalculation(); }
    void InterfaceClass.SpriteButton.OnToggleViewClicked() { ToggleMode(); }
}
