/*
 * Drives a form for one calculation, identified by node ID "49". Start builds numbered form items
 * from a data asset, hides the dependent inputs, loads saved or default values and wires the
 * dropdown and popup-menu listeners. ReadInputs copies the item values into an
 * Algorithm.CalculationInput21, RefreshResult calculates it, and the result appears either as an
 * animated summary or, after ToggleResultView, as the full text. SaveDocument and LoadSettings
 * write and read the item values as XML children in item order, so both depend on the same fixed
 * item indices. The full-result view and copying are gated by Validation, and a failed check opens
 * a purchase container instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System.Xml;
using ImageAdapt;
using CodeStage.AntiCheat.Storage;
using Umeng;

/// <summary>
/// The shared state is items, popFuncs, result and DisplayMode, and items is filled only in Start,
/// so any handler that indexes it must not run before Start. Item indices 2 to 38 and popup indices
/// 0 to 4 must match the layout built from the data asset.
/// </summary>
public class GameManager74 : MonoBehaviour, InterfaceClass.ISaveable2, InterfaceClass.ISaveable, InterfaceClass.IResettable, InterfaceClass.IModeSwitchable, InterfaceClass.IClickable, InterfaceClass.IPersistable
{

    /// <summary>
    /// 界面选项数组
    /// </summary>
    InterfaceClass.UiItem[] items;


    /// <summary>
    /// 配置表数组
    /// </summary>
    InterfaceClass.PopContainerItem[] popFuncs;


    /// <summary>
    /// 结果输出面板文本
    /// </summary>
    Text resultOutputTextItem;


    /// <summary>
    /// 当前节点计算类型
    /// </summary>
    string nodeID;


    /// <summary>
    /// 当前节点计算名称
    /// </summary>
    public string spriteStr { get; set; }


    /// <summary>
    /// 类型字符串
    /// </summary>
    public string typeStr { get; set; }


    /// <summary>
    /// 显示模式
    /// </summary>
    public InterfaceClass.ViewMode DisplayMode { get; set; }

    /// <summary>
    /// 选中的选项集
    /// </summary>
    public List<GameObject> selectedItems { get; set; }
    /// <summary>
    /// These explicit interface members only forward to the public methods of this class, so
    /// callers holding an interface reference reach the same code as direct callers.
    /// </summary>
    void InterfaceClass.FileSaveTarget.SaveFileAs(string n) { SaveDocument(n); }
    void InterfaceClass.ClickRelay.OnBackButtonClicked() { OnNavigate(); }
    void InterfaceClass.RefreshComponent.OnSceneBuilt() { OnClear(); }
    void InterfaceClass.RefreshComponent.OnCalculateClicked() { RefreshResult(); }
    void InterfaceClass.SpriteButton.OnToggleViewClicked() { ToggleResultView(); }


    /// <summary>
    /// 计算结果
    /// </summary>
    private Algorithm.BasicClass result;


    /// <summary>
    /// 跳转或切换结果视图
    /// </summary>
    public void OnNavigate()
    {
        // Only input mode leaves the scene. In any other mode the call goes through
        // ToggleResultView, which switches back to input mode when Validation passes.
        if (DisplayMode == InterfaceClass.ViewMode.InputData)
        {
            // The node ID is handed to MainManager through a static field before the scene load,
            // because this object does not carry over into MainScene.
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene("MainScene");
            return;
        }
        ToggleResultView();
    }


    /// <summary>
    /// 保存文件
    /// </summary>
    /// <param name="fileName">文件名</param>
    public void SaveDocument(string fileName)
    {
        XmlDocument xmlDocument = new XmlDocument();

        // The file time, a count of 100-nanosecond ticks, is used both in the file name and as an
        // attribute, so two saves of the same node get different files.
        string temp = DateTime.Now.ToFileTime().ToString();
        // XmlDocument.Save does not create folders, so the flow folder under persistentDataPath
        // must already exist or the save throws.
        string path = Application.persistentDataPath + "/flow/" + nodeID + StringDecryptor.ResolveText107("rg==") + temp + ".xml";

        XmlElement rootElement = xmlDocument.CreateElement(StringDecryptor.ResolveText107("02F2ZUZpbGU="));

        // An empty name falls back to typeStr as the display value, so a file is never saved
        // without a label.
        if (fileName != "")
            rootElement.SetAttribute("value", fileName);
        else
            rootElement.SetAttribute("value", typeStr);
        rootElement.SetAttribute(StringDecryptor.ResolveText107("1HlwZQ=="), nodeID);
        rootElement.SetAttribute(StringDecryptor.ResolveText107("1HlwZVN0cg=="), typeStr);
        rootElement.SetAttribute(StringDecryptor.ResolveText107("03ByaXRlU3Ry"), spriteStr);
        rootElement.SetAttribute(StringDecryptor.ResolveText107("xGF0ZQ=="), temp);

        xmlDocument.AppendChild(rootElement);

        // Children are written in the order of the items array. LoadSettings applies child n to
        // items[n], so reordering items breaks loading of older files.
        foreach (InterfaceClass.UiItem temp1 in items)
        {
            XmlElement xmlElement = xmlDocument.CreateElement("item");
            rootElement.AppendChild(temp1.SaveToXml(xmlElement));
        }
        xmlDocument.Save(path);

        // The success toast is reached only after Save returns. An exception from Save skips it.
        new InterfaceClass.ToastMessage("保存成功！", false);
    }


    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="fileName">文件名</param>
    public void LoadSettings(string fileName)
    {
        // An empty name means no saved file, and Start passes AppSettings.StatusText here, so a
        // blank status gives the default form.
        if (fileName == "")
        {
            FillDefaultValues();
            return;
        }
        XmlDocument xmlDocument = new XmlDocument();
        // Clearing the resolver stops the loader from fetching external DTD or entity resources
        // while parsing.
        xmlDocument.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecryptor.ResolveText20("") + fileName;
        xmlDocument.Load(path);
        XmlNodeList nodes = xmlDocument.SelectSingleNode(StringDecryptor.ResolveText20("YmF2ZUZpbGU=")).ChildNodes;
        // The loop runs over the file's child count, not the item count, so a file with more
        // children than items would index past the array.
        for (int count = nodes.Count, index = 0; index < count; index++)
        {
            items[index].ApplyXmlValue(nodes[index]);
        }
        // Loaded values do not go through the index listeners, which Start adds only after this
        // call, so the four visibility handlers are called by hand to match the loaded selections.
        OnShearSpanCaseChanged(items[12].selectedIndex);
        OnConcreteGradeChanged(items[31].selectedIndex);
        OnStirrupGradeChanged(items[35].selectedIndex);
        OnRebarGradeChanged(items[37].selectedIndex);
        new InterfaceClass.ToastMessage(StringDecryptor.ResolveText20(""), false);
    }


    /// <summary>
    /// 清空
    /// </summary>
    public void OnClear()
    {
    }


    /// <summary>
    /// 验证
    /// </summary>
    /// <returns>验证状态（11通过，22未通过）</returns>
    private int Validation()
    {
        try
        {
            // The check runs only when a stored key exists. Otherwise it goes straight to the
            // failing code.
            if (ObscuredPrefs.HasKey(StringDecryptor.ResolveText166("")))
            {
                string registrationCode = AppSettings.registrationCode;
                // Characters 2 to 7 of the registration code must equal six single characters
                // gathered below from the device identifier and stored preferences, concatenated
                // in order.
                string codePart = registrationCode.Substring(2, 6);
                string[] expected = new string[6];
                expected[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                expected[1] = ObscuredPrefs.GetString(StringDecryptor.ResolveText166(""), "")[3].ToString();
                expected[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                // Only the first digit of one stored integer is used, and the last digit of
                // another in the next lines.
                expected[3] = ObscuredPrefs.GetInt(StringDecryptor.ResolveText166(""), 0).ToString().Substring(0, 1);
                string storedValue = ObscuredPrefs.GetInt(StringDecryptor.ResolveText166("329udGg="), 0).ToString();
                expected[4] = storedValue.Substring(storedValue.Length - 1, 1);
                expected[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                // Both the character match and RegistrationValidator.Verify must succeed to return
                // 11.
                if (codePart == string.Concat(expected) && RegistrationValidator.Verify(StringDecryptor.ResolveText166(""), registrationCode, ObscuredPrefs.GetString(StringDecryptor.ResolveText166(""), "")))
                    return 11;
            }
        }
        catch (Exception)
        {
        }
        // Any exception, for example a Substring on a string that is too short, lands here, so
        // every failure path reports 22.
        return 22;
    }

    /// <summary>
    /// 计算
    /// </summary>
    public void RefreshResult()
    {
        bool IsRight = true;
        // The out flag starts true and ReadInputs resets it anyway. It turns false when any field
        // fails to parse.
        result = ReadInputs(out IsRight);
        // On invalid input a warning toast is shown and the calculation still runs on the partly
        // parsed input. The method then stops before updating the summary text.
        if (!IsRight)
            new InterfaceClass.ToastMessage("待计算数据不合法！", true);
        result.calculation();
        if (!IsRight) return;

        string temp = "";
        temp = InterfaceClass.Helpers.JoinWithSeparator(result.simpleResultOutput());

        // The text is cleared first so the DOTween typing effect starts from empty and fills in
        // the summary over one second.
        resultOutputTextItem.text = "";
        resultOutputTextItem.DOText(temp.ToString(), 1);

    }


    /// <summary>
    /// 设置状态
    /// </summary>
    /// <param name="index">状态值</param>
    private void OnShearSpanCaseChanged(int index)
    {
        // Index 1 shows item 13, index 3 shows item 14 and index 4 shows items 20 and 27. Indices
        // 0 and 2 hide all four, and any other index leaves their visibility unchanged.
        switch (index)
        {
            case 0:
                items[13].SetActive(false);
                items[14].SetActive(false);
                items[20].SetActive(false);
                items[27].SetActive(false);
                break;
            case 1:
                items[13].SetActive(true);
                items[14].SetActive(false);
                items[20].SetActive(false);
                items[27].SetActive(false);
                break;
            case 2:
                items[13].SetActive(false);
                items[14].SetActive(false);
                items[20].SetActive(false);
                items[27].SetActive(false);
                break;
            case 3:
                items[14].SetActive(true);
                items[13].SetActive(false);
                items[20].SetActive(false);
                items[27].SetActive(false);
                break;
            case 4:
                items[13].SetActive(false);
                items[14].SetActive(false);
                items[20].SetActive(true);
                items[27].SetActive(true);
                break;
            default:
                break;
        }
    }

    private void OnConcreteGradeChanged(int a)
    {
        // Only selection 14 shows the three custom concrete inputs, items 32 to 34. Every other
        // selection hides them.
        if (a == 14)
        {
            items[32].SetActive(true);
            items[33].SetActive(true);
            items[34].SetActive(true);
        }
        else
        {
            items[32].SetActive(false);
            items[33].SetActive(false);
            items[34].SetActive(false);
        }
    }

    private void OnStirrupGradeChanged(int a)
    {
        // Selection 4 shows the custom stirrup value, item 36. Any other selection hides it.
        if (a == 4)
        {
            items[36].SetActive(true);
        }
        else
        {
            items[36].SetActive(false);
        }
    }

    private void OnRebarGradeChanged(int a)
    {
        // Selection 4 shows the custom rebar value, item 38. Any other selection hides it.
        if (a == 4)
        {
            items[38].SetActive(true);
        }
        else
        {
            items[38].SetActive(false);
        }
    }

    private void IsShowUnitFunc(bool a)
    {
        // The setting is stored before it is applied, so items built later can read it as well.
        AppSettings.isShowUnit = a;
        foreach (InterfaceClass.UiItem temp in items)
        {
            temp.SetUnitLabelVisible(a);
        }
        new InterfaceClass.ToastMessage("切换成功！", false);
    }

    private void DecimalPlacesFunc(string a)
    {
        int b = 0;
        // Text that does not parse is ignored with no toast, and the stored value stays as it was.
        if (int.TryParse(a, out b))
        {
            // The accepted range is 0 to 10 inclusive. For example "3" is stored, while "12" is
            // rejected and the popup field is reset to the current value.
            if (b >= 0 && b <= 10)
            {
                AppSettings.Decimal = b;
                new InterfaceClass.ToastMessage("默认小数位数设置为" + b + "位！", false);
            }
            else
            {
                new InterfaceClass.ToastMessage("小数位数不符合要求！", true);
                popFuncs[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    private void SafetyFactorFunc(string a)
    {
        float b = 0;
        if (float.TryParse(a, out b))
        {
            // Any positive value is accepted. For example "0" or "-1" is rejected and the popup
            // field is reset, and unparsable text is ignored silently.
            if (b > 0)
            {
                AppSettings.SafetyFactor = b;
                new InterfaceClass.ToastMessage("计算安全系数设置成功！", false);
            }
            else
            {
                new InterfaceClass.ToastMessage("计算安全系数设置不合理！", true);
                popFuncs[2].setElement(AppSettings.SafetyFactor + "");
            }
        }
    }


    /// <summary>
    /// 弹出页面跳转确认框
    /// </summary>
    private void ShowNavigationDialog()
    {
        InterfaceClass.Dialog dialog = new InterfaceClass.Dialog(StringDecryptor.ResolveText93Copy2("eqGu5a6a6Lez6L2s6Iez5Yir55qE6aG16Z2i5ZCX77yfCuW7uuiuruaCqOaPkOWJjeWBmuWlveaVsOaNruS/neWtmH4="), true);
        // Nothing happens until the secondary button is pressed. It then sets three static fields
        // on GameManagerHelper and loads the target scene.
        dialog.AddSecondaryListener(delegate
        {
            GameManagerHelper.ScriptName = StringDecryptor.ResolveText277Copy2("");
            GameManagerHelper.CurrentName = StringDecryptor.ResolveText277Copy2("6jExNQ==");
            GameManagerHelper.codePage = StringDecryptor.ResolveText277Copy2("6jIz");
            SceneManager.LoadScene(StringDecryptor.ResolveText277Copy2(""));
        });
    }


    /// <summary>
    /// 复制结果功能
    /// </summary>
    private void CopyResult()
    {
        // Copying needs the registration check to pass, and also the full-result view.
        if (Validation() == 11)
        {
            if (DisplayMode == InterfaceClass.ViewMode.BigResultOutput)
            {

                // The copied text is read from a fixed path under Canvas, so renaming
                // BottomContainer or Text in the scene breaks this lookup.
                GUIUtility.systemCopyBuffer = GameObject.Find("Canvas").transform.Find("BottomContainer/Text").GetComponent<Text>().text;

                new InterfaceClass.ToastMessage("文件内容已复制！", false);
            }
            else
            {
                new InterfaceClass.ToastMessage("此功能目前只支持在水流传资料界面内使用！", true);
            }
        }
        else
        {
            // When the check fails, senior accounts get a dialog whose primary action opens the
            // terms panel. Other users get the purchase container.
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.Dialog dialog = new InterfaceClass.Dialog(true);
                dialog.SetTitleAndLabels("请加入Refrigerant高级账户群", "扫码加入Refrigerant高级账户群");
                dialog.EnableTitleAutoFit();
                dialog.AddPrimaryListener(delegate
                {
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
    /// 读取输入数据
    /// </summary>
    /// <returns></returns>
    private Algorithm.BasicClass ReadInputs (out bool isRight) {
		// Every field is tried even after one fails, so the flag reports whether all parsed. A
		// failed double.TryParse leaves its field at 0.
		isRight = true;
		Algorithm.CalculationInput21 input = new Algorithm.CalculationInput21 ();
		// Hidden items such as 13, 14, 20 and 27 are parsed too, whatever their visibility, so
		// they must still hold numeric text. FillDefaultValues makes sure of this.
		if (double.TryParse (items [2].value, out input.N)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [3].value, out input.Closing)) {
		} else {
			isRight = false;
		}
		// Dropdown items are cast from their selected index, so the dropdown option order must
		// match the order of the enum values.
		input.SeismicGrade = (Algorithm.CalcMode)items [4].selectedIndex;
		if (double.TryParse (items [7].value, out input.b)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [8].value, out input.h)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [9].value, out input.MinStirrupRatio)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [10].value, out input.Asset)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [11].value, out input.Liability)) {
		} else {
			isRight = false;
		}
		input.ShearSpanCase = (Algorithm.ea.OptionGroup)items [12].selectedIndex;
		if (double.TryParse (items [13].value, out input.Hn)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [14].value, out input.a)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [17].value, out input.Vx)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [18].value, out input.MxTop)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [19].value, out input.MxBottom)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [20].value, out input.lambdaX)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [21].value, out input.CoverDistanceX)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [24].value, out input.Vy)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [25].value, out input.MyTop)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [26].value, out input.MyBottom)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [27].value, out input.lambdaY)) {
		} else {
			isRight = false;
		}
		if (double.TryParse (items [28].value, out input.CoverDistanceY)) {
		} else {
			isRight = false;
		}
		input.ConcreteOptions = new Algorithm.SecondaryOptions (items [31].selectedIndex);
		// The custom strength fields are read only when the visible dropdown text is "自定义".
		// Otherwise the options object built from the index alone is used.
		if (items [31].value == "自定义") {
			if (double.TryParse (items [32].value, out input.ConcreteOptions.CustomFc74)) {
			} else {
				isRight = false;
			}
			if (double.TryParse (items [33].value, out input.ConcreteOptions.CustomFt74)) {
			} else {
				isRight = false;
			}
			if (double.TryParse (items [34].value, out input.ConcreteOptions.CustomEc74)) {
			} else {
				isRight = false;
			}
		}
		// Stirrup and rebar options use the same pattern, with a single custom yield value each,
		// items 36 and 38.
		input.StirrupOptions = new Algorithm.ExtraOptions (items [35].selectedIndex);
		if (items [35].value == "自定义") {
			if (double.TryParse (items [36].value, out input.StirrupOptions.CustomFy)) {
			} else {
				isRight = false;
			}
		}
		input.RebarOptions = new Algorithm.ExtraOptions (items [37].selectedIndex);
		if (items [37].value == "自定义") {
			if (double.TryParse (items [38].value, out input.RebarOptions.CustomFy)) {
			} else {
				isRight = false;
			}
		}
		// The concrete input is returned through its base type, and RefreshResult calls
		// calculation on it.
		return input;
	}


    /// <summary>
    /// 填入默认数据
    /// </summary>
    private void FillDefaultValues()
    {
        // A new CalculationInput21 supplies the defaults, so changing its field initializers
        // changes what a blank form shows.
        Algorithm.CalculationInput21 defaults = new Algorithm.CalculationInput21();
        items[2].value = defaults.N.ToString();
        items[3].value = defaults.Closing.ToString();
        // Each dropdown sets its index and its display text together. The two must name the same
        // option, because ReadInputs reads the index for most choices and the text for the custom
        // check.
        items[4].selectedIndex = 4;
        items[4].value = StringDecryptor.ResolveText26("7biN5oqX6ZyH");
        items[7].value = defaults.b.ToString();
        items[8].value = defaults.h.ToString();
        items[9].value = defaults.MinStirrupRatio.ToString();
        items[10].value = defaults.Asset.ToString();
        items[11].value = defaults.Liability.ToString();
        items[12].selectedIndex = 0;
        items[12].value = StringDecryptor.ResolveText26("");
        items[13].value = defaults.Hn.ToString();
        items[14].value = defaults.a.ToString();
        items[17].value = defaults.Vx.ToString();
        items[18].value = defaults.MxTop.ToString();
        items[19].value = defaults.MxBottom.ToString();
        items[20].value = defaults.lambdaX.ToString();
        items[21].value = defaults.CoverDistanceX.ToString();
        items[24].value = defaults.Vy.ToString();
        items[25].value = defaults.MyTop.ToString();
        items[26].value = defaults.MyBottom.ToString();
        items[27].value = defaults.lambdaY.ToString();
        items[28].value = defaults.CoverDistanceY.ToString();
        // With indices 12=0, 31=3, 35=0 and 37=2, every visibility handler would hide its
        // dependents. That matches the hidden state Start sets, so no handler call is needed here.
        items[31].selectedIndex = 3;
        items[31].value = StringDecryptor.ResolveText26("SjMw");
        items[32].value = defaults.fc.ToString();
        items[33].value = defaults.ft.ToString();
        items[34].value = defaults.Ec.ToString();
        items[35].selectedIndex = 0;
        items[35].value = StringDecryptor.ResolveText26("QVBCMzAw");
        items[36].value = defaults.fyv.ToString();
        items[37].selectedIndex = 2;
        items[37].value = StringDecryptor.ResolveText26("");
        items[38].value = defaults.fy.ToString();
    }


    /// <summary>
    /// 切换结果视图
    /// </summary>
    public void ToggleResultView()
    {
        // A failed check opens the purchase container and leaves DisplayMode unchanged.
        if (Validation() == 22)
        {
            GameObject.Find(StringDecryptor.ResolveText467("92Fpbk1hbmFnZXI=")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
        else
        {
            // UI parts are looked up by path on each call. The lookups must succeed even when only
            // one branch uses a given part.
            Transform RightBottomContainerPosition = GameObject.Find(StringDecryptor.ResolveText467("+WFudmFzL01haW5Db250YWluZXI=")).transform;
            Text resultOutputText = RightBottomContainerPosition.Find(StringDecryptor.ResolveText467("6WNyb2xsUmVjdDIvQ29udGVudC9JbWFnZS9MYWJlbA==")).GetComponent<Text>();
            GameObject scrollRectObj = RightBottomContainerPosition.Find(StringDecryptor.ResolveText467("6WNyb2xsUmVjdA==")).gameObject;
            GameObject scrollRect2Obj = RightBottomContainerPosition.Find(StringDecryptor.ResolveText467("6WNyb2xsUmVjdDI=")).gameObject;
            GameObject calculateBtn = RightBottomContainerPosition.Find(StringDecryptor.ResolveText467("+WFsY3VsYXRlQnRu")).gameObject;
            Image centerSubmitBtn = RightBottomContainerPosition.Find(StringDecryptor.ResolveText467("+G90dG9tQ29udGFpbmVyL0J1dHRvbi9JbWFnZQ==")).GetComponent<Image>();

            // Going to the full view hides the first scroll rect, shows the second along with its
            // label, swaps the button sprite, recalculates and writes the full result text.
            if (DisplayMode == InterfaceClass.ViewMode.InputData)
            {
                DisplayMode = InterfaceClass.ViewMode.BigResultOutput;
                scrollRectObj.SetActive(false);
                scrollRect2Obj.SetActive(true);
                resultOutputText.gameObject.SetActive(true);
                centerSubmitBtn.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText467("6mljcy9VSVBpY3MvU2hyaW5rQnRuSW1hZ2U="));
                RefreshResult();
                // The result is assigned even when the input is invalid, so the full text is
                // produced from whatever ReadInputs parsed.
                resultOutputText.text = InterfaceClass.Helpers.JoinWithSeparator(result.resultOutput());
            }
            else
            {
                // Going back to input restores the scroll rects and the sprite, and recalculates
                // to refresh the summary text.
                DisplayMode = InterfaceClass.ViewMode.InputData;
                scrollRectObj.SetActive(true);
                scrollRect2Obj.SetActive(false);
                resultOutputText.gameObject.SetActive(false);
                centerSubmitBtn.sprite = InterfaceClass.Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText467("6mljcy9VSVBpY3MvRXh0ZW5kQnRuSW1hZ2U="));
                RefreshResult();
            }
        }

    }

void Start () {

		Analytics.Start ("YOUR_UMENG_APP_KEY");
		// nodeID must be set first, because it names the data asset, the popup layout and the save
		// path.
		nodeID = "49";
		Transform RightBottomContainerPosition = GameObject.Find ("Canvas").transform;
		resultOutputTextItem = RightBottomContainerPosition.Find ("ScrollRect2/Content/Image/Label").GetComponent<Text> ();
		// The builder returns the items array that every later index refers to, and this object is
		// passed to the builder as the owner.
		items = InterfaceClass.SceneBuilder.BuildSceneFromAsset ("Data/" + nodeID, this);
		// Title texts and state resets are applied to specific items before loading, so they hold
		// whatever values get filled in afterwards.
		items [3].ResetState ();
		items [7].SetTitleText ("0");
		items [10].SetTitleText ("0");
		items [11].SetTitleText ("0");
		items [13].SetTitleText ("50");
		items [17].SetTitleText ("50");
		items [18].SetTitleText ("95");
		items [18].ResetState ();
		items [19].SetTitleText ("0.5");
		items [19].ResetState ();
		items [20].SetTitleText ("2");
		items [21].SetTitleText ("50");
		items [24].SetTitleText ("50");
		items [25].SetTitleText ("0");
		items [25].ResetState ();
		items [26].SetTitleText ("2.3");
		items [26].ResetState ();
		items [27].SetTitleText ("2");
		items [28].SetTitleText ("50");
		items [34].SetTitleText ("0.85");
		// The dependent inputs start hidden. The loaded or default selections then decide which of
		// them reappear.
		items [13].SetActive (false);
		items [14].SetActive (false);
		items [20].SetActive (false);
		items [27].SetActive (false);
		items [32].SetActive (false);
		items [33].SetActive (false);
		items [34].SetActive (false);
		items [36].SetActive (false);
		items [38].SetActive (false);
		// Loading runs before the listeners below are attached, so it calls the visibility
		// handlers itself and does not trigger them twice.
		this.LoadSettings (AppSettings.StatusText);
		items [12].AddIndexChangedListener (OnShearSpanCaseChanged);
		items [31].AddIndexChangedListener (OnConcreteGradeChanged);
		items [35].AddIndexChangedListener (OnStirrupGradeChanged);
		items [37].AddIndexChangedListener (OnRebarGradeChanged);
		// Popup items 0 to 2 show the current settings and write back through their handlers.
		// Items 3 and 4 only trigger actions.
		popFuncs = InterfaceClass.PopContainerBuilder.LoadItems ("MapUnit" + nodeID);
		popFuncs [0].setElement (AppSettings.isShowUnit);
		popFuncs [0].addListener (IsShowUnitFunc);
		popFuncs [1].setElement (AppSettings.Decimal + "");
		popFuncs [1].addListener (DecimalPlacesFunc);
		// A stored factor of exactly 1 is shown as "1.3" in the popup, while
		// AppSettings.SafetyFactor stays 1 until the user submits a value.
		if (AppSettings.SafetyFactor == 1)
			popFuncs [2].setElement ("1.3");
		else
			popFuncs [2].setElement (AppSettings.SafetyFactor + "");
		popFuncs [2].addListener (SafetyFactorFunc);
		popFuncs [3].addListener (ShowNavigationDialog);
		popFuncs [4].addListener (CopyResult);
	}
}
