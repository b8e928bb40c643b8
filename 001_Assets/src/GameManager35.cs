/*
 * Runs one calculation window in a Unity scene. Start builds the parameter dialog items and a
 * settings pop-up from assets keyed by the window's node id, fills the inputs from a saved XML
 * file or from InputValues defaults, and wires up the dropdown and settings listeners.
 * RefreshResult parses the dialog values through ReadInputs, runs the calculation and animates the
 * short result into the title text. SaveGame and LoadSettingsFile round-trip the dialog items
 * through XML files under the persistent NodeFiles folder, matching items by position. ToggleView
 * switches the result panel between input and detailed output, and it and CopyResult both depend
 * on the local registration check.
 */
using Algorithm;
using ImageAdapt;
using InterfaceClass;
using System.Collections.Generic;
using DG.Tweening;
using System;
using System.Xml;
using UnityEngine;
using CodeStage.AntiCheat.Storage;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager35 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{//2020-2-11改，改为调用基础算法类
    //算法对话框 UI变量
    private UiItem[] dis;
    //算法对话框参数容器UI变量
    private PopContainerItem[] popItems;
    //计算结果UI变量
    private Text ResultTex;
    //在节点编码中的公式类型（表头）
    private string nodeId;//20200227改，因通用化要求，实现让该脚本能通过图片按钮随便调用
    /// <summary>
    /// Saved as a separate attribute by SaveGame, and also used as the Tag attribute when SaveGame
    /// gets an empty file name.
    /// </summary>
    private string _typeStr;
    private string _spriteStr;
    //用于控制显示计算结果输出模式
    private ViewMode _mode;
    //算法基类的调用
    private BasicClass basicClass;
    //用于放置选定物件的容器
    private List<GameObject> g_selectedItems;


    #region IOC容器中定义的程序公共属性
    /// <summary>
    /// selectedItems and SelectedItems read and write the same list, so a change made through
    /// either name shows through the other.
    /// </summary>
    public List<GameObject> selectedItems
    {
        get
        {
            return g_selectedItems;
        }

        set
        {
            g_selectedItems = value;
        }
    }

    public List<GameObject> SelectedItems
    {
        get
        {
            return g_selectedItems;
        }

        set
        {
            g_selectedItems = value;
        }
    }

    /// <summary>
    /// typeStr and TypeStr share _typeStr, just as spriteStr and SpriteStr share _spriteStr below.
    /// </summary>
    public string typeStr
    {
        get
        {
            return _typeStr;
        }

        set
        {
            _typeStr = value;
        }
    }

    public string TypeStr
    {
        get
        {
            return _typeStr;
        }

        set
        {
            _typeStr = value;
        }
    }

    //由前节点算法传递物件路径下选定的物件，本脚本再转发给下一个节点算法
    public string spriteStr
    {
        get
        {
            return _spriteStr;
        }

        set
        {
            _spriteStr = value;
        }
    }

    public string SpriteStr
    {
        get
        {
            return _spriteStr;
        }

        set
        {
            _spriteStr = value;
        }
    }

    /// <summary>
    /// ToggleView flips this between InputData and BigResultOutput; OnNextClicked and CopyResult
    /// choose their branch from it.
    /// </summary>
    public ViewMode Mode
    {
        get
        {
            return _mode;
        }

        set
        {
            _mode = value;
        }
    }
    #endregion

    #region IOC容器中定义的程序公共方法

    public void ResetState()
    {
    }

    public void ClearSelection()
    {
    }

    #endregion

    /// <summary>
    /// Order matters here: dis must exist before LoadSettingsFile writes into it, and popItems is
    /// built last from the same asset key.
    /// </summary>
    void Start()
    {
        //友盟统计
        Umeng.Analytics.bgu(StringDecryptor.bxk("RjU="));
        //获取当前窗口对应的计算类型
        nodeId = StringDecryptor.bxk("RjU=");

        Transform tr = GameObject.Find("ProgramTitle").transform;
        // RefreshResult animates the short result into this title text.
        ResultTex = tr.Find("Text").GetComponent<Text>();

        //算法对话框 UI 初始化
        dis = SceneBuilder.BuildSceneFromAsset(StringDecryptor.bxk("LW1scy8=") + nodeId, this);
        // Items 3, 4 and 6 are shown without title text.
        dis[3].SetTitleText("");
        dis[4].SetTitleText("");
        //下拉菜单选中“自选”之前，先行隐藏对应的输入项
        dis[11].SetActive(false);
        dis[13].SetActive(false);
        dis[15].SetActive(false);
        dis[6].SetTitleText("");

        // An empty StatusText falls back to SetDefaultData; any other value names a file to read.
        LoadSettingsFile(AppSettings.StatusText);  //先加载默认数据

        //当有下拉列表显示时，获取下拉列表所选中的index
        dis[10].AddIndexChangedListener(OnConcreteGradeChanged);
        dis[12].AddIndexChangedListener(OnRebarGradeChanged);
        dis[14].AddIndexChangedListener(OnStirrupGradeChanged);

        //呼叫显示通用算法参数的对话框
        popItems = PopContainerBuilder.LoadItems(StringDecryptor.bxk("LW1scy8=") + nodeId);
        // Pop item 0 is the show-unit toggle, 1 the decimal places, 2 the safety factor and 3 the
        // copy button.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(SetShowUnit);
        popItems[1].setElement("" + AppSettings.Decimal);
        popItems[1].addListener(SetDecimal);
        // Only a safety factor of exactly 1 shows the fixed encoded text; any other value is shown
        // as its number.
        if (AppSettings.SafetyFactor == 1f)
        {
            popItems[2].setElement(StringDecryptor.bxk("RC4w"));
        }
        else
        {
            popItems[2].setElement("" + AppSettings.SafetyFactor);
        }
        popItems[2].addListener(SetSafetyFactor);
        popItems[3].addListener(CopyResult);
    }

    //让文本框的输入框显示程序内部的默认值
    void SetDefaultData()
    {
        // Fills every input from a fresh InputValues. The handlers are not called, so items 11, 13
        // and 15 stay hidden as Start left them. The default indexes 3 and 2 are not the custom
        // indexes 14 and 4, so this matches. The custom inputs still get their default numbers,
        // which appear once custom is chosen.
        InputValues defaults = new InputValues();
        dis[2].value = defaults.d.ToString();
        dis[3].value = defaults.l0.ToString();
        dis[4].value = defaults.AsPrime.ToString();
        dis[5].value = defaults.dcor.ToString();
        dis[6].value = defaults.s.ToString();
        dis[7].value = defaults.Ass1.ToString();
        dis[10].selectedIndex = 3;
        dis[10].value = StringDecryptor.bxv("izMw");
        dis[11].value = defaults.fc.ToString();
        dis[12].selectedIndex = 2;
        dis[12].value = StringDecryptor.bxv("gFJCNDAw");
        dis[13].value = defaults.fy.ToString();
        dis[14].selectedIndex = 2;
        dis[14].value = StringDecryptor.bxv("gFJCNDAw");
        dis[15].value = defaults.fyv.ToString();
    }

    #region 该程序块是用于根据目录文件，让获得的值赋予文本框里面做显示用
    /// <summary>
    /// 根据目录文件，让获得的值赋予文本框里面做显示用
    /// </summary>
    public void LoadSettingsFile(string fileName)
    {
        // An empty name loads the defaults and returns without touching any file or showing a
        // toast.
        if (fileName == "")
        {
            SetDefaultData();
            return;
        }

        //首先找到放置该项目文件的位置
        XmlDocument xd = new XmlDocument();
        // With no resolver, external DTDs and entities referenced by the file are not fetched.
        xd.XmlResolver = null;
        string pathxml = Application.persistentDataPath + @"/NodeFiles/" + fileName;
        //必须有此文件才可以读取
        xd.Load(pathxml);

        //SelectSingleNode返回一个XmlNode对象，再用ChildNodes获取节点的所有子节点列表
        XmlNodeList xnl = xd.SelectSingleNode("UserData").ChildNodes;

        //遍历，每个item对应一个分支
        for (int i = xnl.Count, z = 0; z < i; z++)
        {
            dis[z].ApplyXmlValue(xnl[z]);
        }

        //让下拉菜单响应一次，以纠正“自选”输入项的显示状态
        OnConcreteGradeChanged(dis[10].selectedIndex);
        OnRebarGradeChanged(dis[12].selectedIndex);
        OnStirrupGradeChanged(dis[14].selectedIndex);
        new ToastMessage("已载入本计划！", false);
    }

    public void LoadSaveSlot(string fileName)
    {
        LoadSettingsFile(fileName);
    }
    #endregion

    //其中可能有一个或多个的下拉菜单里有“自选”选项，需要有相应响应，该方法为各个下拉菜单响应体
    void OnConcreteGradeChanged(int zres)
    {
        // For the concrete dropdown the custom option is index 14, so the default index 3 hides
        // item 11.
        if (zres == 14)//指定“自选”选项index号
        {
            dis[11].SetActive(true);
        }
        else
        {
            dis[11].SetActive(false);
        }
    }

    /// <summary>
    /// For the rebar dropdown the custom option is index 4; the default 2 hides item 13.
    /// </summary>
    void OnRebarGradeChanged(int zres)
    {
        if (zres == 4)//指定“自选”选项index号
        {
            dis[13].SetActive(true);
        }
        else
        {
            dis[13].SetActive(false);
        }
    }

    void OnStirrupGradeChanged(int zres)
    {
        // The stirrup dropdown also uses index 4 for custom, which controls item 15.
        if (zres == 4)//指定“自选”选项index号
        {
            dis[15].SetActive(true);
        }
        else
        {
            dis[15].SetActive(false);
        }
    }

    #region 保存当前的计算数据
    /// <summary>
    /// 保存当前的计算数据
    /// </summary>
    public void SaveGame(string fileName)
    {
        XmlDocument xd = new XmlDocument();
        // The file time also makes each save's file name distinct, so a save adds a new file
        // rather than overwriting one; the same stamp is stored in an attribute.
        string timeStamp = DateTime.Now.ToFileTime().ToString();//获取时间戳
        string path = Application.persistentDataPath + @"/NodeFiles/" + nodeId + StringDecryptor.bxt("PQ==") + timeStamp + ".xml";
        XmlElement nEle = xd.CreateElement(StringDecryptor.bxt("QGF2ZUZpbGU="));
        // A caller-supplied name becomes the Tag; an empty name uses _typeStr instead.
        if (fileName != "")
        {
            nEle.SetAttribute("Tag", fileName);
        }
        else
        {
            nEle.SetAttribute("Tag", _typeStr);
        }
        nEle.SetAttribute(StringDecryptor.bxt("R3lwZQ=="), nodeId);
        nEle.SetAttribute(StringDecryptor.bxt("R3lwZVN0cg=="), _typeStr);
        nEle.SetAttribute(StringDecryptor.bxt("QHByaXRlU3Ry"), _spriteStr);
        nEle.SetAttribute(StringDecryptor.bxt("V2F0ZQ=="), timeStamp);

        xd.AppendChild(nEle);


        // Each item writes into a fresh UI element, appended in array order, which is the order
        // LoadSettingsFile reads them back in.
        foreach (var item in dis)
        {
            XmlElement xe1 = xd.CreateElement("UI");
            nEle.AppendChild(item.SaveToXml(xe1));
        }
        // XmlDocument.Save does not create folders, so NodeFiles must already exist under the
        // persistent data path.
        xd.Save(path);
        new ToastMessage("已保存本计划！", false);
    }

    public void WriteSaveFile(string fileName)
    {
        SaveGame(fileName);
    }
    #endregion

    //计算并以动画方式显示简要计算结果
    public void RefreshResult()
    {
        // A field that fails to parse keeps 0 from TryParse. calculation runs before the validity
        // return, so basicClass is always replaced here, even after the error toast; ToggleView
        // reads it right after this call.
        string result = "";
        bool isValid = true;
        basicClass = ReadInputs(out isValid);
        if (!isValid)
        {
            new ToastMessage("真抱歉！用于计算时,从UI中获取的参数有误，将无法运行，请检查后重新运行", true);
        }
        basicClass.calculation();
        if (!isValid) return;
        result = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());
        // The text is cleared first so the typing animation starts from empty; DOText fills it
        // over one second with rich text on.
        ResultTex.text = "";
        ResultTex.DOText(result, 1f, true, ScrambleMode.None, null);
    }

    public void CalculateResult()
    {
        RefreshResult();
    }

    //从UI中获取算法参数
    private BasicClass ReadInputs(out bool isValid)
    {
        // Parsing goes on after a failure, so every field is tried and any single bad field clears
        // isValid. The InputValues object is returned as the BasicClass the caller calculates
        // with.
        isValid = true;
        InputValues data = new InputValues();
        if (!double.TryParse(dis[2].value, out data.d))
        {
            isValid = false;
        }
        if (!double.TryParse(dis[3].value, out data.l0))
        {
            isValid = false;
        }
        if (!double.TryParse(dis[4].value, out data.AsPrime))
        {
            isValid = false;
        }
        if (!double.TryParse(dis[5].value, out data.dcor))
        {
            isValid = false;
        }
        if (!double.TryParse(dis[6].value, out data.s))
        {
            isValid = false;
        }
        if (!double.TryParse(dis[7].value, out data.Ass1))
        {
            isValid = false;
        }
        data.ConcreteOptions = new SecondaryOptions(dis[10].selectedIndex);
        // The custom input is parsed only when the dropdown text is the custom label; otherwise
        // the option is built from the index alone. For example, rebar index 2 gives
        // ExtraOptions(2) and item 13 is ignored.
        if (dis[10].value == "自选" && !double.TryParse(dis[11].value, out data.ConcreteOptions.fc))
        {
            isValid = false;
        }
        data.RebarOptions = new ExtraOptions(dis[12].selectedIndex);
        if (dis[12].value == "自选" && !double.TryParse(dis[13].value, out data.RebarOptions.fy))
        {
            isValid = false;
        }
        data.StirrupOptions = new ExtraOptions(dis[14].selectedIndex);
        if (dis[14].value == "自选" && !double.TryParse(dis[15].value, out data.StirrupOptions.fy))
        {
            isValid = false;
        }
        return data;
    }

    #region 该程序块是用于对话框UI参数是否要显示单位，目前只有参数有单位的才需显示
    /// <summary>
    /// 该程序块是用于对话框UI参数是否要显示单位，目前只有参数有单位的才需显示
    /// </summary>
    void SetShowUnit(bool isShown)
    {
        // Stores the choice globally, then shows or hides the unit label on every dialog item.
        AppSettings.isShowUnit = isShown; // 设置全局静态参数，以本次被用户重新设置的值为准
        foreach (var item in dis)
        {
            item.SetUnitLabelVisible(isShown);
        }
        new ToastMessage("计划显示模式设置成功！", false);
    }
    #endregion

    #region 该程序块是用于对话框UI内是否要显示保留几位小数
    /// <summary>
    /// 该程序块是用于对话框UI内是否要显示保留几位小数
    /// </summary>
    void SetDecimal(string s)
    {
        // Accepts 0 through 10 inclusive. For example, "12" parses but is rejected with a warning,
        // and the pop item is reset to the stored value. Text that is not a number is ignored with
        // no message and no reset.
        int sd;
        if (int.TryParse(s, out sd))
        {
            if (sd >= 0 && sd <= 10)
            {
                AppSettings.Decimal = sd; // 设置全局静态参数，以本次被用户重新设置的值为准
                new ToastMessage("相关参数小数点后保留 " + sd + "位设置成功！", false);
                return;
            }
            new ToastMessage("您设定的小数点后保留位数超出0~10的范围！<b>强调：从工程意义上看，这里没有丢失精度要求，也没有进位要求，只有是否要跳过某位数字而将其往后推</b>，这里参数不改变！！！", true);
            popItems[1].setElement("" + AppSettings.Decimal);//调用此方法为防有些值已经经过计算，发生变化，需要更正
        }
    }
    #endregion

    #region 该程序块是用于对话框UI内是否要显示安全系数
    /// <summary>
    /// 该程序块是用于对话框UI内是否要显示安全系数
    /// </summary>
    void SetSafetyFactor(string s)
    {
        // Any parsed value above 0 is accepted, so "1.5" is stored while "0" or "-1" brings a
        // warning and a reset to the stored factor. Text that is not a number is ignored.
        float sd;
        if (float.TryParse(s, out sd))
        {
            if (sd > 0)
            {
                AppSettings.SafetyFactor = sd; // 设置全局静态参数，以本次被用户重新设置的值为准
                new ToastMessage("提示！当前安全系数 k 的设置成功！参数的算法计算会产生变化，从工程实用的角度上，是否请高合理范围？直到合适为止！", false);
                return;
            }
            new ToastMessage("您设定的安全系数 k 必须大于0！您好，这本质上是一个钢筋混凝土工程的问题（软件是在为这类问题服务的，所以要用工程——工作的生产性和实用性的思维方式来考虑），我们设置这个安全系数的存在意义是用来进行参数检验和现场准备，因为工程的复杂性和不可预知性，方案的参数计算和检验不可能是单纯和直接单一的，事实安全系数也是使得在一定范围内对大量重要的参数，它们的有效使用、限制范围而预控的一种相容性手段；正如材料构件工程中所用的那样，安全系数不能太小或为负值，它必定是大于1的一个数值才有相应的意义，你懂的，所以这里无法找到大于0的数值都无法被接受。用这个前提来讲，你可以灵活地自定义k值（使用默认程序为k=1.8），以实现改变系统模型的进一步约束实用化是可行性。虽如此，希望你也理解相关的具体意义：目前的成功经验数据库应该不是一般的玩法，精益求精的态度当然是有用的，比如水泥生料化学成分并不是那么“特立独行”的，你可能需要对供应商做更严格的要求哦，你说对不~（通过在软件中的_自定义模型和配料约束_进行条件制定，开发过程之一），不~", true);
            popItems[2].setElement("" + AppSettings.SafetyFactor);//调用此方法为防有些值已经经过计算，发生变化，需要更正
        }
    }
    #endregion

    #region 该程序块是用于复制详细计算结果
    void CopyResult()
    {
        // A registered user can copy only from the detailed output view, taking the full
        // ResultText. Otherwise a senior account is offered the terms panel, and anyone else gets
        // the purchase container.
        if (haveOwnerLicent())
        {
            if (Mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find("ResultPanel").transform.Find("ResultText").GetComponent<Text>().text;
                new ToastMessage("计算结果已复制到剪贴板！", false);
                return;
            }
            new ToastMessage("请先切换到结果输出界面再复制！", true);
            return;
        }
        if (AppSettings.isSeniorAccount)
        {
            Dialog dialog = new Dialog(true);
            dialog.SetTitleAndLabels("温馨提示", "该功能仅限正式版使用，是否查看相关条款？");
            dialog.EnableTitleAutoFit();
            dialog.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            return;
        }
        GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
    }
    #endregion

    #region 该程序块是用于响应用户点击执行算法或结果输出转换按钮（列表序号0）
    public void OnNextClicked()
    {
        // From input mode, the node id is handed to MainManager and MainScene is loaded. From
        // output mode, the same button toggles back to input.
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene("MainScene");
            return;
        }
        ToggleView();
    }

    public void OnNextPressed()
    {
        OnNextClicked();
    }

    //在参数输入界面与详细结果输出界面之间切换
    public void ToggleView()
    {
        // Without a passing registration check, the purchase container is shown and the view does
        // not change.
        if (!haveOwnerLicent())
        {
            GameObject.Find("MusicManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform panel = GameObject.Find("ResultPanel").transform;
        Text resultText = panel.Find("ResultText").GetComponent<Text>();
        GameObject inputContent = panel.Find("InputContent").gameObject;
        GameObject outputContent = panel.Find("OutputContent").gameObject;
        Image switchImage = panel.Find("SwitchButton").GetComponent<Image>();
        if (Mode == ViewMode.InputData)
        {
            // Going to output calls RefreshResult first, so basicClass holds the current inputs
            // before its full resultOutput fills ResultText.
            Mode = ViewMode.BigResultOutput;
            inputContent.SetActive(false);
            outputContent.SetActive(true);
            resultText.gameObject.SetActive(true);
            switchImage.sprite = Helpers.LoadSpriteFromResources("Sprites/BackToInput");
            RefreshResult();
            resultText.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
            return;
        }
        // Going back to input hides the detailed text and refreshes the short title result.
        Mode = ViewMode.InputData;
        inputContent.SetActive(true);
        outputContent.SetActive(false);
        resultText.gameObject.SetActive(false);
        switchImage.sprite = Helpers.LoadSpriteFromResources("Sprites/ShowResult");
        RefreshResult();
    }

    public void ToggleResultView()
    {
        ToggleView();
    }
    #endregion

    #region 是否程序拥有使用正版软件的权限
    /// <summary>
    /// True only if the stored owner key exists, characters 2 to 7 of the registration code equal
    /// six characters built from the device id, the stored owner string and the first and last
    /// digits of the stored "mouth" number, and RegistrationValidator.Verify also passes.
    /// </summary>
    private bool haveOwnerLicent()
    {
        try
        {
            if (ObscuredPrefs.HasKey("regOwner"))
            {
                string strBase;
                strBase = AppSettings.registrationCode;
                // Any exception, such as a code shorter than eight characters making Substring
                // throw, is caught and gives false. When "mouth" is 0, both of its digits are "0".
                if ((strBase.Substring(2, 6) == (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("regOwner", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("mouth", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt("mouth", 0).ToString().Substring(ObscuredPrefs.GetInt("mouth", 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)))
                    && RegistrationValidator.Verify("regOwner", strBase, ObscuredPrefs.GetString("regOwner", "")))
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
    /// These interface members only forward to the public methods above.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveGame(n); }
    void ClickRelay.OnBackButtonClicked() { OnNextClicked(); }
    void RefreshComponent.OnSceneBuilt() { ResetState(); }
    void RefreshComponent.OnCalculateClicked() { RefreshResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleView(); }
}
