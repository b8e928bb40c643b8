/*
 * Drives a page of saved numeric settings. Start tags analytics with the page key and finds the
 * title Text under the Canvas. It builds the UI items from an asset path made of a prefix plus
 * that key, then fills items 0–6 from the XmlNode shared through GameManagerHelper.node and gives
 * items 1–6 fixed headings. Two pop-up controls are wired to the unit-visibility and decimal
 * settings in AppSettings. RefreshLabels, OnShowUnitChanged and SaveNodeFile use the items array,
 * so they depend on Start having run first.
 */
using Umeng;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System;
using System.Xml;
using DG.Tweening;
#pragma warning disable 649
using InterfaceClass;


public class GameManager12 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, ISaveable3
{
    /// <summary>
    /// Items from SceneBuilder: index 0 holds the saved name and 1–6 the loaded values, so the
    /// built scene must yield at least seven items or the fixed indexing throws.
    /// </summary>
    UiItem[] items;
    /// <summary>
    /// Index 0 is the unit-visibility toggle and index 1 the decimal-places text field.
    /// </summary>
    PopContainerItem[] popItems;
    Text titleText;

    /// <summary>
    /// The page key is used in the asset path, the save file name, a saved attribute and
    /// MainManager.nodeID.
    /// </summary>
    string pageName;
    /// <summary>
    /// Null until assigned through typeStr, and written as-is into the saved XML.
    /// </summary>
    string typeValue;
    string spriteValue;

    void Start()
    {
        this.pageName = StringDecryptor.bty("/DI=");
        Analytics.bgu(StringDecryptor.bty("/DI="));

        // Throws if no object named Canvas exists, or if it has no child with the title's name.
        Transform CanvasMain = GameObject.Find("Canvas").transform;
        this.titleText = CanvasMain.Find("pMouseCUT").GetComponent<Text>();
        // A toast appears only when the shared status text is non-empty.
        this.CheckNonEmpty(AppSettings.StatusText);

        this.items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.bty("lW1scy8=") + pageName, this);
        // This must follow the build because it writes into the returned items. It throws if the
        // shared node is null.
        this.LoadAttributes(this.node);

        // Each value item is reset and given a fixed heading after its value is loaded. Item 0
        // gets no heading.
        this.items[1].ResetState();
        this.items[1].SetTitleText("首页设置1");

        this.items[2].ResetState();
        this.items[2].SetTitleText("首页设置2");

        this.items[3].ResetState();
        this.items[3].SetTitleText("首页设置3");

        this.items[4].ResetState();
        this.items[4].SetTitleText("首页设置4");

        this.items[5].ResetState();
        this.items[5].SetTitleText("首页设置5");

        this.items[6].ResetState();
        this.items[6].SetTitleText("首页设置6");

