/*
 * Drives a page like the seven-value one but with five values. Start tags analytics with the page
 * key and finds the title Text under the Canvas. It builds the items from a prefixed asset path,
 * loads items 0–5 from the shared GameManagerHelper.node, and titles items 1–5. Pop-up controls
 * bind the unit-visibility and decimal settings in AppSettings. SaveNodeFile writes a timestamped
 * one-element XML file, using the argument or item 0 as its name. Every item-based method needs
 * Start to have filled the items array first.
 */
using InterfaceClass;
using Umeng;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System;
using System.Xml;
using DG.Tweening;

#pragma warning disable 649

public class GameManager13 : MonoBehaviour, ISaveable2, ISaveable, IResettable, IModeSwitchable, IClickable, ISaveable3
{
    /// <summary>
    /// Index 0 holds the saved name and 1–5 the loaded values, so at least six items must be built.
    /// </summary>
    UiItem[] items;
    PopContainerItem[] popItems;
    Text titleText;

    /// <summary>
    /// The page key drives the asset path, the save file name, the Type attribute and
    /// MainManager.nodeID.
    /// </summary>
    string pageName;
    /// <summary>
    /// Null until set through typeStr. It is saved as the pageTypeExt attribute.
    /// </summary>
    string typeValue;
    string spriteValue;

    void Start()
    {
        this.pageName = StringDecryptor.bug("LzM=");
        Analytics.bgu(StringDecryptor.bug("LzM="));

        // Throws if Canvas or its title child cannot be found.
        Transform CanvasMain = GameObject.Find("Canvas").transform;
        this.titleText = CanvasMain.Find("pMouseCUT").GetComponent<Text>();
        // A toast appears only when the shared status text is non-empty.
        this.CheckNonEmpty(AppSettings.StatusText);

        this.items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.bug("Rm1scy8=") + pageName, this);
        // This must run after the build, since it writes into the returned items. It throws if the
        // shared node is null.
        this.LoadAttributes(this.node);

        // Values are loaded before each item is reset and given its heading. Item 0 gets no
        // heading.
        this.items[1].ResetState();
        this.items[1].SetTitleText(StringDecryptor.bug(""));

        this.items[2].ResetState();
        this.items[2].SetTitleText(StringDecryptor.bug("eDxzaXplPTYwPnN0azwvc2l6ZT4="));
        this.items[3].ResetState();
        this.items[3].SetTitleText(StringDecryptor.bug(""));
        this.items[4].ResetState();
        this.items[4].SetTitleText(StringDecryptor.bug(""));
        this.items[5].ResetState();
        this.items[5].SetTitleText(StringDecryptor.bug(""));

