using Algorithm;
using Animation.Tweening;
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
        Transform nodeP = GameObject.Find(StringDecryptor.bwv("hmFudmFz")).transform;
        BigResultOutput = nodeP.Find(StringDecryptor.bwv("l2VzdWx0TGI=")).GetComponent<Text>();

        items = InterfaceClass.SceneBuilder.BuildSceneFromAsset(StringDecryptor.bwv("nW1scy8=") + PascalStr, this);
        items[2].SetTitleText(StringDecryptor.bwv("qTA="));
        items[8].SetTitleText(StringDecryptor.bwv("hHMn"));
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
            SceneManager.LoadScene(StringDecryptor.bww("TWFpblNjZW5l"));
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
            new InterfaceClass.ToastMessage(StringDecryptor.bwx("6K+36L6T5YWl5q2j56Gu55qE5pWw5YC8"), true);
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
            GameObject.Find(StringDecryptor.bwz("TWFuYWdlcg==")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform viewport = GameObject.Find(StringDecryptor.bwz("Q2FudmFz")).transform;
        Text resultText = viewport.Find(StringDecryptor.bwz("T3V0cHV0UGFuZWwvUmVzdWx0VGV4dA==")).GetComponent<Text>();
        GameObject DataInput = viewport.Find(StringDecryptor.bwz("U2Nyb2xsVmlldw==")).gameObject;
        GameObject BigResult = viewport.Find(StringDecryptor.bwz("T3V0cHV0UGFuZWw=")).gameObject;
        GameObject btnDetail = viewport.Find(StringDecryptor.bwz("U3dpdGNoQnRu")).gameObject;
        Image Mask = viewport.Find(StringDecryptor.bwz("U3dpdGNoQnRuL0ltYWdl")).GetComponent<Image>();
        if (myMode == InterfaceClass.ViewMode.InputData)
        {
            myMode = InterfaceClass.ViewMode.BigResultOutput;
            DataInput.SetActive(false);
            BigResult.SetActive(true);
            resultText.gameObject.SetActive(true);
            Mask.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.bwz("UGljcy9VSVBpY3MvU3dpdGNoQnRuMg=="));

            ShowResult();
            resultText.text = InterfaceClass.Helpers.JoinWithSeparator(myBasicClass.resultOutput());
        }
        else
        {
            myMode = InterfaceClass.ViewMode.InputData;
            DataInput.SetActive(true);
            BigResult.SetActive(false);
            resultText.gameObject.SetActive(false);
            Mask.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.bwz("UGljcy9VSVBpY3MvU3dpdGNoQnRu"));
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
        string path = Application.persistentDataPath + StringDecryptor.bxg("21NhdmVGaWxlcy8=") + PascalStr + StringDecryptor.bxg("2g==") + ID2 + StringDecryptor.bxg("2nhtbA==");

        XmlElement Data = doc.CreateElement(StringDecryptor.bxg("p2F2ZUZpbGU="));
        if (fileName != "")
        {
            Data.SetAttribute(StringDecryptor.bxg("smlsZU5hbWU="), fileName);
        }
        else
        {
            Data.SetAttribute(StringDecryptor.bxg("smlsZU5hbWU="), typeText);
        }
        Data.SetAttribute(StringDecryptor.bxg("oHlwZQ=="), PascalStr);
        Data.SetAttribute(StringDecryptor.bxg("oHlwZVN0cg=="), typeText);
        Data.SetAttribute(StringDecryptor.bxg("p3ByaXRlU3Ry"), spriteText);
        Data.SetAttribute(StringDecryptor.bxg("sGF0ZQ=="), ID2);

        doc.AppendChild(Data);
        foreach (InterfaceClass.UiItem item in items)
        {
            XmlElement XML = doc.CreateElement(StringDecryptor.bxg("vXRlbQ=="));
            Data.AppendChild(item.SaveToXml(XML));
        }

        
        doc.Save(path);
        new InterfaceClass.ToastMessage(StringDecryptor.bxg("EL+d5a2Y5oiQ5Yqf"), false);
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
        string filePath = Application.persistentDataPath + StringDecryptor.bxh("R1NhdmVGaWxlcy8=") + path;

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

        new InterfaceClass.ToastMessage(StringDecryptor.bxh("gK+75Y+W5oiQ5Yqf"), false);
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
        InterfaceClass.Dialog popPass = new InterfaceClass.Dialog(StringDecryptor.bxe("56Gu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        popPass.AddSecondaryListener(delegate
        {
            GameManagerHelper.ScriptName = StringDecryptor.bwu("vGFtZVNjZW5lMTQ=");
            GameManagerHelper.CurrentName = StringDecryptor.bwu("yjExNQ==");
            GameManagerHelper.codePage = StringDecryptor.bwu("yjIz");
            SceneManager.LoadScene(StringDecryptor.bwu("vGFtZVNjZW5l"));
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
                InterfaceClass.Helpers.SetDialogLabelsAlt(items[6], StringDecryptor.bxa("R4iq6Z2i55+t6L65"), StringDecryptor.bxa("wA=="), StringDecryptor.bxa("zG0="));
                items[7].SetActive(true);
                InterfaceClass.Helpers.SetDialogLabelsAlt(items[7], StringDecryptor.bxa("R4iq6Z2i6ZW/6L65"), StringDecryptor.bxa("ww=="), StringDecryptor.bxa("zG0="));
                break;
            case 1:
                InterfaceClass.Helpers.SetDialogLabelsAlt(items[6], StringDecryptor.bxa("Rpu05b6E"), StringDecryptor.bxa("xQ=="), StringDecryptor.bxa("zG0="));
                items[7].SetActive(false);
                break;
            case 2:
                InterfaceClass.Helpers.SetDialogLabelsAlt(items[6], StringDecryptor.bxa("RJue6L2s5Y2K5b6E"), StringDecryptor.bxa("yA=="), StringDecryptor.bxa("zG0="));
                items[7].SetActive(true);
                InterfaceClass.Helpers.SetDialogLabelsAlt(items[7], StringDecryptor.bxa("R4iq6Z2i6Z2i56ev"), StringDecryptor.bxa("4A=="), StringDecryptor.bxa("zG3Csg=="));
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
            item.SetSubtitleVisible(isOn);
        }
        new InterfaceClass.ToastMessage(StringDecryptor.bxb("5Y2V5L2N6K6+572u5oiQ5Yqf"), false);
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
                new InterfaceClass.ToastMessage(StringDecryptor.bxc("5bCP5pWw5L2N5pWw5bey6K6+5Li6") + j + StringDecryptor.bxc("5L2N"), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.bxc("6K+36L6T5YWlMH4xMOeahOaVtOaVsA=="), true);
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
                new InterfaceClass.ToastMessage(StringDecryptor.bxd("5a6J5YWo57O75pWw6K6+572u5oiQ5Yqf"), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.bxd("5a6J5YWo57O75pWw6aG75aSn5LqOMA=="), true);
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
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.bxf("Q2FudmFz")).transform.Find(StringDecryptor.bxf("T3V0cHV0UGFuZWwvUmVzdWx0VGV4dA==")).GetComponent<Text>().text;
                new InterfaceClass.ToastMessage(StringDecryptor.bxf("5bey5aSN5Yi25Yiw5Ymq6LS05p2/"), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(StringDecryptor.bxf("5peg5aSN5Yi26aG5"), true);
            }
            
        }
        else {
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.Dialog popPass = new InterfaceClass.Dialog(true);
                popPass.SetTitleAndLabels(StringDecryptor.bxf("5Yqf6IO96ZmQ5Yi2"), StringDecryptor.bxf("6K+V55So54mI5Y+q6IO95aSN5Yi2M+asoQ=="));
                popPass.EnableTitleAutoFit();
                popPass.AddPrimaryListener(delegate
                {
                    MainManager.mainManager.ShowTermsPanel();
                });
            }
            else
            {
                GameObject.Find(StringDecryptor.bxf("TWFuYWdlcg==")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
            
        }
    }

    private bool IfAllow()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.bxj("QWN0aXZhdGlvbkNvZGU=")))
            {
                string code = AppSettings.registrationCode;
                string codePart = code.Substring(2, 6);
                string deviceId = SystemInfo.deviceUniqueIdentifier;
                string expected = string.Concat(new string[]
                {
                    deviceId.ToLower().Substring(8, 1),
                    ObscuredPrefs.GetString(StringDecryptor.bxj("WWVhcg=="), "")[3].ToString(),
                    deviceId.ToUpper().Substring(3, 1),
                    ObscuredPrefs.GetInt(StringDecryptor.bxj("U2Vjb25k"), 0).ToString().Substring(0, 1),
                    ObscuredPrefs.GetInt(StringDecryptor.bxj("TW9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.bxj("TW9udGg="), 0).ToString().Length - 1, 1),
                    deviceId.ToLower().Substring(0, 1)
                });
                if (codePart == expected && RegistrationValidator.Verify(StringDecryptor.bxj(""), code, ObscuredPrefs.GetString(StringDecryptor.bxj("QWN0aXZhdGlvbkNvZGU="), "")))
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

    void InterfaceClass.FileSaveTarget.f(string n) { SaveStateAs(n); }
    void InterfaceClass.ClickRelay.e() { OnBack(); }
    void InterfaceClass.RefreshComponent.h() { DoNothing(); }
    void InterfaceClass.RefreshComponent.i() { RunCalculation(); }
    void InterfaceClass.SpriteButton.j() { ToggleMode(); }
}
