/*
 * Runs one calculation screen. On start it builds the input items from a scene asset, sets their
 * titles, hides the custom-value fields, restores earlier values or defaults, and wires the
 * dropdown and settings-panel listeners. CalculateAndShow parses the item texts into an input
 * object, runs its calculation and animates the short result into a label. SwitchResultView, gated
 * by a registration check, flips between the input page and the full-result page. SaveToFile and
 * SaveAs write every item as an XML node, and LoadConfig feeds such a file back into the items by
 * position, so the item indexes used across all methods must stay in step.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

using InterfaceClass;
using Algorithm;
using UnityEngine.SceneManagement;

using ImageAdapt;
using DG.Tweening;

using CodeStage.AntiCheat.Storage;

public class GameManager86 :MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    /// <summary>
    /// Built in Start from the scene asset. Indexes 2–7 hold numeric inputs, 10 and 13 are
    /// dropdowns, and 11, 12 and 14 are custom-value fields shown only for particular dropdown
    /// options.
    /// </summary>
    private UiItem[] items;
    /// <summary>
    /// Settings-panel entries: 0 is the unit toggle, 1 the decimal count, 2 the safety factor and 3
    /// the copy button.
    /// </summary>
    private PopContainerItem[] systemItems;
    /// <summary>
    /// The short result label. SwitchResultView uses a different object, "ResultOutputText_Text",
    /// for the full result.
    /// </summary>
    private Text resultOutputLabel;




    /// <summary>
    /// Set once in Start. It keys the scene asset lookup and the save file names, and it is handed
    /// to MainManager when leaving the scene.
    /// </summary>
    private string nodeId;
    private string typeString;
    private string spriteString;



    /// <summary>
    /// The code treats any value other than InputData as the full-result page.
    /// </summary>
    private ViewMode modeValue;

    /// <summary>
    /// Replaced on every CalculateAndShow; SwitchResultView reads its full output right after
    /// recalculating.
    /// </summary>
    private BasicClass Basic;

    private List<GameObject> selectedItemsValue;

    public void ResetScene()
    {

    }

    /// <summary>
    /// Order matters here: items must exist before titles, hiding and LoadConfig. LoadConfig runs
    /// before the change listeners are attached, which is why it calls the grade handlers itself.
    /// </summary>
    void Start()
    {
        Umeng.Analytics.Event("Select:Power_Select");

        nodeId = StringDecryptor.ResolveText43("7TY=");
        Transform systemTransform = GameObject.Find("Canvas").transform;
        resultOutputLabel = systemTransform.Find("ResultOutputLabel").GetComponent<Text>();

        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.ResolveText43("jW1scy8=") + nodeId, this);
        items[2].SetTitleText("DeltaP_Value");//系统压降

        items[3].SetTitleText("System_Pa_NotLose_Value");//管道差压

        items[4].SetTitleText("System_Q_Value");//混合物平均流量

        items[5].SetTitleText("System_QVmix_Value");//混合物平均体积流量

        items[6].SetTitleText("System_QVvap_Value");//混合物平均体积流量

        items[12].SetTitleText("Gravity_Acceleration");

        // Hidden by default; SetDefaultValues picks dropdown indexes 3 and 0, so none of these
        // fields reappear on the default path.
        items[11].SetActive(false);
        items[12].SetActive(false);
        items[14].SetActive(false);
        //设置界面为计算之前保存的状态
        LoadConfig(AppSettings.StatusText);

        items[10].AddIndexChangedListener(OnConcreteGradeChanged);

        items[13].AddIndexChangedListener(OnStirrupGradeChanged);




        // Uses the same asset key as the scene items.
        systemItems = PopContainerBuilder.LoadItems(StringDecryptor.ResolveText43("jW1scy8=") + nodeId);

        systemItems[0].setElement(AppSettings.isShowUnit);
        systemItems[0].addListener(OnShowUnitChanged);

        systemItems[1].setElement(AppSettings.Decimal + "");
        systemItems[1].addListener(OnDecimalChanged);

        // A factor of exactly 1 is shown as a fixed resolved string; any other value is shown as
        // its number text.
        if (AppSettings.SafetyFactor == 1f)
        {
            systemItems[2].setElement(StringDecryptor.ResolveText43("5C4w"));
        }
        else
        {
            systemItems[2].setElement(AppSettings.SafetyFactor + "");
        }
        systemItems[2].addListener(OnSafetyFactorChanged);

        // The copy entry gets only a listener and no initial value.
        systemItems[3].addListener(registrationFunc);
    }

    public void CalculateAndShow()
    {
        string resultStr = "";
        bool bo = true;

        //首先获得各个输入的值

        Basic = ReadInputs(out bo);
        // bo is false when any input failed to parse. The toast appears, the calculation call
        // below still runs on whatever was parsed, and the label is left unchanged.
        if (bo == false)
        {
            new ToastMessage("InputError", true);
           
        }
        Basic.calculation();
        if (bo == false) return;
        resultStr = Helpers.JoinWithSeparator(Basic.simpleResultOutput());

        resultOutputLabel.text = "";
        // Clears the label first, then DOTween types the text in over one second with rich text
        // enabled and no scrambling.
        resultOutputLabel.DOText(resultStr + "", 1f, true, ScrambleMode.None, null);
    }

    public void RecalculateAndShow()
    {
        CalculateAndShow();
    }
    
    public string spriteStr
    {
        get
        {
            return spriteString;
        }

        set
        {
            spriteString = value;
        }
    }

    public void HandleNoAction()
    {

    }

    /// <summary>
    /// These forwarders map interface calls onto public methods; SaveFileAs goes to SaveToFile,
    /// which writes ".xml", not to SaveAs.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveToFile(n); }
    void ClickRelay.OnBackButtonClicked() { OnPrimaryAction(); }
    void RefreshComponent.OnSceneBuilt() { HandleNoAction(); }
    void RefreshComponent.OnCalculateClicked() { CalculateAndShow(); }
    void SpriteButton.OnToggleViewClicked() { SwitchResultView(); }

    public ViewMode ViewMode
    {
        get
        {
            return modeValue;
        }

        set
        {
            modeValue = value;
        }
    }

    /// <summary>
    /// Returns true only when the "Bonth" key exists, characters 2–7 of the stored code equal a
    /// six-character string, and RegistrationValidator.Verify accepts. The string is built from
    /// single characters: device ID positions 8, 3 and 0, the fourth character of one stored
    /// string, and the first digit of one stored int and the last digit of another. For a stored
    /// int of 0, the text "0" supplies both digits. Any exception, such as a string too short for
    /// Substring, yields false.
    /// </summary>
    bool ifRegistration()
    {
        try
        {
            if (ObscuredPrefs.HasKey("Bonth"))
            {
                //算出匹配码
                string regCode = AppSettings.registrationCode;
                if (regCode.Substring(2, 6) == (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("GoOn", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("Cing", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.ResolveText150Copy2("Ym9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.ResolveText150Copy2("Ym9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)))
                {
                    if (RegistrationValidator.Verify("Bonth", regCode, ObscuredPrefs.GetString("Cing", ""))) return true;
                }
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    public void SwitchResultView()
    {
        // Unregistered users get the purchase container instead of a page switch.
        if (ifRegistration() == false)
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
        else
        {
            Transform systemUI = GameObject.Find("Canvas").transform;
            // This local shadows the field and refers to the full-result text object.
            Text resultOutputLabel = systemUI.Find("ResultOutputText_Text").GetComponent<Text>();
            GameObject inputData = systemUI.Find("DataContainer").gameObject;
            GameObject resultOutPut = systemUI.Find("BigResultOutputPage").gameObject;
            GameObject moveButtons = systemUI.Find("Buttons").gameObject;
            Image buttonBackground = systemUI.Find("ButtonBackground").GetComponent<Image>();

            //切换状态

            if (ViewMode == ViewMode.InputData)
            {
                ViewMode = ViewMode.BigResultOutput;
                inputData.SetActive(false);
                resultOutPut.SetActive(true);
                resultOutputLabel.gameObject.SetActive(true);
                buttonBackground.sprite = Helpers.LoadSpriteFromResources("GrayButtonSprite");
                // Recalculates before reading Basic, so the full result matches the current
                // inputs; this also re-animates the short label.
                CalculateAndShow();
                resultOutputLabel.text = Helpers.JoinWithSeparator(Basic.resultOutput());
            }
            else
            {
                ViewMode = ViewMode.InputData;
                inputData.SetActive(true);
                resultOutPut.SetActive(false);
                resultOutputLabel.gameObject.SetActive(false);
                buttonBackground.sprite = Helpers.LoadSpriteFromResources("GreenButtonSprite");
                CalculateAndShow();
            }
        }
    }

    public void ToggleResultPanel()
    {
        SwitchResultView();
    }

    //Items事件
    void OnConcreteGradeChanged(int option)
    {
        if (option == 14)
        {
            items[11].SetActive(true);
            items[12].SetActive(true);
        }
        else
        {
            items[11].SetActive(false);
            items[12].SetActive(false);
        }
    }

    public void OnPrimaryAction()
    {
        // From the input page, the node ID is stored and the main scene loaded. From the result
        // page, the view returns to input first.
        if (ViewMode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene("MainScene");
        }
        else
        {

            SwitchResultView();
        }


    }

    /// <summary>
    /// Behaves the same as OnPrimaryAction.
    /// </summary>
    public void OnSecondaryAction()
    {
        if (ViewMode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene("MainScene");
        }
        else
        {
            SwitchResultView();
        }
    }

    public string typeStr
    {
        get
        {
            return typeString;
        }

        set
        {
            typeString = value;
        }
    }

    public string GetTypeName()
    {
        return typeString;
    }

    public void SetTypeName(string value)
    {
        typeString = value;
    }

    public string GetSpriteName()
    {
        return spriteString;
    }

    public void SetSpriteName(string value)
    {
        spriteString = value;
    }

    public ViewMode GetViewMode()
    {
        return modeValue;
    }

    public void SetViewMode(ViewMode value)
    {
        modeValue = value;
    }

    public List<GameObject> GetSelectedItems()
    {
        return selectedItemsValue;
    }

    public void SetSelectedItems(List<GameObject> value)
    {
        selectedItemsValue = value;
    }

    /// <summary>
    /// The NodeFile folder under persistentDataPath must already exist for Save to succeed.
    /// </summary>
    public void SaveToFile(string fileName)
    {
        //创建XML文档
        XmlDocument myXml = new XmlDocument();

        //创建保存的文件名
        string fileTimeValue = DateTime.Now.ToFileTime() + "";
        // The name is the node ID, a resolved separator and the file-time tick count, so saves
        // made at different ticks get different names.
        string path = Application.persistentDataPath + "/NodeFile/" + nodeId + StringDecryptor.ResolveText218("fw==") + fileTimeValue + ".xml";

        //写入节点root

        XmlElement root = myXml.CreateElement(StringDecryptor.ResolveText218("AmF2ZUZpbGU="));
        // An empty name falls back to the type string for the name attribute.
        if (fileName != "")
        {
            root.SetAttribute(StringDecryptor.ResolveText218("F2lsZU5hbWU="), fileName);
        }
        else
        {
            root.SetAttribute(StringDecryptor.ResolveText218("F2lsZU5hbWU="), typeString);
        }
        root.SetAttribute("NodeId", nodeId);
        root.SetAttribute("Type", typeString);
        root.SetAttribute(StringDecryptor.ResolveText218("AnByaXRlU3Ry"), spriteString);
        root.SetAttribute(StringDecryptor.ResolveText218("FWF0ZQ=="), fileTimeValue);
        myXml.AppendChild(root);

        // Writes one Node per item in array order; LoadConfig maps nodes back to items by this
        // same position.
        foreach (UiItem childs in items)
        {
            XmlElement node = myXml.CreateElement("Node");
            root.AppendChild(childs.SaveToXml(node));
        }

        //保存Xml文档
        myXml.Save(path);

       
        //显示保存成功提示
        new ToastMessage("savSucceedTag", false);

    }

    //获得成员
    public List<GameObject> selectedItems
    {
        get
        {
            return selectedItemsValue;
        }

        set
        {
            selectedItemsValue = value;
        }
    }

    /// <summary>
    /// When registered, copies the full result text to the clipboard, but only while the result
    /// page is shown. When unregistered, senior accounts get a dialog leading to the terms panel,
    /// and others get the purchase container.
    /// </summary>
    void registrationFunc()
    {
        if (ifRegistration())
        {
            if (ViewMode == ViewMode.BigResultOutput)
            {
                //在这里，将当前显示文本结果取出来，并保存到粘贴板
                GUIUtility.systemCopyBuffer = GameObject.Find("Canvas").transform.Find("ResultOutputText_Text").GetComponent<Text>().text;
                new ToastMessage("SysttemCopyButtonClickTag", false);
            }
            else
            {
                new ToastMessage("SysttemCopyButtonClickTag2", true);
            }
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                Dialog dialog = new Dialog(true);
                dialog.SetTitleAndLabels("systemCopyButtonWarning1Tag", "systemCopyButtonWarning2Tag");
                dialog.EnableTitleAutoFit();
                dialog.AddPrimaryListener(delegate () {
                    MainManager.mainManager.ShowTermsPanel();
                });
            }
            else
            {
                GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }
    }

    /// <summary>
    /// Stores the setting and applies it to every item right away.
    /// </summary>
    void OnShowUnitChanged(bool ifAdd)
    {
        AppSettings.isShowUnit = ifAdd;
        foreach (UiItem item in items)
        {
            item.SetUnitLabelVisible(ifAdd);
        }

        //显示警告信息
        new ToastMessage("warningNeed", false);
    }

    /// <summary>
    /// Accepts whole numbers from 0 to 10 inclusive. Text that does not parse changes nothing. An
    /// out-of-range number, such as 12, resets the field to the current setting.
    /// </summary>
    void OnDecimalChanged(string text)
    {
        int ret = 0;
        if (int.TryParse(text, out ret))
        {
            if (ret >= 0 && ret <= 10)
            {
                AppSettings.Decimal = ret;
                // The toast key is built around the number; for 3 it is
                // "CheckingDecimalWarningTag3CheckingDecimalWarning2Tag".
                new ToastMessage("CheckingDecimalWarningTag" + ret + "CheckingDecimalWarning2Tag", false);
            }
            else
            {
                new ToastMessage("CheckingDecimalWarning3Tag", true);
                systemItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    /// <summary>
    /// Only values above zero are kept. Zero or a negative value resets the field, as a plain
    /// number even when it is 1, unlike the display in Start.
    /// </summary>
    void OnSafetyFactorChanged(string text)
    {
        //强制转换为浮点数
        float ret = 0;
        if (float.TryParse(text, out ret))
        {
            if (ret > 0)
            {
                AppSettings.SafetyFactor = ret;
                new ToastMessage("CheckingOverrunWarningTag", false);
            }
            else
            {
                new ToastMessage("CheckingOverrunWarning1Tag", true);
                systemItems[2].setElement(AppSettings.SafetyFactor + "");
            }
        }
    }

    //复原系统艾尔设置
    void SetDefaultValues()
    {
        // The numeric defaults come from whatever a new InputValues3 holds. Both dropdowns get a
        // fixed index plus a matching resolved label.
        InputValues3 sys = new InputValues3();
        items[2].value = sys.V + "";//系统压降
        items[3].value = sys.b + "";//管道差压
        items[4].value = sys.h + "";//混合物平均流量
        items[5].value = sys.Cover + "";//混合物平均体积流量
        items[6].value = sys.Asv + "";//混合物平均体积流量
        items[7].value = sys.Gravity_Acceleration + "";

        items[10].selectedIndex = 3;
        items[10].value = StringDecryptor.ResolveText53Copy2("izMw");
        items[11].value = sys.fc + "";
        items[12].value = sys.ft + "";
        items[13].selectedIndex = 0;
        items[13].value = StringDecryptor.ResolveText53Copy2("gFBCMzAw");
        items[14].value = sys.fyv + "";
    }

    public void SaveAs(string saveName)
    {
        //创建XML文档
        XmlDocument myXml = new XmlDocument();

        //创建保存的文件名
        string fileTimeValue = DateTime.Now.ToFileTime() + "";
        string path = Application.persistentDataPath + "/NodeFile/" + nodeId + StringDecryptor.ResolveText218("fw==") + fileTimeValue + ".savFil";

        //写入节点root

        XmlElement root = myXml.CreateElement(StringDecryptor.ResolveText218("AmF2ZUZpbGU="));
        if (saveName != "")
        {
            root.SetAttribute(StringDecryptor.ResolveText218("F2lsZU5hbWU="), saveName);
        }
        else
        {
            root.SetAttribute(StringDecryptor.ResolveText218("F2lsZU5hbWU="), typeString);
        }
        root.SetAttribute("NodeId", nodeId);
        root.SetAttribute("Type", typeString);
        root.SetAttribute(StringDecryptor.ResolveText218("AnByaXRlU3Ry"), spriteString);
        root.SetAttribute(StringDecryptor.ResolveText218("FWF0ZQ=="), fileTimeValue);
        myXml.AppendChild(root);

        foreach (UiItem childs in items)
        {
            XmlElement node = myXml.CreateElement("Node");
            root.AppendChild(childs.SaveToXml(node));
        }
        //保存Xml文档
        myXml.Save(path);

        //显示保存成功提示
        new ToastMessage("savSucceedTag", false);
    }

    /// <summary>
    /// Every field is tried even after an earlier failure. act ends false if any parse fails, and a
    /// failed TryParse leaves that field at 0.
    /// </summary>
    BasicClass ReadInputs(out bool act)
    {
        act = true;
        InputValues3 input = new InputValues3();
        if (!double.TryParse(items[2].value, out input.V))
        {
            act = false;

        }
        if (!double.TryParse(items[3].value, out input.b))
        {
            act = false;

        }
        if (!double.TryParse(items[4].value, out input.h))
        {
            act = false;

        }
        if (!double.TryParse(items[5].value, out input.Cover))
        {
            act = false;

        }
        if (!double.TryParse(items[6].value, out input.Asv))
        {
            act = false;

        }
        if (!double.TryParse(items[7].value, out input.Gravity_Acceleration))
        {
            act = false;

        }
        // Custom values are parsed only when the dropdown's displayed text is "自定义", which is
        // independent of the index check used for visibility.
        input.ConcreteOptions = new SecondaryOptions(items[10].selectedIndex);
        if (items[10].value == "自定义")
        {
            if (!double.TryParse(items[11].value, out input.ConcreteOptions.CustomFc86))
            {
                act = false;

            }
            if (!double.TryParse(items[12].value, out input.ConcreteOptions.CustomFt86))
            {
                act = false;

            }
        }
        input.StirrupOptions = new ExtraOptions(items[13].selectedIndex);
        if (items[13].value == "自定义")
        {
            if (!double.TryParse(items[14].value, out input.StirrupOptions.CustomFyv86))
            {
                act = false;

            }
        }
        return input;
    }

    //系统打开当前Xml档

    public void LoadConfig(string uploadPath)
    {
        // An empty path means there is no earlier state, so defaults are used.
        if (uploadPath == "")
        {
            SetDefaultValues();
        }
        else
        {
            XmlDocument myXml = new XmlDocument();
            // A null resolver stops the loader from fetching external resources such as referenced
            // DTDs.
            myXml.XmlResolver = null;

            string path = Application.persistentDataPath + "/NodeFile/" + uploadPath;

            myXml.Load(path);

            //开始解析导入数据
            XmlNodeList items_1 = myXml.SelectSingleNode(StringDecryptor.ResolveText168("imF2ZUZpbGU=")).ChildNodes;
            // The count comes from the file, so the file must not hold more child nodes than there
            // are items.
            int count = items_1.Count;
            for (int index = 0; index < count; index++)
            {
                items[index].ApplyXmlValue(items_1[index]);
            }
            // Listeners are not attached yet when Start calls this, so visibility is re-synced by
            // hand from the loaded selections.
            OnConcreteGradeChanged(items[10].selectedIndex);
            OnStirrupGradeChanged(items[13].selectedIndex);
            new ToastMessage("loadFishingButtonSucceedTag", false);
        }

    }

    public void LoadSaveFile(string uploadPath)
    {
        LoadConfig(uploadPath);
    }

    //包含计算式事件
    void OnStirrupGradeChanged(int option)
    {
        if (option == 4)
        {
            items[14].SetActive(true);
        }
        else
        {
            items[14].SetActive(false);
        }
    }
}
