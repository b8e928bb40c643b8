/*
 * Drives one calculator screen: Start builds the input rows and popup settings, loads a saved XML
 * state or the defaults, and wires change listeners. The rows live in one array that every method
 * reads by position, so the XML save and load order, ReadInputs and the visibility handlers all
 * depend on the same row layout. ReadInputs parses the rows into a calculation input, which is
 * computed and written to the result text. The mode flag switches between input and big-result
 * layouts, and that switch, copying and navigation are gated by a registration check.
 */
using Algorithm;
using ImageAdapt;
using System;
using System.Collections.Generic;
using System.Xml;
using Umeng;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using InterfaceClass;


public class GameManager65 : MonoBehaviour, InterfaceClass.ISaveable2, InterfaceClass.ISaveable, InterfaceClass.IResettable, InterfaceClass.IModeSwitchable, InterfaceClass.IClickable, InterfaceClass.IPersistable
{
    /// <summary>
    /// Rows by position as this class uses them: 2, 3, 6, 7 and 13 are numeric inputs; 8 selects
    /// the method and 9 to 12 hold its alternative inputs; 16 and 19 are grade selectors; 17, 18
    /// and 20 hold their custom values.
    /// </summary>
    InterfaceClass.UiItem[] items;

    /// <summary>
    /// Popup settings by position: 0 is the unit toggle, 1 the decimals, 2 the safety factor, 3
    /// navigation and 4 copy, as wired at the end of Start.
    /// </summary>
    InterfaceClass.PopContainerItem[] popItems;

    /// <summary>
    /// Found under a scene object in Start, so it is null until Start has run.
    /// </summary>
    Text resultText;

    /// <summary>
    /// Set once in Start to a fixed value, then used as the asset-name suffix, in the save-file
    /// path, as a save attribute and as the node id handed to MainManager.
    /// </summary>
    string nodeId;

    public string typeStr { get => type; set => type = value; }
    private string type;
    public string spriteStr { get => sprite; set => sprite = value; }
    private string sprite;

    private ViewMode _mode;

    /// <summary>
    ///  这个Mode只负责和按钮或者输入框的交互，主菜单清空键，主菜单返回键，大结果显示隐藏按钮等，其余控件不做处理
    /// </summary>
    public InterfaceClass.ViewMode mode { get => _mode; set => _mode = value; }
    /// <summary>
    /// Replaced on every UpdateResultText call, even when parsing failed, so it always holds the
    /// latest attempt, not the latest valid input.
    /// </summary>
    private BasicClass basicClass;

    private List<GameObject> _selectedItems;

    /// <summary>
    /// 存放的是自定义的item
    /// </summary>
    public List<GameObject> selectedItems { get => _selectedItems; set => _selectedItems = value; }

    /// <summary>
    /// Caches the two dialog callbacks in static fields, so each UnityAction is created once and
    /// reused on every later dialog.
    /// </summary>
    [System.Serializable]
    sealed class CallbackHolder
    {
        public static UnityEngine.Events.UnityAction OpenGameAction;
        public static UnityEngine.Events.UnityAction CloseAction;

        /// <summary>
        /// All three GameManagerHelper fields are assigned before the scene load is requested, so
        /// the new scene can read them.
        /// </summary>
        internal void StartGameScene()
        {
            GameManagerHelper.ScriptName = StringDecryptor.DecryptStringWithKey299("E4jJ6bfq6LTL5by/4o6BJA==");
            GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey299("");
            GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey299("jTIz");
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey299("neq248X6gOaOuits"));
        }

