/*
 * Runs a screen whose content SceneBuilder builds. Start takes the node name from
 * GameManagerHelper.CurrentName, builds the scene from an asset path made from it, and fills a
 * page label when page numbers are enabled. The save methods write the node as a one-element XML
 * file under the persistent data path. GoToScene and LoadMainScene pass nodeName to MainManager
 * before switching scenes. All of these rely on Start having set nodeName.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using InterfaceClass;
using Algorithm;

public class GameManager161 : MonoBehaviour, ISaveable2, IModeSwitchable, ISaveable
{
    private UiItem[] items;
    /// <summary>
    /// Copied from GameManagerHelper.CurrentName in Start; used in the asset path, the save file
    /// name and two attributes, and handed to MainManager.
    /// </summary>
    private string nodeName;
    private string typeString;
    private string spriteString;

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

    public void SetTypeStr(string value)
    {
        typeString = value;
    }

    /// <summary>
    /// Sets MainManager.nodeID before LoadScene so that the static value outlives this object when
    /// the scene changes.
    /// </summary>
    public void GoToScene()
    {
        MainManager.nodeID = nodeName;
        SceneManager.LoadScene(StringDecryptor.bvb("Step-01"));
    }

    /// <summary>
    /// Interface callbacks forward: back runs GoToScene and save-as runs SaveNodeFile.
    /// </summary>
    void ClickRelay.OnBackButtonClicked() { GoToScene(); }
    void FileSaveTarget.SaveFileAs(string fileName) { SaveNodeFile(fileName); }

    public string GetSpriteStr() => spriteString;

    public void SetSpriteStr(string value)
    {
        spriteString = value;
    }
    /// <summary>
    /// nodeName must be read before BuildSceneFromAsset, because the asset path is built from it.
    /// </summary>
    void Start()
    {
        nodeName = GameManagerHelper.CurrentName;
        Umeng.Analytics.bgu(StringDecryptor.bva("jTYx"));
        this.ShowWarning(AppSettings.StatusText);
        items = SceneBuilder.BuildSceneFromAsset(StringDecryptor.bva("内容/") + nodeName, this);
        Text pageText = GameObject.Find(StringDecryptor.bva("页码")).GetComponent<Text>();
        // The page label must exist in the scene, because the Find result is dereferenced
        // unconditionally. Its text is rebuilt only when page numbers are enabled, and codePage is
        // inserted only when it is non-empty.
        if (AppSettings.isShowPageNumber)
        {
            pageText.text = StringDecryptor.bva("P");
            if (GameManagerHelper.codePage != "")
            {
                pageText.text = pageText.text + StringDecryptor.bva("nFA=") + GameManagerHelper.codePage;
            }
            pageText.text += StringDecryptor.bva("U7ya");
        }
    }

    public void LoadMainScene()
    {
        MainManager.nodeID = nodeName;
        SceneManager.LoadScene(StringDecryptor.bvb("Step-01"));
    }

    public string GetTypeStr() => typeString;


    /// <summary>
    /// Returns on an empty message; any other message shows the same fixed toast.
    /// </summary>
    public void ShowNotice(string message)
    {
        if (message == "")
        {
            return;
        }
        new ToastMessage(StringDecryptor.bvd("该文件名已存在"), false);
    }

    /// <summary>
    /// Names the file from the persistent data folder, nodeName and the current file-time ticks,
    /// and also stores those ticks in an attribute, so each call writes a new file that matches its
    /// record. An empty fileName falls back to typeString, and nodeName is written to two
    /// attributes. The toast follows Save, so a failed write throws before it.
    /// </summary>
    public void SaveNodeFile(string fileName)
    {
        XmlDocument xmlDoc = new System.Xml.XmlDocument();
        string d = System.DateTime.Now.ToFileTime().ToString();
        string url = Application.persistentDataPath + StringDecryptor.bvc("/") + nodeName + StringDecryptor.bvc("Ww==") + d + StringDecryptor.bvc(".xml");
        System.Xml.XmlElement xmlElement = xmlDoc.CreateElement(StringDecryptor.bvc("profile"));
        if (fileName != "")
        {
            xmlElement.SetAttribute(StringDecryptor.bvc("M2lsZU5hbWU="), fileName);
        }
        else
        {
            xmlElement.SetAttribute(StringDecryptor.bvc("M2lsZU5hbWU="), typeString);
        }
        xmlElement.SetAttribute(StringDecryptor.bvc("type"), nodeName);
        xmlElement.SetAttribute(StringDecryptor.bvc("typeStr"), StringDecryptor.bvc(""));
        xmlElement.SetAttribute(StringDecryptor.bvc("JnByaXRlU3Ry"), spriteString);
        xmlElement.SetAttribute(StringDecryptor.bvc("MWF0ZQ=="), d);
        xmlElement.SetAttribute(StringDecryptor.bvc("indexID"), StringDecryptor.bvc(""));
        xmlElement.SetAttribute(StringDecryptor.bvc("options"), nodeName);
        xmlDoc.AppendChild(xmlElement);
        xmlDoc.Save(url);
        new ToastMessage(StringDecryptor.bvc("保存成功"), false);
    }

    /// <summary>
    /// Writes the same record as SaveNodeFile, including the fallback to typeString.
    /// </summary>
    public void SaveFileWithName(string fileName)
    {
        XmlDocument xmlDoc = new System.Xml.XmlDocument();
        string d = System.DateTime.Now.ToFileTime().ToString();
        string url = Application.persistentDataPath + StringDecryptor.bvc("/") + nodeName + StringDecryptor.bvc("Ww==") + d + StringDecryptor.bvc(".xml");
        System.Xml.XmlElement xmlElement = xmlDoc.CreateElement(StringDecryptor.bvc("profile"));
        if (fileName != "")
        {
            xmlElement.SetAttribute(StringDecryptor.bvc("M2lsZU5hbWU="), fileName);
        }
        else
        {
            xmlElement.SetAttribute(StringDecryptor.bvc("M2lsZU5hbWU="), typeString);
        }
        xmlElement.SetAttribute(StringDecryptor.bvc("type"), nodeName);
        xmlElement.SetAttribute(StringDecryptor.bvc("typeStr"), StringDecryptor.bvc(""));
        xmlElement.SetAttribute(StringDecryptor.bvc("JnByaXRlU3Ry"), spriteString);
        xmlElement.SetAttribute(StringDecryptor.bvc("MWF0ZQ=="), d);
        xmlElement.SetAttribute(StringDecryptor.bvc("indexID"), StringDecryptor.bvc(""));
        xmlElement.SetAttribute(StringDecryptor.bvc("options"), nodeName);
        xmlDoc.AppendChild(xmlElement);
        xmlDoc.Save(url);
        new ToastMessage(StringDecryptor.bvc("保存成功"), false);
    }

    /// <summary>
    /// Behaves like ShowNotice.
    /// </summary>
    public void ShowWarning(string message)
    {
        if (message == "")
        {
            return;
        }
        new ToastMessage(StringDecryptor.bvd("该文件名已存在"), false);
    }
}
