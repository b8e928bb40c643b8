/*
 * Builds clickable list cards from string arrays or XML nodes, and shows short-lived toast
 * messages. Each card hands its GameObject to the ItemCard base, then fills the inherited title,
 * content and image fields from its source data. Link-style cards log a Umeng analytics event and
 * open a stored URL. Save and chapter cards write static GameManagerHelper and AppSettings fields
 * and then load a scene, so that state must be set before SceneManager.LoadScene runs. Their
 * delete buttons open a Dialog whose listeners live on a small private context object that deletes
 * the matching file and destroys the card; ToastMessage fades out and destroys itself.
 */
using System;
using System.IO;
using System.Xml;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Button = UnityEngine.UI.Button;
using Debug = UnityEngine.Debug;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;
using Umeng;



namespace InterfaceClass
{
    /// <summary>
    /// Card that opens a stored URL when clicked; it can be built from a string array or from an
    /// XML node.
    /// </summary>
    public class BannerItem : ItemCard
    {
        public string Url;

        /// <summary>
        /// Reads fixed indices: arr[0] title, arr[1] image name, arr[2] content pieces separated by
        /// '|', arr[3] type, arr[4] optional sibling index and arr[8] URL. An array shorter than
        /// nine entries throws IndexOutOfRangeException.
        /// </summary>
        public BannerItem(GameObject go,string[] arr) : base(go)
        {

            titleLb.text = arr[0];
            if (arr[1] != "")
            {
                image.sprite = Helpers.LoadSpriteFromResources("IconPics/Eggs/" + arr[1]);
            }
            else
            {
                image.sprite = Helpers.LoadSpriteFromResources("IconPics/Eggs/");
            }
            // Pieces are appended to the label's existing text, with a separator string before
            // every piece but the first: for "a|b" it appends a, the separator, then b.
            string[] strings = arr[2].Split('|');
            for (int i = 0; i < strings.Length; i++)
            {
                if (i != 0)
                {
                    contentLb.text += StringDecryptor.DecryptWithKey4Alt("Hg==");
                }
                contentLb.text += strings[i];
            }

            string type = arr[3];
            // Only one type value caps the title's auto-resize font size at 50; any other value
            // leaves the cap unchanged.
            if (type == StringDecryptor.DecryptWithKey4Alt("Vg=="))
            {
                titleLb.resizeTextMaxSize = 50;
            }

            Url = arr[8];

            int index;
            // A value that is not an integer fails TryParse and leaves the card's position
            // unchanged; a value such as 2 moves the card to sibling position 2 within its parent.
            if (int.TryParse(arr[4], out index))
            {
                go.transform.SetSiblingIndex(index);
            }
        }

        /// <summary>
        /// Uses the same content joining as the array constructor but splits on '/'. The content
        /// and image attributes are required, because .Value on a missing attribute throws
        /// NullReferenceException.
        /// </summary>
        public BannerItem(GameObject go,XmlNode node) : base(go)
        {
            titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey445("M2l0bGU=")].Value;
            string[] strings = node.Attributes["content"].Value.Split('/');
            for (int i = 0, j = strings.Length; i < j; i++)
            {
                if (i != 0)
                {
                    contentLb.text += StringDecryptor.DecryptWithKey445("bQ==");
                }
                contentLb.text += strings[i];
            }

            image.sprite = Helpers.LoadSpriteFromResources("IconPics/Eggs/" + node.Attributes["image"].Value);

            string type = node.Attributes[StringDecryptor.DecryptWithKey445("M3lwZQ==")].Value;
            if (type == StringDecryptor.DecryptWithKey445("JQ=="))
            {
                titleLb.resizeTextMaxSize = 50;
            }

            // Attributes[...] returns null for an absent attribute, so url wins when present and
            // scripname is the fallback. If both are absent, reading .Value throws.
            if (node.Attributes["url"] != null)
            {
                Url = node.Attributes["url"].Value;
            }
            else
            {
                Url = node.Attributes["scripname"].Value;
            }
        }

        /// <summary>
        /// Logs a parameterless analytics event, then passes Url to the platform URL opener.
        /// OpenLink does the same and is virtual, so subclasses can override it.
        /// </summary>
        public override void OnClick()
        {
            Umeng.Analytics.NoParamsEvent(StringDecryptor.DecryptWithKey230("Im9yZUFwcHM="));
            Application.OpenURL(Url);
        }