        public static readonly CallbackHolder Instance = new CallbackHolder();
        internal void NotifyMainManager()
        {
            MainManager.mainManager.ShowTermsPanel();
        }

    }

    /// <summary>
    /// These accessor pairs read and write the same backing fields as the matching properties, so
    /// either route sees the same state.
    /// </summary>
    public string GetTypeStr()
    {
        return type;
    }

    public void SetTypeStr(string value)
    {
        type = value;
    }

    public string GetSpriteStr()
    {
        return sprite;
    }

    public void SetSpriteStr(string value)
    {
        sprite = value;
    }

    public List<GameObject> GetSelectedItems()
    {
        return _selectedItems;
    }

    public void SetSelectedItems(List<GameObject> value)
    {
        _selectedItems = value;
    }

    /// <summary>
    /// In input mode the node id is stored on MainManager before the scene change; in any other
    /// mode ToggleResultPanel runs, and because the mode is not InputData it switches back to
    /// input.
    /// </summary>
    public void HandleMainButton()
    {
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey413(""));
            return;
        }
        ToggleResultPanel();
    }

    public void HandleMainAction()
    {
        HandleMainButton();
    }

    public void LoadFromPath(string url)
    {
        // An empty name means there is no saved state, so defaults are written instead. The early
        // return also skips the visibility handlers below.
        if (url == "")
        {
            SetDefaultValues();
            return;
        }

        XmlDocument xmldoc = new XmlDocument();
        // With no resolver, the loader does not fetch external resources referenced by the file.
        xmldoc.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecryptor.ResolveText110("5aSn5pavTExfeA==") + url;
        xmldoc.Load(path);

        XmlNodeList Xmlnode = xmldoc.SelectSingleNode(StringDecryptor.ResolveText110("74GR74GG7ru/7rWu7om064KD7KSY")).ChildNodes;

        // Child nodes map to rows by position, in the order SaveStateToFile wrote them; a file
        // with more children than there are rows throws an index exception.
        for (int i = 0, length = Xmlnode.Count; i < length; i++)
        {
            items[i].ApplyXmlValue(Xmlnode[i]);
        }

        // Start calls this before it attaches the index listeners, so the dependent rows are shown
        // or hidden here from the loaded selections.
        OnShearSpanCaseChanged(items[8].selectedIndex);
        OnConcreteGradeChanged(items[16].selectedIndex);
        OnStirrupGradeChanged(items[19].selectedIndex);
        new ToastMessage(StringDecryptor.ResolveText110(""), false);
    }

    public void LoadFromFile(string url)
    {
        LoadFromPath(url);
    }

    public void SaveStateToFile(string name)
    {
        XmlDocument xmldoc = new XmlDocument();
        // The file time is the current time in 100-nanosecond ticks. It makes each save path
        // unique and is also stored as an attribute.
        string time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.ResolveText331("") + nodeId + StringDecryptor.ResolveText331("RA==") + time + StringDecryptor.ResolveText331("");

        XmlElement root = xmldoc.CreateElement(StringDecryptor.ResolveText331("OWF2ZUZpbGU="));
        // An empty name falls back to the type string, so the attribute is never set to an empty
        // value by this branch.
        if (name != "")
        {
            root.SetAttribute(StringDecryptor.ResolveText331(""), name);
        }
        else
        {
            root.SetAttribute(StringDecryptor.ResolveText331(""), type);
        }
        root.SetAttribute(StringDecryptor.ResolveText331(""), nodeId);
        root.SetAttribute(StringDecryptor.ResolveText331(""), type);
        root.SetAttribute(StringDecryptor.ResolveText331("OXByaXRlU3Ry"), sprite);
        root.SetAttribute(StringDecryptor.ResolveText331("LmF0ZQ=="), time);
        xmldoc.AppendChild(root);

        // One child element per row, in array order, which is the exact order LoadFromPath applies
        // them back.
        foreach (UiItem item in items)
        {
            XmlElement element = xmldoc.CreateElement(StringDecryptor.ResolveText331(""));
            root.AppendChild(item.SaveToXml(element));
        }

        xmldoc.Save(path);
        new ToastMessage(StringDecryptor.ResolveText331(""), false);
    }

    public void SaveStateWithPrefix(string name)
    {
        SaveStateToFile(name);
    }

    public void Idle()
    {

    }

    /// <summary>
    /// These explicit interface members only forward to the public methods, so callers through
    /// either route get the same behaviour.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveStateToFile(n); }
    void ClickRelay.OnBackButtonClicked() { HandleMainButton(); }
    void RefreshComponent.OnSceneBuilt() { Idle(); }
    void RefreshComponent.OnCalculateClicked() { UpdateResultText(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    /// <summary>
    /// Without registration no state changes, and only the purchase container is refreshed. With
    /// registration it flips the mode and swaps which of two objects is visible and the image
    /// sprite. It also recomputes, and the full result text is filled only when entering the
    /// big-result mode.
    /// </summary>
    public void ToggleResultView()
    {
        if (IsRegistered())
        {
            Transform showBg = GameObject.Find(StringDecryptor.DecryptStringWithKey379("Lgj3l+WBgw==")).transform;

            Text actualOutput = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhJHjg73jiLfntZLnjA==")).GetComponent<Text>();
            GameObject actualObject = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhJHjg7Q=")).gameObject;
            GameObject showObject = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhaPjgofjhKw=")).gameObject;
            GameObject closeObject = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhaPjg6Q=")).gameObject;
            Image targetImage = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO3kRcyo=")).GetComponent<Image>();

            if (mode == ViewMode.InputData)
            {
                mode = ViewMode.BigResultOutput;

                actualObject.SetActive(false);
                showObject.SetActive(true);
                actualOutput.gameObject.SetActive(true);
                targetImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey379("UBwHNUYcZi4="));
                UpdateResultText();
                // Reads basicClass after UpdateResultText has just replaced and calculated it, so
                // the full output matches the current inputs.
                actualOutput.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
            }
            else
            {
                mode = ViewMode.InputData;
                actualObject.SetActive(true);
                showObject.SetActive(false);
                actualOutput.gameObject.SetActive(false);
                targetImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey379("UBwHNUYcYCs="));
                UpdateResultText();
            }
        }
        else
        {
            GameObject.Find(StringDecryptor.DecryptStringWithKey379("RE4w")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
    }

    /// <summary>
    /// Stores the setting globally and applies it to every row at once.
    /// </summary>
    private void OnShowUnitChanged(bool state)
    {
        AppSettings.isShowUnit = state;

        foreach (UiItem value in items)
        {
            value.SetUnitLabelVisible(state);
        }


        new ToastMessage(StringDecryptor.ResolveText338(""), false);
    }

    /// <summary>
    /// Indices 0, 1, 3 and 4 show exactly one of rows 9 to 12, and index 2 hides all four. Any
    /// other value leaves visibility unchanged. This mirrors ReadInputs, which reads no extra row
    /// for index 2.
    /// </summary>
    private void OnShearSpanCaseChanged(int boy)
    {
        switch (boy)
        {
            case 0:
                items[9].SetActive(true);
                items[10].SetActive(false);
                items[11].SetActive(false);
                items[12].SetActive(false);
                break;
            case 1:
                items[9].SetActive(false);
                items[10].SetActive(true);
                items[11].SetActive(false);
                items[12].SetActive(false);
                break;
            case 2:
                items[9].SetActive(false);
                items[10].SetActive(false);
                items[11].SetActive(false);
                items[12].SetActive(false);
                break;
            case 3:
                items[9].SetActive(false);
                items[10].SetActive(false);
                items[11].SetActive(true);
                items[12].SetActive(false);
                break;
            case 4:
                items[9].SetActive(false);
                items[10].SetActive(false);
                items[11].SetActive(false);
                items[12].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Only selection 14 shows the two custom strength rows; every other index hides both.
    /// </summary>
    private void OnConcreteGradeChanged(int a)
    {
        if (a == 14)
        {
            items[17].SetActive(true);
            items[18].SetActive(true);
        }
        else
        {
            items[17].SetActive(false);
            items[18].SetActive(false);
        }
    }

    /// <summary>
    /// Only selection 4 shows the custom stirrup value row.
    /// </summary>
    private void OnStirrupGradeChanged(int a)
    {
        if (a == 4)
        {
            items[20].SetActive(true);
        }
        else
        {
            items[20].SetActive(false);
        }
    }

    public ViewMode GetMode()
    {
        return _mode;
    }

    public void SetMode(ViewMode value)
    {
        _mode = value;
    }

    public void NoOp()
    {

    }

    /// <summary>
    /// The flag starts true and is cleared by any failed parse, but parsing continues, so all
    /// readable fields are still filled. For example, if row 3 holds "abc", V keeps its default,
    /// the flag becomes false, and the remaining rows are parsed as usual.
    /// </summary>
    private BasicClass ReadInputs(out bool state)
    {
        state = true;

        CalculationInput6 input = new CalculationInput6();

        if (!double.TryParse(items[2].value, out input.N))
            state = false;
        if (!double.TryParse(items[3].value, out input.V))
            state = false;
        if (!double.TryParse(items[6].value, out input.b))
            state = false;
        if (!double.TryParse(items[7].value, out input.h))
            state = false;

        // The method enum is cast straight from the selector index, so the enum order must match
        // the selector order.
        input.Method = (CalculationInput6.MethodKind)items[8].selectedIndex;
        // Only the row matching the chosen method is parsed. Index 2 and any other index read no
        // extra value.
        switch (items[8].selectedIndex)
        {
            case 0:
                if (!double.TryParse(items[9].value, out input.M))
                    state = false;
                break;
            case 1:
                if (!double.TryParse(items[10].value, out input.Hn))
                    state = false;
                break;
            case 3:
                if (!double.TryParse(items[11].value, out input.a))
                    state = false;
                break;
            case 4:
                if (!double.TryParse(items[12].value, out input.lambda))
                    state = false;
                break;
        }

        if (!double.TryParse(items[13].value, out input.Cover))
            state = false;

        input.ConcreteOptions = new SecondaryOptions(items[16].selectedIndex);
        // The custom strengths depend on the displayed text, not the index. The apply call runs
        // after both parse attempts, even if one failed.
        if (items[16].value == StringDecryptor.DecryptStringWithKey260("5Lqk6L6T5YWl"))
        {
            if (!double.TryParse(items[17].value, out input.ConcreteOptions.CustomFc65))
                state = false;
            if (!double.TryParse(items[18].value, out input.ConcreteOptions.CustomFt65))
                state = false;

            input.ConcreteOptions.ApplyCustomStrengths65();
        }

        input.StirrupOptions = new ExtraOptions(items[19].selectedIndex);
        if (items[19].value == StringDecryptor.DecryptStringWithKey260("5Lqk6L6T5YWl"))
        {
            if (!double.TryParse(items[20].value, out input.StirrupOptions.CustomFyv65))
                state = false;
        }


        return input;
    }

    /// <summary>
    /// Text that is not an integer is ignored silently and the field keeps what the user typed. An
    /// integer outside 0 to 10, such as 12, shows an error and the field is reset to the stored
    /// value.
    /// </summary>
    private void OnDecimalChanged(string a)
    {
        int value = 0;
        if (int.TryParse(a, out value))
        {
            if (value >= 0 && value <= 10)
            {
                AppSettings.Decimal = value;
                new ToastMessage(StringDecryptor.ResolveText339("Y2EvZ3ISLg==") + value + StringDecryptor.ResolveText339("44CC"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.ResolveText339("3o6W6Ze05Y+N4buM4bKN"), true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }


    /// <summary>
    /// The value must be strictly positive: "0" or "-2.5" is rejected and the field is reset to the
    /// stored factor. Unparsable text is ignored without a reset.
    /// </summary>
    private void OnSafetyFactorChanged(string a)
    {
        float value = 0;
        if (float.TryParse(a, out value))
        {
            if (value > 0)
            {
                AppSettings.SafetyFactor = value;
                new ToastMessage(StringDecryptor.ResolveText476("cTU="), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.ResolveText476("6K+35aGr5YaZ5omn6KGM57O75pWw77yB"), true);
                popItems[2].setElement(AppSettings.SafetyFactor + "");
            }
        }
    }

    private void ShowNavigationDialog()
    {
        Dialog popContainer = new Dialog(StringDecryptor.ResolveText359("qaGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        // The secondary button starts the other scene through the cached static callback.
        popContainer.AddSecondaryListener(CallbackHolder.OpenGameAction ?? (CallbackHolder.OpenGameAction = new UnityEngine.Events.UnityAction(CallbackHolder.Instance.StartGameScene)));
    }


    /// <summary>
    /// Same state switch as ToggleResultView, except that it looks up a different scene object as
    /// the parent.
    /// </summary>
    public void ToggleResultPanel()
    {
        if (IsRegistered())
        {
            Transform showBg = GameObject.Find(StringDecryptor.DecryptStringWithKey379("RE4w")).transform;

            Text actualOutput = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhJHjg73jiLfntZLnjA==")).GetComponent<Text>();
            GameObject actualObject = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhJHjg7Q=")).gameObject;
            GameObject showObject = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhaPjgofjhKw=")).gameObject;
            GameObject closeObject = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO0kRdyDvhaPjg6Q=")).gameObject;
            Image targetImage = showBg.Find(StringDecryptor.DecryptStringWithKey379("UBwHO3kRcyo=")).GetComponent<Image>();


            if (mode == ViewMode.InputData)
            {
                mode = ViewMode.BigResultOutput;

                actualObject.SetActive(false);
                showObject.SetActive(true);
                actualOutput.gameObject.SetActive(true);

                targetImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey379("UBwHNUYcZi4="));
                UpdateResultText();

                actualOutput.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
            }
            else
            {
                mode = ViewMode.InputData;
                actualObject.SetActive(true);
                showObject.SetActive(false);
                actualOutput.gameObject.SetActive(false);
                targetImage.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey379("UBwHNUYcYCs="));
                UpdateResultText();
            }
        }
        else
        {
            GameObject.Find(StringDecryptor.DecryptStringWithKey379("RE4w")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
    }

    /// <summary>
    /// DOTween types the text in over one second with rich text enabled; clearing the text first
    /// makes the animation start from empty.
    /// </summary>
    public void UpdateResultText()
    {
        string pStr = "";
        bool state = true;
        basicClass = ReadInputs(out state);
        if (!state)
        {
            new ToastMessage(StringDecryptor.DecryptStringWithKey11("6L6T5YWl546H6bG8"), true);
        }
        // The calculation runs even when parsing failed, but the return right after it leaves the
        // on-screen text unchanged in that case.
        basicClass.calculation();
        if (!state) return;
        pStr = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());
        resultText.text = "";
        resultText.DOText(pStr.ToString(), 1f, true, ScrambleMode.None);
    }

    /// <summary>
    /// Performs the same steps as UpdateResultText.
    /// </summary>
    public void UpdateSimpleResult()
    {
        string pStr = "";
        bool state = true;
        basicClass = ReadInputs(out state);
        if (!state)
        {
            new ToastMessage(StringDecryptor.DecryptStringWithKey11("6L6T5YWl546H6bG8"), true);
        }
        basicClass.calculation();
        if (!state) return;
        pStr = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());
        resultText.text = "";
        resultText.DOText(pStr.ToString(), 1f, true, ScrambleMode.None);
    }

    /// <summary>
    /// Copying needs registration and the big-result mode, because the copied text comes from the
    /// full-output label. Unregistered senior accounts get a dialog whose primary button opens the
    /// terms panel; other unregistered users get a purchase refresh.
    /// </summary>
    private void CopyResult()
    {
        if (IsRegistered())
        {
            if (this.mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.ResolveText411("UBwH74Sh")).transform.Find(StringDecryptor.ResolveText411("UBwHaVYcD0kXPloAFQdHWhMBVkcCek0O")).GetComponent<Text>().text;
                new ToastMessage(StringDecryptor.ResolveText411("5aSN5Yi25oiQ5Yqf77yM5pWw5o2u5bey5oiq5Zu+"), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.ResolveText411("eaGrpp2d57ye6K6+572uMOWFseS6qw=="), true);
            }

        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                Dialog popContainer = new Dialog(true);
                popContainer.SetTitleAndLabels(StringDecryptor.ResolveText411("5qCH5YeG55WM6Z2i"), StringDecryptor.ResolveText411("6K+/joe6K6+572u5qCH5YeG55WM6Z2i77yM57G75Ly85LyY5Yqi5a6e5qC86L6T5Ye66aG15Lmf5Lya55SoW322Zm+Yy6z5Rl7CihDM"));
                popContainer.EnableTitleAutoFit();
                popContainer.AddPrimaryListener(CallbackHolder.CloseAction ?? (CallbackHolder.CloseAction = new UnityEngine.Events.UnityAction(CallbackHolder.Instance.NotifyMainManager)));
            }
            else
            {
                GameObject.Find(StringDecryptor.ResolveText411("5aSN5Yi25oiQ5Yqf77yM5Y+v55u05o6l6KKr5aSN5Yi2")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }

    }

    /// <summary>
    /// Numeric rows take the field defaults of a fresh calculation input. The three selectors get
    /// fixed indices 0, 3 and 0, each with a matching display string, so the index and the text
    /// agree.
    /// </summary>
    private void SetDefaultValues()
    {

        CalculationInput6 defaults = new CalculationInput6();

        items[2].value = defaults.N.ToString();
        items[3].value = defaults.V.ToString();
        items[6].value = defaults.b.ToString();
        items[7].value = defaults.h.ToString();

        items[8].selectedIndex = 0;
        items[8].value = StringDecryptor.ResolveText46("eaGG5p625p+x");

        items[9].value = defaults.M.ToString();

        items[10].value = defaults.Hn.ToString();
        items[11].value = defaults.a.ToString();
        items[12].value = defaults.lambda.ToString();
        items[13].value = defaults.Cover.ToString();

        items[16].selectedIndex = 3;
        items[16].value = StringDecryptor.ResolveText46("3DMw");

        items[17].value = defaults.fc.ToString();
        items[18].value = defaults.ft.ToString();

        items[19].selectedIndex = 0;
        items[19].value = StringDecryptor.ResolveText46("11BCMzAw");

        items[20].value = defaults.fyv.ToString();
    }

    /// <summary>
    /// Both checks must pass. The first compares six characters of the registration code, starting
    /// at offset 2, with six single characters: three from the device identifier, one from a stored
    /// string and two digits from stored integers. The second is RegistrationValidator.Verify. Any
    /// exception, such as a too-short string or a missing code, is caught and counts as
    /// unregistered.
    /// </summary>
    private bool IsRegistered()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecryptor.ResolveText149("YmlkTw==")))
            {
                string registrationCode = AppSettings.registrationCode;
                if (registrationCode.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecryptor.ResolveText149("YmlkTw==")
                    , "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecryptor.ResolveText149("YmlkTw==")
                    , 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.ResolveText149("0m9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.ResolveText149("0m9udGg=")
                    , 0)
                    .ToString()
                    .Length - 1
                    , 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                    && RegistrationValidator.Verify(StringDecryptor.ResolveText149("eY7IPn3H")
                    , registrationCode, ObscuredPrefs.GetString(StringDecryptor.ResolveText149("bWQ7"), "")))
                {
                    return true;
                }
            }
        }
        catch (Exception) { }

        return false;
    }

    /// <summary>
    /// Order matters: the rows must exist before titles and visibility are set. The saved state is
    /// loaded before the listeners are attached, and the popup items are bound last.
    /// </summary>
    void Start()
    {
        Analytics.TrackEvent(StringDecryptor.DecryptStringWithKey79Second("cTU="));
        nodeId = StringDecryptor.DecryptStringWithKey79Second("cTU=");
        Transform bg = GameObject.Find(StringDecryptor.DecryptStringWithKey79Second("URFO")).transform;
        resultText = bg.Find(StringDecryptor.DecryptStringWithKey79Second("LmBSMm0TbRstE3YJcRIxHGpQYAAvSh5QFVwR")).GetComponent<Text>();


        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey79Second("H21scy8=") + nodeId, this);

        items[2].SetTitleText(StringDecryptor.DecryptStringWithKey79Second("HzRFLw8="));
        items[9].ResetState();

        items[10].SetTitleText(StringDecryptor.DecryptStringWithKey79Second("HzRFLw8="));
        items[13].SetTitleText(StringDecryptor.DecryptStringWithKey79Second("HzRFLw8="));


        // The optional rows start hidden, so only the default method's row and the fixed rows are
        // visible before any saved state is applied.
        items[10].SetActive(false);
        items[11].SetActive(false);
        items[12].SetActive(false);


        items[17].SetActive(false);
        items[18].SetActive(false);

        items[20].SetActive(false);


        // The stored status text is used as the save-file name; when it is empty, LoadFromPath
        // writes the defaults.
        LoadFromPath(AppSettings.StatusText);


        items[8].AddIndexChangedListener(OnShearSpanCaseChanged);
        items[16].AddIndexChangedListener(OnConcreteGradeChanged);
        items[19].AddIndexChangedListener(OnStirrupGradeChanged);


        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey79Second("H21scy8=") + nodeId);

        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListener(OnShowUnitChanged);


        popItems[1].setElement(AppSettings.Decimal + "");
        popItems[1].addListener(OnDecimalChanged);

        // A factor of exactly 1 is shown with a fixed string instead of its number; any other
        // value is shown as its numeric text.
        if (AppSettings.SafetyFactor == 1)
        {
            popItems[2].setElement(StringDecryptor.DecryptStringWithKey79Second("di4w"));
        }
        else
        {
            popItems[2].setElement(AppSettings.SafetyFactor + "");
        }
        popItems[2].addListener(OnSafetyFactorChanged);

        popItems[3].addListener(ShowNavigationDialog);
        popItems[4].addListener(CopyResult);
    }
}
