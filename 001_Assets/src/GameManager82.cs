/*
 * Drives one calculation screen. Start builds the input items from an asset keyed by nodeID, then
 * fills them either from a saved XML file or from CalculationInput11 defaults, and wires the
 * dropdown and settings-panel listeners. ShowResult reads the items back into a
 * CalculationInput11, runs its calculation and animates a short result into resultLabel.
 * SwapResultView toggles between the input view and the full-result view, reusing the object
 * ShowResult stored in basicClass. Saving and loading match children by position, and the result
 * view, copying and view switching all depend on CheckPasswordIfRight.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.UI;
using Algorithm;
using System;
using InterfaceClass;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using ImageAdapt;
using DG.Tweening;
using DefineHash;
using CodeStage.AntiCheat.Storage;
using Umeng;

public class GameManager82 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable {
    /// <summary>
    /// Settings-panel entries loaded in Start; indexes 0 to 4 are the unit toggle, decimal places,
    /// safety factor, register button and copy button.
    /// </summary>
    PopContainerItem[] popContainerItem;
    /// <summary>
    /// Input rows built from the scene asset; every method here addresses them by fixed index, so
    /// the asset's row order must stay stable.
    /// </summary>
    UiItem[] items;
    Text resultLabel;
    /// <summary>
    /// Set in Start and used in the asset path, in the save file name and attributes, and as
    /// MainManager.nodeID when returning home.
    /// </summary>
    string nodeID = "";
    string title = "";
    string sprite = "";

    private ViewMode currentMode= ViewMode.InputData;
    BasicClass basicClass;
    /// <summary>
    /// Exposed through selectedItems; no method shown here reads or writes it.
    /// </summary>
    List <GameObject> selectedItems_=new List<GameObject>();

    /// <summary>
    /// Fills the rows from a freshly constructed CalculationInput11, so the defaults live in that
    /// class. Dropdown rows 6, 13, 15 and 17 get both a selected index and a matching display text.
    /// Only the indexes listed here are written.
    /// </summary>
    void SetDefaultValues ()
    {
        CalculationInput11 element = new CalculationInput11();
        items[2].value =element.a1.ToString();
        items[3].value = element.a2.ToString();
        items[4].value = element.a3.ToString();
        items[5].value = element.a4.ToString();
        items[6].selectedIndex = 0;
        items[6].value = StringDecryptor.ResolveText329("ALit5p+x");
        items[7].value = element.a6.ToString();
        items[8].value = element.Asvu.ToString ();
        items[9].value = element.Asbu.ToString();
        items[10].value = element.alpha.ToString();
        items[13].selectedIndex = 3;
        items[13].value = StringDecryptor.ResolveText329("pzMw");
        items[14].value = element.ConcreteFt.ToString();
        items[15].selectedIndex = 0;
        items[15].value = StringDecryptor.ResolveText329("rFBCMzAw");
        items[16].value = element.StirrupFy.ToString();
        items[17].selectedIndex = 2;
        items[17].value = StringDecryptor.ResolveText329("rFJCNDAw");
        items[18].value = element.RebarFy.ToString();
    }
    #region 公有方法
    /// <summary>
    /// Rows 14, 16 and 18 are hidden before loading. LoadSavedState may then reveal them, and the
    /// grade listeners are attached only afterwards, so loading cannot trigger them.
    /// </summary>
    void Start() {
        Analytics.CourseShow("GameManager82");
        nodeID = StringDecryptor.ResolveText153("zDI=");
        Transform parent = GameObject.Find("UIModule").transform;
        resultLabel = parent.Find("BackGround/TEXT").GetComponent<Text>();
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.ResolveText153("rG1scy8=") + nodeID,this);
        items[3].SetTitleText(DefineHash.DefineName.base_);
        items[4].SetTitleText(DefineHash.DefineName.next);
        items[5].SetTitleText(DefineHash.DefineName.limit);
        items[6].SetTitleText(DefineHash.DefineName.vLimit);
        items[7].SetTitleText(DefineHash.DefineName.jud);
        items[8].SetTitleText(DefineHash.DefineName.jud2);
        items[10].SetTitleText(DefineHash.DefineName.safetyFactor);
        items[14].SetActive(false);
        items[16].SetActive(false);
        items[18].SetActive(false);
        // An empty AppSettings.StatusText means default values; any other value is treated as a
        // file name under persistentDataPath.
        LoadSavedState(AppSettings.StatusText);
        items[13].AddIndexChangedListener(new UnityAction<int>(OnConcreteGradeChanged));
        items[15].AddIndexChangedListener(new UnityAction<int>(OnStirrupGradeChanged));
        items[17].AddIndexChangedListener(new UnityAction<int>(OnRebarGradeChanged));
        popContainerItem = PopContainerBuilder.LoadItems(StringDecryptor.ResolveText153("rG1scy8=") + nodeID);
        popContainerItem[0].setElement(AppSettings.isShowUnit);
        popContainerItem[0].addListener(new UnityAction<bool>(OnShowUnitChanged));

        popContainerItem[1].setElement(AppSettings.Decimal+"");
        popContainerItem[1].addListener(new UnityAction<string>(OnDecimalChanged));

        // A safety factor of exactly 1 displays a fixed resolved text instead of the number; any
        // other value shows its numeric string.
        if (AppSettings.SafetyFactor==1) {
            popContainerItem[2].setElement(StringDecryptor.ResolveText153("xS4w"));
        } else {
            popContainerItem[2].setElement(AppSettings.SafetyFactor+"");
        }

        popContainerItem[2].addListener(new UnityAction<string>(OnSafetyFactorChanged));
        popContainerItem[3].addListener(new UnityAction(SwitchToRegister));
        popContainerItem[4].addListener(new UnityAction(CopyResult));

    }
    /// <summary>
    /// In the input view this leaves the scene and passes nodeID to MainManager. In the result view
    /// it only asks to switch back, and that switch still depends on the registration check.
    /// </summary>
    public void OnHomePressed()
    {
        if(mode==ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene("MainScene");
        }                       
        else
        {
            SwapResultView();
        }
    }
    /// <summary>
    /// For a non-empty name, the root node's children are applied to items[0], items[1] and so on
    /// in order, so the file must have been written by SaveFile with the same row order. A file
    /// with more children than there are rows would index past items.
    /// </summary>
    public void LoadSavedState(string tmpLoadFile)
    {
        if (tmpLoadFile == "")
        {
            SetDefaultValues();
        }
        else
        {
            XmlDocument doc = new XmlDocument();
            string path = Application.persistentDataPath + "/" + tmpLoadFile;
            doc.Load(path);
            XmlNodeList xmlNodeList = doc.SelectSingleNode(StringDecryptor.ResolveText144("A2F2ZUZpbGU=")).ChildNodes;
            int Count = xmlNodeList.Count;
            for (int i = 0; i < Count; i++)
            {
                items[i].ApplyXmlValue(xmlNodeList[i]);
            }
            // The listeners are not attached yet during Start, so the handlers are called directly
            // to make rows 14, 16 and 18 match the loaded selections.
            OnConcreteGradeChanged(items[13].selectedIndex);
            OnStirrupGradeChanged(items[15].selectedIndex);
            OnRebarGradeChanged(items[17].selectedIndex);
            new ToastMessage(UH.ZHC, false);
        }
    }
    /// <summary>
    /// The file name is nodeID plus a resolved separator, the current time as Windows file time and
    /// the DefineName.xml suffix. Because that time counts 100-nanosecond ticks, two saves almost
    /// never share a name. An empty save name falls back to title.
    /// </summary>
    public void SaveFile(string tmpSaveName)
    {
        XmlDocument doc = new XmlDocument();
        string filePath = System.DateTime.Now.ToFileTime().ToString();        
        string path = Application.persistentDataPath + "/" + nodeID + StringDecryptor.ResolveText389("jA==") + filePath + DefineName.xml;
        XmlElement file = doc.CreateElement(StringDecryptor.ResolveText389("8WF2ZUZpbGU="));
        if (tmpSaveName!="")
        {
            file.SetAttribute(StringDecryptor.ResolveText389("5GlsZU5hbWU="), tmpSaveName);
        }
        else
        {
            file.SetAttribute(StringDecryptor.ResolveText389("5GlsZU5hbWU="), title);
        }
        file.SetAttribute(StringDecryptor.ResolveText389("9nlwZQ=="), nodeID);
        file.SetAttribute(StringDecryptor.ResolveText389("9nlwZVN0cg=="), title);
        file.SetAttribute(StringDecryptor.ResolveText389("8XByaXRlU3Ry"), sprite);
        // The same time string used in the file name is also stored as an attribute, so the file
        // name can be rebuilt from its contents.
        file.SetAttribute(StringDecryptor.ResolveText389("5mF0ZQ=="), filePath);
        doc.AppendChild(file);
        // One child per row, in items order; LoadSavedState relies on this order.
        foreach (var item in items)
        {
            XmlElement ele = doc.CreateElement("itemController");
            file.AppendChild(item.SaveToXml(ele));
        }
        doc.Save(path);
        new ToastMessage(UH.ZHE, false);
    }
    public void NoOp()
    {
    }
    /// <summary>
    /// ReadInputs sets judge to false if any numeric field fails to parse, and the failed field is
    /// left at zero. In that case an error toast is shown and calculation still runs, but the
    /// method returns before the label is touched, so resultLabel keeps its previous text.
    /// </summary>
    public void ShowResult()
    {
        string result = "";
        bool judge = true;
        basicClass = ReadInputs(out judge);
        if (!judge)
        {
            new ToastMessage(UH.ZHF, true);
        }
        basicClass.calculation();
        if (!judge) return;
        result = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());
        resultLabel.text = "";
        // DOText reveals the string over one second after the label is cleared.
        resultLabel.DOText(result.ToString(), 1);
    }
    /// <summary>
    /// Without a valid registration, neither branch runs and the purchase container is refreshed
    /// instead. Switching to the result view runs ShowResult before reading
    /// basicClass.resultOutput, because ShowResult replaces basicClass with one built from the
    /// current inputs.
    /// </summary>
    public void SwapResultView()
    {
        if (CheckPasswordIfRight())
        {
            if (mode == ViewMode.InputData)
            {
                Transform modeParent = GameObject.Find("Modle").transform;
                Text resultText = modeParent.Find("BottomBar/ResultBackGround/TEXT").GetComponent<Text>();
                GameObject t2 = modeParent.Find("InputMode").gameObject;
                GameObject t3 = modeParent.Find("NormalMode").gameObject;
                GameObject t4 = modeParent.Find("BackgroundMask").gameObject;
                Image t1 = modeParent.Find("BottomBar/SwitchAccount/TEXT").GetComponent<Image>();
                // The mode is changed before ShowResult, so the view state is already
                // BigResultOutput while the results are produced.
                mode = ViewMode.BigResultOutput;
                t2.SetActive(false);
                t3.SetActive(true);
                resultText.gameObject.SetActive(true);
                t1.sprite = Helpers.LoadSpriteFromResources("IndexSprite/inputMode");
                ShowResult();
                resultText.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
            }
            else
            {
                // Returning to input also hides the full-result text and swaps the button image
                // back.
                mode = ViewMode.InputData;
                Transform modeParent = GameObject.Find("Modle").transform;
                Text resultText = modeParent.Find("BottomBar/ResultBackGround/TEXT").GetComponent<Text>();
                GameObject t2 = modeParent.Find("InputMode").gameObject;
                GameObject t3 = modeParent.Find("NormalMode").gameObject;
                GameObject t4 = modeParent.Find("BackgroundMask").gameObject;
                Image t1 = modeParent.Find("BottomBar/SwitchAccount/TEXT").GetComponent<Image>();
                t2.SetActive(true);
                t3.SetActive(false);
                resultText.gameObject.SetActive(false);
                t1.sprite = Helpers.LoadSpriteFromResources("IndexSprite/resultMode");
                ShowResult();
            }
        }
        else
        {
            GameObject.Find(StringResources.GameManager).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }        
    }
    
    #endregion

    #region 回调函数
    /// <summary>
    /// Selected index 14 is the only one that shows the extra row 14. The stirrup and rebar
    /// handlers below do the same for index 4 with rows 16 and 18.
    /// </summary>
    void OnConcreteGradeChanged(int value)
    {
        if (value == 14)
        {
            items[14].SetActive(true);
        }
        else
        {
            items[14].SetActive(false);
        }
    }
    void OnStirrupGradeChanged(int value)
    {
        if (value == 4)
        {
            items[16].SetActive(true);
        }
        else
        {
            items[16].SetActive(false);
        }
    }
    void OnRebarGradeChanged(int value)
    {
        if (value == 4)
        {
            items[18].SetActive(true);
        }
        else
        {
            items[18].SetActive(false);
        }
    }
    /// <summary>
    /// Every field is attempted even after an earlier failure, so forcecat ends true only if all
    /// required parses succeed. Row 6 is not parsed: its selected index is cast straight to
    /// CalculationInput11.PriceType.
    /// </summary>
    BasicClass ReadInputs(out bool forcecat)
    {        
        forcecat = true;
        CalculationInput11 element_ = new CalculationInput11();
        if (!double.TryParse(items[2].value, out element_.a1))
            forcecat = false;
        if (!double.TryParse(items[3].value, out element_.a2))
            forcecat = false;
        if (!double.TryParse(items[4].value, out element_.a3))
            forcecat = false;
        if (!double.TryParse(items[5].value, out element_.a4))
            forcecat = false;
        element_.a5 = (CalculationInput11.PriceType)(items[6].selectedIndex);
        if (!double.TryParse(items[7].value, out element_.a6))
            forcecat = false;
        if (!double.TryParse(items[8].value, out element_.Asvu))
            forcecat = false;
        if (!double.TryParse(items[9].value, out element_.Asbu))
            forcecat = false;
        if (!double.TryParse(items[10].value, out element_.alpha))
            forcecat = false;
        element_.ConcreteOptions = new SecondaryOptions(items[13].selectedIndex);
        // The custom value in row 14 is read only when row 13's display text equals
        // StringResources.LoadingPage. ApplyCustomFt82 then runs even if that parse failed, in
        // which case the value is zero.
        if (items[13].value == StringResources.LoadingPage)
        {
            if (!double.TryParse(items[14].value, out element_.ConcreteOptions.CustomFt82))
                forcecat = false;
            element_.ConcreteOptions.ApplyCustomFt82();
        }
        element_.StirrupOptions = new ExtraOptions(items[15].selectedIndex);
        // The && stops row 16 from being parsed unless row 15's text matches, so a hidden custom
        // field never causes a failure. Rows 17 and 18 follow the same rule.
        if (items[15].value == StringResources.LoadingPage && !double.TryParse(items[16].value, out element_.StirrupOptions.CustomFy82))
            forcecat = false;
        element_.RebarOptions = new ExtraOptions(items[17].selectedIndex);
        if (items[17].value == StringResources.LoadingPage && !double.TryParse(items[18].value, out element_.RebarOptions.CustomFy82))
            forcecat = false;
        return element_;
    }
    /// <summary>
    /// Stores the choice globally and pushes it to every row immediately.
    /// </summary>
    void OnShowUnitChanged(bool isShowUnit)
    {
        AppSettings.isShowUnit = isShowUnit;
        foreach (var i in items)
        {
            i.SetUnitLabelVisible(isShowUnit);
        }
        new ToastMessage(UH.ZHG, false);
    }
    /// <summary>
    /// Text that is not an integer is ignored silently. An integer from 0 to 10 inclusive is
    /// stored. Any other integer, for example "12", shows an error and restores the stored value in
    /// the field.
    /// </summary>
    void OnDecimalChanged(string input)
    {
        int value = 0;
        if (int.TryParse(input, out value))
        {
            if (value >= 0 && value <= 10)
            {
                AppSettings.Decimal = value;
                new ToastMessage(DefineName.x11+value+DefineName.lHB, false);
            }
            else
            {
                new ToastMessage(DefineName.lHC, true);
                popContainerItem[1].setElement(AppSettings.Decimal+"");
            }                
        }
    }
    /// <summary>
    /// Non-numeric text is ignored silently. Any value above zero is stored, while "0" or "-2"
    /// shows an error and restores the field from AppSettings.SafetyFactor.
    /// </summary>
    void OnSafetyFactorChanged(string input)
    {
        float value = 0;
        if (float.TryParse(input, out value))
        {
            if (value>0)
            {
                AppSettings.SafetyFactor = value;
                new ToastMessage(DefineName.loading, false);
            }
            else
            {
                new ToastMessage(DefineName.lHD, true);
                popContainerItem[2].setElement(AppSettings.SafetyFactor + "");
            }               
        }
    }
    /// <summary>
    /// The scene changes only from the dialog's secondary button. It first sets the static
    /// GameManagerHelper fields, which tell the next scene which script and panel to open.
    /// </summary>
    void SwitchToRegister()
    {
        Dialog window = new Dialog(StringDecryptor.ResolveText150("yKGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        window.AddSecondaryListener(() =>
        {
            GameManagerHelper.ScriptName = "RegisterManager";
            GameManagerHelper.CurrentName = "RegisterPanel";
            GameManagerHelper.codePage = StringDecryptor.ResolveText434("/DE0");
            SceneManager.LoadScene("GameScene");
        });
    }
    /// <summary>
    /// With a valid registration, the full-result text is copied only while the result view is
    /// showing; otherwise an error toast appears. Without a valid registration, a senior account
    /// gets a dialog that opens the terms panel, and any other account sees the purchase container.
    /// </summary>
    void CopyResult()
    {
        if (CheckPasswordIfRight())
        {
            if (mode == ViewMode.BigResultOutput)
            {
                GUIUtility.systemCopyBuffer = GameObject.Find("Modle").transform.Find("BottomBar/ResultBackGround/TEXT").GetComponent<Text>().text;
                new ToastMessage(DefineName.lHF, false);
            }
            else
            {
                new ToastMessage(DefineName.lHG, true);
            }
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                Dialog window_ = new Dialog(true);
                window_.SetTitleAndLabels("切换失败", "专业版将在5.23日更新,感谢您的使用");
                window_.EnableTitleAutoFit();
                window_.AddPrimaryListener(() =>
                {
                    MainManager.mainManager.ShowTermsPanel();
                });
            }
            else
            {
                GameObject.Find(StringResources.GameManager).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            }
        }        
    }
    #endregion

    #region 属性
    public string spriteStr { get => sprite; set => sprite = value; }
    public ViewMode mode { get => currentMode; set => currentMode = value; }
    public List<GameObject> selectedItems { get => selectedItems_; set => selectedItems_ = value; }
    public string typeStr { get => title; set => title = value; }
    #endregion

    void FileSaveTarget.SaveFileAs(string n) { SaveFile(n); }
    void ClickRelay.OnBackButtonClicked() { OnHomePressed(); }
    void RefreshComponent.OnSceneBuilt() { NoOp(); }
    void RefreshComponent.OnCalculateClicked() { ShowResult(); }
    void SpriteButton.OnToggleViewClicked() { SwapResultView(); }

    #region 内部成员函数
    /// <summary>
    /// The key "publicPassword" must exist. Characters 2 to 7 of the registration code must equal
    /// six single characters: lower-case device id char 8, stored password char 3, upper-case
    /// device id char 3, first and last digit of currentTotalPrice, and lower-case device id char
    /// 0. For a price of 1280, those two digits are "1" and "0". RegistrationValidator.Verify must
    /// also succeed.
    /// </summary>
    private bool CheckPasswordIfRight()
    {
        try
        {
            if (ObscuredPrefs.HasKey("publicPassword"))
            {
                string tmpRegisterInfo = AppSettings.registrationCode;
                if (tmpRegisterInfo.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
                    + ObscuredPrefs.GetString("publicPassword", "")[3]
                    + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
                    + ObscuredPrefs.GetInt("currentTotalPrice", 0).ToString().Substring(0, 1)
                    + ObscuredPrefs.GetInt("currentTotalPrice", 0).ToString().Substring(ObscuredPrefs.GetInt("currentTotalPrice", 0).ToString().Length - 1, 1)
                    + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1))
                {
                    if (RegistrationValidator.Verify("publicPassword", tmpRegisterInfo, ObscuredPrefs.GetString("publicPassword", "")))
                        return true;
                }
            }
        }
        catch (Exception) { }
        return false;
    }
    #endregion

}
