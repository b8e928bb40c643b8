/*
 * Runs a calculation screen that works like GameManager59. Start builds the items and a settings
 * popup from a resource path, loads them through LoadState from a saved XML file under
 * persistentDataPath/saveData or from CalculationInput5 defaults, and wires three dropdowns that
 * decide which inputs are visible. RefreshResult parses the visible inputs into a
 * CalculationInput5, runs its calculation and animates the short result, and ToggleResultView
 * shows a full result built from the same object. Several methods come in identical pairs:
 * ConfirmOrToggleMode and ConfirmOrToggleModeEvent, ToggleResultView and ToggleModePanels,
 * RefreshResult and CalculateAndShowResult, LoadState and LoadStateFromPath, SaveStateWithName and
 * SaveStateDefault. A change to one of them needs the same change in its twin. VerifyPassword
 * returns true when registration fails, so its callers test it the opposite way from a success
 * check.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using UnityEngine.SceneManagement;
using Algorithm;
using UnityEngine.Events;
using ImageAdapt;
using InterfaceClass;
using Umeng;


/// <summary>
/// Manages the input panel, the calculation and the saved data of this calculation node.
/// </summary>
public class GameManager64 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, IPersistable
{
    /// <summary>
    /// An array which store basic class used manage gameobject in the interface
    /// </summary>
    private UiItem[] items;

    /// <summary>
    /// An array which store popContainer element used manage gameobject in the interface
    /// </summary>
    private PopContainerItem[] popItems;

    /// <summary>
    /// Used to output the value.
    /// </summary>
    private Text text;

    /// <summary>
    /// The name of the current script
    /// </summary>
    private string nodeName;

    /// <summary>
    /// The type of the selected item such as Element,MasterPlate, ect.
    /// Used to store the xml documents
    /// </summary>
    private string typeString;

    /// <summary>
    /// Stroe the item name of the text
    /// </summary>
    private string spriteString;

    /// <summary>
    /// Mode
    /// </summary>
    private ViewMode _mode;

    /// <summary>
    /// Result of the last calculation
    /// </summary>
    BasicClass basicClass;

    /// <summary>
    /// Used to control the selected items
    /// </summary>
    private List<GameObject> _selectedItems;

    /// <summary>
    /// The Handle of choice expression_level_1 panel
    /// </summary>
    /// <param name="value">Value which represents the value of the Toggle in choiceToggle,</param>
    private void OnStirrupGradeChanged(int value)
    {
        // Only index 4 shows item 22, the custom stirrup value that ReadItems parses when item 21
        // reads 自定义; any other index hides it.
        switch (value)
        {
        case 4:
            items[22].SetActive(true);
            break;
        default:
            items[22].SetActive(false);
            break;
        }
    }

    /// <summary>
    /// Correspond it with script_2
    /// </summary>
    public void ConfirmOrToggleMode()
    {
        // In input mode the node id is passed through the static MainManager.nodeID before loading
        // the scene named by StringDecryptor. In the result view the view toggles back instead.
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeName;
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey506(""));
        }
        else
        {
            ToggleResultView();
        }
    }

    /// <summary>
    /// Judge the Decimal for decimal points of the value to be displayed
    /// </summary>
    /// <param name="decimalString"></param>
    private void DecimalCallback(string decimalString)
    {
        int tempDecimal = 0;
        // Non-integer text is ignored with no toast. Integers from 0 to 10 are stored; any other
        // integer restores the popup from AppSettings.Decimal.
        if (int.TryParse(decimalString, out tempDecimal))
        {
            if (tempDecimal >= 0 && tempDecimal <= 10)
            {
                AppSettings.Decimal = tempDecimal;
                // The confirmation places the accepted number between two strings from
                // StringDecryptor.
                var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey241("") + tempDecimal + StringDecryptor.DecryptStringWithKey241(""), false);
            }
            else
            {
                var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey241(""), true);
                popItems[1].setElement(AppSettings.Decimal.ToString());
            }
        }
    }

    /// <summary>
    /// The Handle of output button
    /// </summary>
    private void ShowNavigationDialog()
    {
        var messageBox = new Dialog(StringDecryptor.DecryptStringWithKey421Second(""), true);
        // The secondary button sets the static GameManagerHelper fields, which survive the scene
        // change, then loads the target scene.
        messageBox.AddSecondaryListener(() =>
        {
            GameManagerHelper.ScriptName = StringDecryptor.DecryptStringWithKey431("");
            GameManagerHelper.CurrentName = StringDecryptor.DecryptStringWithKey431("1DExNg==");
            GameManagerHelper.codePage = StringDecryptor.DecryptStringWithKey431("1DIz");
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey431(""));
        });
    }

    /// <summary>
    /// Switches between the input panel and the full result output
    /// </summary>
    public void ToggleResultView()
    {
        // VerifyPassword is true when registration fails, so this branch sends unregistered users
        // to the purchase container and leaves mode as it is.
        if (VerifyPassword()){

            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }

        // Each Find looks up a child of the found object by a path string from StringDecryptor.
        // The results are then used as the full-result text, the input and result areas, and the
        // icon image.
        var output = GameObject.Find(StringDecryptor.DecryptStringWithKey45Second("")).transform;
        var textComponent = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).GetComponent<Text>();
        var inputData = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).gameObject;
        var resultOutput = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).gameObject;
        var fullScreen = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).gameObject;
        var sprite = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).GetComponent<Image>();
        //InputData
        if (mode == ViewMode.InputData)
        {
            // When going to the result view, RefreshResult runs before resultOutput is read so
            // that basicClass is current; it is assigned even when parsing fails.
            mode = ViewMode.BigResultOutput;
            inputData.SetActive(false);
            resultOutput.SetActive(true);
            textComponent.gameObject.SetActive(true);

            sprite.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey45Second(""));
            RefreshResult();
            textComponent.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
        }

        //BigResultOutput
        else
        {
            // Going back to input swaps the areas back, and RefreshResult then updates the header
            // text.
            mode = ViewMode.InputData;
            inputData.SetActive(true);
            resultOutput.SetActive(false);
            textComponent.gameObject.SetActive(false);

            sprite.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey45Second(""));
            RefreshResult();
        }
    }

    /// <summary>
    /// Switches between the input panel and the full result output
    /// </summary>
    public void ToggleModePanels()
    {
        // Performs the same steps as ToggleResultView, including the inverted VerifyPassword test;
        // the back and toggle mappings call ToggleResultView, not this method.
        if (VerifyPassword())
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }

        var output = GameObject.Find(StringDecryptor.DecryptStringWithKey45Second("")).transform;
        var textComponent = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).GetComponent<Text>();
        var inputData = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).gameObject;
        var resultOutput = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).gameObject;
        var fullScreen = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).gameObject;
        var sprite = output.Find(StringDecryptor.DecryptStringWithKey45Second("")).GetComponent<Image>();
        //InputData
        if (mode == ViewMode.InputData)
        {
            mode = ViewMode.BigResultOutput;
            inputData.SetActive(false);
            resultOutput.SetActive(true);
            textComponent.gameObject.SetActive(true);

            sprite.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey45Second(""));
            RefreshResult();
            textComponent.text = Helpers.JoinWithSeparator(basicClass.resultOutput());
        }

        //BigResultOutput
        else
        {
            mode = ViewMode.InputData;
            inputData.SetActive(true);
            resultOutput.SetActive(false);
            textComponent.gameObject.SetActive(false);

            sprite.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptStringWithKey45Second(""));
            RefreshResult();
        }
    }

    /// <summary>
    /// Target of OnSceneBuilt; it does nothing.
    /// </summary>
    public void NoOp()
    {

    }

    /// <summary>
    /// Explicit interface entry points: save-as, back button, scene built, calculate and view
    /// toggle each forward to a public method of this class.
    /// </summary>
    void FileSaveTarget.SaveFileAs(string n) { SaveStateWithName(n); }
    void ClickRelay.OnBackButtonClicked() { ConfirmOrToggleMode(); }
    void RefreshComponent.OnSceneBuilt() { NoOp(); }
    void RefreshComponent.OnCalculateClicked() { RefreshResult(); }
    void SpriteButton.OnToggleViewClicked() { ToggleResultView(); }

    /// <summary>
    /// The basic class used for storing the basic data for the calculation
    /// </summary>
    /// <value>The selected items.</value>
    public List<GameObject> selectedItems
    {
        get
        {
            return _selectedItems;
        }
        set
        {
            _selectedItems = value;
        }
    }

    /// <summary>
    /// The method forms of selectedItems, typeStr, spriteStr and mode read and write the same
    /// backing fields as the properties.
    /// </summary>
    public List<GameObject> GetSelectedItems()
    {
        return _selectedItems;
    }

    public void SetSelectedItems(List<GameObject> value)
    {
        _selectedItems = value;
    }

    /// <summary>
    /// typeString is saved as the Name attribute, and also as Type when no name is passed in.
    /// </summary>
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

    public string GetTypeStr()
    {
        return typeString;
    }

    public void SetTypeStr(string value)
    {
        typeString = value;
    }

    /// <summary>
    /// spriteString is written into saved files by both save methods.
    /// </summary>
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

    public string GetSpriteStr()
    {
        return spriteString;
    }

    public void SetSpriteStr(string value)
    {
        spriteString = value;
    }

    public ViewMode mode
    {
        get
        {
            return _mode;
        }
        set
        {
            _mode = value;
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

    /// <summary>
    /// Left empty.
    /// </summary>
    public void OnHelpRequested()
    {
    }

    /// <summary>
    /// Verify whether the registration code is correct
    /// </summary>
    /// <returns><c>false</c>, if the registration code is correct <c>true</c> otherwise.</returns>
    bool VerifyPassword()
    {
        try
        {
            //Judge whether the Key exist
            bool Key1 = ObscuredPrefs.HasKey(StringDecryptor.DecryptStringWithKey437(""));

            // Without the stored key, registration counts as failed and true is returned.
            if (Key1)
            {
                string Pass = AppSettings.registrationCode;

                // Six characters taken from the device identifier, the stored registration string
                // and the stored date number must equal characters 2 to 7 of registrationCode.
                // RegistrationValidator.Verify must also pass, and only then is false returned.
                if (Pass.Substring(2, 6) == (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey437(""), "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey437(""), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey437("329udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.DecryptStringWithKey437("329udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)) && RegistrationValidator.Verify(StringDecryptor.DecryptStringWithKey437(""), Pass, ObscuredPrefs.GetString(StringDecryptor.DecryptStringWithKey437(""), "")))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        catch (System.Exception)
        {
            // Any exception, e.g. a stored string too short to index, counts as a failed
            // registration.
            return true;
        }
    }

    // Use this for initialization
    void Start()
    {
        #region BasicClass Initialize and SetActive
        // The same StringDecryptor string is logged as an analytics event and kept as nodeName.
        // nodeName later builds the resource path and save file names and is passed as
        // MainManager.nodeID.
        Analytics.OnEvent(StringDecryptor.DecryptStringWithKey35("YzQ="));
        nodeName = StringDecryptor.DecryptStringWithKey35("YzQ=");

        var canvas = GameObject.Find(StringDecryptor.DecryptStringWithKey35("")).transform;

        text = canvas.Find(StringDecryptor.DecryptStringWithKey35("")).GetComponent<Text>();

        // items come from the resource path built from nodeName, and all later code addresses them
        // by fixed index.
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.DecryptStringWithKey35("DW1scy8=") + nodeName, this); 

        items[8].ResetState();

        items[10].SetTitleText(StringDecryptor.DecryptStringWithKey35(""));
        items[13].SetTitleText(StringDecryptor.DecryptStringWithKey35(""));
        items[15].SetTitleText(StringDecryptor.DecryptStringWithKey35(""));

        // Hides the shear-case inputs 10 to 12 and the custom material fields 19, 20 and 22. Items
        // 8 and 9 stay visible, which matches shear case 0, the case LoadItemData selects.
        items[10].SetActive(false);
        items[11].SetActive(false);
        items[12].SetActive(false);
        items[19].SetActive(false);
        items[20].SetActive(false);
        items[22].SetActive(false);

        // LoadState runs before the listeners below are attached, which is why it calls the three
        // change handlers itself after applying saved values.
        LoadState(AppSettings.StatusText);

        items[7].AddIndexChangedListener(new UnityAction<int>(OnShearSpanCaseChanged));

        items[18].AddIndexChangedListener(new UnityAction<int>(OnMaterialDropChange));

        items[21].AddIndexChangedListener(new UnityAction<int>(OnStirrupGradeChanged));


        // The popup list comes from the same resource path as items.
        popItems = PopContainerBuilder.LoadItems(StringDecryptor.DecryptStringWithKey35("DW1scy8=") + nodeName);

        popItems[0].setElement(AppSettings.isShowUnit);

        popItems[1].setElement(AppSettings.Decimal.ToString());

        // A factor of exactly 1 is shown as a fixed StringDecryptor string rather than as its
        // number.
        if (AppSettings.SafetyFactor == 1)
        {
            popItems[2].setElement(StringDecryptor.DecryptStringWithKey35("ZC4w"));
        }
        else
        {
            popItems[2].setElement(AppSettings.SafetyFactor.ToString());
        }

        // All popup values are set above, before any of these listeners is attached.
        popItems[0].addListener(new UnityAction<bool>(DisPlayUnit));

        popItems[1].addListener(new UnityAction<string>(DecimalCallback));

        popItems[2].addListener(new UnityAction<string>(SaftyFactorCallback));

        popItems[3].addListener(new UnityAction(ShowNavigationDialog));

        popItems[4].addListener(new UnityAction(CopyResult));
        #endregion
    }

    /// <summary>
    /// Opens the result scene in input mode, otherwise switches the view
    /// </summary>
    public void ConfirmOrToggleModeEvent()
    {
        // Performs the same steps as ConfirmOrToggleMode; the back button mapping calls
        // ConfirmOrToggleMode.
        if (mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeName;
            SceneManager.LoadScene(StringDecryptor.DecryptStringWithKey506(""));
        }
        else
        {
            ToggleResultView();
        }
    }

	/// <summary>
	/// Saves the basic data of the items to an xml file
	/// </summary>
	public void SaveStateWithName(string autoDefined)
	{
		XmlDocument xmlDoc = new XmlDocument();
		// The ToFileTime ticks form part of the file name and the saved date attribute, so each
		// save is named after the moment it was made.
		string timeStamp = DateTime.Now.ToFileTime().ToString();
		// Files go under saveData, the folder LoadState reads; xmlDoc.Save needs that folder to
		// exist already, because nothing here creates it.
		string xmlPath = Application.persistentDataPath + "/saveData/" + nodeName + StringDecryptor.DecryptStringWithKey226("LA==") + timeStamp + ".xml";

		XmlElement xmlRoot = xmlDoc.CreateElement(StringDecryptor.DecryptStringWithKey226("UWF2ZUZpbGU="));

		// A non-empty name goes into Type; otherwise typeString does. typeString is always written
		// as Name.
		if (autoDefined != "")
		{
			xmlRoot.SetAttribute("Type", autoDefined);
		}
		else
		{
			xmlRoot.SetAttribute("Type", typeString);
		}

		xmlRoot.SetAttribute("nodeID", nodeName);
		xmlRoot.SetAttribute("Name", typeString);

		xmlRoot.SetAttribute(StringDecryptor.DecryptStringWithKey226("UXByaXRlU3Ry"), spriteString);
		xmlRoot.SetAttribute(StringDecryptor.DecryptStringWithKey226("RmF0ZQ=="), timeStamp);

		xmlDoc.AppendChild(xmlRoot);
		// Items are written in array order, one label element each, which is the order LoadState
		// uses when it applies nodes back by index.
		foreach (UiItem item in items)
		{
			XmlElement element = xmlDoc.CreateElement("label");
			xmlRoot.AppendChild(item.SaveToXml(element));
		}
		xmlDoc.Save(xmlPath);

		var getResult = new ToastMessage("保存成功", false);
	}

    /// <summary>
    /// The associated callback function of the DIsPlayUnit
    /// </summary>
    /// <param name="a"></param>
    private void DisPlayUnit(bool a)
    {
        AppSettings.isShowUnit = a;

        // Updates the global flag and each item's unit label.
        foreach (UiItem item in items)
        {
            item.SetUnitLabelVisible(a);
        }

        var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey243Second(""), false);
    }

    /// <summary>
    /// Display the basic Item panel by user choice
    /// </summary>
    /// <param name="value"></param>
    void OnShearSpanCaseChanged(int value)
    {
        // Each shear-span case shows only the inputs ReadItems parses for it: case 0 shows items 8
        // and 9, case 1 item 10, case 3 item 11, case 4 item 12, and case 2 none. An index outside
        // 0 to 4 changes nothing.
        switch (value)
        {
            case 0:
                items[8].SetActive(true);
                items[9].SetActive(true);
                items[10].SetActive(false);
                items[11].SetActive(false);
                items[12].SetActive(false);
                break;

            case 1:
                items[8].SetActive(false);
                items[9].SetActive(false);
                items[10].SetActive(true);
                items[11].SetActive(false);
                items[12].SetActive(false);
                break;

            case 2:
                items[8].SetActive(false);
                items[9].SetActive(false);
                items[10].SetActive(false);
                items[11].SetActive(false);
                items[12].SetActive(false);
                break;

            case 3:
                items[8].SetActive(false);
                items[9].SetActive(false);
                items[10].SetActive(false);
                items[11].SetActive(true);
                items[12].SetActive(false);
                break;

            case 4:
                items[8].SetActive(false);
                items[9].SetActive(false);
                items[10].SetActive(false);
                items[11].SetActive(false);
                items[12].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Shows the material parameters for the matching material choice
    /// </summary>
    /// <param name="value"></param>
    void OnMaterialDropChange(int value)
    {
        // Index 14 shows the custom concrete fields 19 and 20; any other index hides them.
        if (value == 14)
        {
            items[19].SetActive(true);
            items[20].SetActive(true);
        }
        else
        {
            items[19].SetActive(false);
            items[20].SetActive(false);
        }
    }

    /// <summary>
    /// calculate data when the data saved or changed
    /// </summary>
    public void RefreshResult()
    {
        string str = "";
        bool bol = true;
        basicClass = ReadItems(out bol);

        // Bad input gives an error toast, but the calculation still runs on the partly parsed data
        // so basicClass stays current; only the header text update is skipped.
        if (!bol)
        {
            var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey132Second(""), true);
        }

        basicClass.calculation();
        if (!bol) return;

        str = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());

        text.text = "";
        // Clears the text, then types the result in over one second; true enables rich text and
        // ScrambleMode.None adds no scramble characters.
        text.DOText(str.ToString(), 1f, true, ScrambleMode.None, null);
    }

    /// <summary>
    /// calculate data when the data saved or changed
    /// </summary>
    public void CalculateAndShowResult()
    {
        // Performs the same steps as RefreshResult; the calculate mapping and ToggleResultView
        // both call RefreshResult.
        string str = "";
        bool bol = true;
        basicClass = ReadItems(out bol);

        if (!bol)
        {
            var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey132Second(""), true);
        }

        basicClass.calculation();
        if (!bol) return;

        str = Helpers.JoinWithSeparator(basicClass.simpleResultOutput());

        text.text = "";
        text.DOText(str.ToString(), 1f, true, ScrambleMode.None, null);
    }

    /// <summary>
    /// Read data from the items
    /// </summary>
    /// <param name="isValid">Set to <c>false</c> when a value could not be read.</param>
    private BasicClass ReadItems(out bool isValid)
    {

        isValid = true;
        // A failed parse leaves 0 in its field and clears isValid, but reading continues so every
        // field is tried.
        CalculationInput5 input = new CalculationInput5();

        if (!double.TryParse(items[2].value, out input.N))
            isValid = false;

        if (!double.TryParse(items[5].value, out input.b))
            isValid = false;

        if (!double.TryParse(items[6].value, out input.h))
            isValid = false;

        // The dropdown index is cast straight to the SelectionType enum, so the list order must
        // match the enum's value order.
        input.ShearSpanCase = (CalculationInput5.SelectionType)items[7].selectedIndex;

        // Only the inputs visible for the chosen case are read; case 2 reads none, and any field
        // not read keeps its CalculationInput5 default.
        switch (items[7].selectedIndex)
        {
            case 0:
                if (!double.TryParse(items[8].value, out input.M))
                    isValid = false;
                if (!double.TryParse(items[9].value, out input.V))
                    isValid = false;
                break;
            case 1:
                if (!double.TryParse(items[10].value, out input.Hn))
                    isValid = false;
                break;
            case 3:
                if (!double.TryParse(items[11].value, out input.a))
                    isValid = false;
                break;
            case 4:
                if (!double.TryParse(items[12].value, out input.lambda))
                    isValid = false;
                break;
        }

        if (!double.TryParse(items[13].value, out input.Cover))
            isValid = false;

        if (!double.TryParse(items[14].value, out input.Asv))
            isValid = false;

        if (!double.TryParse(items[15].value, out input.s))
            isValid = false;

        // Concrete options come from the dropdown index. When the item's text is 自定义, the custom
        // fc and ft are parsed and ApplyCustomStrengths64 then runs on them.
        input.ConcreteOptions = new SecondaryOptions(items[18].selectedIndex);
        if (items[18].value == "自定义")
        {
            if (!double.TryParse(items[19].value, out input.ConcreteOptions.fc))
                isValid = false;

            if (!double.TryParse(items[20].value, out input.ConcreteOptions.ft))
                isValid = false;

            input.ConcreteOptions.ApplyCustomStrengths64();
        }

        // Stirrup options work the same way; with 自定义, only fy is replaced, from item 22.
        input.StirrupOptions = new ExtraOptions(items[21].selectedIndex);
        if (items[21].value == "自定义")
        {
            if (!double.TryParse(items[22].value, out input.StirrupOptions.fy))
                isValid = false;
        }

        // CalculationInput5 is returned as BasicClass, so callers use only calculation and the
        // output methods.
        return input;
    }

    /// <summary>
    /// Handle of the safetyFactor value
    /// </summary>
    /// <param name="safetyFactorString">Safety factor string.</param>
    private void SaftyFactorCallback(string safetyFactorString)
    {
        float tempFactor = 0;
        // Unparsable text is ignored. Positive values are stored, while zero or negative values
        // show an error and reset the popup; e.g. 0 is rejected.
        if (float.TryParse(safetyFactorString, out tempFactor))
        {
            if (tempFactor > 0)
            {
                AppSettings.SafetyFactor = tempFactor;
                var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey130Second(""), false);
            }
            else
            {
                var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey130Second(""), true);
                popItems[2].setElement(AppSettings.SafetyFactor.ToString());
            }
        }
    }

    /// <summary>
    /// Copies the full result to the clipboard
    /// </summary>
    private void CopyResult()
    {
        // The test is negated: registered users copy the result text only in BigResultOutput and
        // get an error toast otherwise.
        if (!VerifyPassword())
        {
            if (mode == ViewMode.BigResultOutput)
            {
                // The copied Text is found at copy time by two StringDecryptor path strings.
                GUIUtility.systemCopyBuffer = GameObject.Find(StringDecryptor.DecryptStringWithKey49Third("")).transform.Find(StringDecryptor.DecryptStringWithKey49Third("")).GetComponent<Text>().text;
                var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey49Third(""), false);
            }
            else
            {
                var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey49Third(""), true);
            }
            return;
        }

        // Unregistered senior accounts get a dialog whose primary button opens the terms panel;
        // other unregistered users get the purchase container.
        if (AppSettings.isSeniorAccount)
        {
            var messageBox = new Dialog(true);
            messageBox.SetTitleAndLabels(StringDecryptor.DecryptStringWithKey49Third(""), StringDecryptor.DecryptStringWithKey49Third(""));
            messageBox.EnableTitleAutoFit();
            messageBox.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
            return;
        }

        GameObject.Find(StringDecryptor.DecryptStringWithKey49Third("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
    }

    /// <summary>
    /// Loads the saved item data, or the default data when no path is given
    /// </summary>
    /// <param name="path">Path.</param>
    public void LoadState(string path)
    {
        // An empty path loads defaults. Otherwise the file under saveData is read and its child
        // nodes are applied to items by position, so a file with more nodes than items throws.
        if (path == "")
        {
            LoadItemData();
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops XmlDocument from resolving external entities.
            xmlDoc.XmlResolver = null;
            string xmlPath = Application.persistentDataPath + "/saveData/" + path;
            xmlDoc.Load(xmlPath);
            // The root is selected by a StringDecryptor name; if it is absent, SelectSingleNode
            // returns null and this line throws.
            XmlNodeList nodelist = xmlDoc.SelectSingleNode(StringDecryptor.DecryptStringWithKey113("h2F2ZUZpbGU=")).ChildNodes;
            int length = nodelist.Count;
            for (int i = 0; i < length; i++)
            {
                items[i].ApplyXmlValue(nodelist[i]);
            }

            // Listeners are not yet attached when Start calls this, so visibility is resynced here
            // from the loaded indices.
            OnShearSpanCaseChanged(items[7].selectedIndex);
            OnMaterialDropChange(items[18].selectedIndex);
            OnStirrupGradeChanged(items[21].selectedIndex);

            var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey113(""), false);
        }
    }

    /// <summary>
    /// Loads the saved item data, or the default data when no path is given
    /// </summary>
    /// <param name="path">Path.</param>
    public void LoadStateFromPath(string path)
    {
        // Performs the same steps as LoadState; Start calls LoadState.
        if (path == "")
        {
            LoadItemData();
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            string xmlPath = Application.persistentDataPath + "/saveData/" + path;
            xmlDoc.Load(xmlPath);
            XmlNodeList nodelist = xmlDoc.SelectSingleNode(StringDecryptor.DecryptStringWithKey113("h2F2ZUZpbGU=")).ChildNodes;
            int length = nodelist.Count;
            for (int i = 0; i < length; i++)
            {
                items[i].ApplyXmlValue(nodelist[i]);
            }

            OnShearSpanCaseChanged(items[7].selectedIndex);
            OnMaterialDropChange(items[18].selectedIndex);
            OnStirrupGradeChanged(items[21].selectedIndex);

            var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey113(""), false);
        }
    }

    /// <summary>
    /// Our item array will be filled with the original data basic data
    /// </summary>
    void LoadItemData()
    {
        // Defaults come from a fresh CalculationInput5. Indices 0, 3 and 0 mean shear case 0 and
        // non-custom concrete and stirrup, which matches the visibility Start sets.
        CalculationInput5 Data = new CalculationInput5();

        items[2].value = Data.N.ToString();

        items[5].value = Data.b.ToString();

        items[6].value = Data.h.ToString();

        items[7].selectedIndex = 0;
        items[7].value = StringDecryptor.DecryptStringWithKey74("");

        items[8].value = Data.M.ToString();

        items[9].value = Data.V.ToString();

        items[10].value = Data.Hn.ToString();

        items[11].value = Data.a.ToString();

        items[12].value = Data.lambda.ToString();

        items[13].value = Data.Cover.ToString();

        items[14].value = Data.Asv.ToString();

        items[15].value = Data.s.ToString();

        items[18].selectedIndex = 3;
        items[18].value = StringDecryptor.DecryptStringWithKey74("9jMw");

        // The custom strength fields are filled as well, so they already hold a value if the user
        // later picks the custom entry.
        items[19].value = Data.fc.ToString();
        items[20].value = Data.ft.ToString();

        items[21].selectedIndex = 0;
        items[21].value = StringDecryptor.DecryptStringWithKey74("/VBCMzAw");

        // Item 22 gets fyv as its default custom stirrup value.
        items[22].value = Data.fyv.ToString();
    }

	/// <summary>
	/// Saves the basic data of the items to an xml file
	/// </summary>
	/// <param name="logString"></param>
	public void SaveStateDefault(string logString)
	{
		// Produces the same output as SaveStateWithName, with logString in place of autoDefined;
		// the save-as mapping calls SaveStateWithName.
		XmlDocument xmlDoc = new XmlDocument();
		string timeStamp = DateTime.Now.ToFileTime().ToString();
		string xmlPath = Application.persistentDataPath + "/saveData/" + nodeName + StringDecryptor.DecryptStringWithKey226("LA==") + timeStamp + ".xml";

		XmlElement xmlRoot = xmlDoc.CreateElement(StringDecryptor.DecryptStringWithKey226("UWF2ZUZpbGU="));

		if (logString != "")
		{
			xmlRoot.SetAttribute("Type", logString);
		}
		else
		{
			xmlRoot.SetAttribute("Type", typeString);
		}

		xmlRoot.SetAttribute("nodeID", nodeName);
		xmlRoot.SetAttribute("Name", typeString);
		xmlRoot.SetAttribute(StringDecryptor.DecryptStringWithKey226("UXByaXRlU3Ry"), spriteString);
		xmlRoot.SetAttribute(StringDecryptor.DecryptStringWithKey226("RmF0ZQ=="), timeStamp);

		xmlDoc.AppendChild(xmlRoot);
		foreach (UiItem item in items)
		{
			XmlElement element = xmlDoc.CreateElement("label");
			xmlRoot.AppendChild(item.SaveToXml(element));
		}
		xmlDoc.Save(xmlPath);

		var getResult = new ToastMessage(StringDecryptor.DecryptStringWithKey226(""), false);
	}
}
