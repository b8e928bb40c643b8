/*
 * Drives a page whose key comes from GameManagerHelper.CurrentName rather than a fixed value.
 * Start sends an analytics event under a fixed key and builds the items from a prefixed asset
 * path. When AppSettings.isShowPageNumber is set, it also composes a page-number label from
 * GameManagerHelper.codePage. SaveNodeFile writes a timestamped one-element XML file under
 * persistentDataPath, and the back callback returns to the main scene with the key in
 * MainManager.nodeID.
 */
using InterfaceClass;
using Umeng;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Xml;

#pragma warning disable 649

public class GameManager14 : MonoBehaviour, ISaveable2, IModeSwitchable, ISaveable
{
    UiItem[] items;
    PopContainerItem[] popItems;

    Text titleText;

    string pageName;
    string typeValue;
    string spriteValue;

    void Start()
    {
        // The key is read from shared state once, at Start. Later changes to CurrentName do not
        // reach this page.
        this.pageName = GameManagerHelper.CurrentName;
        Analytics.bgu(StringDecryptor.buo("IzQ="));
        this.CheckNonEmpty(AppSettings.StatusText);

        this.items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.buo("Sm1scy8=") + pageName, this);

        // Throws if no object named sm_mainAttr_page_text exists or it has no Text.
        Text sm_mainAttr_page_text = GameObject.Find("sm_mainAttr_page_text").GetComponent<Text>();
        if(AppSettings.isShowPageNumber)
        {
            sm_mainAttr_page_text.text = "第";
            // The code page is appended only when it is non-empty. An empty value leaves just the
            // two fixed parts around it.
            if(GameManagerHelper.codePage != "")
            {
                sm_mainAttr_page_text.text = sm_mainAttr_page_text.text + StringDecryptor.buo("MlA=") + GameManagerHelper.codePage;
            }
            sm_mainAttr_page_text.text += StringDecryptor.buo("/bya");
        }
    }
    public void OpenMainScene()
    {
        MainManager.nodeID = this.pageName;
        SceneManager.LoadScene(StringDecryptor.bup(""));
    }
    // 保存内容
    public void SaveNodeFile(string s)
    {

        XmlDocument xmlDoc = new XmlDocument();
        // The Windows file-time tick count, shared by the file name and a stored attribute, so two
        // saves collide only within the same tick.
        string str = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecryptor.buq("") + this.pageName + StringDecryptor.buq("bQ==") + str + StringDecryptor.buq("");
        XmlElement html = xmlDoc.CreateElement(StringDecryptor.buq("EGF2ZUZpbGU="));

        if (s != "")
        {
            html.SetAttribute("name", s); 
        }
        else
        {
            html.SetAttribute("name", typeValue);
        }
        html.SetAttribute(StringDecryptor.buq("F3lwZQ=="), this.pageName);
        html.SetAttribute(StringDecryptor.buq("F3lwZVN0cg=="), "");
        html.SetAttribute(StringDecryptor.buq("EHByaXRlU3Ry"), this.spriteValue);
        html.SetAttribute(StringDecryptor.buq("B2F0ZQ=="), str);
        html.SetAttribute("otherIdex", "");
        html.SetAttribute(StringDecryptor.buq("AHVycmVudE5hbWU="), this.pageName);
        xmlDoc.AppendChild(html);
        // Overwrites any existing file with this name and throws if the directory is missing.
        xmlDoc.Save(path);
        new ToastMessage("保存成功！", false);
    }
    void ClickRelay.OnBackButtonClicked() { OpenMainScene(); }
    void FileSaveTarget.SaveFileAs(string s) { SaveNodeFile(s); }
    /// <summary>
    /// Shows a fixed toast whenever s is not the empty string. An empty string returns silently.
    /// </summary>
    public void CheckNonEmpty(string s)
    {
        if (s == "")
        {
            return;
        }
        new ToastMessage(StringDecryptor.bur(""), false);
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
}
