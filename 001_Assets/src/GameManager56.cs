/*
 * Drives one calculation page in a Unity scene: it collects the user's inputs, runs the
 * calculation and shows the result, and saves or loads the inputs as XML. Start builds the input
 * items from an asset keyed by nodeID, then fills them from a saved file or from defaults, and
 * only then attaches the dropdown listeners and the settings popups. RecalculateResult copies the
 * item values into a CalculationData through getData, runs it, and animates the short result into
 * the Panel2 text. ToggleResultView switches State between the input view and the full output
 * view, but only when Check accepts the registration. SaveToFile and LoadFromPath map items to XML
 * children by array position, so both rely on the same item order.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.SceneManagement; //场景引用
using UnityEngine.Events;
using Algorithm;
using DG.Tweening;
using Umeng;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using InterfaceClass;

/// <summary>
/// The rest of the class refers to items by fixed array index (for example 3 is the column type, 25
/// the concrete grade, 28 the steel grade), so the order of the built scene asset must stay in step
/// with every index used here.
/// </summary>
public class GameManager56 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{

    //设备列表
    private UiItem[] items;
    //Pop容器列表
    private PopContainerItem[] popItems;
    /// <summary>
    /// Short-result text inside Panel2. RecalculateResult rewrites it on every run, including the
    /// runs made while the full output view is showing.
    /// </summary>
    private Text resultText;
    //节点编号
    private string nodeID;
    //设备类型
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
    /// Written into saved XML as the type attribute, and as the name attribute when SaveToFile gets
    /// an empty file ID.
    /// </summary>
    private string type;
    //精灵类型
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
    private string sprite;
    //状态（输入界面/输出界面）
    public ViewMode mode
    {
        get
        {
            return State;
        }

        set
        {
            State = value;
        }
    }
    /// <summary>
    /// Within this class only ToggleResultView changes it. NavigateOrToggle and the copy popup
    /// branch on it.
    /// </summary>
    private ViewMode State;
    //计算结果
    private BasicClass calculator;
    //模块按钮列表
    public List<GameObject> selectedItems
    {
        get
        {
            return selectedButton;
        }
        set
        {
            selectedButton = value;
        }
    }
    private List<GameObject> selectedButton;

    //Item显示控制
    private void OnColumnTypeChanged(int type)
    {
        // Index 4 of item 3 shows one X field (11) and its Y twin (18). The other cases show
        // pairs. Each Y field sits 7 places after its X field, so 11–14 pair with 18–21. The
        // fields shown here are the ones getData reads for the same index. Any other index leaves
        // visibility unchanged.
        switch (type)
        {
            case 0:
                items[13].SetActive(true);
                items[11].SetActive(false);
                items[12].SetActive(false);
                items[14].SetActive(false);
                items[20].SetActive(true);
                items[18].SetActive(false);
                items[19].SetActive(false);
                items[21].SetActive(false);
                break;
            case 1:
                items[11].SetActive(true);
                items[12].SetActive(true);
                items[13].SetActive(false);
                items[14].SetActive(false);
                items[18].SetActive(true);
                items[19].SetActive(true);
                items[20].SetActive(false);
                items[21].SetActive(false);
                break;
            case 2:
                items[12].SetActive(true);
                items[13].SetActive(true);
                items[11].SetActive(false);
                items[14].SetActive(false);
                items[19].SetActive(true);
                items[20].SetActive(true);
                items[18].SetActive(false);
                items[21].SetActive(false);
                break;
            case 3:
                items[13].SetActive(true);
                items[14].SetActive(true);
                items[11].SetActive(false);
                items[12].SetActive(false);
                items[20].SetActive(true);
                items[21].SetActive(true);
                items[18].SetActive(false);
                items[19].SetActive(false);
                break;
            case 4:
                items[11].SetActive(true);
                items[12].SetActive(false);
                items[13].SetActive(false);
                items[14].SetActive(false);
                items[18].SetActive(true);
                items[19].SetActive(false);
                items[20].SetActive(false);
                items[21].SetActive(false);
                break;
        }
    }
    private void OnConcreteGradeChanged(int type)
    {
        // Index 14 of the concrete grade list reveals the two custom strength fields. getData
        // decides whether to read them by the display text "自定义", so that list entry must sit at
        // index 14.
        if (type == 14)
        {
            items[26].SetActive(true);
            items[27].SetActive(true);
        }
        else
        {
            items[26].SetActive(false);
            items[27].SetActive(false);
        }
    }
    private void OnSteelGradeChanged(int type)
    {
        // Index 4 of the steel grade list reveals the custom steel fields 29 and 30. As with
        // concrete, getData tests the display text rather than the index.
        if (type == 4)
        {
            items[29].SetActive(true);
            items[30].SetActive(true);
        }
        else
        {
            items[29].SetActive(false);
            items[30].SetActive(false);
        }
    }
    /// <summary>
    /// The order matters: the items must exist before they are loaded, and the listeners are added
    /// after loading so that filling the items does not fire them.
    /// </summary>
    void Start()
    {
        // One string serves as the analytics event name and as nodeID, which also keys the scene
        // asset, the popup asset, save file names and the return to MainScene.
        Analytics.TrackEvent(StringDecryptor.DecryptStringWithKey488("HDY="));
        nodeID = StringDecryptor.DecryptStringWithKey488("HDY=");

        //获取计算按钮，以便操控按钮
        Transform canvas = GameObject.Find("Canvas").transform;
        // The text lives inside Panel2, which ToggleResultView hides in the output view.
        resultText = canvas.Find("Panel2/Text").GetComponent<Text>();

        //初始化输入框
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey488("cW1scy8=") + nodeID, this);

        // These items start with empty titles. The four moment-type fields 13, 14, 20 and 21 are
        // also reset.
        items[2].SetTitleText("");
        items[6].SetTitleText("");
        items[11].SetTitleText("");
        items[12].SetTitleText("");
        items[13].SetTitleText("");
        items[13].ResetState();
        items[14].SetTitleText("");
        items[14].ResetState();
        items[15].SetTitleText("");
        items[18].SetTitleText("");
        items[19].SetTitleText("");
        items[20].SetTitleText("");
        items[20].ResetState();
        items[21].SetTitleText("");
        items[21].ResetState();
        items[22].SetTitleText("");

        // This layout matches column type case 4 (only 11 and 18 visible) with both
        // custom-strength pairs hidden. getDefaultData does not call the visibility handlers, so
        // on the default path this layout stays until item 3 changes.
        items[12].SetActive(false);
        items[13].SetActive(false);
        items[14].SetActive(false);
        items[19].SetActive(false);
        items[20].SetActive(false);
        items[21].SetActive(false);
        items[26].SetActive(false);
        items[27].SetActive(false);
        items[29].SetActive(false);
        items[30].SetActive(false);

        //读取配置文件
        LoadFromPath(AppSettings.StatusText);

        //记录Item3事件
        items[3].AddIndexChangedListener(OnColumnTypeChanged);
        // The handlers receive the newly selected index, the same value LoadFromPath passes them
        // by hand.
        items[25].AddIndexChangedListener(OnConcreteGradeChanged);
        items[28].AddIndexChangedListener(OnSteelGradeChanged);

        //获取Pop容器实例
        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey488("cW1scy8=") + nodeID);

        // Popup 0 toggles unit labels. It writes the setting and then applies it to every item at
        // once.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener((value =>
        {
            AppSettings.isShowUnit = value;
            foreach (UiItem item in items)
            {
                item.SetUnitLabelVisible(value);
            }
            new ToastMessage("已更新设备单位设置", false);
        }));
        // Popup 1 sets the output decimal places. A parsed value from 0 to 10 is kept. For
        // example, "12" gives a warning toast and the field goes back to the stored value. Text
        // that does not parse, such as "abc", is ignored and the field is not reset.
        popItems[1].setElement(AppSettings.Decimal.ToString());
        popItems[1].addListener((value =>
        {
            int i = 0;
            if (Int32.TryParse(value, out i))
            {
                if (i >= 0 && i <= 10)
                {
                    AppSettings.Decimal = i;
                    new ToastMessage("已设置按" + i + "位小数输出计算结果", false);
                }
                else
                {
                    new ToastMessage("请输入0-10的值", true);
                    popItems[1].setElement(AppSettings.Decimal.ToString());
                }
            }
        }));
        // A factor of exactly 1 is shown as a fixed string rather than by ToString.
        if (AppSettings.SafetyFactor == 1)
        {
            popItems[2].setElement(StringDecryptor.DecryptStringWithKey488("GC4w"));
        }
        else
        {
            popItems[2].setElement(AppSettings.SafetyFactor.ToString());
        }
        // Only values above 0 are stored, so 0 also takes the warning branch and restores the
        // field. Text that does not parse is ignored.
        popItems[2].addListener((value =>
        {
            float i = 0;
            if (float.TryParse(value, out i))
            {
                if (i > 0)
                {
                    AppSettings.SafetyFactor = i;
                    new ToastMessage("已设置安全系数", false);
                }
                else
                {
                    new ToastMessage("不能设置为负数", true);
                    popItems[2].setElement(AppSettings.SafetyFactor.ToString());
                }
            }
        }));
        // Popup 3 only changes scene after the user confirms with the secondary button. It first
        // sets the GameManagerHelper fields, which the next scene can read.
        popItems[3].addListener((() =>
        {
            Dialog dialog = new Dialog("是否要读取配置文件？", true);
            dialog.AddSecondaryListener(() =>
            {
                GameManagerHelper.ScriptName = StringDecryptor.DecryptStringWithKey317("");
                GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey317("4TExNQ==");
                GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey317("4TIz");
                SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey317(""));
            });
        }));
        //复制输出内容
        popItems[4].addListener((() =>
        {
            //判定是否注册
            if (Check())
            {
                // Copying works only from the full output view. In the input view it shows a
                // warning toast instead.
                if (State == ViewMode.BigResultOutput)
                {
                    GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.DecryptStringWithKey469("")).transform.Find(StringDecryptor.DecryptStringWithKey469("")).GetComponent<Text>().text;
                    new ToastMessage(StringDecryptor.DecryptStringWithKey469(""), false);
                }
                else
                {
                    new ToastMessage(StringDecryptor.DecryptStringWithKey469(""), true);
                }
            }
            else
            {
                // When Check fails, a senior account gets a dialog that leads to the terms panel,
                // and any other account gets the purchase container.
                if (AppSettings.isSeniorAccount)
                {
                    Dialog window = new Dialog(true);
                    window.SetTitleAndLabels("注册码不匹配", "您账号之前的注册码已过期或您使用了虚假注册码，请更新之前的计算机设备配置软件或联系客服进行注册");
                    window.EnableTitleAutoFit();
                    window.AddPrimaryListener((() =>
                    {
                        MainManager.mainManager.ShowTermsPanel();
                    }));
                }
                else
                {
                    GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
                }
            }
        }));
    }

    //输入框数据获取
    private BasicClass getData(out bool okay)
    {
        // Any field that fails to parse clears okay, but parsing goes on so every field is tried.
        // A failed TryParse leaves 0 in its target, which is why RecalculateResult warns that it
        // will compute with 0.
        okay = true;
        CalculationData data = new CalculationData();
        // Second-order effects are on by default. Only column type 4 turns them off.
        data.ConsiderSecondOrder = true;
        //赋值
        if (!double.TryParse(items[2].value, out data.l0))
        {
            okay = false;
        }
        // Each case reads the same item indices that OnColumnTypeChanged makes visible for that
        // index. Case 4 sets no ColumnType, so CalculationData keeps its own default. An index
        // outside 0–4 reads no eccentricity or moment fields.
        switch (items[3].selectedIndex)
        {
            case 0:
                data.ColumnType = CalculationData.PCB.Single;
                if (!double.TryParse(items[13].value, out data.M2x))
                {
                    okay = false;
                }
                if (!double.TryParse(items[20].value, out data.M2y))
                {
                    okay = false;
                }
                break;
            case 1:
                data.ColumnType = CalculationData.PCB.Double;
                if (!double.TryParse(items[11].value, out data.e0x))
                {
                    okay = false;
                }
                if (!double.TryParse(items[12].value, out data.etaX))
                {
                    okay = false;
                }
                if (!double.TryParse(items[18].value, out data.e0y))
                {
                    okay = false;
                }
                if (!double.TryParse(items[19].value, out data.etaY))
                {
                    okay = false;
                }
                break;
            case 2:
                data.ColumnType = CalculationData.PCB.U_Single;
                if (!double.TryParse(items[12].value, out data.etaX))
                {
                    okay = false;
                }
                if (!double.TryParse(items[13].value, out data.M2x))
                {
                    okay = false;
                }
                if (!double.TryParse(items[19].value, out data.etaY))
                {
                    okay = false;
                }
                if (!double.TryParse(items[20].value, out data.M2y))
                {
                    okay = false;
                }
                break;
            case 3:
                data.ColumnType = CalculationData.PCB.U_Double;
                if (!double.TryParse(items[13].value, out data.M2x))
                {
                    okay = false;
                }
                if (!double.TryParse(items[14].value, out data.M1x))
                {
                    okay = false;
                }
                if (!double.TryParse(items[20].value, out data.M2y))
                {
                    okay = false;
                }
                if (!double.TryParse(items[21].value, out data.M1y))
                {
                    okay = false;
                }
                break;
            case 4:
                data.ConsiderSecondOrder = false;
                if (!double.TryParse(items[11].value, out data.e0x))
                {
                    okay = false;
                }
                if (!double.TryParse(items[18].value, out data.e0y))
                {
                    okay = false;
                }
                break;
        }
        // Axial force, section size and both covers are read for every column type.
        if (!double.TryParse(items[6].value, out data.N))
        {
            okay = false;
        }
        if (!double.TryParse(items[7].value, out data.b))
        {
            okay = false;
        }
        if (!double.TryParse(items[8].value, out data.h))
        {
            okay = false;
        }
        if (!double.TryParse(items[15].value, out data.CoverX))
        {
            okay = false;
        }
        if (!double.TryParse(items[22].value, out data.CoverY))
        {
            okay = false;
        }
        // The grade options are built from the list index first. Only when the display text is
        // "自定义" are the custom values parsed over them. ApplyCustomStrengths56 runs after both
        // concrete values are set, while the steel branch only stores its two values.
        data.ConcreteOptions = new SecondaryOptions(items[25].selectedIndex);
        //如果选为其他设备
        if (items[25].value == "自定义")
        {
            if (!double.TryParse(items[26].value, out data.ConcreteOptions.CustomFc56))
            {
                okay = false;
            }
            if (!double.TryParse(items[27].value, out data.ConcreteOptions.CustomFt56))
            {
                okay = false;
            }
            data.ConcreteOptions.ApplyCustomStrengths56();
        }
        data.SteelOptions = new ExtraOptions(items[28].selectedIndex);
        if (items[28].value == "自定义")
        {
            if (!double.TryParse(items[29].value, out data.SteelOptions.CustomFy56))
            {
                okay = false;
            }
            if (!double.TryParse(items[30].value, out data.SteelOptions.CustomEs56))
            {
                okay = false;
            }
        }
        //返回参数
        return data;
    }


    //写入配置文件
    public void SaveToFile(string fileID)
    {
        // Every save writes a new file named from nodeID, a separator and the current Windows file
        // time. That time is also stored as an attribute, so two saves only collide if they fall
        // in the same 100-nanosecond tick.
        XmlDocument doc = new XmlDocument();
        String time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + "/" + nodeID + StringDecryptor.DecryptStringWithKey34("EQ==") + time + ".xml";
        XmlElement saveFile = doc.CreateElement(StringDecryptor.DecryptStringWithKey34("bGF2ZUZpbGU="));
        if(fileID != "")
            saveFile.SetAttribute("name", fileID);
        else
            saveFile.SetAttribute("name", type);
        saveFile.SetAttribute(StringDecryptor.DecryptStringWithKey34("a3lwZQ=="), nodeID);
        saveFile.SetAttribute(StringDecryptor.DecryptStringWithKey34("a3lwZVN0cg=="), type);
        saveFile.SetAttribute(StringDecryptor.DecryptStringWithKey34("bHByaXRlU3Ry"), sprite);
        saveFile.SetAttribute(StringDecryptor.DecryptStringWithKey34("e2F0ZQ=="), time);
        doc.AppendChild(saveFile);
        // Each item writes one child element, in array order. LoadFromPath later applies child i
        // to items[i].
        foreach (UiItem item in items)
        {
            XmlElement element = doc.CreateElement("e");
            saveFile.AppendChild(item.SaveToXml(element));
        }
        doc.Save(path);
        new ToastMessage("保存成功！", false);
        return;

    }
    //读取配置文件
    public void LoadFromPath(string fileName)
    {
        // An empty file name means nothing was saved, so the page falls back to the
        // CalculationData defaults.
        if (fileName == "")
        {
            getDefaultData();
            return;
        }
        XmlDocument doc = new XmlDocument();
        // With the resolver set to null, external references such as DTDs in the file are not
        // fetched during Load.
        doc.XmlResolver = null;
        string path = Application.persistentDataPath + "/" + fileName;
        doc.Load(path);
        // Children are matched to items purely by position. The file may hold fewer children than
        // there are items (the rest keep their values), but not more.
        XmlNodeList list = doc.SelectSingleNode(StringDecryptor.DecryptStringWithKey16("AmF2ZUZpbGU=")).ChildNodes;
        int num = list.Count;
        for (int i = 0; i < num; i++)
        {
            items[i].ApplyXmlValue(list[i]);
        }
        // The listeners are not yet attached when Start calls this, so visibility is applied here
        // by hand for the loaded selections.
        OnColumnTypeChanged(items[3].selectedIndex);
        OnConcreteGradeChanged(items[25].selectedIndex);
        OnSteelGradeChanged(items[28].selectedIndex);
        new ToastMessage("已读取配置文件！", false);
    }
    public void OnReset()
    {
    }
    /// <summary>
    /// These explicit interface members forward button and scene events to the public methods of
    /// this class.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveToFile(n); }
    void ClickRelay.OnBackButtonClicked() { NavigateOrToggle(); }
    void RefreshComponent.OnSceneBuilt() { OnReset(); }
    void RefreshComponent.OnCalculateClicked() { RecalculateResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
    //计算
    public void RecalculateResult()
    {
        // The result is rebuilt from the current inputs on every call. okay is overwritten by
        // getData, so its starting value has no effect.
        string res = "";
        bool okay = true;
        //从输入框获取数据
        calculator = getData(out okay);
        if (!okay)
        {
            new ToastMessage("输入框内存在非法格式，将以0%计算", true);
        }
        // The calculation runs even after a parse failure, using 0 for the failed fields.
        calculator.calculation();
        res = Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        // The text is cleared before DOText so the one-second tween types the new result from
        // empty rather than morphing the old one.
        resultText.text = "";
        resultText.DOText(res.ToString(), 1);
    }

    #region 输出页面（复制内容、选择查看输出、各类输出内容显示与控制）
    //检查注册码
    private bool Check()
    {
        // Any exception counts as not registered. For example, a nickname shorter than 4
        // characters or a stored code shorter than 8 characters makes the indexing throw and Check
        // return false.
        try
        {
            if (ObscuredPrefs.HasKey("registrationCode"))
            {
                String code = AppSettings.registrationCode;
                // Characters 2–7 of the code must equal a six-character string. That string is
                // built from device-ID characters 8, 3 and 0, nickname character 3, the first
                // digit of the "length" preference and the last digit of a second integer
                // preference. The full code must then also pass RegistrationValidator.Verify with
                // the nickname.
                if (code.Substring(2, 6) ==
                    SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) +
                    ObscuredPrefs.GetString("nickName", "")[3].ToString() +
                    SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) +
                    ObscuredPrefs.GetInt("length", 0).ToString().Substring(0,1) +
                    ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey345("WG9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey345("WG9udGg="), 0).ToString().Length-1, 1) +
                    SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                    &&
                    RegistrationValidator.Verify("hahhahaha", code, ObscuredPrefs.GetString("nickName", "")))
                {
                    return true;
                }
            }
        }
        catch (Exception)
        { }
        return false;
    }
    

    /// <summary>
    /// Back button: from the input view it stores nodeID on MainManager and returns to MainScene;
    /// from the output view it only switches back to input.
    /// </summary>
    public void NavigateOrToggle()
    {
        if (State == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene("MainScene");
        }
        else
        {
            ToggleResultView();
        }
    }
    //选择查看输出和切换输出内容的按钮
    public void ToggleResultView()
    {
        // Without a valid registration the view does not change and State stays as it was.
        if (Check())
        {
            Transform canvasT = GameObject.Find("Canvas").transform;
            Text resultT = canvasT.Find("Panel1/Text").GetComponent<Text>();
            GameObject inputP = canvasT.Find("Panel2").gameObject;
            GameObject canvas3 = canvasT.Find("Canvas3").gameObject;
            Image bg = canvasT.Find("Canvas3img").GetComponent<Image>();

            // Going to output recalculates first, so calculator holds fresh results before
            // resultOutput is read. The full text goes to Panel1 while the hidden Panel2 text is
            // updated too.
            if (State == ViewMode.InputData)
            {
                State = ViewMode.BigResultOutput;
                inputP.SetActive(false);
                canvas3.SetActive(true);
                resultT.gameObject.SetActive(true);
                bg.sprite = Helpers.LoadSpriteFromResources("cal_bg1");
                RecalculateResult();
                resultT.text = Helpers.JoinWithSeparator(calculator.resultOutput());
            }
            else
            {
                // Returning to input recalculates again, so the Panel2 short result matches the
                // current inputs.
                State = ViewMode.InputData;
                inputP.SetActive(true);
                canvas3.SetActive(false);
                resultT.gameObject.SetActive(false);
                bg.sprite = Helpers.LoadSpriteFromResources("cal_bg");
                RecalculateResult();
            }
        }
        else
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
    }


    //输入内容查看的获取默认数据
    private void getDefaultData()
    {
        // A fresh CalculationData supplies every default, so the defaults shown here change only
        // where that class changes.
        CalculationData basicClass = new CalculationData();
        items[2].value = basicClass.l0.ToString();
        items[3].value = StringDecryptor.DecryptStringWithKey329("");
        items[6].value = basicClass.N.ToString();
        items[7].value = basicClass.b.ToString();
        items[8].value = basicClass.h.ToString();
        items[11].value = basicClass.e0x.ToString();
        items[12].value = basicClass.etaX.ToString();
        items[13].value = basicClass.M2x.ToString();
        items[14].value = basicClass.M1x.ToString();
        items[15].value = basicClass.CoverX.ToString();
        items[18].value = basicClass.e0y.ToString();
        items[19].value = basicClass.etaY.ToString();
        items[20].value = basicClass.M2y.ToString();
        items[21].value = basicClass.M1y.ToString();
        items[22].value = basicClass.CoverY.ToString();
        // For both lists the index and the display text are set together and must name the same
        // entry. Index 3 is not 14 and index 2 is not 4, so the custom fields stay hidden,
        // consistent with Start.
        items[25].selectedIndex = 3;
        items[25].value = StringDecryptor.DecryptStringWithKey329("pzMw");
        items[26].value = basicClass.DefaultFc.ToString();
        items[27].value = basicClass.DefaultFt.ToString();
        items[28].selectedIndex = 2;
        items[28].value = StringDecryptor.DecryptStringWithKey329("rFJCNDAw");
        items[29].value = basicClass.DefaultFy.ToString();
        items[30].value = basicClass.DefaultEs.ToString();
    }
    #endregion
}
