/*
 * A Unity controller for one calculation form. Start builds the input widgets from a scene asset,
 * sets titles, hides dependent fields, restores a saved file or defaults, and then attaches
 * selection listeners that show or hide those fields. Calculate turns the widgets into a
 * CalculationInput16 through ReadInputs, runs it and animates the short result into resultText,
 * and SwitchView swaps between the input and detail panels when IsRegistered passes. SaveFile and
 * LoadSavedState store one XML child per input in array order, so both depend on the same widget
 * order. The popup items edit shared AppSettings values that other screens also read.
 */
using Algorithm;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using InterfaceClass;
using Umeng;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each handler, ReadInputs, SetDefaults and the save and load code address widgets by fixed
/// positions in inputs, so a reordered scene asset shifts every one of these indexes.
/// </summary>
public class GameManager52 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    /// <summary>
    /// Filled once in Start by SceneBuilder. Index meanings come from that asset, and
    /// OnShowUnitChanged and SaveFile walk every entry, including those never addressed by index
    /// here.
    /// </summary>
    private UiItem[] inputs;
    /// <summary>
    /// Popup entries by position: 0 unit display, 1 decimal places, 2 safety factor, 3 navigation
    /// dialog, 4 copy result.
    /// </summary>
    private PopContainerItem[] popItems;
    private Text resultText;
    /// <summary>
    /// Set in Start and reused as part of the scene asset name, the popup set name and the save
    /// file path, and handed to MainManager before leaving the scene.
    /// </summary>
    private string NodeID;
    private string typeString;
    private string spriteString;
    /// <summary>
    /// Backing field for mode, which SwitchView, OnPrimaryClick and CopyResult test to know which
    /// panel is showing.
    /// </summary>
    private ViewMode viewMode;
    /// <summary>
    /// Holds the object from the last Calculate, so SwitchView can ask it for the detailed output
    /// right after calculating.
    /// </summary>
    private BasicClass calculator;
    private List<GameObject> selectedItemsList;

    // Start is called before the first frame update
    void Start()
    {
        #region 初始化参数
        // The same argument feeds both the analytics call and NodeID on the next line.
        Analytics.bgu(StringDecryptor.DecryptStringWithKey318("ljI="));//统计计算类型
        NodeID = StringDecryptor.DecryptStringWithKey318("ljI=");
        Transform canvas = GameObject.Find("Canvas").transform;
        resultText = canvas.Find("Text (1)").GetComponent<Text>();
        inputs = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey318("+21scy8=") + NodeID, this);//获取输入容器
        //初始化输入容器
        inputs[5].SetTitleText(StringDecryptor.DecryptStringWithKey318("hzc="));
        // Titles are set here for fields 5, 7, 8, 9, 10, 13, 16 and 17. Fields 9 and 10 also get
        // ResetState after their titles.
        inputs[7].SetTitleText(StringDecryptor.DecryptStringWithKey318("kjU="));
        inputs[8].SetTitleText(StringDecryptor.DecryptStringWithKey318("nDY="));
        inputs[9].SetTitleText(StringDecryptor.DecryptStringWithKey318("ijU="));
        inputs[9].ResetState();
        inputs[10].SetTitleText(StringDecryptor.DecryptStringWithKey318("nzQ="));
        inputs[10].ResetState();
        inputs[13].SetTitleText(StringDecryptor.DecryptStringWithKey318("qzk="));
        inputs[16].SetTitleText(StringDecryptor.DecryptStringWithKey318("gTU="));
        inputs[17].SetTitleText(StringDecryptor.DecryptStringWithKey318("jDU="));

        // Hides the fields that depend on a selection. On the defaults path LoadSavedState does
        // not call the visibility handlers, so these stay hidden until the user changes a
        // selection.
        inputs[2].SetActive(false);
        inputs[8].SetActive(false);
        inputs[9].SetActive(false);
        inputs[10].SetActive(false);
        inputs[21].SetActive(false);
        inputs[22].SetActive(false);
        inputs[24].SetActive(false);
        inputs[25].SetActive(false);
        inputs[27].SetActive(false);

        // Runs before the listeners below are attached. When it loads a file, it calls each
        // visibility handler itself.
        LoadSavedState(AppSettings.StatusText);

        // Maps selectors to handlers: 1 reinforcement mode, 6 column type, 20 concrete grade, 23
        // tension steel, 26 compression steel.
        inputs[1].AddIndexChangedListener(OnReinforcementModeChanged);
        inputs[6].AddIndexChangedListener(OnColumnTypeChanged);
        inputs[20].AddIndexChangedListener(OnConcreteGradeChanged);
        inputs[23].AddIndexChangedListener(OnTensionSteelGradeChanged);
        inputs[26].AddIndexChangedListener(OnCompressionSteelGradeChanged);

        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey318("+21scy8=") + NodeID);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(OnShowUnitChanged);
        popItems[1].setElement("" + AppSettings.Decimal);
        popItems[1].addListener(OnDecimalChanged);
        // A factor of exactly 1 is shown as a fixed text rather than as the number. Any other
        // value is shown as its plain string.
        if (AppSettings.SafetyFactor == 1f)
        {
            popItems[2].setElement(StringDecryptor.DecryptStringWithKey318("ki4w"));
        }
        else
        {
            popItems[2].setElement("" + AppSettings.SafetyFactor);
        }
        popItems[2].addListener(OnSafetyFactorChanged);
        popItems[3].addListener(ShowNavigationDialog);
        popItems[4].addListener(CopyResult);
        #endregion
    }

    /// <summary>
    /// Index 0 hides the custom value field 2, and every other index shows it. ReadInputs parses
    /// field 2 only for index 1.
    /// </summary>
    private void OnReinforcementModeChanged(int i)
    {
        if (i == 0)
            inputs[2].SetActive(false);
        else
            inputs[2].SetActive(true);
    }

    /// <summary>
    /// Visible fields per column type: 0 shows 9; 1 shows 7 and 8; 2 shows 8 and 9; 3 shows 9 and
    /// 10; 4 shows 7. An index outside 0 to 4 leaves visibility unchanged. This table matches the
    /// fields ReadInputs parses for each case.
    /// </summary>
    private void OnColumnTypeChanged(int i)
    {
        switch (i)
        {
            case 0:
                inputs[9].SetActive(true);
                inputs[7].SetActive(false);
                inputs[8].SetActive(false);
                inputs[10].SetActive(false);
                break;

            case 1:
                inputs[7].SetActive(true);
                inputs[8].SetActive(true);
                inputs[9].SetActive(false);
                inputs[10].SetActive(false);
                break;

            case 2:
                inputs[8].SetActive(true);
                inputs[9].SetActive(true);
                inputs[7].SetActive(false);
                inputs[10].SetActive(false);
                break;

            case 3:
                inputs[9].SetActive(true);
                inputs[10].SetActive(true);
                inputs[7].SetActive(false);
                inputs[8].SetActive(false);
                break;

            case 4:
                inputs[7].SetActive(true);
                inputs[8].SetActive(false);
                inputs[9].SetActive(false);
                inputs[10].SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Only index 14 shows the two custom concrete fields 21 and 22. Every other index hides them.
    /// </summary>
    private void OnConcreteGradeChanged(int i)
    {
        if (i == 14)
        {
            inputs[21].SetActive(true);
            inputs[22].SetActive(true);
        }
        else
        {
            inputs[21].SetActive(false);
            inputs[22].SetActive(false);
        }
    }

    /// <summary>
    /// Index 4 shows the two custom tension steel fields 24 and 25.
    /// </summary>
    private void OnTensionSteelGradeChanged(int i)
    {
        if (i == 4)
        {
            inputs[24].SetActive(true);
            inputs[25].SetActive(true);
        }
        else
        {
            inputs[24].SetActive(false);
            inputs[25].SetActive(false);
        }
    }

    /// <summary>
    /// Index 4 shows field 27 alone, matching ReadInputs, which reads just one custom value for
    /// compression steel.
    /// </summary>
    private void OnCompressionSteelGradeChanged(int i)
    {
        if (i == 4)
        {
            inputs[27].SetActive(true);
        }
        else
        {
            inputs[27].SetActive(false);
        }
    }
    /// <summary>
    /// 显示/不显示单位事件
    /// </summary>
    /// <param name="show"></param>
    private void OnShowUnitChanged(bool show)
    {
        // The global setting is stored first, and then every input widget updates its unit label.
        AppSettings.isShowUnit = show;
        foreach (var item in inputs)
        {
            item.SetUnitLabelVisible(show);
        }
        new ToastMessage(StringDecryptor.DecryptStringWithKey148("w7em5aCG5Lya5Zyo5LiL5LiA5qyh6K6h566X5pe255Sf5pWI"), false);
    }
    /// <summary>
    /// 修改小数点位数
    /// </summary>
    private void OnDecimalChanged(string s)
    {
        // Accepts integers from 0 to 10 inclusive. For example, "3" is stored, while "12" shows an
        // error toast and puts the current value back into popup 1. Text that is not an integer,
        // such as "2.5", changes nothing and shows no toast.
        int n = 0;
        if (int.TryParse(s, out n))
        {
            if (n >= 0 && n <= 10)
            {
                AppSettings.Decimal = n;
                new ToastMessage(StringDecryptor.DecryptStringWithKey464("1b+85aCB5oiR5bCG5bCP5pWw54K55L+d55WZ5Li6") + n + StringDecryptor.DecryptStringWithKey464("5L2N"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptStringWithKey464("6ZSZ6K+vMH4xMOS5i+mXtOeahOaVtOaVsO+8ge+8gQ=="), true);
                popItems[1].setElement("" + AppSettings.Decimal);
            }
        }
    }
    /// <summary>
    /// 修改安全系数
    /// </summary>
    private void OnSafetyFactorChanged(string s)
    {
        // Any positive float is accepted. Zero or a negative value shows an error and restores the
        // popup text. Unparseable text is ignored silently, and parsing follows the current
        // culture.
        float n = 0;
        if (float.TryParse(s, out n))
        {
            if (n > 0)
            {
                AppSettings.SafetyFactor = n;
                new ToastMessage(StringDecryptor.DecryptStringWithKey387("5a6J5YWo57O75pWw5Lia5Yqh5paH5Lu25a6J5YWo57O75pWw5Yqo5oCB6K6+572u5oiQ5Yqf"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptStringWithKey387("6ZSZ6K+v77yB5a6J5YWo57O75pWw5Lqi5Lia5Y+C5pWw6KGo6L6+6YeP5LiN5ZCI54Ot5Y+C5pWw5pyJ6K+v"), true);
                popItems[2].setElement("" + AppSettings.SafetyFactor);
            }
        }
    }

    /// <summary>
    /// The secondary action writes the static GameManagerHelper fields before LoadScene, because
    /// statics survive the scene change while this component does not.
    /// </summary>
    private void ShowNavigationDialog()
    {
        Dialog dialog = new Dialog(StringDecryptor.DecryptStringWithKey306(""), true);
        dialog.AddSecondaryListener(() =>
        {
            GameManagerHelper.ScriptName = StringDecryptor.DecryptStringWithKey399("");
            GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey399("CjExNQ==");
            GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey399("CjIz");
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey399(""));
        });
    }

    /// <summary>
    /// Builds a CalculationInput16 from the widgets and returns it as a BasicClass. Each parse
    /// failure sets isValid to false but does not stop parsing, so every relevant field is tried. A
    /// failed TryParse writes 0 into its target. A selector index not covered by a switch leaves
    /// that part at its constructor defaults.
    /// </summary>
    private BasicClass ReadInputs(out bool isValid)
    {
        isValid = true;
        CalculationInput16 input = new CalculationInput16();
        // Starts as true and is cleared only by column type case 4.
        input.ConsiderSecondOrder = true;
        switch (inputs[1].selectedIndex)
        {
            case 0:
                input.ReinforcementMode = CalculationInput16.OperationType.Standard;
                break;

            case 1:
                input.ReinforcementMode = CalculationInput16.OperationType.Custom;
                // AsPrime is read only in custom mode. In standard mode it keeps its default.
                if (!double.TryParse(inputs[2].value, out input.AsPrime))
                {
                    isValid = false;
                }
                break;
        }
        //物料重量
        if (!double.TryParse(inputs[5].value, out input.l0))
        {
            isValid = false;
        }
        // Fields parsed per column type mirror the visibility table in OnColumnTypeChanged, so
        // hidden fields are never read. Case 4 sets no ColumnType, so that value stays at its
        // default.
        switch (inputs[6].selectedIndex)
        {
            case 0:
                input.ColumnType = CalculationInput16.RateType.ByRate;
                if (!double.TryParse(inputs[9].value, out input.M2))
                {
                    isValid = false;
                }
                break;

            case 1:

                input.ColumnType = CalculationInput16.RateType.ByArea;
                //物料与空气的换热面积
                if (!double.TryParse(inputs[7].value, out input.e0))
                {
                    isValid = false;
                }
                if (!double.TryParse(inputs[8].value, out input.eta))
                {
                    isValid = false;
                }
                break;

            case 2:
                input.ColumnType = CalculationInput16.RateType.ByCoefficient;
                if (!double.TryParse(inputs[8].value, out input.eta))
                {
                    isValid = false;
                }
                if (!double.TryParse(inputs[9].value, out input.M2))
                {
                    isValid = false;
                }
                break;

            case 3:
                input.ColumnType = CalculationInput16.RateType.ByTime;
                if (!double.TryParse(inputs[9].value, out input.M2))
                {
                    isValid = false;
                }
                if (!double.TryParse(inputs[10].value, out input.M1))
                {
                    isValid = false;
                }
                break;

            case 4:
                input.ConsiderSecondOrder = false;
                if (!double.TryParse(inputs[7].value, out input.e0))
                {
                    isValid = false;
                }
                break;
        }

        // Fields 13 to 17 are read for every selection.
        if (!double.TryParse(inputs[13].value, out input.N))
        {
            isValid = false;
        }
        if (!double.TryParse(inputs[14].value, out input.b))
        {
            isValid = false;
        }
        if (!double.TryParse(inputs[15].value, out input.h))
        {
            isValid = false;
        }
        if (!double.TryParse(inputs[16].value, out input.a_s))
        {
            isValid = false;
        }
        if (!double.TryParse(inputs[17].value, out input.a_sPrime))
        {
            isValid = false;
        }

        // The options object starts from the selected index. When the selector's text equals the
        // given option text, fc and ft are overwritten from fields 21 and 22, and bpe is called
        // only after both are written.
        input.ConcreteOptions = new SecondaryOptions(inputs[20].selectedIndex);

        if (inputs[20].value == StringDecryptor.DecryptStringWithKey493("vVJCNTAw"))
        {
            if (!double.TryParse(inputs[21].value, out input.ConcreteOptions.fc))
            {
                isValid = false;
            }
            if (!double.TryParse(inputs[22].value, out input.ConcreteOptions.ft))
            {
                isValid = false;
            }
            input.ConcreteOptions.bpe();
        }
        // Same pattern for tension steel: fy and Es are overwritten from fields 24 and 25 only
        // when the selector text matches.
        input.TensionSteelOptions = new ExtraOptions(inputs[23].selectedIndex);

        if (inputs[23].value == StringDecryptor.DecryptStringWithKey493("vVJCNTAw"))
        {
            if (!double.TryParse(inputs[24].value, out input.TensionSteelOptions.fy))
            {
                isValid = false;
            }
            if (!double.TryParse(inputs[25].value, out input.TensionSteelOptions.Es))
            {
                isValid = false;
            }
        }
        input.CompressionSteelOptions = new ExtraOptions(inputs[26].selectedIndex);

        // The && short-circuits, so field 27 is parsed only when the compression selector shows
        // the matching option.
        if (inputs[26].value == StringDecryptor.DecryptStringWithKey493("vVJCNTAw") && !double.TryParse(inputs[27].value, out input.CompressionSteelOptions.fy))
        {
            isValid = false;
        }
        return input;
    }

    /// <summary>
    /// Copies the constructor defaults of a fresh CalculationInput16 into the widgets. Selectors 1,
    /// 20, 23 and 26 get both an index (0, 3, 2, 2) and the matching display text.
    /// </summary>
    private void SetDefaults()
    {
        CalculationInput16 defaults = new CalculationInput16();

        inputs[1].selectedIndex = 0;
        inputs[1].value = StringDecryptor.DecryptStringWithKey24("tji3");
        inputs[2].value = defaults.AsPrime.ToString();
        inputs[5].value = defaults.l0.ToString();
        inputs[6].value = StringDecryptor.DecryptStringWithKey24("tji3");
        inputs[7].value = defaults.e0.ToString();
        inputs[8].value = defaults.eta.ToString();
        inputs[9].value = defaults.M2.ToString();
        inputs[10].value = defaults.M1.ToString();
        inputs[13].value = defaults.N.ToString();
        inputs[14].value = defaults.b.ToString();
        inputs[15].value = defaults.h.ToString();
        inputs[16].value = defaults.a_s.ToString();
        inputs[17].value = defaults.a_sPrime.ToString();

        inputs[20].selectedIndex = 3;
        inputs[20].value = StringDecryptor.DecryptStringWithKey24("tjMw");
        inputs[21].value = defaults.fc.ToString();
        inputs[22].value = defaults.ft.ToString();
        inputs[23].selectedIndex = 2;
        inputs[23].value = StringDecryptor.DecryptStringWithKey24("vVJCNDAw");
        // The steel and concrete defaults come from the flat fields fy1, Es1, fy2, fc and ft,
        // while ReadInputs writes user values into the option objects instead.
        inputs[24].value = defaults.fy1.ToString();
        inputs[25].value = defaults.Es1.ToString();
        inputs[26].selectedIndex = 2;
        inputs[26].value = StringDecryptor.DecryptStringWithKey24("vVJCNDAw");
        inputs[27].value = defaults.fy2.ToString();
    }

    /// <summary>
    /// 计算结果获取
    /// </summary>
    public void Calculate()
    {
        // ReadInputs assigns calculator and calculation() runs before the invalid return. So
        // calculator is calculated even when the result text is not refreshed.
        string s = "";
        bool isValid = true;
        calculator = ReadInputs(out isValid);

        if (!isValid)
        {
            new ToastMessage("输入框不能为空", true);
        }
        calculator.calculation();
        if (!isValid) return;
        s = Helpers.JoinWithSeparator(calculator.simpleResultOutput());
        // Clearing the text first makes DOText type the new result in from empty over one second.
        resultText.text = "";
        resultText.DOText(s.ToString(), 1);
    }
    /// <summary>
    /// 模式切换
    /// </summary>
    public void SwitchView()
    {
        #region check
        // Without registration the view does not switch, and the purchase container on the found
        // object is refreshed instead.
        if (!IsRegistered())
        {
            GameObject customizer = GameObject.Find(StringDecryptor.DecryptStringWithKey408("XzY2OQ=="));
            MusicManager musicManager = customizer.GetComponent<MusicManager>();

            musicManager.RefreshPurchaseContainerAlt();
            return;
        }
        #endregion
        // The panels and images are looked up by name under one scene object on each call, and
        // CopyResult reads the same detail text object.
        Transform transform = GameObject.Find(StringDecryptor.DecryptStringWithKey408("XzE=")).transform;

        Text detailText = transform.Find(StringDecryptor.DecryptStringWithKey408("Z09mPTEyMw==")).GetComponent<Text>();
        GameObject inputPanel = transform.Find(StringDecryptor.DecryptStringWithKey408("QHI+")).gameObject;
        GameObject resultPanel = transform.Find(StringDecryptor.DecryptStringWithKey408("aW8+")).gameObject;
        GameObject hhs = transform.Find(StringDecryptor.DecryptStringWithKey408("YllhODA=")).gameObject;

        Image switchImage = transform.Find(StringDecryptor.DecryptStringWithKey408("bUU9bg==")).GetComponent<Image>();

        // Going to the result view shows the result panel and detail text, recalculates, then
        // fills the detail text from resultOutput. Going back recalculates so the short result
        // reflects the current inputs.
        if (mode == ViewMode.InputData)
        {
            mode = ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            resultPanel.SetActive(true);
            detailText.gameObject.SetActive(true);
            switchImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey408("bUU9bg=="));
            Calculate();
            detailText.text = Helpers.JoinWithSeparator(calculator.resultOutput());
            return;
        }
        else
        {
            mode = ViewMode.InputData;
            inputPanel.SetActive(true);
            resultPanel.SetActive(false);
            detailText.gameObject.SetActive(false);
            switchImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey408("fVE9bg=="));
            Calculate();
            return;
        }
    }

    /// <summary>
    /// In input view this stores NodeID in a MainManager static before loading another scene. In
    /// result view it returns to input through SwitchView, which checks registration again.
    /// </summary>
    public void OnPrimaryClick()
    {
        #region NodeID Check
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = NodeID;
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey456("cmUpTFc="));
        }
        else
        {
            SwitchView();
        }
        #endregion
    }

    #region Get
    /// <summary>
    /// Read by SwitchView, OnPrimaryClick and CopyResult to know which panel is showing.
    /// </summary>
    public ViewMode mode
    {
        get { return viewMode; }
        set { viewMode = value; }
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

    public List<GameObject> selectedItems
    {
        get
        {
            return selectedItemsList;
        }
        set
        {
            selectedItemsList = value;
        }
    }
    #endregion

    /// <summary>
    /// 计算保存
    /// </summary>
    public void SaveFile(string fileName)
    {
        // The path joins persistentDataPath, a prefix, NodeID, a separator, the file time and an
        // extension. ToFileTime counts 100-nanosecond ticks, so two saves get different names
        // unless they fall in the same tick.
        XmlDocument xmlDocument = new XmlDocument();
        string fileTime = System.DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey266("bU8=") + NodeID + StringDecryptor.DecryptStringWithKey266("aQ==") + fileTime + StringDecryptor.DecryptStringWithKey266("LnhtbA==");
        XmlElement root = xmlDocument.CreateElement(StringDecryptor.DecryptStringWithKey266("FGF2ZUZpbGU="));
        // An empty name falls back to typeString. The root also keeps NodeID, typeString,
        // spriteString and the time as attributes.
        if (fileName != "")
        {
            root.SetAttribute(StringDecryptor.DecryptStringWithKey266("TmFtZQ=="), fileName);
        }
        else
        {
            root.SetAttribute(StringDecryptor.DecryptStringWithKey266("TmFtZQ=="), typeString);
        }
        root.SetAttribute(StringDecryptor.DecryptStringWithKey266("E3lwZQ=="), NodeID);
        root.SetAttribute(StringDecryptor.DecryptStringWithKey266("E3lwZVN0cg=="), typeString);
        root.SetAttribute(StringDecryptor.DecryptStringWithKey266("FHByaXRlU3Ry"), spriteString);
        root.SetAttribute(StringDecryptor.DecryptStringWithKey266("A2F0ZQ=="), fileTime);

        xmlDocument.AppendChild(root);
        // One child per input, in array order. LoadSavedState applies children back by position,
        // so that order is the file format.
        foreach (var item in inputs)
        {
            XmlElement element = xmlDocument.CreateElement(StringDecryptor.DecryptStringWithKey266("RGF0YQ=="));
            root.AppendChild(item.SaveToXml(element));
        }
        // XmlDocument.Save overwrites any file already at that path.
        xmlDocument.Save(path);
        new ToastMessage(StringDecryptor.DecryptStringWithKey266("5L+d5a2Y5oiQ5Yqf"), false);
    }
    /// <summary>
    /// 更改计算  存档加载
    /// </summary>
    /// <param name="fileName"></param>
    public void LoadSavedState(string fileName)
    {
        // An empty name means no save to restore, so defaults are used and the visibility handlers
        // are not called.
        if (fileName == "")
        {
            SetDefaults();
            return;
        }
        XmlDocument xmlDocument = new XmlDocument();
        // A null XmlResolver stops the document from fetching external entities or DTDs while
        // loading.
        xmlDocument.XmlResolver = null;
        // fileName already carries the NodeID and time part written by SaveFile, so only the
        // folder prefix is added here.
        string path = Application.persistentDataPath + StringDecryptor.DecryptStringWithKey217("bU8=") + fileName;
        xmlDocument.Load(path);
        XmlNodeList xmlNodeList = xmlDocument.SelectSingleNode(StringDecryptor.DecryptStringWithKey217("wWF2ZUZpbGU=")).ChildNodes;
        // Child j is applied to inputs[j]. A file with more children than inputs throws, and one
        // with fewer leaves the remaining widgets as they were.
        for (int i = xmlNodeList.Count, j = 0; j < i; j++)
        {
            inputs[j].ApplyXmlValue(xmlNodeList[j]);
        }
        // Each handler is called directly because the listeners are not yet attached when Start
        // calls this method. Without these calls, loaded selections would show the wrong fields.
        OnReinforcementModeChanged(inputs[1].selectedIndex);
        OnColumnTypeChanged(inputs[6].selectedIndex);
        OnConcreteGradeChanged(inputs[20].selectedIndex);
        OnTensionSteelGradeChanged(inputs[23].selectedIndex);
        OnCompressionSteelGradeChanged(inputs[26].selectedIndex);

        new ToastMessage(StringDecryptor.DecryptStringWithKey217("6K6h566X5Zue5pi+5oiQ5Yqf"), false);
    }

    public void ClearState()
    {
    }

    /// <summary>
    /// These explicit interface members forward to the public methods above.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveFile(n); }
    void ClickRelay.OnBackButtonClicked() { OnPrimaryClick(); }
    void RefreshComponent.OnSceneBuilt() { ClearState(); }
    void RefreshComponent.OnCalculateClicked() { Calculate(); }
    void SpriteButton.OnToggleViewClicked() { SwitchView(); }

    /// <summary>
    /// Only a registered user in the result view can copy. The detail text is read from the same
    /// named objects SwitchView uses. In input view an error toast is shown instead.
    /// </summary>
    private void CopyResult()
    {
        #region Advance
        if (IsRegistered())
        {
            if (mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.DecryptStringWithKey195("XzE=")).transform.Find(StringDecryptor.DecryptStringWithKey195("Z09mPTEyMw==")).GetComponent<Text>().text;
                new ToastMessage(StringDecryptor.DecryptStringWithKey195("6K6h566X6K+m5oOF5be05Yiw5aSN5Yi25Yiw5oiR55qE56uv5biD244="), false);
                return;
            }
            else
            {
                new ToastMessage(StringDecryptor.DecryptStringWithKey195("5rKh5pyJ6K6h566X6K+m5oOF5L+h5oGvLCDmrKLov47kvb/nlKjpq5jnuqforqHnrpc="), true);//没有计算详情
            }
            return;
        }
        else
        {
            // An unregistered senior account gets a dialog whose primary action opens the terms
            // panel. Any other account gets the purchase container refresh, as in SwitchView.
            if (AppSettings.isSeniorAccount)
            {
                Dialog bdd = new Dialog(true);
                bdd.SetTitleAndLabels(StringDecryptor.DecryptStringWithKey195("5oKo5Yqv6IO95bey6KKr5Lya5Lyb5pel54Sh5LqkLOaCqOimgei/m+ihjOaVsOaNruWkh+S7veWQl++8nw=="), StringDecryptor.DecryptStringWithKey195("562J5b6F5ZCO5bqU5beh5aeU5YWs5biD"));
                bdd.EnableTitleAutoFit();
                bdd.AddPrimaryListener(() =>
                {
                    MainManager.mainManager.ShowTermsPanel();
                });
            }
            else
            {
                GameObject customizer = GameObject.Find(StringDecryptor.DecryptStringWithKey195("XzY2OQ=="));
                MusicManager musicManager = customizer.GetComponent<MusicManager>();

                musicManager.RefreshPurchaseContainerAlt();
                return;
            }
        }
        #endregion
    }

    /// <summary>
    /// Builds a six-character string from single characters of the device identifier, the fourth
    /// character of a stored string, and the first and last digits of a stored integer. It compares
    /// that with characters 2 to 7 of the registration code, then asks RegistrationValidator to
    /// verify.
    /// </summary>
    private bool IsRegistered()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.DecryptStringWithKey276("ok8pZTtHIV8hFydBRRI=")))
            {
                string WX = AppSettings.registrationCode;

                string WC6 = "" + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
                                + ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey276("ok8pZTtHIV8hFydBRRI="), "")[3]
                                + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
                                + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey276("cyhdeGxTGXU+XHhLRSB5VytXfV8l")).ToString().Substring(0, 1)
                                + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey276("cyhdeGxTGXU+XHhLRSB5VytXfV8l")).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey276("cyhdeGxTGXU+XHhLRSB5VytXfV8l")).ToString().Length - 1, 1)
                                + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (WX.Substring(2, 6) == WC6)
                {
                    if (RegistrationValidator.Verify(StringDecryptor.DecryptStringWithKey276("cyhdeGxTGXU+XHhLRSB5VytXfV8l"), WX, ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey276("ok8pZTtHIV8hFydBRRI="), "")))
                        return true;
                }
            }
        }
        catch (System.Exception)
        { }
        // Reached when the key is missing, the comparison or check fails, or any step throws. For
        // example, a code shorter than eight characters or a stored string shorter than four
        // characters makes the indexing throw, and the catch turns that into false.
        return false;
    }
}