        public virtual void OpenLink()
        {
            Umeng.Analytics.NoParamsEvent(StringDecryptor.DecryptWithKey230("Im9yZUFwcHM="));
            Application.OpenURL(Url);
        }
    }

    /// <summary>
    /// XML-only card whose click logs a fixed textbook analytics event and then opens Url.
    /// </summary>
    public class LinkItem : ItemCard
    {
        public string Url;

        public override void OnClick()
        {
            Umeng.Analytics.NoParamsEvent("textbook");
            Application.OpenURL(Url);
        }

        public virtual void OpenExternal()
        {
            Umeng.Analytics.NoParamsEvent("textbook");
            Application.OpenURL(Url);
        }

        /// <summary>
        /// The title, content and image attributes and the attribute read into Url are all
        /// required; a missing one throws when .Value is read. The '/'-separated content pieces are
        /// rejoined with a separator before each piece after the first.
        /// </summary>
        public LinkItem(GameObject go,XmlNode node) : base(go)
        {

            titleLb.text = node.Attributes["title"].Value;
            string[] strings = node.Attributes["content"].Value.Split('/');
            for (int i = 0, j = strings.Length; i < j; i++)
            {
                if (i != 0)
                {
                    contentLb.text += StringDecryptor.DecryptWithKey262("wg==");
                }
                contentLb.text += strings[i];
            }

            image.sprite = Helpers.LoadSpriteFromResources("IconPics/Eggs/" + node.Attributes["image"].Value);

            Url = node.Attributes[StringDecryptor.DecryptWithKey262("nXJs")].Value;
        }
    }

    /// <summary>
    /// Card for one saved sandbox entry: it keeps what is needed to rebuild the save's file name,
    /// chooses the scene to load, and wires its delete button to a confirmation dialog.
    /// </summary>
    public class SaveSlotItem : ItemCard
    {
        public string ScriptName;
        /// <summary>
        /// Holds a Windows file time as text. It is parsed for display and also forms part of
        /// fileName, so it must stay in its raw form.
        /// </summary>
        public string SavedTime;
        public string SceneName;
        public Button DeleteButton;
        /// <summary>
        /// Stays null unless the node has the matching attribute; when set, it changes the script
        /// path that LoadSave and OnClick publish.
        /// </summary>
        public string CurrentName;



        public SaveSlotItem(GameObject go,XmlNode node) : base(go)
        {
            ScriptName = node.Attributes["Type"].Value;
            SavedTime = node.Attributes[StringDecryptor.DecryptWithKey152("VWF0ZQ==")].Value;
            // long.Parse inside the formatter throws if the attribute is not an integer, so
            // building the card fails for a malformed save entry.
            string savedTimeText = FormatFileTime(SavedTime);

            // The ?? uses the first attribute when it exists and otherwise falls back to name. The
            // name attribute is required either way, because the next line reads it
            // unconditionally.
            titleLb.text = (node.Attributes[StringDecryptor.DecryptWithKey152("V2lsZU5hbWU=")] ?? node.Attributes["name"]).Value;
            contentLb.text = "沙盘名称：" + node.Attributes["name"].Value+"\n" + savedTimeText;
            image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey152("QWljcy9TYXZlUGljcy8=") + node.Attributes[StringDecryptor.DecryptWithKey152("QnByaXRlU3Ry")].Value);

            // Transform.Find searches only this card's descendants by path; if the child is
            // missing, GetComponent on null throws before the listener is attached.
            DeleteButton = go.transform.Find(StringDecryptor.DecryptWithKey152("VWVsZXRlQnRu")).GetComponent<Button>();
            DeleteButton.onClick.AddListener(ShowDeleteConfirm);

            // A missing nextScene means GameScene, the value Sand maps to the Shatu scene, and any
            // other value is used as the scene name unchanged.
            if (node.Attributes["nextScene"] == null)
            {
                SceneName = "GameScene";
            }
            else
            {
                SceneName = node.Attributes["nextScene"].Value;
                if (node.Attributes["nextScene"].Value == "Sand")
                {
                    SceneName="Shatu";
                }
            }

            if(node.Attributes[StringDecryptor.DecryptWithKey152("UnVycmVudE5hbWU=")]!=null)
            {
                CurrentName = node.Attributes[StringDecryptor.DecryptWithKey152("UnVycmVudE5hbWU=")].Value;
            }
        }

        /// <summary>
        /// Publishes state for the next scene through static fields before loading it. Without
        /// CurrentName the script path is Prefabs/SandBox/ plus ScriptName. With CurrentName it
        /// becomes Prefabs/Sand/, except that two specific CurrentName values keep the SandBox
        /// path, and CurrentName is passed on as well.
        /// </summary>
        public virtual void LoadSave()
        {
            AppSettings.StatusText = fileName;
            GameManagerHelper.ScriptName = "Prefabs/SandBox/"+ScriptName;
            
            if (CurrentName != null)
            {
                GameManagerHelper.ScriptName = "Prefabs/Sand/";
                if(CurrentName==StringDecryptor.DecryptWithKey462("QTEwMw==")||CurrentName==StringDecryptor.DecryptWithKey462("QTYx"))
                {
                    GameManagerHelper.ScriptName ="Prefabs/SandBox/"+ ScriptName;
                }
                GameManagerHelper.CurrentName = CurrentName;
            }
 
            // LoadScene in its default single mode unloads the current scene and this card's
            // GameObject with it, so every static field must be set before this call.
            SceneManager.LoadScene(SceneName);
        }

        /// <summary>
        /// DateTime.FromFileTime reads 100-nanosecond ticks since 1601 UTC and converts them to
        /// local time. Year, month, day, hour and minute are then joined with separator strings.
        /// Nothing is zero-padded, so 9:05 renders as 9, the separator, then 5.
        /// </summary>
        public static string FormatFileTime(string _filetime)
        {
            DateTime _date = DateTime.FromFileTime(long.Parse(_filetime));
            return _date.Year + StringDecryptor.DecryptWithKey254("8A==") + _date.Month + StringDecryptor.DecryptWithKey254("8A==") + _date.Day + StringDecryptor.DecryptWithKey254("/g==") + _date.Hour + StringDecryptor.DecryptWithKey254("5A==") + _date.Minute;
        }

        /// <summary>
        /// A fresh context object captures this card and the dialog panel, so the listeners can
        /// still reach both after this method returns. The panel is found by name right after
        /// ShowNotice, so it must exist under that name. It is hidden at once and reactivated by
        /// either button; the secondary button also deletes the file.
        /// </summary>
        public void ShowDeleteDialog()
        {
            SaveDeleteContext deleteContext = new SaveDeleteContext();
            deleteContext.Owner = this;

            Dialog dialog = new Dialog(true);
            dialog.ShowNotice("tipbox");
            dialog.EnableTitleAutoFit();
            deleteContext.Panel = GameObject.Find("tipbox");
            deleteContext.Panel.SetActive(false);
            dialog.AddPrimaryListener(deleteContext.ShowPanel);

            dialog.AddSecondaryListener(deleteContext.DeleteSaveFile);
        }

        /// <summary>
        /// Joins ScriptName and SavedTime between fixed separator strings and adds an .xml
        /// extension. DeleteSaveFile looks this name up under persistentDataPath/SandPaint, and
        /// LoadSave and OnClick store it in AppSettings.StatusText.
        /// </summary>
        public string fileName
        {
            get { return StringDecryptor.DecryptWithKey391Alt("uQ==") + ScriptName + StringDecryptor.DecryptWithKey391Alt("uA==") + SavedTime + ".xml"; }
        }

        public static string FormatFileTimeText(string _filetime)
        {
            DateTime _date = DateTime.FromFileTime(long.Parse(_filetime));
            return _date.Year + StringDecryptor.DecryptWithKey254("8A==") + _date.Month + StringDecryptor.DecryptWithKey254("8A==") + _date.Day + StringDecryptor.DecryptWithKey254("/g==") + _date.Hour + StringDecryptor.DecryptWithKey254("5A==") + _date.Minute;
        }

        /// <summary>
        /// Performs the same steps as ShowDeleteDialog; this is the method the constructor attaches
        /// to the delete button.
        /// </summary>
        public void ShowDeleteConfirm()
        {
            SaveDeleteContext deleteContext = new SaveDeleteContext();
            deleteContext.Owner = this;

            Dialog dialog = new Dialog(true);
            dialog.ShowNotice("tipbox");
            dialog.EnableTitleAutoFit();
            deleteContext.Panel = GameObject.Find("tipbox");
            deleteContext.Panel.SetActive(false);
            dialog.AddPrimaryListener(deleteContext.ShowPanel);

            dialog.AddSecondaryListener(deleteContext.DeleteSaveFile);
        }

        /// <summary>
        /// Builds the same pattern as fileName but ends in .txt.
        /// </summary>
        public string GetFileName()
        {
            return StringDecryptor.DecryptWithKey391Alt("uQ==") + ScriptName + StringDecryptor.DecryptWithKey391Alt("uA==") + SavedTime + ".txt";
        }

        /// <summary>
        /// Follows the same flow as LoadSave, except that without CurrentName the published path is
        /// GameScene plus ScriptName.
        /// </summary>
        public override void OnClick()
        {
            AppSettings.StatusText = fileName;

            GameManagerHelper.ScriptName =  "GameScene"+ScriptName;

            if (CurrentName != null)
            {
                GameManagerHelper.ScriptName = "Prefabs/Sand/";
                if(CurrentName==StringDecryptor.DecryptWithKey462("QTEwMw==")||CurrentName==StringDecryptor.DecryptWithKey462("QTYx"))
                {
                    GameManagerHelper.ScriptName = "Prefabs/SandBox/" +ScriptName;
                }
                GameManagerHelper.CurrentName = CurrentName;
            }
            
            SceneManager.LoadScene(SceneName);
        }

        /// <summary>
        /// Holds the state the dialog listeners need. Each dialog gets its own instance, so two
        /// dialogs never share a Panel or Owner.
        /// </summary>
        private sealed class SaveDeleteContext
        {
            public GameObject Panel;

            public SaveSlotItem Owner;

            internal void ShowPanel()
            {
                Panel.SetActive(true);
            }

            /// <summary>
            /// Deletes only when the file exists, so an entry whose file is already gone stays on
            /// screen. Unity destroys Owner.Root at the end of the frame, after the file has been
            /// removed.
            /// </summary>
            internal void DeleteSaveFile()
            {
                Panel.SetActive(true);
                string path = Application.persistentDataPath + "/" + @"SandPaint/" + Owner.fileName;
                if (File.Exists(path))
                {
                    File.Delete(path);
                    UnityEngine.Object.Destroy(Owner.Root);
                }
            }

            internal void RestorePanel()
            {
                Panel.SetActive(true);
            }

            internal void DeleteSaveFileOnDone()
            {
                Panel.SetActive(true);
                string path = Application.persistentDataPath + "/" + @"SandPaint/" + Owner.fileName;
                if (File.Exists(path))
                {
                    File.Delete(path);
                    UnityEngine.Object.Destroy(Owner.Root);
                }
            }
        }
    }

    /// <summary>
    /// Card for a tutorial chapter. An optional node index picks one child of a resource XML, and
    /// that child is handed to the next scene.
    /// </summary>
    public class ScriptNodeItem : ItemCard
    {
        public string ScriptName;

        /// <summary>
        /// -1 means no index; any other value is used as a child position when the scene is loaded.
        /// </summary>
        public int NodeIndex = -1;

        public string SavedTime;

        public ScriptNodeItem(GameObject go,XmlNode _node) : base(go)
        {
            if (_node.Attributes[StringDecryptor.DecryptWithKey204("ym9kZUluZGV4")] != null)
            {
                // Int32.Parse throws on text that is not an integer, so a malformed entry fails
                // while the card is being built.
                NodeIndex = Int32.Parse(_node.Attributes[StringDecryptor.DecryptWithKey204("ym9kZUluZGV4")].Value);
            }
            else
            {
                NodeIndex = -1;
            }

            ScriptName = _node.Attributes[StringDecryptor.DecryptWithKey204("0HlwZQ==")].Value;
            SavedTime = _node.Attributes[StringDecryptor.DecryptWithKey204("wGF0ZQ==")].Value;
            string savedTimeText = FormatSaveTime(SavedTime);

            titleLb.text = _node.Attributes["name"].Value;
            // The content line is a fixed label, one attribute value, a separator string and the
            // formatted save time.
            contentLb.text = "教程名称：" + _node.Attributes[StringDecryptor.DecryptWithKey204("0HlwZVN0cg==")].Value
                             + StringDecryptor.DecryptWithKey204("juaUtuiXj+aXpeacn++8mg==") + savedTimeText;

            image.sprite = Helpers.LoadSpriteFromResources("IconPics/" + _node.Attributes[StringDecryptor.DecryptWithKey204("13ByaXRlU3Ry")].Value);

            // The delete button is looked up by path inside this card; a missing child makes
            // GetComponent throw.
            DeleteButton = go.transform.Find("EuleteBtn").GetComponent<Button>();
            DeleteButton.onClick.AddListener(ShowChapterDeleteDialog);

            if (_node.Attributes["nextScene"] == null)
            {
                SceneName = StringDecryptor.DecryptWithKey204("w2FtZVNjZW5l");
            }
            else
            {
                SceneName = _node.Attributes["nextScene"].Value;
            }
        }

        /// <summary>
        /// Joins ScriptName and SavedTime between separator strings with a .txt extension.
        /// DeleteChapterFile looks this name up under persistentDataPath/Jiaocheng.
        /// </summary>
        public string fileName
        {
            get { return StringDecryptor.DecryptWithKey43("+g==") + ScriptName + StringDecryptor.DecryptWithKey43("+w==") + SavedTime + ".txt"; }
        }

        public string GetFileName()
        {
            return StringDecryptor.DecryptWithKey43("+g==") + ScriptName + StringDecryptor.DecryptWithKey43("+w==") + SavedTime + ".txt";
        }

        public Button DeleteButton;

        public string SceneName;

        /// <summary>
        /// Builds the same dialog as the save card: the panel is found by name and hidden, either
        /// button reactivates it, and the secondary button also deletes the chapter file.
        /// </summary>
        public void ShowChapterDeleteDialog()
        {
            ChapterDeleteContext deleteContext = new ChapterDeleteContext();
            deleteContext.Owner = this;

            Dialog dialog = new Dialog(true);
            dialog.ShowNotice("tipbox");
            dialog.EnableTitleAutoFit();
            deleteContext.Panel = GameObject.Find("tipbox");
            deleteContext.Panel.SetActive(false);
            dialog.AddPrimaryListener(deleteContext.ShowPanel);

            dialog.AddSecondaryListener(deleteContext.DeleteChapterFile);
        }

        public void ShowChapterDeleteConfirm()
        {
            ChapterDeleteContext deleteContext = new ChapterDeleteContext();
            deleteContext.Owner = this;

            Dialog dialog = new Dialog(true);
            dialog.ShowNotice("tipbox");
            dialog.EnableTitleAutoFit();
            deleteContext.Panel = GameObject.Find("tipbox");
            deleteContext.Panel.SetActive(false);
            dialog.AddPrimaryListener(deleteContext.ShowPanel);

            dialog.AddSecondaryListener(deleteContext.DeleteChapterFile);
        }

        /// <summary>
        /// Sets StatusText and the script path. When NodeIndex is set, it loads the chapter XML
        /// from Resources at that same path, selects a top-level node by path, and stores that
        /// node's child at NodeIndex in GameManagerHelper.node; NodeIndex 2 hands over the third
        /// child. Resources.Load returns null for a missing asset, and infoText.text then throws
        /// before any scene loads.
        /// </summary>
        public virtual void LoadScriptScene()
        {
            AppSettings.StatusText = fileName;
            GameManagerHelper.ScriptName = "Prefabs/Jiaocheng/" + ScriptName;
            if (NodeIndex != -1)
            {
                XmlDocument xdoc = new XmlDocument();
                TextAsset infoText = Resources.Load("Prefabs/Jiaocheng/" + ScriptName, typeof(TextAsset)) as TextAsset;
                // XmlDocument.Load reads the asset text through a StringReader and throws
                // XmlException on malformed XML. SelectSingleNode returns null when nothing
                // matches, and ChildNodes then throws.
                TextReader reader = new StringReader(infoText.text);
                xdoc.Load(reader);
                GameManagerHelper.node = xdoc.SelectSingleNode(StringDecryptor.DecryptWithKey137Alt("4G9udGVudHM=")).ChildNodes[NodeIndex];
            }

            SceneManager.LoadScene(SceneName);
        }

        /// <summary>
        /// Behaves like LoadScriptScene, except that the published script path is GameScene plus
        /// ScriptName; the XML is still read from Prefabs/Jiaocheng.
        /// </summary>
        public override void OnClick()
        {
            AppSettings.StatusText = fileName;
            GameManagerHelper.ScriptName = "GameScene" + ScriptName;
            if (NodeIndex != -1)
            {
                XmlDocument xdoc = new XmlDocument();
                TextAsset infoText = Resources.Load("Prefabs/Jiaocheng/" + ScriptName, typeof(TextAsset)) as TextAsset;
                TextReader reader = new StringReader(infoText.text);
                xdoc.Load(reader);
                GameManagerHelper.node = xdoc.SelectSingleNode(StringDecryptor.DecryptWithKey137Alt("4G9udGVudHM=")).ChildNodes[NodeIndex];
            }

            SceneManager.LoadScene(SceneName);
        }


        /// <summary>
        /// Formats a Windows file time like the save card's formatter but with different separator
        /// strings. long.Parse throws on text that is not an integer.
        /// </summary>
        public static string FormatSaveTime(string _filetime)
        {
            DateTime _date = DateTime.FromFileTime(long.Parse(_filetime));
            return _date.Year + StringDecryptor.DecryptWithKey480("6w==") + _date.Month + StringDecryptor.DecryptWithKey480("6w==") + _date.Day + StringDecryptor.DecryptWithKey480("5Q==") + _date.Hour + StringDecryptor.DecryptWithKey480("/w==") +
                   _date.Minute;
        }

        public static string FormatSaveTimeText(string _filetime)
        {
            DateTime _date = DateTime.FromFileTime(long.Parse(_filetime));
            return _date.Year + StringDecryptor.DecryptWithKey480("6w==") + _date.Month + StringDecryptor.DecryptWithKey480("6w==") + _date.Day + StringDecryptor.DecryptWithKey480("5Q==") + _date.Hour + StringDecryptor.DecryptWithKey480("/w==") +
                   _date.Minute;
        }

        /// <summary>
        /// Mirrors the save card's delete context but resolves the file under the Jiaocheng folder
        /// of persistentDataPath.
        /// </summary>
        private sealed class ChapterDeleteContext
        {
            public GameObject Panel;

            public ScriptNodeItem Owner;

            internal void ShowPanel()
            {
                Panel.SetActive(true);
            }

            /// <summary>
            /// Reactivates the panel, then deletes the file and destroys the card only if the file
            /// exists.
            /// </summary>
            internal void DeleteChapterFile()
            {
                Panel.SetActive(true);
                string path = Application.persistentDataPath + "/" + @"Jiaocheng/" + Owner.fileName;
                if (File.Exists(path))
                {
                    File.Delete(path);
                    UnityEngine.Object.Destroy(Owner.Root);
                }
            }

            internal void RestorePanel()
            {
                Panel.SetActive(true);
            }

            public ChapterDeleteContext()
            {
            }

            internal void DeleteChapterFileOnDone()
            {
                Panel.SetActive(true);
                string path = Application.persistentDataPath + "/" + @"Jiaocheng/" + Owner.fileName;
                if (File.Exists(path))
                {
                    File.Delete(path);
                    UnityEngine.Object.Destroy(Owner.Root);
                }
            }
        }
    }

    /// <summary>
    /// Card whose click either runs one of four in-app actions, chosen by matching Url against
    /// fixed strings, or opens Url externally.
    /// </summary>
    public class WebLinkItem : ItemCard
    {
        public string Url;

        public WebLinkItem(GameObject go,XmlNode node) : base(go)
        {
            titleLb.text = node.Attributes["title"].Value;
            string[] strings = node.Attributes["content"].Value.Split('/');
            for (int i = 0, j = strings.Length; i < j; i++)
            {
                if (i != 0)
                {
                    contentLb.text += StringDecryptor.DecryptWithKey28("Qg==");
                }
                contentLb.text += strings[i];
            }

            // Unlike the other link cards, this one loads its icon from IconPics/ directly rather
            // than from the Eggs subfolder.
            image.sprite = Helpers.LoadSpriteFromResources("IconPics/" + node.Attributes["image"].Value);

            Url = node.Attributes[StringDecryptor.DecryptWithKey28("HXJs")].Value;
        }

        /// <summary>
        /// Compares Url against four fixed values in order. Three of them activate a named child
        /// under a scene object found by name and swap its Image sprite to a specific icon. One
        /// copies fixed text to the clipboard and shows a toast. Any other value opens externally.
        /// GameObject.Find sees only active objects, so the parent must be active, while
        /// Transform.Find also reaches an inactive child.
        /// </summary>
        public override void OnClick()
        {
            Umeng.Analytics.NoParamsEvent(StringDecryptor.DecryptWithKey209("829udGFjdA=="));
            if (Url == StringDecryptor.DecryptWithKey209("gQ=="))
            {
                GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").gameObject.SetActive(true);
                (GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").transform).GetComponent<Image>().sprite =
                    Helpers.LoadSpriteFromResources("IconPics/31009");
            }
            else if (Url == StringDecryptor.DecryptWithKey209("gg=="))
            {
                // systemCopyBuffer writes the OS clipboard. The toast shows and destroys itself,
                // so the new instance does not need to be kept.
                GUIUtility.systemCopyBuffer = "shop.example";
                new ToastMessage("已经将网址复制到您的剪切板上了");
            }
            else if (Url == StringDecryptor.DecryptWithKey209("gw=="))
            {
                GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").gameObject.SetActive(true);
                (GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").transform).GetComponent<Image>().sprite =
                    Helpers.LoadSpriteFromResources("IconPics/33009");
            }
            else if (Url == StringDecryptor.DecryptWithKey209("hA=="))
            {
                GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").gameObject.SetActive(true);
                (GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").transform).GetComponent<Image>().sprite =
                    Helpers.LoadSpriteFromResources("IconPics/41009");
            }
            else
            {
                Application.OpenURL(Url);
            }
        }

        /// <summary>
        /// Runs the same branches as OnClick, exposed as a virtual method that subclasses can
        /// override.
        /// </summary>
        public virtual void OpenAction()
        {
            Umeng.Analytics.NoParamsEvent(StringDecryptor.DecryptWithKey209("829udGFjdA=="));
            if (Url == StringDecryptor.DecryptWithKey209("gQ=="))
            {
                GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").gameObject.SetActive(true);
                (GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").transform).GetComponent<Image>().sprite =
                    Helpers.LoadSpriteFromResources("IconPics/31009");
            }
            else if (Url == StringDecryptor.DecryptWithKey209("gg=="))
            {
                GUIUtility.systemCopyBuffer = "shop.example";
                new ToastMessage("已经将网址复制到您的剪切板上了");
            }
            else if (Url == StringDecryptor.DecryptWithKey209("gw=="))
            {
                GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").gameObject.SetActive(true);
                (GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").transform).GetComponent<Image>().sprite =
                    Helpers.LoadSpriteFromResources("IconPics/33009");
            }
            else if (Url == StringDecryptor.DecryptWithKey209("hA=="))
            {
                GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").gameObject.SetActive(true);
                (GameObject.Find(StringDecryptor.DecryptWithKey209("82FudmFz")).transform.Find("WuYuQQ2Obj").transform).GetComponent<Image>().sprite =
                    Helpers.LoadSpriteFromResources("IconPics/41009");
            }
            else
            {
                Application.OpenURL(Url);
            }
        }
    }

    /// <summary>
    /// Self-destroying notice. The constructor instantiates a prefab and shows the text at once,
    /// and a fade tween destroys the object when it finishes, so callers only need to construct it.
    /// </summary>
    public class ToastMessage
    {
        public GameObject ToastObject;

        public DOTweenAnimation FadeAnimation;

        public Text MessageText;

        /// <summary>
        /// GameObject.Find must find the parent, or .transform throws. The isError flag chooses red
        /// text through ShowErrorMessage; otherwise ShowMessage uses white.
        /// </summary>
        public ToastMessage(string str, bool isError = false)
        {
            var tf = GameObject.Find(StringDecryptor.DecryptWithKey369Alt("AGFudmFz")).transform;
            ToastObject = InstantiateToast(tf);
            var _tf = ToastObject.transform;
            MessageText = _tf.Find("Text").GetComponent<Text>();
            // The DOTweenAnimation component is stored but not played here; the fades below are
            // started through DOTween's shortcut methods.
            FadeAnimation = _tf.GetComponent<DOTweenAnimation>();

            if (isError)
            {
                ShowErrorMessage(str);
            }
            else
            {
                ShowMessage(str);
            }
        }

        public void ShowErrorToast(string str)
        {
            MessageText.color = Color.red;
            ToastObject.SetActive(true);
            MessageText.text = str;

            // Display time scales with length. Text of 15 characters or fewer waits 0.8 s and then
            // fades over 0.8 s, 1.6 s in all; longer text waits 1.5 s and fades over 1.5 s, 3 s in
            // all.
            float flo = 0.8f;
            if (str.Length > 15)
            {
                flo = 1.5f;
            }


            // Background and text fade with the same delay and duration. Only the background
            // tween's OnComplete destroys the object, which also removes the text child.
            ToastObject.GetComponent<Image>().DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart).OnComplete(Destroy);
            MessageText.DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart);
        }

        /// <summary>
        /// Same timing as ShowErrorToast, with red text; this is the method the constructor calls
        /// for errors.
        /// </summary>
        public void ShowErrorMessage(string str)
        {
            MessageText.color = Color.red;
            ToastObject.SetActive(true);
            MessageText.text = str;

            float flo = 0.8f;
            if (str.Length > 15)
            {
                flo = 1.5f;
            }


            ToastObject.GetComponent<Image>().DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart).OnComplete(Destroy);
            MessageText.DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart);
        }

        void HideToast()
        {
            ToastObject.SetActive(false);
            ToastObject.GetComponent<Image>().color = Color.white;
        }

        private static GameObject InstantiateToastAlt(Transform _parent)
        {
            GameObject instance = UnityEngine.Object.Instantiate((GameObject) Resources.Load("Prefabs/Prefabss"));
            instance.transform.SetParent(_parent, false);
            return instance;
        }

        /// <summary>
        /// Loads the prefab from Resources on every call. If it is missing, the cast yields null
        /// and Instantiate throws. With worldPositionStays set to false, the instance keeps its
        /// local layout under the new parent.
        /// </summary>
        private static GameObject InstantiateToast(Transform _parent)
        {
            GameObject instance = UnityEngine.Object.Instantiate((GameObject) Resources.Load("Prefabs/tipColor"));
            instance.transform.SetParent(_parent, false);
            return instance;
        }


        /// <summary>
        /// Same fade and timing rules as the error variant, but resets the text colour to white
        /// first.
        /// </summary>
        public void ShowMessage(string str)
        {
            MessageText.color = Color.white;
            ToastObject.SetActive(true);
            MessageText.text = str;
            float flo = 0.8f;
            if (str.Length > 15)
            {
                flo = 1.5f;
            }

            ToastObject.GetComponent<Image>().DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart).OnComplete(Destroy);
            MessageText.DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart);
        }

        void HideToastAlt()
        {
            ToastObject.SetActive(false);
            ToastObject.GetComponent<Image>().color = Color.white;
        }

        /// <summary>
        /// Tween completion callback; Unity destroys the toast and its children at the end of the
        /// frame.
        /// </summary>
        void Destroy()
        {
            UnityEngine.Object.Destroy(ToastObject);
            
        }

        /// <summary>
        /// Matches ShowMessage in colour, duration and self-destruction.
        /// </summary>
        public void ShowInfoMessage(string str)
        {
            MessageText.color = Color.white;
            ToastObject.SetActive(true);
            MessageText.text = str;

            float flo = 0.8f;
            if (str.Length > 15)
            {
                flo = 1.5f;
            }


            ToastObject.GetComponent<Image>().DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart).OnComplete(Destroy);
            MessageText.DOFade(0, flo).SetDelay(flo).SetEase(Ease.InQuart);
        }

        void DestroyToastAlt()
        {
            UnityEngine.Object.Destroy(ToastObject);
        }
    }
}
