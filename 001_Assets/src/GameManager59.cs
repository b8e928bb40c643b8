/*
 * Drives one calculation screen. Start builds the input items and the settings popup from a
 * resource path, then fills the items from a saved XML file or from CalculationInput14 defaults.
 * It also wires the three grade dropdowns so that the custom material fields appear only for the
 * custom entry. solve reads the items into a CalculationInput14, runs its calculation and animates
 * the short result into the header text, while globalTest2 swaps between the input area and a full
 * result view. Savedata and getdata write and read the items in array order as XML under
 * persistentDataPath/Data, so each item's index is the only link between a file and the screen.
 * The full result view and copying are gated by IsShouldBeAdvanced, which checks the stored
 * registration; without it the purchase container opens instead.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;
using UnityEngine.SceneManagement;
using ImageAdapt;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using System.Xml;
using Algorithm;
using InterfaceClass;
using Umeng;
using TMPro;
using CodeStage.AntiCheat.Storage;

public class GameManager59 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    /// <summary>
    /// The input controls built by SceneBuilder in Start. Every method addresses them by fixed
    /// index: 12 feeds ConcreteOptions, 15 and 18 feed the two steel options, and 13–14, 16–17 and
    /// 19 hold the matching custom values.
    /// </summary>
    UiItem[] items;
    InterfaceClass.PopContainerItem[] popItems;
    /// <summary>
    /// Header Text that receives the animated short result from solve.
    /// </summary>
    Text result;
    /// <summary>
    /// Set in Start and then used as the node id passed to MainScene, as the suffix of the resource
    /// path and as the prefix of saved file names.
    /// </summary>
    string scriptName;
    string codePage;
    string currentName;
    ViewMode m_mode;
    /// <summary>
    /// The last calculation input. solve assigns it before its validity return, so globalTest2 can
    /// read resultOutput even when some fields failed to parse.
    /// </summary>
    Algorithm.BasicClass bc;
    List<GameObject> z_Item;
    public List<GameObject> selectedItems
    {
        get
        {
            return z_Item;
        }
        set
        {
            z_Item = value;
        }
    }
    public void getdata(System.String xmlStr)
    {
        // An empty name means there is no saved file to open, so the items are filled from a fresh
        // CalculationInput14 instead.
        if (xmlStr == "")
        {
            setDefaultValueItems();
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver keeps XmlDocument from fetching external entities or DTDs while loading.
        xmlDoc.XmlResolver = null;
        string xmlPath = Application.persistentDataPath + "/Data" + "/" + xmlStr;
        xmlDoc.Load(xmlPath);
        // Child nodes are applied to items by position. The file must therefore hold no more nodes
        // than items has entries, in the order Savedata wrote them. A file without a MyNodes root
        // makes SelectSingleNode return null, and this line throws.
        XmlNodeList list = xmlDoc.SelectSingleNode("MyNodes").ChildNodes;
        int nodeCounts = list.Count;
        for (int i = 0; i < nodeCounts; i++)
        {
            items[i].ApplyXmlValue(list[i]);
        }
        // Start calls this before the index listeners are attached, so the custom fields'
        // visibility is synced by hand here. For example, a saved concrete index of 14 reveals
        // items 13 and 14.
        OnConcreteGradeChanged(items[12].selectedIndex);
        OnTensionSteelGradeChanged(items[15].selectedIndex);
        OnCompressionSteelGradeChanged(items[18].selectedIndex);
        new ToastMessage("データを読み込みました。", false);
    }
    public void ClearData()
    {
    }
    /// <summary>
    /// Explicit interface entry points, each forwarding to a public method of this class; the
    /// scene-built hook goes to the empty ClearData.
    /// </summary>
    void RefreshComponent.OnSceneBuilt() { ClearData(); }
    void RefreshComponent.OnCalculateClicked() { solve(); }
    void ClickRelay.OnBackButtonClicked() { operatebutton(); }
    void SpriteButton.OnToggleViewClicked() { globalTest2(); }
    void FileSaveTarget.SaveFileAs(string n) { Savedata(n); }
    public ViewMode mode
    {
        get
        {
            return m_mode;
        }
        set
        {
            m_mode = value;
        }
    }
    public void operatebutton()
    {

        // In input mode the back button leaves for MainScene, passing scriptName through the
        // static MainManager.nodeID. In the result view it switches back to input through
        // globalTest2 instead.
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = scriptName;
            SceneManager.LoadScene("MainScene");
            return;
        }
        globalTest2();

    }

    public void Savedata(string existName)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // ToFileTime gives the current time as file-time ticks. The value is used both in the file
        // name and in a root attribute, so saves made at different moments get different files.
        string fileName = DateTime.Now.ToFileTime().ToString();
        string xmlPath = Application.persistentDataPath + "/Data" + "/" + scriptName + StringDecryptor.DecryptStringWithKey23("uw==") + fileName + ".xml";
        XmlElement root = xmlDoc.CreateElement("MyNodes");
        // A non-empty existName overrides currentName for this attribute. Note that the codePage
        // attribute stores currentName, while the attribute after it stores codePage.
        if (existName != "")
        {
            root.SetAttribute(StringDecryptor.DecryptStringWithKey23("02lsZU5hbWU="), existName);
        }
        else
        {
            root.SetAttribute(StringDecryptor.DecryptStringWithKey23("02lsZU5hbWU="), currentName);
        }
        root.SetAttribute("scriptName", scriptName);
        root.SetAttribute("codePage", currentName);
        root.SetAttribute(StringDecryptor.DecryptStringWithKey23("xnByaXRlU3Ry"), codePage);
        root.SetAttribute(StringDecryptor.DecryptStringWithKey23("0WF0ZQ=="), fileName);
        xmlDoc.AppendChild(root);
        // Each item writes itself into its own Item element, in array order, which is the order
        // getdata later reapplies by index.
        foreach (UiItem item in items)
        {
            XmlElement element = xmlDoc.CreateElement("Item");
            root.AppendChild(item.SaveToXml(element));
        }
        // Creates the Data folder when it is absent so that Save can write the file; an existing
        // folder is left as it is.
        System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Data");
        xmlDoc.Save(xmlPath);
        new ToastMessage("データを保存しました。", false);
    }
    public string spriteStr
    {
        get
        {
            return codePage;
        }
        set
        {
            codePage = value;
        }
    }
    public string typeStr
    {
        get
        {
            return currentName;
        }
        set
        {
            currentName = value;
        }
    }
    bool IsShouldBeAdvanced()
    {
        try
        {
            // Without a stored Registration key, the method falls through to false.
            if (ObscuredPrefs.HasKey("Registration"))
            {
                string str = AppSettings.registrationCode;
                // Characters from the device identifier, the stored Registration string and the
                // stored RegistDate number, taken in a fixed order, form a six-character value.
                string str2 = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("Registration", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("RegistDate", 0).ToString().Substring(0, 1)
                    + ObscuredPrefs.GetInt("RegistDate", 0).ToString().Substring(ObscuredPrefs.GetInt("RegistDate", 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                // Two conditions must both hold: that value must equal characters 2 to 7 of
                // registrationCode, and RegistrationValidator.Verify must pass. Any exception,
                // e.g. a string too short for Substring or for the index [3], is caught and yields
                // false.
                bool isEquals = str.Substring(2, 6) == str2;
                if (isEquals && RegistrationValidator.Verify("REGISTRATION_KEY_PLACEHOLDER", str, ObscuredPrefs.GetString("Registration", "")) == true)
                {
                    return true;
                }
                return false;
            }

        }
        catch (Exception)
        {

        }
        return false;
    }
    public void setDefaultValueItems()
    {
        // Defaults come from a fresh CalculationInput14, so the screen and the calculation start
        // from the same values. The grade indices 3, 2 and 2 set below are not the custom indices
        // 14 and 4, so the custom fields Start hid stay hidden.
        Algorithm.CalculationInput14 cs = new Algorithm.CalculationInput14();
        items[2].value = (cs.b).ToString();
        items[3].value = (cs.h).ToString();
        items[6].value = (cs.a_s).ToString();
        items[7].value = (cs.a_sPrime).ToString();
        items[8].value = (cs.As).ToString();
        items[9].value = (cs.AsPrime).ToString();

        items[12].selectedIndex = 3;
        items[12].value = StringDecryptor.DecryptStringWithKey270Second("LzMw");
        items[13].value = (cs.fc).ToString();
        items[14].value = (cs.ft).ToString();
        items[15].selectedIndex = 2;
        items[15].value = "";
        items[16].value = (cs.fy1).ToString();
        items[17].value = (cs.Es1).ToString();
        items[18].selectedIndex = 2;
        items[18].value = "";
        items[19].value = (cs.fy2).ToString();
    }
    void Start()
    {
        Umeng.Analytics.bpToolBoxLog(StringDecryptor.DecryptStringWithKey183("gjk="));
        scriptName = StringDecryptor.DecryptStringWithKey183("gjk=");
        Transform canvas = GameObject.Find("Canvas").transform;
        result = canvas.Find("フレーム/central/ヘッダー/計算結果").GetComponent<Text>();
        // Both the items and, later, popItems are loaded from the same resource path built from
        // scriptName.
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey183("721scy8=") + scriptName, this);
        items[3].SetTitleText("h");
        items[8].SetTitleText("");
        items[9].SetTitleText("");
        // The custom-value fields start hidden; getdata and the grade listeners show them again
        // when a custom index is chosen.
        items[13].SetActive(false); items[14].SetActive(false); items[16].SetActive(false);
        items[17].SetActive(false); items[19].SetActive(false);
        // StatusText names the save file to open; an empty value means defaults are used.
        this.getdata(AppSettings.StatusText);
        items[12].AddIndexChangedListener(OnConcreteGradeChanged);
        items[15].AddIndexChangedListener(OnTensionSteelGradeChanged);
        items[18].AddIndexChangedListener(OnCompressionSteelGradeChanged);
        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey183("721scy8=") + scriptName);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(setisShowUnit);
        popItems[1].setElement(AppSettings.Decimal + "");
        popItems[1].addListener(setDecimal);
        // A factor of exactly 1 is shown as a fixed string from StringDecryptor rather than as its
        // number.
        if (AppSettings.SafetyFactor == 1f)
        {
            popItems[2].setElement(StringDecryptor.DecryptStringWithKey183("hi4w"));
        }
        else
        {
            popItems[2].setElement(AppSettings.SafetyFactor + "");
        }
        popItems[2].addListener(setSafetyFactor);
        // popItems 3 and 4 take plain actions, while 0 to 2 carry the settings values.
        popItems[3].addListener(ShowNavigationDialog);
        popItems[4].addListener(CopyResulttoClipboard);

    }

    public void solve()
    {
        string temp = "";
        bool isValidData = true;
        bc = GetDataFromInputArea(out isValidData);
        // Invalid input shows an error toast, yet the calculation still runs on the partly parsed
        // data so bc stays current; only the header update is skipped.
        if (!isValidData)
        {
            new ToastMessage("入力データが正しくありません。", true);
        }
        bc.calculation();
        if (!isValidData) return;
        temp = Helpers.JoinWithSeparator(bc.simpleResultOutput());
        result.text = "";
        // Clears the text, then animates the result in over one second with DOTween.
        result.DOText((temp).ToString(), 1f);
    }
    void setisShowUnit(bool isShow)
    {
        AppSettings.isShowUnit = isShow;
        // Changes the global setting and every item's unit label, so all fields switch at once.
        foreach (UiItem item in items)
        {
            item.SetUnitLabelVisible(isShow);
        }
        new ToastMessage("単位の表示を変更しました。", false);
    }
    void setDecimal(string value)
    {
        int exactlyValue = 0;
        // Text that is not an integer is ignored, with no toast and no reset. The accepted range
        // is 0 to 10 inclusive; for example, 11 triggers the error toast and the popup is set back
        // to the stored value.
        if (int.TryParse(value, out exactlyValue))
        {
            if (exactlyValue < 0 || exactlyValue > 10)
            {
                new ToastMessage("小数点以下の桁は0から10の間で入力してください。", true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }
            else
            {
                AppSettings.Decimal = exactlyValue;
                new ToastMessage("あなたが選んで小数点以下の桁は" + exactlyValue + "です。", false);
            }
        }
    }
    void setSafetyFactor(string value)
    {
        float exactlyValue = 0f;
        // Only positive values are stored. Entries such as 0 or -2.5 show the error and restore
        // the popup, while unparsable text is ignored.
        if (float.TryParse(value, out exactlyValue))
        {
            if (exactlyValue <= 0f)
            {
                new ToastMessage("安全率は0より大きい値を入力してください。", true);
                popItems[2].setElement(AppSettings.SafetyFactor + "");
            }
            else
            {
                AppSettings.SafetyFactor = exactlyValue;
                new ToastMessage("安全率を変更しました。", false);
            }
        }
    }
    void OnConcreteGradeChanged(int i)
    {
        // Index 14 of the concrete list shows custom fields 13 and 14. GetDataFromInputArea reads
        // those fields only when item 12's text is 自定义.
        if (i == 14)
        {
            items[13].SetActive(true);
            items[14].SetActive(true);
        }
        else
        {
            items[13].SetActive(false);
            items[14].SetActive(false);
        }
    }
    void OnTensionSteelGradeChanged(int i)
    {
        // Index 4 shows the tension steel's custom fields 16 and 17; any other index hides them.
        if (i == 4)
        {
            items[16].SetActive(true);
            items[17].SetActive(true);
        }
        else
        {
            items[16].SetActive(false);
            items[17].SetActive(false);
        }
    }
    void OnCompressionSteelGradeChanged(int i)
    {
        // Index 4 shows only item 19, because only fy is read for compression steel.
        if (i == 4)
        {
            items[19].SetActive(true);
        }
        else
        {
            items[19].SetActive(false);
        }
    }
    void ShowNavigationDialog()
    {
        Dialog dialogBox = new Dialog(StringDecryptor.DecryptStringWithKey385("yKGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);

        // Only the secondary button acts. It fills the static GameManagerHelper fields, which
        // outlive the scene load, then opens GameScene.
        dialogBox.AddSecondaryListener(delegate
        {
            GameManagerHelper.ScriptName = "GPKDJ";
            GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey428("SzExNQ==");
            GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey428("SzIz");
            SceneManager.LoadScene("GameScene");
        });

    }
    void CopyResulttoClipboard()
    {
        // Registered users can copy only in the full result view; the text comes from the result
        // child of Canvas.
        if (IsShouldBeAdvanced())
        {
            if (mode == ViewMode.BigResultOutput)
            {

                GUIUtility.systemCopyBuffer = GameObject.Find("Canvas").transform.Find("result").GetComponent<Text>().text;
                new ToastMessage("結果をコピーしました。", false);
                return;
            }
            new ToastMessage("結果画面でコピーしてください。", true);
            return;
        }
        // Unregistered users with isSeniorAccount get a dialog whose primary button opens the
        // terms panel; all other unregistered users get the purchase container.
        if (AppSettings.isSeniorAccount)
        {
            Dialog dialogBox = new Dialog(true);
            dialogBox.SetTitleAndLabels("登録が必要です", "メインへ戻る");
            dialogBox.EnableTitleAutoFit();
            dialogBox.AddPrimaryListener(delegate
            {
                MainManager.mainManager.ShowTermsPanel();
            });
            return;
        }
        GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();

    }
    Algorithm.BasicClass GetDataFromInputArea(out bool isValidData)
    {
        //check all data is valid or not valid
        isValidData = true;
        // Every field is parsed even after an earlier failure, so one bad field does not stop the
        // rest from being read. A failed TryParse leaves 0 in its field and clears isValidData.
        Algorithm.CalculationInput14 data = new Algorithm.CalculationInput14();
        if (!double.TryParse(items[2].value, out data.b))
        {
            isValidData = false;
        }
        if (!double.TryParse(items[3].value, out data.h))
        {
            isValidData = false;
        }
        if (!double.TryParse(items[6].value, out data.a_s))
        {
            isValidData = false;
        }
        if (!double.TryParse(items[7].value, out data.a_sPrime))
        {
            isValidData = false;
        }
        if (!double.TryParse(items[8].value, out data.As))
        {
            isValidData = false;
        }
        if (!double.TryParse(items[9].value, out data.AsPrime))
        {
            isValidData = false;
        }

        // The options object is built from the selected index. Only when the item's text is 自定义
        // are fc and ft replaced with the custom values, after which Recalculate runs on them.
        data.ConcreteOptions = new SecondaryOptions(items[12].selectedIndex);
        if (items[12].value == "自定义")
        {
            if (!double.TryParse(items[13].value, out data.ConcreteOptions.fc))
            {
                isValidData = false;
            }
            if (!double.TryParse(items[14].value, out data.ConcreteOptions.ft))
            {
                isValidData = false;
            }
            data.ConcreteOptions.Recalculate();
        }

        // The tension steel custom fields replace both fy and Es of the index-built options.
        data.TensionSteelOptions = new ExtraOptions(items[15].selectedIndex);
        if (items[15].value == "自定义")
        {
            if (!double.TryParse(items[16].value, out data.TensionSteelOptions.fy))
            {
                isValidData = false;
            }
            if (!double.TryParse(items[17].value, out data.TensionSteelOptions.Es))
            {
                isValidData = false;
            }
        }

        // Compression steel reads only a custom fy; its Es stays as ExtraOptions set it.
        data.CompressionSteelOptions = new ExtraOptions(items[18].selectedIndex);
        if (items[18].value == "自定义")
        {
            if (!double.TryParse(items[19].value, out data.CompressionSteelOptions.fy))
            {
                isValidData = false;
            }
        }

        return data;
    }

    public void globalTest2()
    {
        // The full result view requires a valid registration; otherwise the purchase container
        // opens and mode stays unchanged.
        if (!IsShouldBeAdvanced())
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }
        Transform canvas = GameObject.Find("Canvas").transform;
        Text bigResult = canvas.Find("フレーム/central/結果表示").GetComponent<Text>();
        GameObject inputArea = canvas.Find("フレーム/central/入力エリア").gameObject;
        GameObject resultArea = canvas.Find("フレーム/central/結果エリア").gameObject;
        Image modeIcon = canvas.Find("フレーム/central/ヘッダー/コピー/計算").GetComponent<Image>();

        // Switching to results hides the input, shows the result area and sets the icon to the
        // input sprite. It then solves before filling bigResult from bc.resultOutput.
        if (mode == ViewMode.InputData)
        {
            mode = ViewMode.BigResultOutput;
            inputArea.SetActive(false);
            resultArea.SetActive(true);
            bigResult.gameObject.SetActive(true);
            modeIcon.sprite = Helpers.LoadSpriteFromResources("Sprites/input");
            solve();
            bigResult.text = Helpers.JoinWithSeparator(bc.resultOutput());
            return;
        }
        // Switching back to input reverses the visibility, puts the result sprite on the icon and
        // solves again to refresh the header text.
        mode = ViewMode.InputData;
        inputArea.SetActive(true);
        resultArea.SetActive(false);
        bigResult.gameObject.SetActive(false);
        modeIcon.sprite = Helpers.LoadSpriteFromResources("Sprites/result");
        solve();
    }


}
