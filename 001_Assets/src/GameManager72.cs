/*
 * Drives one calculator screen. On Start it builds the input fields and the settings popup for its
 * node from an asset, fills the fields from a saved XML record or from the defaults of
 * Algorithm.CalcInput4, and attaches the dropdown and settings listeners. ShowResult reads the
 * fields into a CalcInput4 through ReadInputs, runs its calculation and animates a short result.
 * ToggleResultView switches Mode between InputData and BigResultOutput and shows the full output.
 * SaveRecord and LoadRecord write and read one XML child per field by position, and the result
 * views and copying are gated on IsRegistered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using System.Xml;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using InterfaceClass;

public class GameManager72 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{

    private string nodeID;//这个模块的节点编号
    /// <summary>
    /// Positions in this array are hard-coded throughout and also fix the child order in saved
    /// records, so the asset that builds it must keep its field order.
    /// </summary>
    private UiItem[] calcItems;//输入框字段对象数组
    private PopContainerItem[] popContainerItems;//外接功能
    private List<GameObject> _list;

    private Text answer;//计算结果的文本
    private string type;//文件类型显示
    private string sprite;//图片编号
    private ViewMode mode;//显示模式
    /// <summary>
    /// Holds the last object built by ReadInputs; ToggleResultView reads its full output right
    /// after ShowResult refreshes it.
    /// </summary>
    private Algorithm.BasicClass problem;//这个模块的计算单元

    /// <summary>
    /// Order matters here: calcItems must exist before LoadRecord fills it, and LoadRecord runs
    /// before the dropdown listeners are attached, which is why it calls the three grade handlers
    /// itself.
    /// </summary>
    private void Start()//一开始的更新
    {
        Umeng.Analytics.bgu("autoTimer1-20min");
        nodeID = StringDecryptor.ResolveText67Copy2("9jI=");
        Transform manager = GameObject.Find("Persistent").transform;
        answer = manager.Find("K").Find("Text").GetComponent<Text>();
        calcItems = SceneBuilder.BuildSceneFromAsset(StringDecryptor.ResolveText67Copy2("mW1scy8=") + nodeID, this);

        calcItems[2].SetTitleText("l");
        calcItems[2].ResetState();
        calcItems[7].SetTitleText("k");
        calcItems[8].SetTitleText("h");
        calcItems[9].SetTitleText("r");
        calcItems[15].SetTitleText("rλ");
        // The extra fields 13 to 15, 17 and 19 start hidden; the default dropdown indices 3, 0 and
        // 2 from SetDefaultValues keep them hidden, and the grade handlers reveal them only for
        // their special index.
        calcItems[13].SetActive(false);
        calcItems[14].SetActive(false);
        calcItems[15].SetActive(false);

        calcItems[17].SetActive(false);
        calcItems[19].SetActive(false);

        // An empty StatusText takes the default-values path in LoadRecord; any other value is read
        // as a file name under persistentDataPath.
        LoadRecord(AppSettings.StatusText);
        calcItems[12].AddIndexChangedListener(new UnityAction<int>(OnConcreteGradeChanged));
        calcItems[16].AddIndexChangedListener(new UnityAction<int>(OnStirrupGradeChanged));
        calcItems[18].AddIndexChangedListener(new UnityAction<int>(OnRebarGradeChanged));

        // The popup items come from the same asset key as the scene; slots 0 to 3 are the unit
        // toggle, the decimal box, the factor box and the copy action.
        popContainerItems = PopContainerBuilder.LoadItems(StringDecryptor.ResolveText67Copy2("mW1scy8=") + nodeID);
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addListener(new UnityAction<bool>(OnShowUnitChanged));
        popContainerItems[1].setElement(AppSettings.Decimal.ToString());
        popContainerItems[1].addListener(new UnityAction<string>(OnDecimalChanged));
        // A factor of exactly 1 is shown as a fixed string rather than its numeric text; any other
        // value is shown through ToString.
        if (AppSettings.SafetyFactor == 1f)
        {
            popContainerItems[2].setElement(StringDecryptor.ResolveText67Copy2("8C4w"));
        }
        else
        {
            popContainerItems[2].setElement(AppSettings.SafetyFactor.ToString());
        }
        popContainerItems[2].addListener(new UnityAction<string>(OnSafetyFactorChanged));
        popContainerItems[3].addListener(new UnityAction(CopyResult));
    }

    /// <summary>
    /// Each save writes a new file named from nodeID, a separator and the current time as a file
    /// time, so a record is never overwritten unless two saves share a timestamp.
    /// </summary>
    public void SaveRecord(string inputFileName)
    {

        XmlDocument xmlDoc = new XmlDocument();
        string dateTime = System.DateTime.Now.ToFileTime().ToString();
        string _filePath_ = Application.persistentDataPath + "/" + nodeID + StringDecryptor.ResolveText15("jg==") + dateTime + ".xml";
        XmlElement element = xmlDoc.CreateElement(StringDecryptor.ResolveText15("82F2ZUZpbGU="));

        // An empty name falls back to typeStr, so the stored display name is then the type string.
        if (inputFileName != ""  )
        {
            element.SetAttribute(StringDecryptor.ResolveText15("5mlsZU5hbWU="), inputFileName);
        }
        else
        {
            element.SetAttribute(StringDecryptor.ResolveText15("5mlsZU5hbWU="), typeStr);
        }

        element.SetAttribute(StringDecryptor.ResolveText15("9HlwZQ=="), nodeID);//类型名，写出来更安全
        element.SetAttribute(StringDecryptor.ResolveText15("9HlwZVN0cg=="), typeStr);//类型名，显示到文本框的
        element.SetAttribute(StringDecryptor.ResolveText15("83ByaXRlU3Ry"), spriteStr);//图片名
        // The same dateTime string goes into the file name and this attribute, so the two always
        // match.
        element.SetAttribute(StringDecryptor.ResolveText15("5GF0ZQ=="), dateTime);//时间
        xmlDoc.AppendChild(element);
        //打开file节点,记录数据
        foreach (UiItem item in calcItems)
        {
            XmlElement element1 = xmlDoc.CreateElement("string");
            element.AppendChild(item.SaveToXml(element1));
        }
        xmlDoc.Save(_filePath_);
        new ToastMessage("咬手", false);
    }

    /// <summary>
    /// 将某xml中的节点内容提取出字段
    /// </summary>
    /// <param name="filePath">存档文件名，为空时恢复默认值</param>
    public void LoadRecord(string filePath)
    {
        // An empty path restores defaults instead of reading a file.
        if (filePath == "")
        {
            SetDefaultValues();
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs or external entities named in the file are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            //////通过地址打开文件
            xmlDoc.Load(Application.persistentDataPath + "/" + filePath);
            //////获取file节点
            XmlNodeList nodeList = xmlDoc.SelectSingleNode(StringDecryptor.ResolveText253("92F2ZUZpbGU=")).ChildNodes;
            int x = nodeList.Count;
            // Children are applied by position: a file with more children than calcItems throws on
            // the extra index, while one with fewer leaves the remaining fields as they were.
            for (int i = 0; i < x; i++)
            {
                calcItems[i].ApplyXmlValue(nodeList[i]);
            }
            // When this runs from Start the listeners are not yet attached, so these calls are
            // what bring the extra fields' visibility in line with the loaded selections.
            OnConcreteGradeChanged(calcItems[12].selectedIndex);
            OnStirrupGradeChanged(calcItems[16].selectedIndex);
            OnRebarGradeChanged(calcItems[18].selectedIndex);
            new ToastMessage("读取成功", false);
        }       
    }//装载某个xml数据

    /// <summary>
    /// Has no body; the explicit OnSceneBuilt member calls it.
    /// </summary>
    public void Idle()
    {
    }

    /// <summary>
    /// Numeric defaults come from a fresh CalcInput4. Each dropdown gets both an index and a
    /// matching display string, and they must agree: ReadInputs builds options from the index but
    /// decides whether to read the extra fields by comparing the text.
    /// </summary>
    private void SetDefaultValues()
    {
        Algorithm.CalcInput4 defaults = new Algorithm.CalcInput4();
        calcItems[2].value = defaults.T.ToString();
        calcItems[5].value = defaults.b.ToString();
        calcItems[6].value = defaults.h.ToString();
        calcItems[7].value = defaults.bfPrime.ToString();
        calcItems[8].value = defaults.hfPrime.ToString();
        calcItems[9].value = defaults.a_s.ToString();
 
        calcItems[12].selectedIndex = 3;
        calcItems[12].value = StringDecryptor.ResolveText38("hjMw");
        calcItems[13].value = defaults.fc.ToString();
        calcItems[14].value = defaults.ft.ToString();
        calcItems[15].value = defaults.fcuk.ToString();
        calcItems[16].selectedIndex = 0;
        calcItems[16].value = StringDecryptor.ResolveText38("jVBCMzAw");
        calcItems[17].value = defaults.fyv.ToString();
        calcItems[18].selectedIndex = 2;
        calcItems[18].value = StringDecryptor.ResolveText38("jVJCNDAw");
        calcItems[19].value = defaults.fy.ToString();

    }
    #region 物件字段填充
    /// <summary>
    /// Every failed parse clears the flag, but parsing goes on, so all fields are tried and each
    /// failed one is left at the zero that TryParse writes. The flag reports overall success; the
    /// object is returned either way.
    /// </summary>
    private Algorithm.BasicClass ReadInputs(out bool trigeer)
    {
        trigeer = true;
        Algorithm.CalcInput4 input = new Algorithm.CalcInput4();
        if (!double.TryParse(calcItems[2].value, out input.T))
            trigeer = false;
        if (!double.TryParse(calcItems[5].value, out input.b))
            trigeer = false;
        if (!double.TryParse(calcItems[6].value, out input.h))
            trigeer = false;
        if (!double.TryParse(calcItems[7].value, out input.bfPrime))
            trigeer = false;
        if (!double.TryParse(calcItems[8].value, out input.hfPrime))
            trigeer = false;
        if (!double.TryParse(calcItems[9].value, out input.a_s))
            trigeer = false;

        // Options are built from the dropdown index; the three extra values are parsed only when
        // the dropdown text equals a fixed label, otherwise they stay as SecondaryOptions set them
        // for that index.
        input.ConcreteOptions = new Algorithm.SecondaryOptions(calcItems[12].selectedIndex);//DropDown直接调用selectedIndex
        if (calcItems[12].value == StringDecryptor.ResolveText254Copy2(""))//判断是否为自定义
        {
            if (!double.TryParse(calcItems[13].value, out input.ConcreteOptions.fc))
                trigeer = false;
            if (!double.TryParse(calcItems[14].value, out input.ConcreteOptions.ft))
                trigeer = false;
            if (!double.TryParse(calcItems[15].value, out input.ConcreteOptions.CustomFcuk72))
                trigeer = false;
        }

        input.StirrupOptions = new Algorithm.ExtraOptions(calcItems[16].selectedIndex);//DropDown直接调用selectedIndex
        // The && short-circuits, so the extra field is parsed only when the text matches the
        // label, and only a failed parse there clears the flag.
        if (calcItems[16].value == StringDecryptor.ResolveText254Copy2("") && !double.TryParse(calcItems[17].value, out input.StirrupOptions.fy))//判断是否为自定义
            trigeer = false;
        input.RebarOptions = new Algorithm.ExtraOptions(calcItems[18].selectedIndex);//DropDown直接调用selectedIndex
        if (calcItems[18].value == StringDecryptor.ResolveText254Copy2("") && !double.TryParse(calcItems[19].value, out input.RebarOptions.fy))//判断是否为自定义
            trigeer = false;//不同成功
        return input;
    }
    #endregion

    /// <summary>
    /// 计算器的退出键
    /// </summary>
    public void OnConfirm()
    {
        // In input mode this leaves for MainScene and hands nodeID to MainManager; in result mode
        // it returns to the input view instead.
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene("MainScene");
        }
        else
        {
            ToggleResultView();
        }
    }
    /// <summary>
    /// Without registration it only opens the purchase container and leaves Mode unchanged. The
    /// local answer hides the field of the same name: the field gets the short text from
    /// ShowResult, the local one the full output.
    /// </summary>
    public void ToggleResultView()
    {
        if (!IsRegistered())
        {
            GameObject.Find("MainCanvas").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform trans = GameObject.Find("PopCanvas").transform;
        Text answer = trans.Find("InputCanvas").Find("Answer").GetComponent<Text>();
        GameObject syscontain = trans.Find("SysContainer").gameObject;
        GameObject answercontain = trans.Find("AnswerContainer").gameObject;
        GameObject helpcontainer = trans.Find("HelpContainer").gameObject;

        Image image = trans.Find("SelectArchiveFile").Find("Detail").GetComponent<Image>();
        if (Mode == ViewMode.InputData)
        {
            Mode = ViewMode.BigResultOutput;
            syscontain.SetActive(false);
            answercontain.SetActive(true);
            answer.gameObject.SetActive(true);
            image.sprite = Helpers.LoadSpriteFromResources("F/SYSdata/0");
            // ShowResult must run first because it rebuilds problem from the current fields before
            // resultOutput is read.
            ShowResult();
            answer.text = Helpers.JoinWithSeparator(problem.resultOutput());
        }
        else
        {
            Mode = ViewMode.InputData;
            syscontain.SetActive(true);
            answercontain.SetActive(false);
            answer.gameObject.SetActive(false);
            image.sprite = Helpers.LoadSpriteFromResources("F/SYSdata/2");
            // Going back to input also recomputes, so the short result matches the fields shown.
            ShowResult();

        }
    }
    #region 公式接口

    /// <summary>
    /// On invalid input an error toast is shown and calculation still runs on the partly zeroed
    /// input, but the method returns before the short result is shown.
    /// </summary>
    public void ShowResult()//执行之后的
    {
        #region 计算模块
        bool trigger = true;
        problem = ReadInputs(out trigger);
        if (!trigger)
            new ToastMessage(StringDecryptor.ResolveText154("Lmfo7oho5yz"), true);
        problem.calculation();
        if (!trigger) return;
        string str = "";
        str = Helpers.JoinWithSeparator(problem.simpleResultOutput());
        // Clearing first makes DOText type the new text from empty over one second instead of
        // blending from the old text.
        answer.text = "";
        answer.DOText(str.ToString(), 1, true, ScrambleMode.None);
        #endregion
    }

    #endregion

    #region  筛选框接口
    /// <summary>
    /// Only index 14 shows the three extra fields; every other index hides them.
    /// </summary>
    private void OnConcreteGradeChanged(int selectedIndex)
    {
        if (selectedIndex == 14)
        {
            calcItems[13].SetActive(true);
            calcItems[14].SetActive(true);
            calcItems[15].SetActive(true);
        }
        else
        {
            calcItems[13].SetActive(false);
            calcItems[14].SetActive(false);
            calcItems[15].SetActive(false);
        }
    }

    /// <summary>
    /// Only index 4 shows field 17.
    /// </summary>
    private void OnStirrupGradeChanged(int selectedIndex)
    {
        if (selectedIndex == 4)
        {
            calcItems[17].SetActive(true);
        }
        else
        {
            calcItems[17].SetActive(false);
        }
    }

    /// <summary>
    /// Only index 4 shows field 19.
    /// </summary>
    private void OnRebarGradeChanged(int selectedIndex)
    {
        if (selectedIndex == 4)
        {
            calcItems[19].SetActive(true);
        }
        else
        {
            calcItems[19].SetActive(false);
        }
    }
    #endregion

    #region 设置接口
    /// <summary>
    /// The choice is stored globally and applied to every field at once.
    /// </summary>
    private void OnShowUnitChanged(bool value)
    {
        AppSettings.isShowUnit = value;
        foreach (UiItem item in calcItems)
        {
            item.SetUnitLabelVisible(value);
        }
        new ToastMessage(StringDecryptor.ResolveText53(""), false);
    }

    /// <summary>
    /// Accepts whole numbers from 0 to 10. For example "12" gives an error toast and the box is
    /// reset to the current Decimal, while "abc" fails to parse and nothing happens, leaving the
    /// typed text in the box.
    /// </summary>
    private void OnDecimalChanged(string value)
    {
        int number = 0;
        if (int.TryParse(value, out number))
        {
            if (number >= 0 && number <= 10)
            {
                AppSettings.Decimal = number;
                new ToastMessage(StringDecryptor.ResolveText431("") + number + StringDecryptor.ResolveText431(""), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.ResolveText431(""), true);
                popContainerItems[1].setElement(AppSettings.Decimal.ToString());
            }
        }
    }

    /// <summary>
    /// Accepts only positive values: "0" or "-1" give an error toast and reset the box to the
    /// current factor, while text that does not parse is ignored.
    /// </summary>
    private void OnSafetyFactorChanged(string value)
    {
        float factor = 0f;
        if (float.TryParse(value, out factor))
        {
            if (factor > 0f)
            {
                AppSettings.SafetyFactor = factor;
                new ToastMessage(StringDecryptor.ResolveText206(""), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.ResolveText206(""), true);
                popContainerItems[2].setElement(AppSettings.SafetyFactor.ToString());
            }
        }
    }

    /// <summary>
    /// Three outcomes: a registered user copies the result text only in BigResultOutput mode and
    /// otherwise gets an error toast; an unregistered senior account gets a dialog whose primary
    /// action opens the terms panel; anyone else gets the purchase container.
    /// </summary>
    private void CopyResult()
    {
        if (IsRegistered())
        {
            if (Mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.ResolveText3("")).transform.Find(StringDecryptor.ResolveText3("")).GetComponent<Text>().text;
                new ToastMessage(StringDecryptor.ResolveText3(""), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.ResolveText3(""), true);
            }
            return;
        }
        if (AppSettings.isSeniorAccount)
        {
            Dialog dialog = new Dialog(true);
            dialog.SetTitleAndLabels(StringDecryptor.ResolveText3(""), StringDecryptor.ResolveText3(""));
            dialog.EnableTitleAutoFit();
            dialog.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            return;
        }
        GameObject.Find(StringDecryptor.ResolveText3("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
    }
    #endregion

    /// <summary>
    /// Builds a six-character string from single characters: two from the lowercased device id, one
    /// from the uppercased device id, one from a stored string, and the first and last digits of
    /// two stored integers. It requires that string to equal characters 2 to 7 of registrationCode
    /// and also requires RegistrationValidator.Verify to pass. Any exception, such as a string too
    /// short for its Substring or index, yields false.
    /// </summary>
    private bool IsRegistered()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.ResolveText138("")))
            {
                string code = AppSettings.registrationCode;
                string expected = string.Concat(new string[]
                {
                    SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1),
                    ObscuredPrefs.GetString(StringDecryptor.ResolveText138(""), "")[3].ToString(),
                    SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1),
                    ObscuredPrefs.GetInt(StringDecryptor.ResolveText138("GWVjb25k"), 0).ToString().Substring(0, 1),
                    ObscuredPrefs.GetInt(StringDecryptor.ResolveText138("B29udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.ResolveText138("B29udGg="), 0).ToString().Length - 1, 1),
                    SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                });
                if (code.Substring(2, 6) == expected && ImageAdapt.RegistrationValidator.Verify(StringDecryptor.ResolveText138(""), code, ObscuredPrefs.GetString(StringDecryptor.ResolveText138(""), "")))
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

    /// <summary>
    /// These explicit interface members only forward to the public methods above.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveRecord(n); }
    void ClickRelay.OnBackButtonClicked() { OnConfirm(); }
    void RefreshComponent.OnSceneBuilt() { Idle(); }
    void RefreshComponent.OnCalculateClicked() { ShowResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    #region 属性
    /// <summary>
    /// Used as the fallback record name in SaveRecord and stored there as an attribute.
    /// </summary>
    public string typeStr
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }

    }
    /// <summary>
    /// Stored as an attribute in each saved record.
    /// </summary>
    public string spriteStr
    {
        get
        {
            return sprite;
        }
        set
        {
            sprite = value;
        }
    }
    public List<GameObject> selectedItems
    {
        get
        {
            return _list;
        }

        set
        {
            _list = value;
        }
    }

    /// <summary>
    /// Read by OnConfirm, ToggleResultView and CopyResult to choose their branch; only
    /// ToggleResultView changes it.
    /// </summary>
    public ViewMode Mode
    {
        get
        {
            return mode;
        }

        set
        {
            mode = value;
        }
    }
    #endregion
}
