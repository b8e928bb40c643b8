/*
 * Builds a form-style screen from an XML text asset in Resources, wires its header buttons to
 * whatever marker components the target MonoBehaviour carries, and creates one UI row per child of
 * the items node. BuildSceneFromAsset reads the scene element and sets the title. It optionally
 * builds a paged help panel, hooks up file-save, auto-save, refresh and sprite buttons, and then
 * instantiates a prefab and a matching UiItem wrapper for each item, letting each load its own
 * XML. Small private holder classes keep the state each button listener needs, and the listeners
 * are their instance methods. The help pager keeps its page in GameManagerHelper.helpSpIndex. The
 * file menu is opened only when isSeniorExist accepts the stored registration code.
 */
using System.IO;
using System.Xml;
using CodeStage.AntiCheat.Storage;
using Umeng;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    /// <summary>
    /// Static, so the only state kept between builds is ScrollView; each build creates fresh holder
    /// objects, and the listeners keep those objects alive.
    /// </summary>
    public static class SceneBuilder
    {
        /// <summary>
        /// ScrollRect found under the scene root by the most recent BuildSceneFromAsset call; each
        /// build overwrites it.
        /// </summary>
        public static ScrollRect ScrollView;
        #region private region
        /// <summary>
        /// Returns true only if a stored prefs key exists, characters 2 to 7 of the registration
        /// code equal a six-character string built from the device identifier and stored prefs
        /// values, and RegistrationValidator then accepts the code. Any exception is swallowed and
        /// gives false. That covers a code shorter than eight characters, a stored string shorter
        /// than four characters and a null value.
        /// </summary>
        static bool isSeniorExist()
        {
            try
            {
                if (ObscuredPrefs.HasKey(StringDecryptor.DecryptWithKey204Alt("")))
                {
                    string registrationCode = AppSettings.registrationCode;
                    // The six expected characters, in order, are: device id lowercased at index 8,
                    // character 3 of a stored string, device id uppercased at index 3, the first
                    // and last digits of a stored int, and device id lowercased at index 0. For
                    // example, a stored int of 4127 contributes "4" and "7".
                    if (registrationCode.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecryptor.DecryptWithKey204Alt(""), "")[3].ToString()
                        + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecryptor.DecryptWithKey204Alt(""), 0).ToString().Substring(0, 1)
                        + ObscuredPrefs.GetInt(StringDecryptor.DecryptWithKey204Alt(""), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.DecryptWithKey204Alt(""), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1))
                    {
                        // This runs only after the format check passes, and the validator makes
                        // the final decision from the registration code and a second stored
                        // string.
                        if (ImageAdapt.RegistrationValidator.Verify(StringDecryptor.DecryptWithKey204Alt(""), registrationCode, ObscuredPrefs.GetString(StringDecryptor.DecryptWithKey204Alt(""), "")))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
            return false;
        }

        #endregion

        /// <summary>
        /// Splits on '-' and parses the first three parts, so "1.5-2-3" gives {1.5, 2, 3}. Extra
        /// parts are ignored, and fewer than three parts throws IndexOutOfRangeException. A part
        /// that fails to parse becomes 0, because TryParse writes 0 on failure. A leading minus
        /// splits off an empty first part, so "-1-2-3" gives {0, 1, 2}.
        /// </summary>
        public static double[] ParseTriple(string xmlData)
        {
            double[] doubles = new double[3];
            string[] strs = xmlData.Split('-');
            for (int i = 0; i < 3; i++)
            {
                double.TryParse(strs[i], out doubles[i]);
            }
            return doubles;
        }

        /// <summary>
        /// Returns one UiItem per child node of the items element, in document order. All header
        /// wiring is done before the items are created, and the keyboard manager is refreshed last.
        /// </summary>
        public static UiItem[] BuildSceneFromAsset(string resource, MonoBehaviour target)
        {
            SceneContext sceneContext = new SceneContext();
            // Scene item visibility is set from the account type before any content is built:
            // senior accounts get false.
            MainManager.mainManager.SetSceneItemsVisible(!AppSettings.isSeniorAccount);
            //Unity Asset, get the XmlText variable from it.
            TextAsset bindata = Resources.Load(resource, typeof(TextAsset)) as TextAsset;
            //Create an xmldocument object
            XmlDocument xmlDoc = new XmlDocument();
            // If the resource is missing, bindata is null and this line throws. The XML is parsed
            // from the asset's text.
            xmlDoc.Load(new StringReader(bindata.text));
            //Main element
            sceneContext.SceneRoot = GameObject.Find(StringDecryptor.DecryptWithKey468("i2FudmFz")).transform;
            // Alias for the scene root. Every header control below is looked up beneath it by
            // name.
            Transform interfaceTransform = sceneContext.SceneRoot;
            sceneContext.Cover = interfaceTransform.Find(StringDecryptor.DecryptWithKey468("i292ZXI=")).gameObject;
            // A missing child or a missing ScrollRect throws here, which stops the whole build.
            ScrollView = interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<ScrollRect>();
            // The scene element's attributes supply the title, help sprite names, help URL and
            // file-save strings, so SceneContext keeps a reference to it for later listeners.
            sceneContext.SceneNode = xmlDoc.SelectSingleNode(StringDecryptor.DecryptWithKey468("j2FtZVNjZW5l"));
            string maintitle = sceneContext.SceneNode.Attributes[StringDecryptor.DecryptWithKey468("")].Value;
            interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Text>().text = maintitle;
            // Titles longer than nine characters get both fontSize and the best-fit maximum capped
            // at 40 so they fit the header.
            if (maintitle.Length > 9)
            {
                interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Text>().fontSize = 40;
                interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Text>().resizeTextMaxSize = 40;
            }
            //SecneHelpButton
            if (sceneContext.SceneNode.Attributes[StringDecryptor.DecryptWithKey468("")] != null && target.GetComponent<HelpImageSource>() != null)
            {
                // The help panel is built only when the scene element has the help attribute and
                // the target carries HelpImageSource.
                GameData helpData = new GameData();
                // Sprite names are separated by '|'. Each is loaded from a fixed path prefix and
                // sized by GameResources.HelpImage. An empty attribute still gives one (empty)
                // name.
                string[] helpSpriteNames = sceneContext.SceneNode.Attributes[StringDecryptor.DecryptWithKey468("")].Value.Split('|');
                // The panel is parented under the scene root and starts inactive, so it appears
                // only when the help button toggles it.
                helpData.HelpPanelObject = CreateHelpSpPage(interfaceTransform);
                helpData.HelpSprites = new Sprite[helpSpriteNames.Length];
                for (int s = 0; s < helpSpriteNames.Length; s++)
                {
                    helpData.HelpSprites[s] = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey468("") + helpSpriteNames[s], GameResources.HelpImage);
                }
                helpData.HelpImage = helpData.HelpPanelObject.GetComponent<Image>();
                // The visible image starts on the first name's sprite, which matches page index 0.
                helpData.HelpImage.sprite = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey468("") + helpSpriteNames[0], GameResources.HelpImage);

                // Pager controls are wired only when there are two or more pages. With one page,
                // no navigator exists and the buttons keep their prefab state.
                if (helpSpriteNames.Length > 1)
                {
                    HelpNavigator helpNavigator = new HelpNavigator();
                    helpNavigator.HelpPagerRef = helpData;
                    helpNavigator.PreviousButton = helpNavigator.HelpPagerRef.HelpPanelObject.transform.Find(StringDecryptor.DecryptWithKey468("inRuMQ==")).GetComponent<Button>();
                    helpNavigator.NextButton = helpNavigator.HelpPagerRef.HelpPanelObject.transform.Find(StringDecryptor.DecryptWithKey468("inRuMg==")).GetComponent<Button>();
                    helpNavigator.PageLabel = helpNavigator.HelpPagerRef.HelpPanelObject.transform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Text>();
                    // Next is shown and Previous keeps its prefab state, because the pager starts
                    // on the first page.
                    helpNavigator.NextButton.gameObject.SetActive(true);
                    helpNavigator.PageLabel.gameObject.SetActive(true);
                    // The label starts as a fixed prefix followed by the total page count, for
                    // example page 1 of 3.
                    helpNavigator.PageLabel.text = StringDecryptor.DecryptWithKey468("+S8=") + helpNavigator.HelpPagerRef.HelpSprites.Length;
                    // The listeners capture this navigator instance, which keeps the GameData
                    // reference alive for the lifetime of the buttons.
                    helpNavigator.NextButton.onClick.AddListener(helpNavigator.GoNextPage);
                    helpNavigator.PreviousButton.onClick.AddListener(helpNavigator.GoPreviousPageAction);
                }

                // The header help button is turned on and toggles the panel each time it is
                // clicked.
                Button helpButton = interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>();
                helpButton.gameObject.SetActive(true);
                helpButton.onClick.AddListener(helpData.TogglePanelOnClick);

                Button returnHelpButton = helpData.HelpPanelObject.transform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>();
                // The link button inside the help panel is shown only when the URL attribute
                // exists and is non-empty. OpenUrl reads the same attribute again when clicked.
                if (sceneContext.SceneNode.Attributes[StringDecryptor.DecryptWithKey468("")] != null && sceneContext.SceneNode.Attributes[StringDecryptor.DecryptWithKey468("")].Value != "")
                {
                    returnHelpButton.gameObject.SetActive(true);
                    returnHelpButton.onClick.AddListener(sceneContext.OpenUrl);
                }
                else
                {
                    returnHelpButton.gameObject.SetActive(false);
                }
            }

            // Each optional marker component on the target decides whether its header button gets
            // a listener. When the component is absent, the button is left untouched.
            ClickRelay clickRelay = target.GetComponent<ClickRelay>();
            if (clickRelay != null)
            {
                interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>().onClick.AddListener(clickRelay.OnBackButtonClicked);
            }
            if (target.GetComponent<PanelToggleMarker>() != null)
            {
                interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>().onClick.AddListener(sceneContext.ShowPanelOnClick);
            }

            ActionTrigger actionTrigger = target.GetComponent<ActionTrigger>();
            if (actionTrigger != null)
            {
                // This button is found under a separately named root object, not under SceneRoot.
                GameObject.Find(StringDecryptor.DecryptWithKey468("")).transform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>().onClick.AddListener(actionTrigger.OnActionButtonClicked);
            }

            // File-save wiring: copies two scene attributes into the target, hides the action
            // panel, and hooks up four buttons that share one ActionHandlers instance.
            sceneContext.FileSaveTarget = target.GetComponent<FileSaveTarget>();
            if (sceneContext.FileSaveTarget != null)
            {
                ActionHandlers actionHandlers = new ActionHandlers();
                actionHandlers.SceneContextRef = sceneContext;
                // Both attributes must exist on the scene element, or this throws a
                // NullReferenceException.
                actionHandlers.SceneContextRef.FileSaveTarget.typeStr = actionHandlers.SceneContextRef.SceneNode.Attributes[StringDecryptor.DecryptWithKey468("")].Value;
                actionHandlers.SceneContextRef.FileSaveTarget.spriteStr = actionHandlers.SceneContextRef.SceneNode.Attributes[StringDecryptor.DecryptWithKey468("")].Value;
                Button mainButton = actionHandlers.SceneContextRef.SceneRoot.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>();
                actionHandlers.ActionPanel = actionHandlers.SceneContextRef.SceneRoot.Find(StringDecryptor.DecryptWithKey468(""));
                actionHandlers.ActionPanel.gameObject.SetActive(false);
                Button savedFilesButton = actionHandlers.ActionPanel.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>();
                Button fileNameButton = actionHandlers.ActionPanel.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>();
                Button hideButton = actionHandlers.SceneContextRef.SceneRoot.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>();
                savedFilesButton.onClick.AddListener(actionHandlers.ShowSavedFilesOnClick);
                fileNameButton.onClick.AddListener(actionHandlers.OpenFileNameDialogOnClick);
                hideButton.onClick.AddListener(actionHandlers.SceneContextRef.HidePanel);
                // The main button does not open the panel directly. OnMainButtonClick first checks
                // registration.
                mainButton.onClick.AddListener(actionHandlers.OnMainButtonClick);
            }

            sceneContext.AutoSaveHandler = target.GetComponent<AutoSaveHandler>();
            // The restore prompt appears only when auto-save is enabled, a handler is present,
            // StatusText is empty and an auto-saved file exists.
            if (AppSettings.isAutoSave && sceneContext.AutoSaveHandler != null && AppSettings.StatusText == "" && sceneContext.AutoSaveHandler.isAutoFileExist)
            {
                Dialog autoSaveDialog = new Dialog(true);
                autoSaveDialog.ShowNotice(StringDecryptor.DecryptWithKey468(""));
                autoSaveDialog.EnableTitleAutoFit();
                // The secondary button confirms restoring the auto file and the primary button
                // cancels. Swapping these would invert the user's choice.
                autoSaveDialog.AddSecondaryListener(sceneContext.ConfirmAutoFile);
                autoSaveDialog.AddPrimaryListener(sceneContext.CancelAutoFile);
            }

            sceneContext.RefreshTarget = target.GetComponent<RefreshComponent>();
            if (sceneContext.RefreshTarget != null)
            {
                // OnSceneBuilt runs before any item rows are created, so it cannot rely on them
                // existing.
                sceneContext.RefreshTarget.OnSceneBuilt();
                interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>().onClick.AddListener(sceneContext.RefreshAction);
            }

            SpriteButton spriteButton = target.GetComponent<SpriteButton>();
            if (spriteButton != null)
            {
                Button spriteButtonButton = interfaceTransform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Button>();
                // The sprite button's icon is replaced with a fixed resource sprite before the
                // toggle listener is added.
                spriteButtonButton.transform.Find(StringDecryptor.DecryptWithKey468("")).GetComponent<Image>().sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey468(""));
                spriteButtonButton.onClick.AddListener(spriteButton.OnToggleViewClicked);
            }

            // The content transform is reached by a fresh GameObject.Find of the same root name
            // used for SceneRoot. Item prefabs are parented here, so its VerticalLayoutGroup
            // stacks them.
            Transform rectTransformContent = GameObject.Find(StringDecryptor.DecryptWithKey468("i2FudmFz")).transform.Find(StringDecryptor.DecryptWithKey468("")).transform;
            XmlNode itemsNode = sceneContext.SceneNode.SelectSingleNode(StringDecryptor.DecryptWithKey468(""));
            // Spacing is optional. If it is present but unparseable, TryParse overwrites the
            // default of 10 with 0.
            if (itemsNode.Attributes[StringDecryptor.DecryptWithKey468("")] != null)
            {
                VerticalLayoutGroup verticalLayoutGroup = rectTransformContent.GetComponent<VerticalLayoutGroup>();
                float spacingFloat = 10;
                float.TryParse(itemsNode.Attributes[StringDecryptor.DecryptWithKey468("")].Value, out spacingFloat);
                verticalLayoutGroup.spacing = spacingFloat;
            }
            // Every child node, including comments, is treated as an item, so each one needs the
            // type attribute or the read below throws.
            XmlNodeList childNodesOfChildNodesList = itemsNode.ChildNodes;
            int itemCount = childNodesOfChildNodesList.Count;
            // The array is parallel to the child nodes, so items[i] always describes node i.
            UiItem[] items = new UiItem[itemCount];
            for (int i = 0; i < itemCount; i++)
            {
                // The type string selects both the wrapper class and the prefab name passed to
                // InitializationPrefab.
                string interfaceType = childNodesOfChildNodesList[i].Attributes[StringDecryptor.DecryptWithKey468("")].Value;
                if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new LabelImageItem(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new InputFieldItem(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new KeyboardFieldItem(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new TextInputRow(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468("gW5wdXRMYjE="))
                {
                    items[i] = new TwoLabelItem(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468("gW5wdXRMYjI="))
                {
                    items[i] = new ItemView(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new TripleInputRow(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new SpriteTripleInputRow(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new DropdownItem2(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new DropdownItemLarge(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468("gW1hZ2Ux"))
                {
                    items[i] = new SpriteView(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468("gW1hZ2Uy"))
                {
                    items[i] = new PictureView(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468("gW1hZ2Uz"))
                {
                    items[i] = new IconView(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new MultiTextView(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new BasicItem(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468("jW1wdHky"))
                {
                    items[i] = new OptionItem(InitializationPrefab(rectTransformContent, interfaceType));
                }
                else if (interfaceType == StringDecryptor.DecryptWithKey468(""))
                {
                    items[i] = new EmptyItem(InitializationPrefab(rectTransformContent, interfaceType));
                }
                // A type that matches no branch leaves items[i] null, and this call then throws.
                // Every child type must be one of the listed values.
                items[i].LoadFromXml(childNodesOfChildNodesList[i]);
            }
            // Runs once, after every item prefab has been instantiated and loaded.
            KeyboardManager.keyboardManager.createSelectedTransforms();
            return items;
        }

        #region private region
        /// <summary>
        /// Loads a prefab by a fixed folder prefix plus name and instantiates it. Passing false to
        /// SetParent keeps the prefab's local layout values under the new parent. A missing prefab
        /// makes the cast yield null, and Instantiate then fails.
        /// </summary>
        static GameObject InitializationPrefab(Transform tr, string PrefabName)
        {
            GameObject go = MonoBehaviour.Instantiate<GameObject>
                ((GameObject)Resources.Load(StringDecryptor.DecryptWithKey436("") + PrefabName));
            go.transform.SetParent(tr, false);
            return go;
        }

        /// <summary>
        /// Instantiates the help panel prefab under tr and deactivates it, so the help button's
        /// first click shows it.
        /// </summary>
        static GameObject CreateHelpSpPage(Transform tr)
        {
            GameObject go = MonoBehaviour.Instantiate<GameObject>
                ((GameObject)Resources.Load(StringDecryptor.DecryptWithKey276("")));
            go.transform.SetParent(tr, false);
            go.SetActive(false);
            return go;
        }

        #endregion

        /// <summary>
        /// Per-build state shared by the header listeners. Fields are filled during
        /// BuildSceneFromAsset before any of these methods can be clicked.
        /// </summary>
        private sealed class SceneContext
        {
            public XmlNode SceneNode;
            public Transform SceneRoot;
            public GameObject Cover;
            public FileSaveTarget FileSaveTarget;
            public AutoSaveHandler AutoSaveHandler;
            public RefreshComponent RefreshTarget;

            /// <summary>
            /// Logs an analytics event, then opens the URL stored on the scene element. The button
            /// is shown only when that attribute is non-empty.
            /// </summary>
            internal void OpenUrl()
            {
                Analytics.bgu(StringDecryptor.DecryptWithKey231("4WVscEluc3RydWN0aW9u"));
                Application.OpenURL(SceneNode.Attributes[StringDecryptor.DecryptWithKey231("4WVscFVybA==")].Value);
            }

            /// <summary>
            /// Only ever shows the panel. Hiding it is done by HidePanel.
            /// </summary>
            internal void ShowPanelOnClick()
            {
                GameObject panel = SceneRoot.Find(StringDecryptor.DecryptWithKey467("")).gameObject;
                if (!panel.activeInHierarchy)
                {
                    panel.SetActive(true);
                }
            }

            /// <summary>
            /// Hides the panel together with the cover that ShowSavedFilesOnClick turned on.
            /// </summary>
            internal void HidePanel()
            {
                SceneRoot.Find(StringDecryptor.DecryptWithKey337("")).gameObject.SetActive(false);
                Cover.SetActive(false);
            }

            /// <summary>
            /// Forwarded from the auto-save dialog. Requires AutoSaveHandler, which the dialog
            /// condition guarantees is non-null.
            /// </summary>
            internal void ConfirmAutoFile()
            {
                AutoSaveHandler.OnAutoFileConfirmed();
            }

            /// <summary>
            /// Cancel path of the same dialog. Also relies on AutoSaveHandler being set.
            /// </summary>
            internal void CancelAutoFile()
            {
                AutoSaveHandler.OnAutoFileCancelled();
            }

            /// <summary>
            /// Added only when RefreshTarget is non-null.
            /// </summary>
            internal void RefreshAction()
            {
                RefreshTarget.OnCalculateClicked();
            }
        }

        /// <summary>
        /// Holds the help panel, its Image and the sprites loaded for each page.
        /// </summary>
        private sealed class GameData
        {
            public Sprite[] HelpSprites;
            public Image HelpImage;
            public GameObject HelpPanelObject;

            /// <summary>
            /// Each click flips the panel's active state, based on whether it is currently active
            /// in the hierarchy.
            /// </summary>
            internal void TogglePanelOnClick()
            {
                HelpPanelObject.SetActive(!HelpPanelObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Pages through HelpSprites. The current page lives in GameManagerHelper.helpSpIndex,
        /// which nothing here resets, so it must be 0 when a scene is built.
        /// </summary>
        private sealed class HelpNavigator
        {
            public Text PageLabel;
            public Button PreviousButton;
            public Button NextButton;
            public GameData HelpPagerRef;

            /// <summary>
            /// The label is written before the increment, so helpSpIndex + 2 is the new page's
            /// 1-based number. For example, with 3 pages at index 0, the label becomes page 2 of 3,
            /// the index becomes 1 and Previous appears. Reaching index 2 hides Next, which stops
            /// the index from running past the end.
            /// </summary>
            internal void GoNextPage()
            {
                PageLabel.text = (GameManagerHelper.helpSpIndex + 2) + StringDecryptor.DecryptWithKey218("fg==") + HelpPagerRef.HelpSprites.Length;
                HelpPagerRef.HelpImage.sprite = HelpPagerRef.HelpSprites[++GameManagerHelper.helpSpIndex];
                PreviousButton.gameObject.SetActive(true);
                if (GameManagerHelper.helpSpIndex == HelpPagerRef.HelpSprites.Length - 1)
                {
                    NextButton.gameObject.SetActive(false);
                }
            }

            internal void GoPreviousPageAction()
            {
                // Before the decrement, the old zero-based index equals the new page's 1-based
                // number. For example, at index 2 the label shows page 2 and the index becomes 1.
                // Reaching 0 hides Previous.
                PageLabel.text = GameManagerHelper.helpSpIndex + StringDecryptor.DecryptWithKey331("RQ==") + HelpPagerRef.HelpSprites.Length;
                HelpPagerRef.HelpImage.sprite = HelpPagerRef.HelpSprites[--GameManagerHelper.helpSpIndex];
                NextButton.gameObject.SetActive(true);
                if (GameManagerHelper.helpSpIndex == 0)
                {
                    PreviousButton.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Listeners for the file-save menu. ActionPanel is the menu, and SceneContextRef gives
        /// access to the save target and the cover.
        /// </summary>
        private sealed class ActionHandlers
        {
            public Transform ActionPanel;
            public SceneContext SceneContextRef;

            /// <summary>
            /// Logs the click. A registered user gets the action panel. An unregistered senior
            /// account gets a dialog whose primary button opens the terms panel. Everyone else gets
            /// the purchase container refreshed.
            /// </summary>
            internal void OnMainButtonClick()
            {
                Analytics.bgu(StringDecryptor.DecryptWithKey195("b2lsZUJ0bg=="));
                if (isSeniorExist())
                {
                    if (!ActionPanel.gameObject.activeInHierarchy)
                    {
                        ActionPanel.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (AppSettings.isSeniorAccount)
                    {
                        Dialog dialog = new Dialog(true);
                        dialog.SetTitleAndLabels(StringDecryptor.DecryptWithKey195(""), StringDecryptor.DecryptWithKey195(""));
                        dialog.EnableTitleAutoFit();
                        dialog.AddPrimaryListener(() => MainManager.mainManager.ShowTermsPanel());
                        return;
                    }
                    GameObject.Find(StringDecryptor.DecryptWithKey195("")).GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
                }
            }

            /// <summary>
            /// Clears the old file list, hides the menu, shows the cover, then rebuilds the list
            /// entries through MenuBuilder.
            /// </summary>
            internal void ShowSavedFilesOnClick()
            {
                Transform fileList = SceneContextRef.SceneRoot.Find(StringDecryptor.DecryptWithKey426(""));
                for (int k = 0; k < fileList.childCount; k++)
                {
                    // Destroy is deferred to the end of the frame, so childCount and the indices
                    // stay stable while this loop runs.
                    UnityEngine.Object.Destroy(fileList.GetChild(k).gameObject);
                }
                ActionPanel.gameObject.SetActive(false);
                SceneContextRef.Cover.SetActive(true);
                MenuBuilder.BuildMenuEntries(MenuBuilder.MenuItemKind.OpenFilesItem);
            }

            /// <summary>
            /// Hides the menu and shows an input prompt prefilled with the save target's typeStr.
            /// The FileNameDialog holder keeps the input field so the confirm listener can read it
            /// later.
            /// </summary>
            internal void OpenFileNameDialogOnClick()
            {
                FileNameDialog fileNameDialog = new FileNameDialog();
                fileNameDialog.ActionHandlersRef = this;
                ActionPanel.gameObject.SetActive(false);
                Dialog dialog = new Dialog(true);
                dialog.ShowInputPrompt(StringDecryptor.DecryptWithKey193("KHNpemU9NTA+6K+36L6T5YWl5paH5Lu25ZCNPC9zaXplPgror6Xmlofku7blkI3lsIbkvZzkuLrmgqjlr7nmlofku7bnmoTmoIfor4bvvIwK5biu5Yqp5oKo6K+G5Yir5q2k5paH5Lu2Cg=="), StringDecryptor.DecryptWithKey193(""), SceneContextRef.FileSaveTarget.typeStr, null);
                fileNameDialog.FileNameInput = dialog.Root.GetComponentInChildren<InputField>();
                dialog.AddSecondaryListener(fileNameDialog.ConfirmFileName);
            }
        }

        private sealed class FileNameDialog
        {
            public InputField FileNameInput;
            public ActionHandlers ActionHandlersRef;

            /// <summary>
            /// Logs the save event and passes the entered text unchanged to SaveFileAs. Nothing
            /// checks here for an empty or duplicate name.
            /// </summary>
            internal void ConfirmFileName()
            {
                Analytics.bgu(StringDecryptor.DecryptWithKey451("C2F2ZUZpbGU="));
                ActionHandlersRef.SceneContextRef.FileSaveTarget.SaveFileAs(FileNameInput.text);
            }
        }
    }
}
