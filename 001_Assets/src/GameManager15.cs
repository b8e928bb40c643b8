/*
 * Drives a single calculation screen in Unity. Start builds the input controls from a scene asset
 * named after nodeName, fills them from the shared XML node, and wires two settings pop-up
 * controls to handlers. CalculatePrice and UpdatePrice read the selected indices of the items
 * array, take a value from a fixed table, adjust it, and animate the result text into coverText.
 * SaveNode and SaveFile write the current node as a one-element XML file under the persistent data
 * path, and GoToScene or LoadMainScene hand nodeName to MainManager before switching scenes. Start
 * must run before anything else here, because items, coverText and nodeName are set only there.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using InterfaceClass;
using UnityEngine.Events;

public class GameManager15 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, ISaveable3
{

    /// <summary>
    /// Input controls returned by SceneBuilder in Start; the code reads indices 0 to 4, so the
    /// built scene must provide at least five entries.
    /// </summary>
    private UiItem[] items;
    /// <summary>
    /// Settings controls: index 0 carries the unit-visibility flag and index 1 the decimal-places
    /// text.
    /// </summary>
    private PopContainerItem[] popItems;
    /// <summary>
    /// Result label found under the main content object; the price methods write to it and ResetAll
    /// fades it out.
    /// </summary>
    private Text coverText;
    /// <summary>
    /// Set in Start and used for the scene asset path, the save file name and the type attribute,
    /// and handed to MainManager on leaving.
    /// </summary>
    private string nodeName;
    private string typeString;
    private string spriteString;

    /// <summary>
    /// Takes the base value from a table keyed by items[0] (rows 0 to 4), where items[1] at index 0
    /// picks the lower column. It then adds 5 when items[4] is at index 0 to 2, raises the result
    /// to 1.4 times the base when items[3] is at index 3, and finally lifts it to the minimum
    /// parsed from items[2]. For example, row 2 with the first option gives 25, plus 5 is 30, and
    /// with items[3] at 3 it becomes 35; a minimum of 40 would then raise it to 40.
    /// </summary>
    public void CalculatePrice()
    {
        string item = "";
        // Rows 5 and 6 skip the calculation and show a fixed message; any index above 6 falls
        // through the switch and leaves the base at 0.
        if (items[0].selectedIndex == 5 || items[0].selectedIndex == 6)
        {
            item = StringDecryptor.buu("步骤");
        }
        else
        {
            double value = 0;
            double value2 = 0;
            bool firstOption = items[1].selectedIndex == 0;
            switch (items[0].selectedIndex)
            {
                case 0:
                    value2 = firstOption ? 15 : 20;
                    break;
                case 1:
                    value2 = firstOption ? 20 : 25;
                    break;
                case 2:
                    value2 = firstOption ? 25 : 35;
                    break;
                case 3:
                    value2 = firstOption ? 30 : 40;
                    break;
                case 4:
                    value2 = firstOption ? 40 : 50;
                    break;
            }
            value = value2;
            item = value2.ToString();
            // A missing or non-numeric minimum leaves minimumCover at 0, so the final correction
            // does not apply to non-negative values.
            double.TryParse(items[2].value, out double minimumCover);
            if (items[4].selectedIndex <= 2)
            {
                item += StringDecryptor.buu("TjU=");
                value += 5;
            }
            // The 1.4 floor is checked after the +5 step and only replaces the value when it is
            // higher; for row 0 with the first option, 15 + 5 = 20 is below 21 and becomes 21.
            if (items[3].selectedIndex == 3 && value < 1.4 * value2)
            {
                item += StringDecryptor.buu("特级难度：");
                value = 1.4 * value2;
            }
            item = item + StringDecryptor.buu("bz0=") + Algorithm.MathHelpers.FormatDecimalPlaces(value, false) + StringDecryptor.buu("CG0=");
            // With items[3] at index 3 outside row 0, the whole text built so far is replaced, but
            // value keeps the raised number and can still be corrected below.
            if (items[3].selectedIndex == 3 && items[0].selectedIndex != 0)
            {
                item = StringDecryptor.buu("特级难度设置无意义");
            }
            // The minimum correction appends to whichever text is current, including the
            // replacement message.
            if (value < minimumCover)
            {
                value = minimumCover;
                item += StringDecryptor.buu("限制修正");
                item = item + StringDecryptor.buu("b+KItGM9ZD0=") + Algorithm.MathHelpers.FormatDecimalPlaces(value, false) + StringDecryptor.buu("CG0=");
            }
        }
        // Clearing first makes DOText type the result in from empty over one second, instead of
        // morphing from the previous result.
        coverText.text = "";
        coverText.DOText(item, 1.0f);
    }
    /// <summary>
    /// Returns on an empty message; any other message shows the same fixed toast, whatever the
    /// message says.
    /// </summary>
    public void ShowWarning(string message)
    {
        if (message == "")
        {
            return;
        }
        new ToastMessage(StringDecryptor.buy("未知错误"), false);
    }
    /// <summary>
    /// Backed by a static on GameManagerHelper, so the node set before this scene loads is what
    /// Start passes to LoadFromNode.
    /// </summary>
    System.Xml.XmlNode node
    {
        get => GameManagerHelper.node;
        set => GameManagerHelper.node = value;
    }

    public void ShowInfo(string message)
    {
        if (message == "")
        {
            return;
        }
        new ToastMessage(StringDecryptor.buy("未知错误"), false);
    }

    /// <summary>
    /// Builds the path from the persistent data folder, nodeName and the current file-time ticks,
    /// so each save creates a new file. The same ticks are stored in an attribute, which ties the
    /// record to its file name. An empty fileName falls back to items[0].value. The toast appears
    /// only after Save returns, so a failed write throws before the confirmation.
    /// </summary>
    public void SaveNode(string fileName)
    {
        XmlDocument xmlDoc = new System.Xml.XmlDocument();
        string text2 = System.DateTime.Now.ToFileTime().ToString();
        string url = Application.persistentDataPath + StringDecryptor.bux("/") + nodeName + StringDecryptor.bux("kA==") + text2 + StringDecryptor.bux(".xml");
        System.Xml.XmlElement xmlElement = xmlDoc.CreateElement(StringDecryptor.bux("7WF2ZUZpbGU="));
        if (fileName != "")
        {
            xmlElement.SetAttribute(StringDecryptor.bux("+GlsZU5hbWU="), fileName);
        }
        else
        {
            xmlElement.SetAttribute(StringDecryptor.bux("+GlsZU5hbWU="), items[0].value);
        }
        xmlElement.SetAttribute(StringDecryptor.bux("6nlwZQ=="), nodeName);
        xmlElement.SetAttribute(StringDecryptor.bux("6nlwZVN0cg=="), typeString);
        xmlElement.SetAttribute(StringDecryptor.bux("7XByaXRlU3Ry"), spriteString);
        xmlElement.SetAttribute(StringDecryptor.bux("+mF0ZQ=="), text2);
        xmlElement.SetAttribute(StringDecryptor.bux("8G9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xmlDoc.AppendChild(xmlElement);
        xmlDoc.Save(url);
        new ToastMessage(StringDecryptor.bux("保存成功"), false);
    }

    /// <summary>
    /// The order matters: coverText must be found before any result is written, and items must be
    /// built before LoadFromNode writes items[0] and items[2]. The node must already hold an
    /// element carrying the attribute LoadFromNode reads, or that call throws.
    /// </summary>
    void Start()
    {
        Umeng.Analytics.bgu(StringDecryptor.bus("WTU="));
        nodeName = StringDecryptor.bus("WTU=");
        Transform transform = GameObject.Find(StringDecryptor.bus("主内容")).transform;
        coverText = transform.Find(StringDecryptor.bus("得点显示区")).GetComponent<Text>();
        this.ShowWarning(AppSettings.StatusText);
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.bus("MG1scy8=") + nodeName, this);
        LoadFromNode(node);
        popItems = PopContainerBuilder.LoadItems(StringDecryptor.bus("MG1scy8=") + nodeName);
        // Each settings control is seeded from AppSettings before its listener is attached.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(new UnityEngine.Events.UnityAction<bool>(OnShowUnitChanged));
        popItems[1].setElement(AppSettings.Decimal + "");
        popItems[1].addListener(new UnityAction<string>(OnDecimalChanged));
    }

    /// <summary>
    /// MainManager.nodeID is set before LoadScene so that the static value outlives this object
    /// when the scene changes.
    /// </summary>
    public void GoToScene()
    {
        MainManager.nodeID = nodeName;
        SceneManager.LoadScene(StringDecryptor.but("Step-01"));
    }

    /// <summary>
    /// Refreshes every item's label, then fades the result text through a LabelCtrl that must sit
    /// on the same GameObject as coverText, otherwise the call fails.
    /// </summary>
    public void ResetAll()
    {
        foreach (UiItem boxDropdownDe in items)
        {
            boxDropdownDe.RefreshLabel();
        }
        coverText.GetComponent<LabelCtrl>().FadeOutThenResetLabel();
    }

    /// <summary>
    /// Follows the same steps as CalculatePrice, so a change to the table or to the adjustments has
    /// to be made in both to keep their results equal.
    /// </summary>
    public void UpdatePrice()
    {
        string item = "";
        if (items[0].selectedIndex == 5 || items[0].selectedIndex == 6)
        {
            item = StringDecryptor.buu("步骤");
        }
        else
        {
            double value = 0;
            double value2 = 0;
            bool firstOption = items[1].selectedIndex == 0;
            switch (items[0].selectedIndex)
            {
                case 0:
                    value2 = firstOption ? 15 : 20;
                    break;
                case 1:
                    value2 = firstOption ? 20 : 25;
                    break;
                case 2:
                    value2 = firstOption ? 25 : 35;
                    break;
                case 3:
                    value2 = firstOption ? 30 : 40;
                    break;
                case 4:
                    value2 = firstOption ? 40 : 50;
                    break;
            }
            value = value2;
            item = value2.ToString();
            double.TryParse(items[2].value, out double minimumCover);
            if (items[4].selectedIndex <= 2)
            {
                item += StringDecryptor.buu("TjU=");
                value += 5;
            }
            if (items[3].selectedIndex == 3 && value < 1.4 * value2)
            {
                item += StringDecryptor.buu("特级难度：");
                value = 1.4 * value2;
            }
            item = item + StringDecryptor.buu("bz0=") + Algorithm.MathHelpers.FormatDecimalPlaces(value, false) + StringDecryptor.buu("CG0=");
            if (items[3].selectedIndex == 3 && items[0].selectedIndex != 0)
            {
                item = StringDecryptor.buu("特级难度设置无意义");
            }
            if (value < minimumCover)
            {
                value = minimumCover;
                item += StringDecryptor.buu("限制修正");
                item = item + StringDecryptor.buu("b+KItGM9ZD0=") + Algorithm.MathHelpers.FormatDecimalPlaces(value, false) + StringDecryptor.buu("CG0=");
            }
        }
        coverText.text = "";
        coverText.DOText(item, 1.0f);
    }

    /// <summary>
    /// Stores the flag in AppSettings, then applies it to every item and confirms with a toast.
    /// </summary>
    void OnShowUnitChanged(bool a)
    {
        AppSettings.isShowUnit = a;
        foreach (UiItem boxDropdownDe in items)
        {
            boxDropdownDe.SetUnitLabelVisible(a);
        }
        new ToastMessage(StringDecryptor.buv("切换成功"), false);
    }

    public string spriteStr
    {
        get => spriteString;
        set => spriteString = value;
    }

    public string typeStr
    {
        get => typeString;
        set => typeString = value;
    }

    /// <summary>
    /// Writes the same record as SaveNode, with the same fallback to items[0].value when the name
    /// is empty.
    /// </summary>
    public void SaveFile(string fileName)
    {
        XmlDocument xmlDoc = new System.Xml.XmlDocument();
        string text2 = System.DateTime.Now.ToFileTime().ToString();
        string url = Application.persistentDataPath + StringDecryptor.bux("/") + nodeName + StringDecryptor.bux("kA==") + text2 + StringDecryptor.bux(".xml");
        System.Xml.XmlElement xmlElement = xmlDoc.CreateElement(StringDecryptor.bux("7WF2ZUZpbGU="));
        if (fileName != "")
        {
            xmlElement.SetAttribute(StringDecryptor.bux("+GlsZU5hbWU="), fileName);
        }
        else
        {
            xmlElement.SetAttribute(StringDecryptor.bux("+GlsZU5hbWU="), items[0].value);
        }
        xmlElement.SetAttribute(StringDecryptor.bux("6nlwZQ=="), nodeName);
        xmlElement.SetAttribute(StringDecryptor.bux("6nlwZVN0cg=="), typeString);
        xmlElement.SetAttribute(StringDecryptor.bux("7XByaXRlU3Ry"), spriteString);
        xmlElement.SetAttribute(StringDecryptor.bux("+mF0ZQ=="), text2);
        xmlElement.SetAttribute(StringDecryptor.bux("8G9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xmlDoc.AppendChild(xmlElement);
        xmlDoc.Save(url);
        new ToastMessage(StringDecryptor.bux("保存成功"), false);
    }

    /// <summary>
    /// Interface callbacks forward to the public methods: a built scene clears state, calculate
    /// runs CalculatePrice, back loads the step scene, toggle calls OnClose, and save-as calls
    /// SaveNode.
    /// </summary>
    void RefreshComponent.OnSceneBuilt() { ClearState(); }
    void RefreshComponent.OnCalculateClicked() { CalculatePrice(); }
    void ClickRelay.OnBackButtonClicked() { GoToScene(); }
    void SpriteButton.OnToggleViewClicked() { OnClose(); }
    void FileSaveTarget.SaveFileAs(string fileName) { SaveNode(fileName); }

    public void ClearState()
    {

    }

    public void LoadMainScene()
    {
        MainManager.nodeID = nodeName;
        SceneManager.LoadScene(StringDecryptor.but("Step-01"));
    }

    /// <summary>
    /// Accepts only integers from 0 to 10. For example, "12" is rejected with a toast and the field
    /// is reset to the current AppSettings.Decimal, while text that is not an integer is ignored
    /// and the field is not reset.
    /// </summary>
    void OnDecimalChanged(string a)
    {
        int value = 0;
        if (int.TryParse(a, out value))
        {
            if (value >= 0 && value <= 10)
            {
                AppSettings.Decimal = value;
                new ToastMessage(StringDecryptor.buw("小数点再调整"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.buw("请输入0-10的整数"), true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    public string GetSpriteStr() => spriteString;

    public void SetSpriteStr(string value)
    {
        spriteString = value;
    }

    /// <summary>
    /// Runs the same sequence as ResetAll.
    /// </summary>
    public void ClearItems()
    {
        foreach (UiItem boxDropdownDe in items)
        {
            boxDropdownDe.RefreshLabel();
        }
        coverText.GetComponent<LabelCtrl>().FadeOutThenResetLabel();
    }

    /// <summary>
    /// Reads one attribute of the node and compares it with five StringDecryptor.buz results. On a
    /// match it selects the matching index 0 to 4 on items[0] and sets that item's value to the
    /// same result; a value that matches none leaves items[0] as built. items[2].value is set in
    /// every case.
    /// </summary>
    void LoadFromNode(XmlNode a)
    {
        string value = a.Attributes[StringDecryptor.buz("vG52")].Value;
        if (value == StringDecryptor.buz("HbiA"))
        {
            items[0].selectedIndex = 0;
            items[0].value = StringDecryptor.buz("HbiA");
        }
        else if (value == StringDecryptor.buz("HbqMYQ=="))
        {
            items[0].selectedIndex = 1;
            items[0].value = StringDecryptor.buz("HbqMYQ==");
        }
        else if (value == StringDecryptor.buz(""))
        {
            items[0].selectedIndex = 2;
            items[0].value = StringDecryptor.buz("");
        }
        else if (value == StringDecryptor.buz("HbiJYQ=="))
        {
            items[0].selectedIndex = 3;
            items[0].value = StringDecryptor.buz("HbiJYQ==");
        }
        else if (value == StringDecryptor.buz("HbiJYg=="))
        {
            items[0].selectedIndex = 4;
            items[0].value = StringDecryptor.buz("HbiJYg==");
        }
        items[2].value = StringDecryptor.buz("yzA=");
    }

    public void SetTypeStr(string value)
    {
        typeString = value;
    }

    public string GetTypeStr() => typeString;

    public void OnClose()
    {

    }
}
