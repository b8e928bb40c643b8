/*
 * Drives one calculation screen: it builds input rows from a scene asset, fills them from a saved
 * XML file or from CalculationInput9 defaults, parses them into a CalculationInput9 on demand, and
 * shows the computed result. Start must run first, because every other method indexes the items
 * array it fills; items[2..4] are numeric inputs, items[7] is the series selector and items[8] is
 * the custom value that is editable only for one series. ToggleView switches between the input
 * panel and a full result panel behind the CheckPurview gate. SaveState and RestoreFromSaveFile
 * match XML child nodes to items by position, so the item order must stay the same between save
 * and load.
 */
using System;
using System.Collections.Generic;
using Algorithm;
using InterfaceClass;
using ImageAdapt;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Xml;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;

public class GameManager61 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    #region ---------------------数据表全变量

    /// <summary>
    /// Built by SceneBuilder in Start; methods reach rows by fixed index, so the asset's row order
    /// sets the meaning of each index.
    /// </summary>
    UiItem[] items;
    PopContainerItem[] popContainerItems;

    Text viewText;//结果
    string nodeID;//传动装置类型
    string typeString;
    string spriteString;
    ViewMode viewMode;
    BasicClass basicClass;
    List<GameObject> selectea;

    #endregion

    // Use this for initialization
    void Start()
    {
        Umeng.Analytics.StartLevel(StringDecryptor.DecryptStringWithKey87("PDE="));

        nodeID = StringDecryptor.DecryptStringWithKey87("PDE=");

        Transform canvasTran = GameObject.Find("Canvas").transform;
        viewText = canvasTran.Find("SavePopPrefab/Text").GetComponent<Text>();

        // The same decoded prefix plus nodeID selects both the input rows here and the settings
        // popup items below, so the two stay paired.
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey87("Um1scy8=") + nodeID, this);

        //初始化电机数选择的item为不可编辑
        items[8].SetActive(false);

        // Restore runs before the series listener is attached, and it calls OnConcreteGradeChanged
        // itself so items[8] matches the restored index.
        RestoreFromSaveFile(AppSettings.StatusText);

        //初始化系列选择的回调
        items[7].AddIndexChangedListener(new UnityAction<int>(OnConcreteGradeChanged));

        // Popup slots are fixed: 0 toggles unit labels, 1 sets decimal places, 2 sets the safety
        // factor and 3 copies the result.
        popContainerItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey87("Um1scy8=") + nodeID);

        //初始化功耗单位默认值
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addListener(new UnityAction<bool>(OnShowUnitChanged));
        popContainerItems[1].setElement(AppSettings.Decimal + "");
        popContainerItems[1].addListener(new UnityAction<string>(OnDecimalChanged));
        // A safety factor of exactly 1 is shown as a fixed decoded string; any other value is
        // shown with its ToString form.
        if (AppSettings.SafetyFactor == 1f)
        {
            popContainerItems[2].setElement(StringDecryptor.DecryptStringWithKey87("Oy4w"));
        }
        else
        {
            popContainerItems[2].setElement(AppSettings.SafetyFactor.ToString());
        }

        popContainerItems[2].addListener(new UnityAction<string>(ChangeSafeFactor));
        popContainerItems[3].addListener(new UnityAction(OnCopyData));
    }

    /// <summary>
    /// In input mode this leaves for MainScene and hands nodeID to MainManager; in result mode it
    /// only returns to the input view.
    /// </summary>
    public void OnNodeButtonClicked()
    {
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene("MainScene");
        }
        else {
            ToggleView();
        }

    }

    public void OnNextButtonClicked()
    {
        OnNodeButtonClicked();
    }

    /// <summary>
    /// An empty name means no file was chosen, so defaults are applied and no XML is read.
    /// </summary>
    public void RestoreFromSaveFile(string values) {
        if (values == "")
        {
            SetDefaultData();
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        // With a null resolver, XmlDocument does not fetch external resources that the file refers
        // to.
        xmlDoc.XmlResolver = null;
        string path = Application.persistentDataPath + "/" + values;
        xmlDoc.Load(path);
        XmlNodeList list = xmlDoc.SelectSingleNode(StringDecryptor.DecryptStringWithKey281("8mF2ZUZpbGU=")).ChildNodes;//所有自节点
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {

            // The child at position i fills items[i], so a file with more children than items
            // would index past the array.
            items[i].ApplyXmlValue(list[i]);

        }

        OnConcreteGradeChanged(items[7].selectedIndex);
        new ToastMessage("打开成功！", false);
    }

    public void LoadSavedData(string values)
    {
        RestoreFromSaveFile(values);
    }

    /// <summary>
    /// Default values come from a fresh CalculationInput9, so changing its initial fields changes
    /// what a new screen shows.
    /// </summary>
    void SetDefaultData()
    {
        CalculationInput9 basicNode = new CalculationInput9();

        items[2].value = basicNode.Fl.ToString();
        items[3].value = basicNode.Al.ToString();
        items[4].value = basicNode.Ab.ToString();

        // Index 3 is not 14, so the custom value row stays hidden by default.
        items[7].selectedIndex = 3;


        items[7].value = StringDecryptor.DecryptStringWithKey286("pjMw");


        items[8].value = basicNode.fc.ToString();
    }

    /// <summary>
    /// A parse failure shows an error toast, and the method then returns before the result text is
    /// replaced.
    /// </summary>
    public void RecalculateResult()
    {
        string showStr = "";

        bool isSuccess = true;
        basicClass = ReadInputs(out isSuccess);//校验数据是否符合条件

        if (!isSuccess)
        {
            new ToastMessage("输入数据格式错误", true);
        }

        // calculation() runs before the success check, so a partly parsed input is still computed;
        // fields that failed to parse keep the value TryParse set.
        basicClass.calculation();
        if (!isSuccess) return;
        showStr = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());

        viewText.text = "";
        // The text is cleared first so DOText animates the new result in from empty over one
        // second.
        viewText.DOText(showStr.ToString(), 1);
    }

    public void RecalculateAndDisplay()
    {
        RecalculateResult();
    }

    /// <summary>
    /// 切换系列调用的回调
    /// </summary>
    /// <param name="selectIndes"></param>
    void OnConcreteGradeChanged(int selectIndes)
    {
        // Only series index 14 enables the custom value row; ReadInputs reads that row only when
        // the selected value is "自定义".
        if (selectIndes == 14)
        {
            items[8].SetActive(true);
        }
        else {
            items[8].SetActive(false);
        }
    }

    /// <summary>
    /// 设置多少位小数显示
    /// </summary>
    /// <param name="val"></param>
    void OnDecimalChanged(string val)
    {
        // Text that is not an integer is ignored and shows no toast; for example "12" parses but
        // fails the 0..10 check, so the field is reset to the current setting.
        int unit = 0;
        if (int.TryParse(val, out unit))
        {
            if (unit >= 0 && unit <= 10)
            {
                AppSettings.Decimal = unit;
                new ToastMessage("保留" + unit + "位小数显示成功！", false);
            }
            else
            {
                new ToastMessage("请输入0~10之间的整数", true);
                popContainerItems[1].setElement("" + AppSettings.Decimal);
            }
        }
    }


    /// <summary>
    /// 设置安全系数
    /// </summary>
    /// <param name="val"></param>
    void ChangeSafeFactor(string val)
    {
        float unit = 0f;
        // Text that is not a number is ignored; "0" or "-1" parse but fail the > 0 check, and the
        // field is reset to the current factor.
        if (float.TryParse(val, out unit))
        {
            if (unit > 0)
            {
                AppSettings.SafetyFactor = unit;
                new ToastMessage("安全系数设置成功！", false);
            }
            else
            {
                new ToastMessage("请输入大于0的数字", true);
                popContainerItems[2].setElement("" + AppSettings.SafetyFactor);
            }
        }


    }


    /// <summary>
    /// 设置显示单位
    /// </summary>
    /// <param name="bol"></param>
    void OnShowUnitChanged(bool bol)
    {
        AppSettings.isShowUnit = bol;

        // Every row is updated, so the unit labels follow the toggle on all inputs at once.
        foreach (var item in items)
        {
            item.SetUnitLabelVisible(bol);
        }

        new ToastMessage("单位设置成功！", false);
    }

    /// <summary>
    /// Returns true only when a stored key exists, a six-character string built from device ID
    /// characters and stored values matches characters 2..7 of the registration code, and
    /// RegistrationValidator agrees; any exception, such as a short string in Substring, gives
    /// false.
    /// </summary>
    bool CheckPurview()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.DecryptStringWithKey288("")))
            {
                string registrationCode = AppSettings.registrationCode;
                string deviceId = SystemInfo.deviceUniqueIdentifier;
                string monthText = ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey288("Im9udGg="), 0).ToString();

                // Pieces in order: device ID char 8 (lower case), stored string char 3, device ID
                // char 3 (upper case), the first digit of one stored int, the last digit of
                // another, and device ID char 0 (lower case).
                string expected = string.Concat(new string[] {
                    deviceId.ToLower().Substring(8, 1),
                    ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey288(""), "")[3].ToString(),
                    deviceId.ToUpper().Substring(3, 1),
                    ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey288("PGVjb25k"), 0).ToString().Substring(0, 1),
                    monthText.Substring(monthText.Length - 1, 1),
                    deviceId.ToLower().Substring(0, 1)
                });

                if (registrationCode.Substring(2, 6) == expected
                    && RegistrationValidator.Verify(StringDecryptor.DecryptStringWithKey288(""), registrationCode, ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey288(""), "")))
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

    #region ---------------------接口方法

    /// <summary>
    /// 校验并计算输入的数据
    /// </summary>
    /// <param name="qx"></param>
    /// <returns></returns>
    BasicClass ReadInputs(out bool qx)
    {
        // Parsing continues after a failure, so every bad field is tried, and the returned object
        // is never null.
        qx = true;//校验是否成功

        CalculationInput9 comBasic = new CalculationInput9();

        //判断输入数据是否合法
        if (!Double.TryParse(items[2].value, out comBasic.Fl))
        {
            qx = false;
        }

        if (!Double.TryParse(items[3].value, out comBasic.Al))
        {
            qx = false;
        }

        if (!Double.TryParse(items[4].value, out comBasic.Ab))
        {
            qx = false;
        }

        // A SecondaryOptions is built from the series index before the custom value is checked, so
        // the index alone sets the preset choice.
        comBasic.ConcreteOptions = new SecondaryOptions(items[7].selectedIndex);

        if (items[7].value == "自定义")
        {
            if (!Double.TryParse(items[8].value, out comBasic.ConcreteOptions.CustomFc61))
            {
                qx = false;
            }
            // Called even when the custom value failed to parse; CustomFc61 then holds the value
            // TryParse set.
            comBasic.ConcreteOptions.ApplyCustomFc61();
        }

        return comBasic;
    }

    #endregion


    /// <summary>
    /// Each call writes a new file whose name is nodeID, a decoded separator and the current
    /// Windows file time, so saves never overwrite one another.
    /// </summary>
    public void SaveState(string fileName){
        XmlDocument xmlDoc = new XmlDocument();


        //默认文件名

        string Date = System.DateTime.Now.ToFileTime().ToString();

        string path = Application.persistentDataPath + "/" + nodeID + StringDecryptor.DecryptStringWithKey281("jw==") + Date + ".xml";

        XmlElement rootNode = xmlDoc.CreateElement(StringDecryptor.DecryptStringWithKey281("8mF2ZUZpbGU="));

        //设置文件名
        if (fileName != "")
        {
            rootNode.SetAttribute(StringDecryptor.DecryptStringWithKey281("52lsZU5hbWU="), fileName);
        }
        else
        {
            // An empty fileName falls back to typeString as the display name.
            rootNode.SetAttribute(StringDecryptor.DecryptStringWithKey281("52lsZU5hbWU="), typeString);
        }

        rootNode.SetAttribute(StringDecryptor.DecryptStringWithKey281("9XlwZQ=="), nodeID);

        rootNode.SetAttribute(StringDecryptor.DecryptStringWithKey281("9XlwZVN0cg=="), typeString);

        rootNode.SetAttribute(StringDecryptor.DecryptStringWithKey281("8nByaXRlU3Ry"), spriteString);

        //当前时间
        rootNode.SetAttribute(StringDecryptor.DecryptStringWithKey281("5WF0ZQ=="), Date);

        xmlDoc.AppendChild(rootNode);

        // Items are written in array order as "Item" elements, which is the order
        // RestoreFromSaveFile reads them back by index.
        foreach (UiItem item in items)
        {

            XmlElement nodeTemp = xmlDoc.CreateElement("Item");

            rootNode.AppendChild(item.SaveToXml(nodeTemp));
        }

        xmlDoc.Save(path);

        new ToastMessage("存储成功！", false);

    }

    public void SaveStateWithName(string fileName)
    {
        SaveState(fileName);
    }

    public void ClearState()
    {
    }

    public void ResetData()
    {
    }

    #region 结果界面相关

    /// <summary>
    /// Mode and the Get/SetMode methods read and write the same viewMode field; ToggleView and
    /// OnCopyData read it to choose their branch.
    /// </summary>
    public ViewMode Mode
    {
        get { return viewMode; }
        set { viewMode = value; }
    }

    public List<GameObject> selectedItems
    {
        get { return selectea; }
        set { selectea = value; }
    }

    public string typeStr
    {
        get { return typeString; }
        set { typeString = value; }
    }

    public string spriteStr
    {
        get { return spriteString; }
        set { spriteString = value; }
    }

    public ViewMode GetMode()
    {
        return viewMode;
    }

    public void SetMode(ViewMode values)
    {
        viewMode = values;
    }

    public List<GameObject> GetSelectedItems()
    {
        return selectea;
    }

    public void SetSelectedItems(List<GameObject> values)
    {
        selectea = values;
    }

    public string GetTypeName()
    {
        return typeString;
    }

    public void SetTypeName(string values)
    {
        typeString = values;
    }

    public string GetSpriteName()
    {
        return spriteString;
    }

    public void SetSpriteName(string values)
    {
        spriteString = values;
    }

    /// <summary>
    /// With permission, copying works only while the full result panel is shown; without
    /// permission, the account flag decides between a notice dialog and the purchase panel.
    /// </summary>
    void OnCopyData()
    {
        if (CheckPurview())
        {
            if (Mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find("Canvas").transform.Find("ResultOutputPanle/Text").GetComponent<Text>().text;
                new ToastMessage("复制成功！", false);
            }
            else {
                new ToastMessage("请生成结果后再复制", true);
            }
            return;
        }

        if (AppSettings.isSeniorAccount)
        {
            Dialog saveFile = new Dialog(true);
            saveFile.SetTitleAndLabels("权限提醒", "你还没有开通高级账号功能，请开通高级账号后再尝试该功能");
            saveFile.EnableTitleAutoFit();
            saveFile.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            return;
        }

        // Reached only when CheckPurview fails and isSeniorAccount is false.
        GameObject.Find("Canvas/MainManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
    }

    /// <summary>
    /// Without permission this opens the purchase panel and leaves the mode unchanged.
    /// </summary>
    public void ToggleView()
    {
        if (!CheckPurview())
        {
            GameObject.Find("Canvas/MainManager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }

        Transform canvasTran = GameObject.Find("Canvas").transform;
        Text tempText = canvasTran.Find("ResultOutputPanle/Text").GetComponent<Text>();
        GameObject homePanel = canvasTran.Find("HomePanel").gameObject;
        GameObject resultPanel = canvasTran.Find("ResultOutputPanle").gameObject;
        Image titleImage = canvasTran.Find("Title").GetComponent<Image>();

        // InputData switches to BigResultOutput, and any other mode switches back to InputData;
        // both directions recalculate so the small result text stays current.
        if (Mode == ViewMode.InputData)
        {
            Mode = ViewMode.BigResultOutput;

            //隐藏输入界面，显示结果输出界面
            homePanel.SetActive(false);
            resultPanel.SetActive(true);
            tempText.gameObject.SetActive(true);

            titleImage.sprite = Helpers.LoadSpriteFromResources("Image/2");

            //输出数据
            RecalculateResult();

            // This relies on the RecalculateResult call just above having set basicClass, even if
            // the inputs failed to parse.
            tempText.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
        }
        else {
            Mode = ViewMode.InputData;

            //隐藏结果界面，显示输入界面
            homePanel.SetActive(true);
            resultPanel.SetActive(false);
            tempText.gameObject.SetActive(false);

            titleImage.sprite = Helpers.LoadSpriteFromResources("Image/1");

            RecalculateResult();
        }
    }

    public void ToggleResultView()
    {
        ToggleView();
    }

    /// <summary>
    /// These explicit interface members only forward to the public methods above.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveState(n); }
    void ClickRelay.OnBackButtonClicked() { OnNodeButtonClicked(); }
    void RefreshComponent.OnSceneBuilt() { ClearState(); }
    void RefreshComponent.OnCalculateClicked() { RecalculateResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    #endregion
}