        this.popItems = PopContainerBuilder.LoadItems(StringDecryptor.bug("Rm1scy8=") + pageName);
        // The current settings are applied before the listeners are attached, so these initial
        // values never reach the handlers.
        this.popItems[0].setElement(AppSettings.isShowUnit);
        this.popItems[0].addListener(new UnityAction<bool>(OnShowUnitChanged));
        this.popItems[1].setElement(""+AppSettings.Decimal);
        this.popItems[1].addListener(new UnityAction<string>(OnDecimalChanged));
    }
    /// <summary>
    /// Empties the title, then types the target text in over one second with DOTween, with rich
    /// text on and no scrambling.
    /// </summary>
    public void AnimateTitleText()
    {
        string reset = StringDecryptor.bui("");
        titleText.text = "";
        this.titleText.DOText(reset, 1, true, ScrambleMode.None, null);
    }
    /// <summary>
    /// Refreshes each item's label, then asks the title's LabelCtrl to fade out and reset. It
    /// throws if that component is absent.
    /// </summary>
    public void RefreshLabels()
    {
        foreach (UiItem each in items)
            each.RefreshLabel();

        this.titleText.GetComponent<LabelCtrl>().FadeOutThenResetLabel();
    }
    /// <summary>
    /// Sets MainManager.nodeID before LoadScene so the key is ready when the next scene starts.
    /// </summary>
    public void OpenMainScene()
    {
        MainManager.nodeID = this.pageName;
        SceneManager.LoadScene(StringDecryptor.buh(""));
    }
    public void OnHide()
    {
    }
    // 保存内容
    public void SaveNodeFile(string s)
    {

        XmlDocument xmlDoc = new XmlDocument();
        // The local time as a Windows file time, an 18-digit tick count since 1601 UTC. It is
        // shared by the file name and the stored attribute, so files collide only within one tick.
        string str = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.bul("") + this.pageName + StringDecryptor.bul("yA==") + str + StringDecryptor.bul("");
        XmlElement html = xmlDoc.CreateElement(StringDecryptor.bul("tWF2ZUZpbGU="));

        if (s != "")
        {
            html.SetAttribute("name", s); 
        }
        else
        {
            html.SetAttribute("name", this.items[0].value);
        }
        html.SetAttribute("Type", this.pageName);
        html.SetAttribute("pageTypeExt", this.typeValue);
        html.SetAttribute(StringDecryptor.bul("tXByaXRlU3Ry"), this.spriteValue);
        html.SetAttribute(StringDecryptor.bul("omF0ZQ=="), str);
        // Stores the shared GameManagerHelper.NodeIndex as decimal text.
        html.SetAttribute(StringDecryptor.bul("qG9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xmlDoc.AppendChild(html);
        // Overwrites any existing file at this path and throws if the directory is missing.
        xmlDoc.Save(path);
        new ToastMessage("保存成功！", false);
    }
    /// <summary>
    /// These interface callbacks forward to the public methods so both routes run the same code.
    /// </summary>
    void RefreshComponent.OnSceneBuilt() { AnimateTitleText(); }
    void RefreshComponent.OnCalculateClicked() { RefreshLabels(); }
    void ClickRelay.OnBackButtonClicked() { OpenMainScene(); }
    void SpriteButton.OnToggleViewClicked() { OnHide(); }
    void FileSaveTarget.SaveFileAs(string s) { SaveNodeFile(s); }
    /// <summary>
    /// Shows a fixed toast whenever s is anything but the empty string. Null also triggers it.
    /// </summary>
    public void CheckNonEmpty(string s)
    {
        if (s == "")
        {
            return;
        }
        new ToastMessage(StringDecryptor.bum(""), false);
    }
    /// <summary>
    /// Copies attributes into items 0–5 by fixed index. Items 3 and 4 are read with the same key
    /// argument, so they get the same value. A missing attribute yields null, and reading .Value
    /// throws.
    /// </summary>
    private void LoadAttributes(XmlNode a)
    {
        XmlAttributeCollection b = a.Attributes;
        this.items[0].value = b[StringDecryptor.bun("TWFtZQ==")].Value;
        this.items[1].value = b[StringDecryptor.bun("RXlr")].Value;
        this.items[2].value = b[StringDecryptor.bun("RXN0aw==")].Value;
        this.items[3].value = b[StringDecryptor.bun("RXk=")].Value;
        this.items[4].value = b[StringDecryptor.bun("RXk=")].Value;
        this.items[5].value = b[StringDecryptor.bun("ZnM=")].Value;
    }

    XmlAttributeCollection attributrs
    {
        get { return this.node.Attributes; }
    }

    /// <summary>
    /// Wraps the static GameManagerHelper.node, so a value assigned here is shared by every reader.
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
    /// Saves the flag in AppSettings, applies it to every item's unit label, then confirms with a
    /// toast.
    /// </summary>
    private void OnShowUnitChanged(bool isShown)
    {
        AppSettings.isShowUnit = isShown;
        foreach (UiItem each in items)
            each.SetUnitLabelVisible(isShown);
        new ToastMessage("设置成功！", false);
    }
}
