/*
 * Drives one calculation page of a Unity app. Start builds the input widgets from a scene asset
 * keyed by nodeID, hides the optional material fields, restores values through LoadState and wires
 * the dropdown and settings-popup callbacks. Calculate reads the widgets into an
 * Algorithm.InputValues6 through ReadInputs, runs its calculation and animates the joined short
 * result into resultText. OnResultButtonClicked, gated by IsLicensed, switches between the input
 * view and a full-result view. SaveState and LoadState write and read widget values as XML under
 * Application.persistentDataPath, matched to items by position, so the fixed item indices used
 * across the class must match the built scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using System.Xml;
using System;
using fs = StringDecryptor;

public class GameManager42 : MonoBehaviour, InterfaceClass.ISaveable2, InterfaceClass.ISaveable, InterfaceClass.IResettable, InterfaceClass.IModeSwitchable, InterfaceClass.IClickable, InterfaceClass.IPersistable

{

    /// <summary>
    /// Positional slots used throughout the class: 2 M, 5 b, 6 h, 7 a_s, 10 concrete grade, 11–13
    /// fc/ft/Ec, 14 steel grade, 15–16 fy/Es, as ResetData and ReadInputs map them.
    /// </summary>
    private InterfaceClass.UiItem[] items;
    /// <summary>
    /// Popup slots as wired in Start: 0 unit visibility, 1 decimal places, 2 safety factor, 3
    /// navigation dialog, 4 copy result.
    /// </summary>
    private InterfaceClass.PopContainerItem[] popItems;
    private Text resultText;
    /// <summary>
    /// Page identifier, reused in both asset keys, the save file path, the saved XML attribute and
    /// MainManager.nodeID before leaving the scene.
    /// </summary>
    private string nodeID;
    /// <summary>
    /// Set by each Calculate call; OnResultButtonClicked reads its full output right after calling
    /// Calculate, so it is null before the first calculation.
    /// </summary>
    private Algorithm.BasicClass basicClass;

    // Use this for initialization
    void Start()
    {

        Umeng.Analytics.bgu(fs.byn("cjI="));

        nodeID = fs.byn("cjI=");
        // The named object must exist in the scene, otherwise go is null and reading its transform
        // throws.
        GameObject go = GameObject.Find(fs.byn(""));
        Transform t = go.transform;
        resultText = (t.Find(fs.byn(""))).GetComponent<Text>();
        // This instance is passed in as the owner of the built widgets; the returned array order
        // defines the slots listed on the items field.
        items = InterfaceClass.SceneBuilder.BuildSceneFromAsset(fs.byn("Hm1scy8=") + nodeID, this);
        items[2].ResetState();
        items[2].SetTitleText(fs.byn(""));
        items[7].SetTitleText(fs.byn(""));
        // The custom material fields start hidden and are shown only by the grade handlers.
        items[11].SetActive(false);
        items[12].SetActive(false);
        items[13].SetActive(false);
        items[15].SetActive(false);
        items[16].SetActive(false);
        // An empty status text resets to defaults; otherwise a saved file is loaded. The index
        // listeners are attached only after this call, so LoadState calls the grade handlers
        // itself to sync field visibility.
        LoadState(AppSettings.StatusText);
        items[10].AddIndexChangedListener(OnConcreteGradeChanged);
        items[14].AddIndexChangedListener(OnSteelGradeChanged);


        popItems = InterfaceClass.PopContainerBuilder.LoadItems(fs.byn("Hm1scy8=") + nodeID);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(ShowUnitChangeCallBack);
        popItems[1].setElement("" + AppSettings.Decimal);
        popItems[1].addListener(DecimalChangeCallBack);
        // A safety factor of exactly 1 is shown with a fixed label text rather than the plain
        // number.
        if (AppSettings.SafetyFactor == 1)
        {
            popItems[2].setElement(fs.byn("dy4w"));
        }
        else
        {
            popItems[2].setElement("" + AppSettings.SafetyFactor);
        }
        popItems[2].addListener(SafetyFactorChangeCallBack);
        popItems[3].addListener(ShowNavigationDialog);
        popItems[4].addListener(CopyResult);
    }


    /// <summary>
    /// Storage for the PascalCase properties below, which read and write these same
    /// auto-properties.
    /// </summary>
    public string typeStr { set; get; }

    public string spriteStr { set; get; }

    public InterfaceClass.ViewMode mode { set; get; }

    public List<GameObject> selectedItems { set; get; }

    public string TypeStr
    {
        get { return typeStr; }
        set { typeStr = value; }
    }

    public string SpriteStr
    {
        get { return spriteStr; }
        set { spriteStr = value; }
    }

    public InterfaceClass.ViewMode Mode
    {
        get { return mode; }
        set { mode = value; }
    }

    public List<GameObject> SelectedItems
    {
        get { return selectedItems; }
        set { selectedItems = value; }
    }

    //点击运算按钮
    public void Calculate()
    {
        string s = "";

        bool flag = true;
        basicClass = ReadInputs(out flag);
        if (!flag)
        {
            // On a parse failure an error toast shows, yet calculation() still runs on the input
            // with failed fields left at 0 by TryParse; only the result text update is skipped.
            new InterfaceClass.ToastMessage(fs.byp(""), true);
        }
        basicClass.calculation();
        if (!flag) return;
        s = InterfaceClass.Helpers.JoinWithSeparator(basicClass.simpleResultOutput());
        resultText.text = "";
        // Clearing first makes DOText type the result in from empty over 1 second with rich text
        // enabled.
        resultText.DOText(("" + s), 1, true);

    }

    public void OnStartClicked()
    {
        // In input mode this leaves for another scene, handing nodeID over through MainManager; in
        // result mode it acts as the view toggle and returns to inputs.
        if (mode == InterfaceClass.ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            UnityEngine.SceneManagement.SceneManager.LoadScene(fs.byo(""));
        }
        else
        {
            OnResultButtonClicked();
        }
    }

    public void OnStartTapped()
    {
        OnStartClicked();
    }

    public void OnResultButtonClicked()
    {
        // Without a license the purchase container is refreshed and mode stays as it was.
        if (!IsLicensed())
        {
            GameObject.Find(fs.byr("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform panel = GameObject.Find(fs.byr("")).transform;
        Text resultLabel = panel.Find(fs.byr("")).GetComponent<Text>();
        GameObject inputPanel = panel.Find(fs.byr("")).gameObject;
        GameObject resultPanel = panel.Find(fs.byr("")).gameObject;
        Image buttonImage = panel.Find(fs.byr("")).GetComponent<Image>();
        // Calculate must run before resultOutput is read, because it is what assigns basicClass.
        if (mode == InterfaceClass.ViewMode.InputData)
        {
            mode = InterfaceClass.ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            resultPanel.SetActive(true);
            resultLabel.gameObject.SetActive(true);
            buttonImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(fs.byr(""));
            Calculate();
            resultLabel.text = InterfaceClass.Helpers.JoinWithSeparator(basicClass.resultOutput());
        }
        else
        {
            mode = InterfaceClass.ViewMode.InputData;
            inputPanel.SetActive(true);
            resultPanel.SetActive(false);
            resultLabel.gameObject.SetActive(false);
            buttonImage.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(fs.byr(""));
            // Returning to the input view recalculates so the short result reflects the current
            // inputs.
            Calculate();
        }
    }

    public void ToggleResultView()
    {
        OnResultButtonClicked();
    }


    /// <summary>
    /// Fills the fields from a fresh InputValues6's defaults and selects grade indices 3 and 2;
    /// neither is an index that shows the custom fields, so no grade handler is needed here.
    /// </summary>
    private void ResetData()
    {
        Algorithm.InputValues6 defaults = new Algorithm.InputValues6();
        items[2].value = defaults.M + "";
        items[5].value = defaults.b + "";
        items[6].value = defaults.h + "";
        items[7].value = defaults.a_s + "";
        items[10].selectedIndex = 3;
        items[10].value = fs.bza("ajMw");
        items[11].value = defaults.fc + "";
        items[12].value = defaults.ft + "";
        items[13].value = defaults.Ec + "";
        items[14].selectedIndex = 2;
        items[14].value = fs.bza("");
        items[15].value = defaults.fy + "";
        items[16].value = defaults.Es + "";

    }
    private void ShowNavigationDialog()
    {

        InterfaceClass.Dialog dialog = new InterfaceClass.Dialog(fs.byv("RKGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        // The static GameManagerHelper fields are set before loading the next scene so that scene
        // can read them once loaded.
        dialog.AddSecondaryListener(() =>
        {
            GameManagerHelper.ScriptName = fs.bym("");
            GameManagerHelper.CurrentName = fs.bym("FDExMw==");
            GameManagerHelper.codePage = fs.bym("FDE1");
            UnityEngine.SceneManagement.SceneManager.LoadScene(fs.bym(""));
        });

    }
    //保存当前页面的到xml文件中
    public void SaveState(string fileName)
    {

        //实例XML对象
        XmlDocument xmlDoc = new XmlDocument();
        // ToFileTime gives a long tick count, so each save gets its own file name, and the same
        // value is stored as an attribute.
        string time = System.DateTime.Now.ToFileTime() + "";
        string path = Application.persistentDataPath + fs.byx("") + nodeID + fs.byx("aQ==") + time + fs.byx("");
        //创建根节点元素    
        XmlElement nodes = xmlDoc.CreateElement(fs.byx("FGF2ZUZpbGU="));
        // An empty fileName falls back to typeStr for the name attribute.
        if (fileName != "")
        {
            nodes.SetAttribute(fs.byx(""), fileName);
        }
        else
        {
            nodes.SetAttribute(fs.byx(""), typeStr);
        }
        nodes.SetAttribute(fs.byx("E3lwZQ=="), nodeID);
        nodes.SetAttribute(fs.byx("E3lwZVN0cg=="), typeStr);
        nodes.SetAttribute(fs.byx("FHByaXRlU3Ry"), spriteStr);
        nodes.SetAttribute(fs.byx("A2F0ZQ=="), time);
        //添加根节点元素   
        xmlDoc.AppendChild(nodes);

        // One child element per widget in array order; LoadState maps children back by this same
        // position.
        foreach (InterfaceClass.UiItem item in items)
        {
            XmlElement node = xmlDoc.CreateElement(fs.byx(""));
            nodes.AppendChild(item.SaveToXml(node));
        }

        xmlDoc.Save(path);

        new InterfaceClass.ToastMessage(fs.byx(""), false);
    }

    public void SaveStateAs(string fileName)
    {
        SaveState(fileName);
    }

    //导入XML文件
    public void LoadState(string path)
    {
        if (path == "")
        {
            ResetData();
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Disabling the resolver stops external DTDs and entities from being fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            string url = Application.persistentDataPath + fs.byz("") + path;

            xmlDoc.Load(url);

            // The root element must exist, or SelectSingleNode yields null and ChildNodes throws;
            // child i is applied to items[i], so the file may hold no more children than there are
            // items.
            XmlNodeList xmlNodeList = xmlDoc.SelectSingleNode(fs.byz("8GF2ZUZpbGU=")).ChildNodes;
            int xmlNodeListCount = xmlNodeList.Count;
            for (int i = 0; i < xmlNodeListCount; i++)
            {
                items[i].ApplyXmlValue(xmlNodeList[i]);
            }
            // Called explicitly so custom-field visibility matches the loaded grade indices.
            OnConcreteGradeChanged(items[10].selectedIndex);
            OnSteelGradeChanged(items[14].selectedIndex);
            new InterfaceClass.ToastMessage(fs.byz(""), false);
        }
    }

    public void LoadStateFrom(string path)
    {
        LoadState(path);
    }

    public void Recalculate()
    {
        Calculate();
    }

    public void Idle()
    {
    }
    /// <summary>
    /// Explicit interface members forward to the public methods; OnSceneBuilt does nothing through
    /// Idle.
    /// </summary>
    void InterfaceClass.RefreshComponent.OnSceneBuilt() { Idle(); }
    void InterfaceClass.RefreshComponent.OnCalculateClicked() { Recalculate(); }
    void InterfaceClass.ClickRelay.OnBackButtonClicked() { OnStartClicked(); }
    void InterfaceClass.SpriteButton.OnToggleViewClicked() { ToggleResultView(); }
    void InterfaceClass.FileSaveTarget.SaveFileAs(string n) { SaveState(n); }

    public void OnDisableHandler()
    {
    }

    private void ShowUnitChangeCallBack(bool isShowUnit)
    {
        // Stored globally in AppSettings and applied to every widget's unit label.
        AppSettings.isShowUnit = isShowUnit;
        foreach (InterfaceClass.UiItem item in items)
        {
            item.SetUnitLabelVisible(isShowUnit);
        }
        new InterfaceClass.ToastMessage(fs.bys(""), false);
    }

    private void DecimalChangeCallBack(string text)
    {
        int value = 0;
        // Non-numeric text is ignored with no toast or revert; a number outside 0–10, such as
        // "12", gets an error toast and the popup reverts to the stored value.
        if (int.TryParse(text, out value))
        {
            if (value >= 0 && value <= 10)
            {
                AppSettings.Decimal = value;
                new InterfaceClass.ToastMessage(fs.byt("") + value + fs.byt(""), false);
                return;
            }
            new InterfaceClass.ToastMessage(fs.byt(""), true);
            popItems[1].setElement("" + AppSettings.Decimal);
        }
    }

    private void SafetyFactorChangeCallBack(string text)
    {
        float value = 0f;
        // Only positive values are accepted: "0" or "-1.5" get an error toast and a revert, while
        // non-numeric text is ignored.
        if (float.TryParse(text, out value))
        {
            if (value > 0f)
            {
                AppSettings.SafetyFactor = value;
                new InterfaceClass.ToastMessage(fs.byu(""), false);
                return;
            }
            new InterfaceClass.ToastMessage(fs.byu(""), true);
            popItems[2].setElement("" + AppSettings.SafetyFactor);
        }
    }

    /// <summary>
    /// Requires a stored key, then compares characters 2–7 of the registration code with six
    /// characters built from the device identifier and stored values, and finally asks
    /// RegistrationValidator.Verify. Any exception, such as a too-short string, is swallowed and
    /// yields false.
    /// </summary>
    private bool IsLicensed()
    {
        try
        {
            if (ObscuredPrefs.HasKey(fs.byy("")))
            {
                string s = AppSettings.registrationCode;
                var gg = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                var ww = ObscuredPrefs.GetString(fs.byy(""), "")[3].ToString();
                var lb = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                var sw = ObscuredPrefs.GetInt(fs.byy(""), 0).ToString().Substring(0, 1);
                var ls = ObscuredPrefs.GetInt(fs.byy(""), 0).ToString().Substring(ObscuredPrefs.GetInt(fs.byy(""), 0).ToString().Length - 1, 1);
                var g = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);

                // Substring(2, 6) needs a code of at least 8 characters; a shorter one throws into
                // the catch and returns false.
                if ((s.Substring(2, 6) == gg + ww + lb + sw + ls + g) && ImageAdapt.RegistrationValidator.Verify(fs.byy(""), s, ObscuredPrefs.GetString(fs.byy(""), "")))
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
    /// Only index 14 shows the fc, ft and Ec fields; every other index hides them.
    /// </summary>
    private void OnConcreteGradeChanged(int index)
    {
        if (index == 14)
        {
            items[11].SetActive(true);
            items[12].SetActive(true);
            items[13].SetActive(true);
        }
        else
        {
            items[11].SetActive(false);
            items[12].SetActive(false);
            items[13].SetActive(false);
        }
    }


    /// <summary>
    /// Only index 4 shows the fy and Es fields.
    /// </summary>
    private void OnSteelGradeChanged(int index)
    {
        if (index == 4)
        {
            items[15].SetActive(true);
            items[16].SetActive(true);
        }
        else
        {
            items[15].SetActive(false);
            items[16].SetActive(false);
        }
    }

    /// <summary>
    /// Parses every field even after a failure, clearing flag on each failed parse and leaving that
    /// value at 0. The returned InputValues6 is used as a BasicClass.
    /// </summary>
    private Algorithm.BasicClass ReadInputs(out bool flag)
    {
        flag = true;
        Algorithm.InputValues6 input = new Algorithm.InputValues6();

        if (!double.TryParse(items[2].value, out input.M))
        {
            flag = false;
        }
        if (!double.TryParse(items[5].value, out input.b))
        {
            flag = false;
        }
        if (!double.TryParse(items[6].value, out input.h))
        {
            flag = false;
        }
        if (!double.TryParse(items[7].value, out input.a_s))
        {
            flag = false;
        }
        input.ConcreteOptions = new Algorithm.SecondaryOptions(items[10].selectedIndex);
        // The custom concrete values are parsed, and bpe() run on them, only when the dropdown
        // value equals the fs.byq string; otherwise the options come from the selected index
        // alone.
        if (items[10].value == fs.byq(""))
        {
            if (!double.TryParse(items[11].value, out input.ConcreteOptions.fc))
            {
                flag = false;
            }
            if (!double.TryParse(items[12].value, out input.ConcreteOptions.ft))
            {
                flag = false;
            }
            if (!double.TryParse(items[13].value, out input.ConcreteOptions.Ec))
            {
                flag = false;
            }
            input.ConcreteOptions.bpe();
        }
        // Steel follows the same rule: fy and Es are parsed only when the dropdown value matches,
        // otherwise ExtraOptions uses just the index.
        input.SteelOptions = new Algorithm.ExtraOptions(items[14].selectedIndex);
        if (items[14].value == fs.byq(""))
        {
            if (!double.TryParse(items[15].value, out input.SteelOptions.fy))
            {
                flag = false;
            }
            if (!double.TryParse(items[16].value, out input.SteelOptions.Es))
            {
                flag = false;
            }
        }
        return input;
    }




    /// <summary>
    /// A licensed user in the full-result view gets the result label text copied to the system
    /// clipboard; other views get an error toast. Unlicensed senior accounts see a dialog leading
    /// to the terms panel, and other users get the purchase container.
    /// </summary>
    private void CopyResult()
    {
        if (IsLicensed())
        {
            if (mode == InterfaceClass.ViewMode.BigResultOutput)
            {
                UnityEngine.GUIUtility.systemCopyBuffer = UnityEngine.GameObject.Find(fs.byw("")).transform.Find(fs.byw("")).GetComponent<UnityEngine.UI.Text>().text;
                new InterfaceClass.ToastMessage(fs.byw(""), false);
            }
            else
            {
                new InterfaceClass.ToastMessage(fs.byw(""), true);
            }
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {

                InterfaceClass.Dialog bd = new InterfaceClass.Dialog(true);
                bd.SetTitleAndLabels(fs.byw(""), fs.byw(""));
                bd.EnableTitleAutoFit();
                bd.AddPrimaryListener(() =>
                {
                    MainManager.mainManager.ShowTermsPanel();
                });
            }
            else
            {
                UnityEngine.GameObject.Find(fs.byw("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }

    }
}