        // The pop-up controls come from the same asset path as the items.
        this.popItems = PopContainerBuilder.LoadItems(StringDecryptor.bty("lW1scy8=") + pageName);
        // Values are set before the listeners are attached, so setting them here cannot reach
        // OnShowUnitChanged or OnDecimalChanged.
        this.popItems[0].setElement(AppSettings.isShowUnit);
        this.popItems[0].addListener(new UnityAction<bool>(OnShowUnitChanged));
        this.popItems[1].setElement("" + AppSettings.Decimal);
        this.popItems[1].addListener(new UnityAction<string>(OnDecimalChanged));
    }
    /// <summary>
    /// Clears the title, then types the target text in over one second with DOTween's DOText, with
    /// rich text on and no scrambling.
    /// </summary>
    public void AnimateTitleText()
    {
        string reset = StringDecryptor.bua("");
        titleText.text = "";
        this.titleText.DOText(reset, 1, true, ScrambleMode.None, null);
    }
    /// <summary>
    /// Refreshes every item's label, then asks the title's LabelCtrl to fade and reset. It throws
    /// if the title object has no LabelCtrl.
    /// </summary>
    public void RefreshLabels()
    {
        foreach (UiItem each in items)
            each.RefreshLabel();

        this.titleText.GetComponent<LabelCtrl>().FadeOutThenResetLabel();
    }
    /// <summary>
    /// The key is stored before LoadScene so it is already in place when the next scene starts.
    /// </summary>
    public void OpenMainScene()
    {
        MainManager.nodeID = this.pageName;
        SceneManager.LoadScene(StringDecryptor.btz(""));
    }
    public void OnHide()
    {
    }
    // 保存内容
    public void SaveNodeFile(string s)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // ToFileTime counts 100-nanosecond ticks since 1601 UTC, which gives an 18-digit number.
        // The same string goes into both the file name and a stored attribute, so two saves only
        // collide within the same tick.
        string str = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.bud("") + this.pageName + StringDecryptor.bud("QA==") + str + StringDecryptor.bud("");
        XmlElement html = xmlDoc.CreateElement(StringDecryptor.bud("PWF2ZUZpbGU="));

        if (s != "")
        {
            html.SetAttribute("name", s); 
        }
        else
        {
            html.SetAttribute("name", this.items[0].value);
        }
        html.SetAttribute(StringDecryptor.bud("OnlwZQ=="), this.pageName);
        html.SetAttribute(StringDecryptor.bud("OnlwZVN0cg=="), this.typeValue);
        html.SetAttribute(StringDecryptor.bud("PXByaXRlU3Ry"), this.spriteValue);
        html.SetAttribute(StringDecryptor.bud("KmF0ZQ=="), str);
        // Stores the shared GameManagerHelper.NodeIndex as decimal text.
        html.SetAttribute(StringDecryptor.bud("IG9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xmlDoc.AppendChild(html);
        // Save overwrites any file with the same path and throws if the directory does not exist.
        xmlDoc.Save(path);
        new ToastMessage("保存成功！", false);
    }
    /// <summary>
    /// The interface callbacks forward to the public methods, so both entry points share one
    /// implementation.
    /// </summary>
    void RefreshComponent.OnSceneBuilt() { AnimateTitleText(); }
    void RefreshComponent.OnCalculateClicked() { RefreshLabels(); }
    void ClickRelay.OnBackButtonClicked() { OpenMainScene(); }
    void SpriteButton.OnToggleViewClicked() { OnHide(); }
    void FileSaveTarget.SaveFileAs(string s) { SaveNodeFile(s); }
    /// <summary>
    /// Shows a fixed toast whenever s is not the empty string, including when it is null. An empty
    /// string returns silently.
    /// </summary>
    public void CheckNonEmpty(string s)
    {
        if (s == "")
        {
            return;
        }
        new ToastMessage(StringDecryptor.bue(""), false);
    }
    /// <summary>
    /// Copies seven attributes into items 0–6 by fixed index. A missing attribute makes the indexer
    /// return null, and reading .Value then throws.
    /// </summary>
    private void LoadAttributes(XmlNode node)
    {
        XmlAttributeCollection collection = node.Attributes;
        this.items[0].value = collection[StringDecryptor.buf("k2FtZQ==")].Value;
        this.items[1].value = collection[StringDecryptor.buf("m2Nr")].Value;
        this.items[2].value = collection[StringDecryptor.buf("m3Rr")].Value;
        this.items[3].value = collection[StringDecryptor.buf("m2M=")].Value;
        this.items[4].value = collection[StringDecryptor.buf("m3Q=")].Value;
        this.items[5].value = collection[StringDecryptor.buf("uGM=")].Value;
        this.items[6].value = collection[StringDecryptor.buf("uGNm")].Value;
    }

    XmlAttributeCollection attributrs
    {
        get { return this.node.Attributes; }
    }

    /// <summary>
    /// Wraps the static GameManagerHelper.node, so a value set here is seen by every reader of that
    /// static.
    /// </summary>
    private XmlNode node
    {
        get
        {
            return GameManagerHelper.node;
        }
        set
        {
            GameManagerHelper.node = value;
        }
    }


    /// <summary>
    /// 文本框输入整数限制数值区间
    /// </summary>
    /// <param name="text">输入的字符串</param>
    void OnDecimalChanged(string text)
    {
        int number = 0;
        if (int.TryParse(text, out number))
        {
            if (number >= 0 && number <= 10)
            {
                AppSettings.Decimal = number;
                new ToastMessage("设置成功！", false);
            }
            else
            {
                new ToastMessage("0~10的整数 Or 0~10.0的小数", true);
                popItems[1].setElement("" + AppSettings.Decimal);
            }
        }
    }

    public string spriteStr
    {
        get
        {
            return this.spriteValue;
        }
        set
        {
            this.spriteValue = value;
        }
    }


    public string typeStr
    {
        get
        {
            return this.typeValue;
        }
        set
        {
            this.typeValue = value;
        }
    }

    /// <summary>
    /// Stores the toggle in AppSettings, applies it to each item's unit label, then confirms with a
    /// toast.
    /// </summary>
    private void OnShowUnitChanged(bool a)
    {
        AppSettings.isShowUnit = a;
        foreach (UiItem each in items)
            each.SetUnitLabelVisible(a);
        new ToastMessage("设置成功！", false);
    }
}
