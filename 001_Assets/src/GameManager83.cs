/*
 * Runs a calculator screen on the same pattern as GameManager81. Start builds rows and popup items
 * from assets looked up by nodeID, restores the file named by AppSettings.StatusText or the
 * defaults, and attaches the popup handlers as inline delegates. getData reads rows 2, 3, 4, 7 and
 * 8 into a CalculationInput12, which ShowResult and RefreshResult calculate and type into
 * resultText. The toggle methods swap between the input group and the full-result group after the
 * isSeniorAccount check. Saving writes each row to XML in array order, and loading maps the file's
 * children back to items by the same position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Algorithm;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using System.Xml;
using CodeStage.AntiCheat.Storage;

/// <summary>
/// 1-3-5、管路系统计算-水泵计算类
/// </summary>
public class GameManager83 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable {
    #region 变量声明
    /// <summary>
    /// Filled by SceneBuilder in Start; every method indexes this array directly, so nothing here
    /// may run before Start.
    /// </summary>
    private UiItem[] items;//输入值数组
    /// <summary>
    /// Popup rows, in the order Start wires them: unit visibility, decimal places, safety factor
    /// and copy result.
    /// </summary>
    private PopContainerItem[] popItems;
    private Text resultText;//返回结果文本
    private string nodeID;//计算单元ID
    private string typeName;
    private string spritePath;
    /// <summary>
    /// Holds the last model built by getData; the toggle methods read its full output right after
    /// RefreshResult replaces it.
    /// </summary>
    private BasicClass basic;//基类
    /// <summary>
    /// Only InputData leads into the result view; any other value is treated as the result view and
    /// switches back to input.
    /// </summary>
    private ViewMode mode;//当前模式
    private List<GameObject> selectedObjects;
    #endregion
    /// <summary>
    /// Returns true only when three conditions hold: a stored key exists, six characters of the
    /// registration code from index 2 match a string made from device identifier characters and
    /// stored prefs values, and RegistrationValidator.Verify accepts the code. Any exception ends
    /// in false, for example a code shorter than eight characters. It does not read
    /// AppSettings.isSeniorAccount; CopyResult checks that flag separately.
    /// </summary>
    private bool isSeniorAccount()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.ResolveText374("")))
            {
                string f = AppSettings.registrationCode;
                if (f.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecryptor.ResolveText374(""),"")[3].ToString() +
                    SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecryptor.ResolveText374(""), 0).ToString().Substring(0, 1) +
                    ObscuredPrefs.GetInt(StringDecryptor.ResolveText374("CG9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.ResolveText374("CG9udGg="), 0).ToString().Length - 1, 1)
                    + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1))
                {
                    if (RegistrationValidator.Verify(StringDecryptor.ResolveText374(""), f, ObscuredPrefs.GetString(StringDecryptor.ResolveText374(""),"")))
                        return true;
                }
            }

        }
        catch (Exception err)
        {

        }
        return false;
    }
    #region 属性封装
    /// <summary>
    /// 配图地址
    /// </summary>
    public string spriteStr
    {
        // spriteStr and SpriteString share spritePath, so either name reads and writes the same
        // value.
        get { return spritePath; }
        set { spritePath = value; }
    }

    /// <summary>
    /// 配图地址
    /// </summary>
    public string SpriteString
    {
        get { return spritePath; }
        set { spritePath = value; }
    }

    /// <summary>
    /// 当前选择道具存盘
    /// </summary>
    public List<GameObject> selectedItems
    {
        // selectedItems and SelectedObjects share one list field.
        get { return selectedObjects; }
        set { selectedObjects = value; }
    }

    /// <summary>
    /// 当前选择道具存盘
    /// </summary>
    public List<GameObject> SelectedObjects
    {
        get { return selectedObjects; }
        set { selectedObjects = value; }
    }
    /// <summary>
    /// 类型
    /// </summary>
    public string typeStr
    {
        // typeStr and TypeName share typeName, which SaveProject also uses as the fallback file
        // name.
        get { return typeName; }
        set { typeName = value; }
    }

    /// <summary>
    /// 类型
    /// </summary>
    public string TypeName
    {
        get { return typeName; }
        set { typeName = value; }
    }

    public ViewMode DisplayMode
    {
        get { return mode;  }
        set { mode = value;  }
    }
    #endregion
    #region 方法
    /// <summary>
    /// 计算
    /// </summary>
    public void ShowResult()
    {
        // Builds a new model on every call and runs calculation() even if a row failed to parse.
        // In that case it stops after the error toast and leaves resultText as it was. On success
        // the text is cleared and DOText types the new result over one second.
        string resultStr = "";
        bool isFlag = true;
        basic = getData(out isFlag);                    //传入值 进行计算，然后得出结果
        if (!isFlag) { new ToastMessage(StringDecryptor.ResolveText443(""), true); }
        basic.calculation();                                                                          //计算结果
        if (!isFlag) return;
        resultStr = Helpers.JoinWithSeparator(basic.simpleResultOutput());                                      //得出你计算的结果
        resultText.text = "";
        resultText.DOText(resultStr + "", 1);                                                          //返回结果
    }


    /// <summary>
    /// 计算对象处理
    /// </summary>
    /// <param name="flag">状态</param>
    /// <returns>返回你算法类（与你计算算法类型无关）</returns>
    private BasicClass getData(out bool flag)
    {
        // Parses h, V and Cover from rows 2 to 4. A failure sets flag to false, but later rows are
        // still read, and the failed field is written as 0. Rows 5 and 6 are not read.
        flag = true;
        // Every parsed field of this new model is overwritten, with 0 whenever TryParse fails.
        CalculationInput12 data = new CalculationInput12();
        if (!double.TryParse(items[2].value, out data.h)) { flag = false; }
        if (!double.TryParse(items[3].value, out data.V)) { flag = false; }
        if (!double.TryParse(items[4].value, out data.Cover)) { flag = false; }

        //pump属性设置
        data.ConcreteOptions = new SecondaryOptions(items[7].selectedIndex);
        // Row 8 is parsed into ft, and bpe() is called, only when row 7's text equals a resolved
        // value, while row 8's visibility depends on index 14 in OnConcreteGradeChanged.
        if (items[7].value == StringDecryptor.ResolveText410(""))
        {
            if (!double.TryParse(items[8].value, out data.ConcreteOptions.ft)) { flag = false; }
            data.ConcreteOptions.bpe();
        }
        return data;
    }

    /// <summary>
    /// In InputData it stores nodeID in MainManager.nodeID before loading the resolved scene;
    /// otherwise it calls ToggleResultView to go back to input. OnNavigate has the same body.
    /// </summary>
    public void OnNavigateClicked()
    {
        if (DisplayMode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(StringDecryptor.ResolveText403(""));
        }
        else
        {
            ToggleResultView();
        }
    }

    public void OnNavigate()
    {
        if (DisplayMode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(StringDecryptor.ResolveText403(""));
        }
        else
        {
            ToggleResultView();
        }
    }

    /// <summary>
    /// Same steps as ShowResult; the toggle methods call this one so that basic matches the current
    /// rows.
    /// </summary>
    public void RefreshResult()
    {
        string resultStr = "";
        bool isFlag = true;
        basic = getData(out isFlag);                    //传入值 进行计算，然后得出结果
        if (!isFlag) { new ToastMessage(StringDecryptor.ResolveText443(""), true); }
        basic.calculation();                                                                          //计算结果
        if (!isFlag) return;
        resultStr = Helpers.JoinWithSeparator(basic.simpleResultOutput());                                      //得出你计算的结果
        resultText.text = "";
        resultText.DOText(resultStr + "", 1);                                                          //返回结果
    }

    /// <summary>
    /// Empty; the scene-built interface call lands here, so nothing is refreshed after the scene is
    /// built.
    /// </summary>
    public void ResetState()
    {
    }

    public void Cleanup()
    {
    }

    /// <summary>
    /// Item变化
    /// </summary>
    /// <param name="index">变化后序号</param>
    private void OnConcreteGradeChanged(int index)
    {
        if (index == 14)
        { items[8].SetActive(true); }
        else
        { items[8].SetActive(false); }
    }


    /// <summary>
    /// 保存
    /// </summary>
    public void SaveProject(string fileName)
    {
        XmlDocument xdoc = new XmlDocument();//实例化一个
        string timeTag = System.DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + StringDecryptor.ResolveText341("") + nodeID + StringDecryptor.ResolveText341("Xw==") + timeTag + StringDecryptor.ResolveText341("");
        XmlElement saveXml = xdoc.CreateElement(StringDecryptor.ResolveText341("ImF2ZUZpbGU="));    //创建保存对象
        if (fileName != "")
        {
            saveXml.SetAttribute(StringDecryptor.ResolveText341("N2lsZU5hbWU="), fileName);    //文件名
        }
        else
        {
            saveXml.SetAttribute(StringDecryptor.ResolveText341("N2lsZU5hbWU="), typeName);           //文件名
        }

        saveXml.SetAttribute(StringDecryptor.ResolveText341(""), nodeID);           //计算单元ID
        saveXml.SetAttribute(StringDecryptor.ResolveText341(""), typeName);
        saveXml.SetAttribute(StringDecryptor.ResolveText341("InByaXRlU3Ry"), spritePath);
        saveXml.SetAttribute(StringDecryptor.ResolveText341("NWF0ZQ=="), timeTag);                  //保存时间
        xdoc.AppendChild(saveXml);
        for (int i = 0, len = items.Length; i < len; i++)
        {
            XmlElement el = xdoc.CreateElement(StringDecryptor.ResolveText341(""));
            saveXml.AppendChild(items[i].SaveToXml(el));
        }
        xdoc.Save(filePath);                    //保存文件目录

        new ToastMessage(StringDecryptor.ResolveText341(""), false);

    }

    /// <summary>
    /// 另存
    /// </summary>
    public void SaveProjectAs(string fileName)
    {
        XmlDocument xdoc = new XmlDocument();//实例化一个
        string timeTag = System.DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + StringDecryptor.ResolveText341("") + nodeID + StringDecryptor.ResolveText341("Xw==") + timeTag + StringDecryptor.ResolveText341("");
        XmlElement saveXml = xdoc.CreateElement(StringDecryptor.ResolveText341("ImF2ZUZpbGU="));    //创建保存对象
        if (fileName != "")
        {
            saveXml.SetAttribute(StringDecryptor.ResolveText341("N2lsZU5hbWU="), fileName);    //文件名
        }
        else
        {
            saveXml.SetAttribute(StringDecryptor.ResolveText341("N2lsZU5hbWU="), typeName);           //文件名
        }

        saveXml.SetAttribute(StringDecryptor.ResolveText341(""), nodeID);           //计算单元ID
        saveXml.SetAttribute(StringDecryptor.ResolveText341(""), typeName);
        saveXml.SetAttribute(StringDecryptor.ResolveText341("InByaXRlU3Ry"), spritePath);
        saveXml.SetAttribute(StringDecryptor.ResolveText341("NWF0ZQ=="), timeTag);                  //保存时间
        xdoc.AppendChild(saveXml);
        for (int i = 0, len = items.Length; i < len; i++)
        {
            XmlElement el = xdoc.CreateElement(StringDecryptor.ResolveText341(""));
            saveXml.AppendChild(items[i].SaveToXml(el));
        }
        xdoc.Save(filePath);                    //保存文件目录

        new ToastMessage(StringDecryptor.ResolveText341(""), false);

    }

    /// <summary>
    /// 保存文件加载
    /// </summary>
    /// <param name="fileName">打开文件存储</param>
    public void LoadProject(string fileName)
    {
        //如果没有路径的话，加载默认信息
        if (fileName == "")
        {
            LoadDefaultData();
            return;
        }
        //默认新增加载
        XmlDocument xdoc = new XmlDocument();
        // Without a resolver, the loader does not fetch external resources that the file refers
        // to.
        xdoc.XmlResolver = null;
        string filePath = Application.persistentDataPath + StringDecryptor.ResolveText369("") + fileName;
        xdoc.Load(filePath);
        XmlNodeList xn = xdoc.SelectSingleNode(StringDecryptor.ResolveText369("EGF2ZUZpbGU=")).ChildNodes;
        // i is fixed to the node count before the loop starts, and k runs from 0 to that count
        // minus 1.
        for (int i = xn.Count, k = 0; k < i; k++)
        {
            items[k].ApplyXmlValue(xn[k]);
        }
        OnConcreteGradeChanged(items[7].selectedIndex);
        new ToastMessage(StringDecryptor.ResolveText369("yyuuuioppaa"), false);
    }

    /// <summary>
    /// 保存文件加载
    /// </summary>
    /// <param name="fileName">打开文件存储</param>
    public void LoadProjectFile(string fileName)
    {
        //如果没有路径的话，加载默认信息
        if (fileName == "")
        {
            LoadDefaultData();
            return;
        }
        //默认新增加载
        XmlDocument xdoc = new XmlDocument();
        xdoc.XmlResolver = null;
        string filePath = Application.persistentDataPath + StringDecryptor.ResolveText369("") + fileName;
        xdoc.Load(filePath);
        XmlNodeList xn = xdoc.SelectSingleNode(StringDecryptor.ResolveText369("EGF2ZUZpbGU=")).ChildNodes;
        for (int i = xn.Count, k = 0; k < i; k++)
        {
            items[k].ApplyXmlValue(xn[k]);
        }
        OnConcreteGradeChanged(items[7].selectedIndex);
        new ToastMessage(StringDecryptor.ResolveText369("yyuuuioppaa"), false);
    }

    /// <summary>
    /// 更新Items
    /// </summary>
    private void LoadDefaultData()
    {
        CalculationInput12 defaults = new CalculationInput12();                       //储存默认数据
        items[2].value = defaults.h.ToString();//定性流量默认
        items[3].value = defaults.V.ToString();//管路长度默认
        items[4].value = defaults.Cover.ToString();//总扬程默认
        items[7].selectedIndex = 3;         //水泵类型
        items[7].value = StringDecryptor.ResolveText263("ojMw");//水泵类型
        items[8].value = defaults.ft.ToString();//水泵效率

    }

    /// <summary>
    /// 基础设置
    /// </summary>
    void Start()
    {
        #region UMeng数据添加
        Umeng.Analytics.bgu(StringDecryptor.ResolveText499Copy2("gmnfka2u"));

        #endregion
        #region 定义初始化
        nodeID = StringDecryptor.ResolveText499Copy2("WjM=");
        Transform t = GameObject.Find(StringDecryptor.ResolveText499Copy2("VWkgQ2FudmFz")).transform;           //主UI画布寻找定位
        resultText = t.Find(StringDecryptor.ResolveText499Copy2("TWlkZGxlL1Jlc3VsdFRleHQ")).GetComponent<Text>();    //结果文本

        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.ResolveText499Copy2("Om1scy8=") + nodeID, this);  //实例化了因素类别，同时在创建的时候把数据也添加了
        items[3].SetTitleText(StringDecryptor.ResolveText499Copy2("MS0wNDg="));
        items[4].SetTitleText(StringDecryptor.ResolveText499Copy2("MS0wNDg="));
        items[8].SetActive(false);
        LoadProject(AppSettings.StatusText);          //加载最近保存
        
        // Attached after LoadProject, so later user changes to row 7 show or hide row 8.
        items[7].AddIndexChangedListener(OnConcreteGradeChanged);
        popItems = PopContainerBuilder.LoadItems(StringDecryptor.ResolveText499Copy2("Om1scy8=") + nodeID);       //实例化下拉能力设置

        popItems[0].setElement(AppSettings.isShowUnit);
        // Stores the unit choice in AppSettings and applies it to every row.
        popItems[0].addListener(delegate (bool flag)
        {
            AppSettings.isShowUnit = flag;
            for (int i = 0; i < items.Length; i++)
            {
                items[i].SetUnitLabelVisible(flag);
            }
            new ToastMessage(StringDecryptor.ResolveText15Copy2("yo5pOi6dnenn"), false);
        });



        popItems[1].setElement(AppSettings.Decimal + "");
        // Accepts 0 to 10 inclusive: "4" is stored and announced, while "11" shows an error and
        // resets the popup to the stored AppSettings.Decimal. Text that does not parse is ignored
        // without a toast.
        popItems[1].addListener(delegate (string text)
        {
            int value = 0;
            if (int.TryParse(text, out value))
            {
                if (value >= 0 && value <= 10)
                {
                    AppSettings.Decimal = value;
                    new ToastMessage(StringDecryptor.ResolveText451Copy2("mbpevba") + value + StringDecryptor.ResolveText451Copy2("eboev"), false);
                }
                else
                {
                    new ToastMessage(StringDecryptor.ResolveText451Copy2("mdlfevba0kjukba10byybt"), true);
                    popItems[1].setElement(AppSettings.Decimal + "");
                }
            }

        }

       );

        // A factor of exactly 1 is shown as a fixed resolved text instead of the numeric string.
        if (AppSettings.SafetyFactor == 1)
        {
            popItems[2].setElement(StringDecryptor.ResolveText499Copy2("Uy4w"));
        }
        else
        {
            popItems[2].setElement(AppSettings.SafetyFactor + "");
        }

        // Accepts any parsed value above 0. An entry of "0" or "-2" shows an error and puts back
        // the stored factor, and unparsable text is ignored.
        popItems[2].addListener(delegate (string text)
         {
             float value = 0;
             if (float.TryParse(text, out value))
             {
                 if (value > 0)
                 {
                     AppSettings.SafetyFactor = value;
                     new ToastMessage(StringDecryptor.ResolveText216Copy2("xrrznvy"), false);
                 }
                 else
                 {
                     new ToastMessage(StringDecryptor.ResolveText216Copy2("xrfzarren0reznvy0xrfzvrarff0"), true);
                     popItems[2].setElement(AppSettings.SafetyFactor + "");
                 }
             }

         });

        popItems[3].addListener(CopyResult);

        #endregion
    }

    /// <summary>
    /// 复制结果
    /// </summary>
    void CopyResult()
    {
        if (isSeniorAccount())
        {
            if (DisplayMode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.ResolveText289("")).transform.Find(StringDecryptor.ResolveText289("")).GetComponent<Text>().text;
                new ToastMessage(StringDecryptor.ResolveText289(""), false);
                return;
            }
            new ToastMessage(StringDecryptor.ResolveText289(""), true);
            return;
        }
        if (AppSettings.isSeniorAccount)
        {
            Dialog dialog = new Dialog(true);
            dialog.SetTitleAndLabels(StringDecryptor.ResolveText289(""), StringDecryptor.ResolveText289(""));
            dialog.EnableTitleAutoFit();
            dialog.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            return;
        }
        GameObject.Find(StringDecryptor.ResolveText289("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
    }

    /// <summary>
    /// 切换结果显示
    /// </summary>
    public void ToggleResultView()
    {
        if (!isSeniorAccount())
        {
            GameObject.Find(StringDecryptor.ResolveText89("RW5kQ2Fu")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        // Every UI part below is looked up by path on each call rather than cached in a field.
        Transform t = GameObject.Find(StringDecryptor.ResolveText89("RW5kQ2Fu/Q29udHJvbFBhbmVs")).transform;

        ///结果文本框(两个UI共用一个文本)
        Text resultText = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9SZXN1bHRUZXh0")).GetComponent<Text>();
        ///数据输入组合
        GameObject ControlGroup = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9Db250cm9sR3JvdXA")).gameObject;
        ///结果显示组合
        GameObject ResultGroup = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9SZXN1bHRHcm91cA")).gameObject;

        GameObject LiuYun = t.Find(StringDecryptor.ResolveText89("RW5kQ2Fu")).gameObject;

        Image TextImage = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9UZXh0aW1hZ2U")).GetComponent<Image>();
        // Only InputData opens the result view; any other mode returns to input.
        if (DisplayMode == ViewMode.InputData)
        {

            ///显示结果为显示结果组和为活动
            DisplayMode = ViewMode.BigResultOutput;
            ///输入组合变成不可见
            ControlGroup.SetActive(false);
            ///显示结果文本框
            ResultGroup.SetActive(true);
            resultText.gameObject.SetActive(true);
            TextImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText89("WWRZV2dn"));
            RefreshResult();
            // The full output goes to the local text found under the control panel, not to the
            // resultText field.
            resultText.text = Helpers.JoinWithSeparator(basic.resultOutput());
        }
        else
        {
            ///显示输入
            DisplayMode = ViewMode.InputData;
            ///输入组合变成可见
            ControlGroup.SetActive(true);
            ResultGroup.SetActive(false);
            resultText.gameObject.SetActive(false);
            TextImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText89("WWRZV2dn"));
            //加载图标
            RefreshResult();

        }
    }

    /// <summary>
    /// 切换结果显示
    /// </summary>
    public void SwitchResultView()
    {
        if (!isSeniorAccount())
        {
            GameObject.Find(StringDecryptor.ResolveText89("RW5kQ2Fu")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform t = GameObject.Find(StringDecryptor.ResolveText89("RW5kQ2Fu/Q29udHJvbFBhbmVs")).transform;

        ///结果文本框(两个UI共用一个文本)
        Text resultText = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9SZXN1bHRUZXh0")).GetComponent<Text>();
        ///数据输入组合
        GameObject ControlGroup = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9Db250cm9sR3JvdXA")).gameObject;
        ///结果显示组合
        GameObject ResultGroup = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9SZXN1bHRHcm91cA")).gameObject;

        GameObject LiuYun = t.Find(StringDecryptor.ResolveText89("RW5kQ2Fu")).gameObject;

        Image TextImage = t.Find(StringDecryptor.ResolveText89("RW5kQ2FuL0NvbnRyb2xQYW5lbC9UZXh0aW1hZ2U")).GetComponent<Image>();
        if (DisplayMode == ViewMode.InputData)
        {

            ///显示结果为显示结果组和为活动
            DisplayMode = ViewMode.BigResultOutput;
            ///输入组合变成不可见
            ControlGroup.SetActive(false);
            ///显示结果文本框
            ResultGroup.SetActive(true);
            resultText.gameObject.SetActive(true);
            TextImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText89("WWRZV2dn"));
            RefreshResult();
            resultText.text = Helpers.JoinWithSeparator(basic.resultOutput());
        }
        else
        {
            ///显示输入
            DisplayMode = ViewMode.InputData;
            ///输入组合变成可见
            ControlGroup.SetActive(true);
            ResultGroup.SetActive(false);
            resultText.gameObject.SetActive(false);
            TextImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText89("WWRZV2dn"));
            //加载图标
            RefreshResult();

        }
    }

    /// <summary>
    /// These explicit interface members route the save, back, scene-built, calculate and toggle
    /// requests to this class's methods; save goes to SaveProject, and the back request goes to
    /// OnNavigateClicked.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveProject(n); }
    void ClickRelay.OnBackButtonClicked() { OnNavigateClicked(); }
    void RefreshComponent.OnSceneBuilt() { ResetState(); }
    void RefreshComponent.OnCalculateClicked() { ShowResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    #endregion
}
