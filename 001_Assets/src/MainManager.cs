/*
 * Runs the main screen of a Unity app. On Start it loads an XML tree from Resources, holds a
 * current node, and fills the scroll content from that node's children through CreateSceneItem,
 * which maps each node's type attribute to a MainSceneItem subclass. The back button, Escape, a
 * left-edge swipe, node-id jumps and list files each move currentNode and rebuild the content. A
 * search row kept at sibling 0 ranks nodes into a SearchResultList. The settings menu entries open
 * dialogs, help and contact lists, activation and purchase flows, with the activation state held
 * in AppSettings and ObscuredPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ImageAdapt;
using UnityEngine.Events;
using InterfaceClass;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Xml;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using UnityEngine.EventSystems;
using SRDebugger;
using UnityEngine.Serialization;
using ZXing.QrCode.Internal;

public class MainManager : MonoBehaviour
{

    /// <summary>
    /// RSA public key in XML form. ShowActivationWindow exposes it through publicKey and passes it
    /// to RegistrationValidator.Verify to check a typed activation code against
    /// AppSettings.registrationCode.
    /// </summary>
    private readonly string m_publicKey = "<RSAKeyValue><Modulus>YOUR_PUBLIC_KEY_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    private string storeName;
    public Sprite itemAImage;
    public Sprite itemBImage;
    public Sprite itemCImage;

    /// <summary>
    /// Start date read by IsCheatReviewer, written with dots that the getter turns into dashes
    /// before parsing.
    /// </summary>
    [SerializeField] private string m_CheatDate = "2020.01.01";
    /// <summary>
    /// Number of days after m_CheatDate during which IsCheatReviewer returns true. With 0 it is
    /// true only while that date is still in the future.
    /// </summary>
    [SerializeField] private int m_CheatSpan;

    private Transform itemParent;
    private Transform resultItemsTitle;
    private Text logoLb;
    private Button returnBtn;
    private Button searchBtn;
    private Button moreBtn;
    private Button openBtn;
    private GameObject searchInputItem;
    /// <summary>
    /// Full-screen mask shown behind pop-up panels. Every panel that turns it on also has a close
    /// handler that turns it off again.
    /// </summary>
    private GameObject cover; // 遮罩

    private GameObject settingsContainer;
    private GameObject helpInstructionsContainer;
    private GameObject openFilesContainer;

    /// <summary>
    /// Views built for the children of currentNode. They are replaced wholesale on each navigation,
    /// and ResetContentPosition reads their count.
    /// </summary>
    private MainSceneItem[] items;
    /// <summary>
    /// Settings menu entries, indexed by position. Start wires indices 0 to 7, so the menu must
    /// supply at least eight.
    /// </summary>
    private PopContainerItem[] popItems;

    private Dialog m_lastWindow;

    /// <summary>
    /// Root of the loaded XML tree. It stays fixed after Init, and the search methods always walk
    /// from here, whatever currentNode is.
    /// </summary>
    private XmlNode mainItemsNode;
    /// <summary>
    /// Node whose children are shown now. A node named MainItems counts as the top level, which
    /// hides the return button.
    /// </summary>
    private XmlNode currentNode;
    /// <summary>
    /// True while a list file loaded by LoadListContent is shown instead of a node's children.
    /// NavigateBack and ReloadCurrentItems branch on it.
    /// </summary>
    private bool isListMode;
    /// <summary>
    /// Scored results of the current text search, refilled on every keystroke.
    /// </summary>
    private SearchResultList searchedItemsList;
    /// <summary>
    /// Result list read only by ShowSearchedItems when it is called with true.
    /// </summary>
    private SearchResultList searchedItemsList2;


    /// <summary>
    /// Set in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static MainManager mainManager;
    /// <summary>
    /// Set when a single touch begins in the left tenth of the screen. Only such touches can end as
    /// a back swipe.
    /// </summary>
    private bool isFirstInputInLeft;
    private Vector2 lastPos;
    private Vector2 currentPos;
    private float timer;
    /// <summary>
    /// Divisor for the swipe start zone. Width 1080 gives a zone of x below 108.
    /// </summary>
    private float leftAreaDivide = 10;
    /// <summary>
    /// Largest vertical drift a back swipe may have. Screen height 1920 gives 240 pixels.
    /// </summary>
    private float verticalHeightLimit = Screen.height / 8f;
    private float timeLimit = 0.1f;
    /// <summary>
    /// Static, so the update check runs at most once per process even when the scene and this
    /// manager are loaded again.
    /// </summary>
    private static bool isCheckUpdate = false;
    /// <summary>
    /// Node id to open on the next Start. Start consumes it and then resets it to empty.
    /// </summary>
    public static string nodeID = "";

    /// <summary>
    /// Failed activation attempts in this process. Being static, it is not reset when the scene
    /// reloads.
    /// </summary>
    private static int activateCount = 0;

    /// <summary>
    /// Tap counter and time of the last tap for the hidden gesture in RestoreBtnClick.
    /// </summary>
    private int countForRestoreBtn = 0;
    private float lastTime = 0;

    /// <summary>
    /// Tracks one dialog at a time: assigning a new one closes the previous one immediately.
    /// Dialogs kept only in local variables, as in ShowActivationWindow, are not closed this way.
    /// </summary>
    private Dialog lastWindow
    {
        get { return m_lastWindow; }
        set
        {
            if (m_lastWindow != null)
            {
                m_lastWindow.CloseImmediately();
            }

            m_lastWindow = value;
        }
    }

    public string publicKey
    {
        get { return m_publicKey; }
    }

    /// <summary>
    /// Builds a timestamp from m_CheatDate, with dots replaced by dashes and a resolved suffix
    /// appended, and returns false if it does not parse. Otherwise it is true while fewer than
    /// m_CheatSpan days have passed since then. Example: date 2020.01.01, span 30, now mid-January
    /// 2020: about 19 days, so true.
    /// </summary>
    public bool IsCheatReviewer
    {
        get
        {
            var dateText = m_CheatDate.Replace('.', '-') + StringDecryptor.ResolveText1092("0TEwOjEwOjEw");
            DateTime cheatDate;
            if (!DateTime.TryParse(dateText, out cheatDate))
            {
                return false;
            }

            var span = new TimeSpan(DateTime.Now.Ticks - cheatDate.Ticks);
            if (span.TotalDays < m_CheatSpan)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Setting the title also resizes its font: more than 9 characters gives 40, anything shorter
    /// gives 50. A 10-character title gets 40, a 9-character one gets 50.
    /// </summary>
    public string logoLbText
    {
        get { return logoLb.text; }
        set
        {
            logoLb.text = value;
            if (value.Length > 9)
            {
                logoLb.fontSize = 40;
                logoLb.resizeTextMaxSize = 40;
                return;
            }

            logoLb.fontSize = 50;
            logoLb.resizeTextMaxSize = 50;
        }
    }

    private float screenWidth
    {
        get { return Screen.width; }
    }

    public int itemsCount
    {
        get { return items.Length; }
    }

    #region 标题栏操作

    /// <summary>
    /// Search button handler that opens or closes the search row. Accounts that are not senior get
    /// the purchase container instead. A second press while the row exists cancels the search.
    /// </summary>
    private void ToggleSearch()
    {
        Umeng.Analytics.OnEvent("点击首页搜索按钮");

        //未激活
        if (!AppSettings.isSeniorAccount)
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
            return;
        }


        if (searchInputItem != null)
        {
            CancelSearch();
            return;
        }

        Umeng.Analytics.OnEvent(StringDecryptor.ResolveText334Alt("I2VhcmNoZWQ="));
        // The row is moved to sibling index 0 below. ClearItemsExceptFirst and ReloadCurrentItems
        // skip index 0, so the row survives while results are rebuilt under it.
        searchInputItem = InstantiateSearchInput(itemParent);
        returnBtn.gameObject.SetActive(true);

        searchInputItem.transform.SetSiblingIndex(0);
        var searchInputField = searchInputItem.GetComponentInChildren<InputField>();
        // Search runs again on every change to the text, including the clear done by the Clean
        // button.
        searchInputField.onValueChanged.AddListener(Search);
        searchInputItem.transform.Find(StringDecryptor.ResolveText334Alt("E2FuY2VsQnRu")).GetComponent<Button>().onClick.AddListener(CancelSearch);
        searchInputItem.transform.Find("Clean").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Emptying the field raises onValueChanged, so Search runs with an empty word. That
            // still lists the children of currentNode, through their +2 bonus.
            searchInputField.text = "";
        });
    }

    /// <summary>
    /// Opens the settings menu. It does nothing if the menu is already active.
    /// </summary>
    private void ShowSettingsMenu()
    {
        if (settingsContainer.activeInHierarchy == false)
        {
            settingsContainer.SetActive(true);
        }
    }

    #endregion

    #region 弹出窗口的相应操作

    /// <summary>
    /// Shows a dialog with the app version and the current year. Clicking its title opens a URL and
    /// the primary button calls RepairTipsClick. Assigning lastWindow closes any dialog already
    /// open.
    /// </summary>
    private void RepairTipsItem()
    {
        settingsContainer.SetActive(false);

        lastWindow = new Dialog(true);
        lastWindow.SetTitleAndLabels(string.Format("版本号{0} Copyright © {1} Example Studio.All Rights Reserved.", Application.version, DateTime.Now.Year), "修复提示");
        lastWindow.AddPrimaryListener(RepairTipsClick);
        lastWindow.TitleText.gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Application.OpenURL(StringDecryptor.ResolveText422(""));
        });
        Umeng.Analytics.OnEvent("点击修复与提示");
    }

    private void RepairTipsClick()
    {

        Umeng.Analytics.OnEvent("点击修复与提示/立即修复");
        Application.OpenURL(AppSettings.DefaultConfig);
    }

    private void UpdateLogClick()
    {

    }

    /// <summary>
    /// Builds the "more apps" panel under a canvas found by name. It creates one BannerItem for
    /// each child of a node in an XML text asset, then starts LoadBannersFromServer to reorder and
    /// add banners once the server answers. The close button hides the mask and destroys the whole
    /// panel.
    /// </summary>
    private void MoreAppsItem()
    {
        settingsContainer.SetActive(false);
        cover.SetActive(true);
        var go = Instantiate(Resources.Load(StringDecryptor.ResolveText172(""))) as GameObject;
        go.transform.SetParent(GameObject.Find(StringDecryptor.ResolveText172("+mFudmFz")).transform, false);

        var textAsset = (TextAsset)Resources.Load(StringDecryptor.ResolveText172(""), typeof(TextAsset));
        var xmlDocument = new XmlDocument();
        xmlDocument.Load(new StringReader(textAsset.text));
        var itemNodes = xmlDocument.SelectSingleNode(StringDecryptor.ResolveText172("")).ChildNodes;
        var count = itemNodes.Count;

        var tr = go.transform.Find("container/scroll/view/content").transform;

        var list = new List<BannerItem>();
        for (var i = 0; i < count; i++)
        {
            var itemObj = InstantiateBannerItem(tr);
            list.Add(new BannerItem(itemObj, itemNodes[i]));
        }


        go.transform.Find(StringDecryptor.ResolveText172("+3Ru")).GetComponent<Button>().onClick.AddListener(() => { cover.SetActive(false); Destroy(go); });

        // The coroutine edits the BannerItems created above, so it must start after this list is
        // filled.
        StartCoroutine(LoadBannersFromServer(list, tr));
        Umeng.Analytics.OnEvent(StringDecryptor.ResolveText172(""));
    }

    /// <summary>
    /// Fetches a text with a 2 second timeout and splits it on '￥'. It acts only when there are at
    /// least 8 parts: part 1 picks the ordering, parts 2 and 3 update existing banners matched by
    /// title, and parts 4 up to the second-last become new banners. On a network or HTTP error it
    /// only logs.
    /// </summary>
    private IEnumerator LoadBannersFromServer(List<BannerItem> list, Transform tr)
    {
        var www = UnityWebRequest.Get("http://content.example/api/v1/source?operation_system=android");
        www.timeout = 2;
        yield return www.SendWebRequest();

        if (www.isHttpError || www.isNetworkError)
        {
            Debug.Log(www.error);
        }
        else
        {
            var strs = www.downloadHandler.text.Split('￥'); //分割标识
            if (strs != null && strs.Length > 7)
            {
                var isUpWhich = false;
                // The flag chooses the target slots. When part 1 matches the resolved value, the
                // two matched banners go to indices 0 and 1; otherwise they go to 1 and 2.
                if (strs[1] == StringDecryptor.ResolveText455("z3J1ZQ=="))
                {
                    isUpWhich = true;
                }

                var str = strs[2];
                if (str != "")
                {
                    var chineseTxtData = str.Split('*');
                    // Part format is "title*line1|line2|...". The title is compared with each
                    // banner's titleLb, and SingleOrDefault throws if more than one banner carries
                    // the same title.
                    var titleItem = list.SingleOrDefault(a => a.titleLb.text == chineseTxtData[0]); //使用lambda表达式
                    if (titleItem != null)
                    {
                        if (isUpWhich)
                        {
                            titleItem.Root.transform.SetSiblingIndex(0);
                        }
                        else
                        {
                            titleItem.Root.transform.SetSiblingIndex(1);
                        }

                        if (chineseTxtData[1] != "")
                        {
                            var lineSprt = chineseTxtData[1].Split('|');

                            titleItem.contentLb.text = lineSprt[0];
                            for (var i = 1; i < lineSprt.Length; i++)
                            {
                                // Lines after the first are joined to the content with a resolved
                                // separator, so "a|b|c" becomes a, separator, b, separator, c.
                                titleItem.contentLb.text += StringDecryptor.ResolveText455("kQ==") + lineSprt[i];
                            }
                        }
                    }
                }

                str = strs[3];
                if (str != "")
                {
                    var japaneseTxtData = str.Split('*');
                    var titleItem = list.SingleOrDefault(a => a.titleLb.text == japaneseTxtData[0]); //使用lambda表达式
                    if (titleItem != null)
                    {
                        if (isUpWhich)
                        {
                            titleItem.Root.transform.SetSiblingIndex(1);
                        }
                        else
                        {
                            titleItem.Root.transform.SetSiblingIndex(2);
                        }

                        if (japaneseTxtData[1] != "")
                        {
                            var lineSprt = japaneseTxtData[1].Split('|');

                            titleItem.contentLb.text = lineSprt[0];
                            for (var i = 1; i < lineSprt.Length; i++)
                            {
                                titleItem.contentLb.text += StringDecryptor.ResolveText455("kQ==") + lineSprt[i];
                            }
                        }
                    }
                }

                // The final part is skipped. With 9 parts, indices 4 to 7 each become a new
                // banner, built from its '*' fields.
                for (var i = 4; i < strs.Length - 1; i++)
                {
                    str = strs[i];
                    if (str != "")
                    {
                        var data = str.Split('*');
                        var obj = InstantiateBannerItem(tr);
                        new BannerItem(obj, data);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Chooses an upper-case ".PNG" extension for five specific names and ".png" for every other
    /// name. It appends that extension to a resolved Resources path, then parents the new instance
    /// under the content area without keeping world position.
    /// </summary>
    public GameObject InstantiateItemPrefabByName(string pngName)
    {
        string extension = "";
        if (pngName == "images" || pngName == "layout" || pngName == "Spritesheet" || pngName == "Script_layout" || pngName == "changelayout")
        {
            extension = ".PNG";
        }
        else
        {
            extension = ".png";
        }
        GameObject imgItem = Instantiate(Resources.Load(StringDecryptor.ResolveText275Alt("") + extension)) as GameObject;
        imgItem.transform.SetParent(itemParent, false);
        return imgItem;
    }

    /// <summary>
    /// Shows a success notice only when the account is senior and CheckCodeValide passes. Otherwise
    /// it opens the purchase container.
    /// </summary>
    private void InputActivationCodeItem()
    {
        settingsContainer.SetActive(false);
        if (AppSettings.isSeniorAccount && CheckCodeValide())
        {
            lastWindow = new Dialog(true);
            lastWindow.ShowNotice("您的电脑已成功激活");
        }
        else
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
    }

    /// <summary>
    /// VerifyStoredCodes runs first and may quit the app before any window opens. Without a token
    /// it opens one window; with a token it opens another.
    /// </summary>
    private void ConfigurationItem()
    {
        VerifyStoredCodes();
        settingsContainer.SetActive(false);
        if (AppSettings.TokenStr == null)
        {
            WindowLoader.OpenWindowByName(StringDecryptor.ResolveText3522("xW9naW4="));
            return;
        }

        WindowLoader.OpenWindowByName(StringDecryptor.ResolveText3522(""));
    }

    /// <summary>
    /// Checks a stored verification code against AppSettings.registrationCode. It builds a
    /// six-character string and compares it with characters 2 to 7 of the registration code, then
    /// checks the stored code with RegistrationValidator.Verify. Any exception, such as a short
    /// code or a missing key, gives false.
    /// </summary>
    private bool CheckCodeValide()
    {
        try
        {
            if (ObscuredPrefs.HasKey("verificationCode"))
            {
                var deviceCode = AppSettings.registrationCode;
                // Each piece is one character, in this order: the 9th and 4th characters of the
                // device id (lower and upper case), the 4th character of the stored code, the
                // first digit of dayCount, the last digit of a second stored integer, and the
                // first device-id character. For example, dayCount 34 and a second value of 12
                // give "3" and "2".
                var mixStr = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) +
                             ObscuredPrefs.GetString("verificationCode", "")[3] +
                             SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) +
                             ObscuredPrefs.GetInt("dayCount", 0).ToString().Substring(0, 1) +
                             ObscuredPrefs.GetInt(StringDecryptor.ResolveText81("DW9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecryptor.ResolveText81("DW9udGg="), 0).ToString().Length - 1, 1) +
                             SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (deviceCode.Substring(2, 6) == mixStr &&
                    RegistrationValidator.Verify("emplrggg", deviceCode, ObscuredPrefs.GetString("verificationCode", "")))
                {
                    return true;
                }
            }
        }
        catch (Exception)
        {
        }

        return false;
    }

    /// <summary>
    /// 版本更新处
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckUpdate()
    {
        // The check waits 10 seconds after Start before sending anything.
        yield return new WaitForSeconds(10);
        using (var www = UnityWebRequest.Get(AppSettings.serverResHttp + StringDecryptor.ResolveText35("") + AppSettings.productDetailStr + StringDecryptor.ResolveText35("")))
        {
            www.timeout = 10;
            yield return www.SendWebRequest();

            if (www.isHttpError || www.isNetworkError)
            {
                Debug.LogError("CheckUpdate error : " + www.error);
            }
            else
            {
                // A successful parse always updates both prices. The update window opens only when
                // Helpers.IsVersionNewer accepts the new version and
                // AppSettings.remainingDaysOfUpdate is above 7.
                var newVarsion = JsonUtility.FromJson<InterfaceClass.WebAPITools.NewVersionInfo>(www.downloadHandler.text);
                if (newVarsion != null)
                {
                    AppSettings.fullPrice = newVarsion.fullPrice;
                    AppSettings.singlePrice = newVarsion.singlePrice;
                    if (Helpers.IsVersionNewer(newVarsion.newVersion) && AppSettings.remainingDaysOfUpdate > 7)
                    {
                        WindowLoader.OpenWindowByName(StringDecryptor.ResolveText35("AHBkYXRl"));
                        var cps = WindowLoader.CurrentWindow.GetComponent<UpdateWindowCtrl>();
                        // Update notes are '|'-separated. A note starting with 'r' loses that
                        // letter and is wrapped by Helpers.WrapInTextMarkers. Each note, including
                        // an empty one, is prefixed with a resolved separator. Example: "rFix|Add"
                        // becomes separator + wrapped "Fix" + separator + "Add".
                        var temp = newVarsion.content.Split('|');
                        var str = "";
                        foreach (var i in temp)
                        {
                            if (i.Length > 0)
                            {
                                if (i[0] == 'r')
                                {
                                    str += StringDecryptor.ResolveText35("Xw==") + Helpers.WrapInTextMarkers(i.Remove(0, 1));
                                }
                                else
                                {
                                    str += StringDecryptor.ResolveText35("Xw==") + i;
                                }
                            }
                            else
                            {
                                str += StringDecryptor.ResolveText35("Xw==");
                            }
                        }

                        cps.label.text = "发现新版本：" + newVarsion.newVersion + "\n更新日志" + str;
                        cps.url = newVarsion.updateUrl;
                    }
                }
                else
                {
                    Debug.LogError("CheckUpdate fromJson Send ERROR");
                }
            }
        }

        // Set after any outcome, whether success, error or parse failure, so the check is not
        // retried in this process.
        isCheckUpdate = true;
    }

    /// <summary>
    /// 退出应用
    /// </summary>
    private void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Closes both menus and shows a notice dialog; its secondary button quits the app. Update
    /// calls this when Escape is pressed at the top level.
    /// </summary>
    private void QuitItem()
    {
        settingsContainer.SetActive(false);
        openFilesContainer.SetActive(false);
        lastWindow = new Dialog(true);
        lastWindow.ShowNotice(StringDecryptor.ResolveText51Alt2(""));
        lastWindow.EnableTitleAutoFit();
        lastWindow.AddSecondaryListener(Quit);
    }

    /// <summary>
    /// 打开或关闭数字显示
    /// </summary>
    /// <param name="isOpen"></param>
    private void ShowOrHidePageNumber(bool isOpen)
    {
        // The requested value is stored first and then forced back to false when the account is
        // not senior or the code check fails. Only fully activated accounts keep page numbers on.
        AppSettings.isShowPageNumber = isOpen;

        if (!AppSettings.isSeniorAccount || CheckCodeValide() == false)
        {
            AppSettings.isShowPageNumber = false;
            settingsContainer.SetActive(false);
            // Listeners are removed while the toggle is forced off and added back afterwards, so
            // the reset does not run this handler again through the toggle.
            popItems[6].removeAllListeners();
            popItems[6].setElement(false);
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();

            popItems[6].addListener(ShowOrHidePageNumber);
        }
        else
        {
            if (isOpen)
            {
                new ToastMessage(StringDecryptor.ResolveText431Alt("Da6+572u5oiQ5Yqf44CCCuWtkOeoi+W6j+WwhuaYvuekuuebuOWFs+inhOiMg+WPiumhteeggeOAgg=="), false);
            }
            else
            {
                new ToastMessage(StringDecryptor.ResolveText431Alt("Da6+572u5oiQ5Yqf44CCCuWtkOeoi+W6j+WwhumakOiXj+ebuOWFs+inhOiMg+WPiumhteeggeOAgg=="), false);
            }
        }
    }

    /// <summary>
    /// Shows or hides a scene's upgrade-related controls, looked up by the active scene's name:
    /// Yes, No and a badge in tianchong; a badge and FixBtn in MainScene; only the badge elsewhere.
    /// Start passes true exactly when the account is not senior.
    /// </summary>
    public void SetSceneItemsVisible(bool isYes)
    {
        var activeSceneName = SceneManager.GetActiveScene().name;
        if (activeSceneName == "tianchong")
        {
            var obj = GameObject.Find("Canvas").transform;
            obj.Find("Yes").gameObject.SetActive(isYes);
            obj.Find("No").gameObject.SetActive(isYes);
            popItems[6].gameObject.transform.Find(StringDecryptor.ResolveText461("1ElQTGI=")).gameObject.SetActive(isYes);
        }
        else if (activeSceneName == "MainScene")
        {
            GameObject.Find("Canvas").transform.Find(StringDecryptor.ResolveText461("xGlsZUJ0bi9WSVBMYg==")).gameObject.SetActive(isYes);
            GameObject.Find("Canvas").transform.Find("FixBtn").gameObject.SetActive(isYes);
        }
        else
        {
            GameObject.Find("Canvas").transform.Find(StringDecryptor.ResolveText461("xGlsZUJ0bi9WSVBMYg==")).gameObject.SetActive(isYes);
        }
    }

    /// <summary>
    /// Stores the built-in keyboard setting, sends an analytics event and shows a toast confirming
    /// the new state.
    /// </summary>
    private void UseBuiltInKeyboard(bool isEnabled)
    {
        AppSettings.isBuiltInKeyboardEnabled = isEnabled;
        Umeng.Analytics.OnEvent("softwareKeyboardSwitch");

        if (isEnabled)
        {
            new ToastMessage("已启用内置软键盘。", false);
        }
        else
        {
            new ToastMessage("已关闭内置软键盘。", false);
        }
    }

    /// <summary>
    /// Accounts that are not senior get the purchase container. Senior accounts get the open-files
    /// list cleared and rebuilt by MenuBuilder behind the mask.
    /// </summary>
    private void OpenSeniorAccount()
    {
        Umeng.Analytics.OnEvent("点击首页开通VIP");

        if (!AppSettings.isSeniorAccount)
        {
            GameObject.Find("Manager").GetComponent<MusicManager>().RefreshPurchaseContainerAlt();
        }
        else
        {
            //首页把子程序下载列表去掉
            var tr = openFilesContainer.transform.Find("ctn/view/content");
            for (var i = 0; i < tr.childCount; i++)
            {
                // Destroy takes effect at the end of the frame, so childCount does not change
                // during the loop and every index stays valid. The same holds for the other
                // clearing loops here.
                Destroy(tr.GetChild(i).gameObject);
            }

            cover.SetActive(true);
            MenuBuilder.BuildMenuEntries(MenuBuilder.MenuItemKind.OpenFilesItem);
        }
    }

    /// <summary>
    /// Clears the shared help content area, shows the help panel over the mask, and fills it with
    /// the contact entries. HelpInstructionsItem below uses the same container with different
    /// entries.
    /// </summary>
    private void ContactItem()
    {
        settingsContainer.SetActive(false);

        Transform tr = GameObject.Find("Canvas").transform.Find("ApplicationWindow/ContentScrollView/Viewport/Content");
        for (int i = 0; i < tr.childCount; i++)
        {
            Destroy(tr.GetChild(i).gameObject);
        }
        cover.SetActive(true);
        helpInstructionsContainer.SetActive(true);
        MenuBuilder.BuildMenuEntries(MenuBuilder.MenuItemKind.ContactItem);
        Umeng.Analytics.OnEvent("点击反馈按钮");
    }

    private void HelpInstructionsItem()
    {
        settingsContainer.SetActive(false);

        Transform tr = GameObject.Find("Canvas").transform.Find("ApplicationWindow/ContentScrollView/Viewport/Content");
        for (int i = 0; i < tr.childCount; i++)
        {
            Destroy(tr.GetChild(i).gameObject);
        }
        cover.SetActive(true);
        helpInstructionsContainer.SetActive(true);
        MenuBuilder.BuildMenuEntries(MenuBuilder.MenuItemKind.HelpInstructionsItem);
    }

    /// <summary>
    /// Hidden gesture: nine taps, each within 2 seconds of the one before, open the SRDebugger
    /// panel. Example: taps at t=0 to 8 s, one per second, open it on the ninth tap; any gap over 2
    /// s restarts the count at 1.
    /// </summary>
    private void RestoreBtnClick()
    {
        if (Time.time - lastTime > 2f)
        {
            countForRestoreBtn = 0;
        }

        lastTime = Time.time;
        countForRestoreBtn++;
        if (countForRestoreBtn < 9)
        {
            return;
        }

        countForRestoreBtn = 0;
        SRDebug.Init();
        SRDebug.Instance.ShowDebugPanel(true);
    }

    /// <summary>
    /// Shows the registration code and an input field. The primary button copies the code, wrapped
    /// in resolved prefix and suffix strings, to the clipboard. The secondary button checks the
    /// entered code with RegistrationValidator.Verify against publicKey. An empty field only closes
    /// the window.
    /// </summary>
    public void ShowActivationWindow()
    {
        Umeng.Analytics.OnEvent(StringDecryptor.ResolveText3542(""));
        var window = new Dialog(false);
        window.SetLabelsByOrder(StringDecryptor.ResolveText3542("") + AppSettings.registrationCode + StringDecryptor.ResolveText3542(""), StringDecryptor.ResolveText3542("M6SN5Yi2"), StringDecryptor.ResolveText3542("MaGu5a6a"));
        var activationCodeField = window.AddInputField("", StringDecryptor.ResolveText3542(""));
        window.ResetListeners();
        window.AddPrimaryListener(() =>
        {
            GUIUtility.systemCopyBuffer = StringDecryptor.ResolveText199Alt("UQ==") + AppSettings.registrationCode + StringDecryptor.ResolveText199Alt("cQ==");
            new ToastMessage(StringDecryptor.ResolveText199Alt(""), false);
        });
        window.AddSecondaryListener(() =>
        {
            if (activationCodeField.text != "")
            {
                if (ObscuredPrefs.HasKey(StringDecryptor.ResolveText255("")))
                {
                    // A stored lock timestamp blocks attempts until more than 3 days have passed.
                    // A stored value that does not parse also blocks. Example: locked 2.5 days
                    // ago, blocked; 3.2 days ago, the attempt proceeds.
                    DateTime lockTime;
                    if (!DateTime.TryParse(ObscuredPrefs.GetString(StringDecryptor.ResolveText255(""), ""), out lockTime) || !((DateTime.Now - lockTime).TotalDays > 3d))
                    {
                        window.HideAndDestroy();
                        new ToastMessage(StringDecryptor.ResolveText255(""), true);
                        return;
                    }
                }

                if (RegistrationValidator.Verify(publicKey, AppSettings.registrationCode, activationCodeField.text))
                {
                    // On success the entered code is saved, the account becomes senior for this
                    // session through AppSettings, and an event is logged.
                    ObscuredPrefs.SetString(StringDecryptor.ResolveText255(""), activationCodeField.text);
                    new ToastMessage(StringDecryptor.ResolveText255(""), false);
                    AppSettings.isSeniorAccount = true;
                    Umeng.Analytics.OnEvent(StringDecryptor.ResolveText255(""));
                }
                else
                {
                    new ToastMessage(StringDecryptor.ResolveText255(""), true);
                    // From the third failure onward each failure stores the current time, which
                    // starts the 3 day lock checked above.
                    activateCount++;
                    if (activateCount >= 3)
                    {
                        ObscuredPrefs.SetString(StringDecryptor.ResolveText255(""), DateTime.Now.ToString());
                    }
                }
            }

            window.HideAndDestroy();
        });
    }

    /// <summary>
    /// Clears the panel's children, shows the mask and rebuilds the contact entries. The close
    /// handler is removed before it is added again, so opening the panel several times never stacks
    /// handlers.
    /// </summary>
    public void ShowTermsPanel()
    {
        var panel = GameObject.Find(StringDecryptor.ResolveText02("dWFudmFz")).transform.Find(StringDecryptor.ResolveText02("")).gameObject;
        var tr = panel.transform.Find(StringDecryptor.ResolveText02(""));
        for (var i = 0; i < tr.childCount; i++)
        {
            Destroy(tr.GetChild(i).gameObject);
        }

        GameObject.Find(StringDecryptor.ResolveText02("dWFudmFz")).transform.Find(StringDecryptor.ResolveText02("dW92ZXI=")).gameObject.SetActive(true);
        MenuBuilder.BuildMenuEntries(MenuBuilder.MenuItemKind.ContactItem);
        panel.transform.Find(StringDecryptor.ResolveText02("dHRu")).GetComponent<Button>().onClick.RemoveAllListeners();
        panel.transform.Find(StringDecryptor.ResolveText02("dHRu")).GetComponent<Button>().onClick.AddListener(() =>
        {
            panel.SetActive(false);
            GameObject.Find(StringDecryptor.ResolveText350("wGFudmFz")).transform.Find(StringDecryptor.ResolveText350("wG92ZXI=")).gameObject.SetActive(false);
            GameObject.Find(StringDecryptor.ResolveText350("wGFudmFz")).transform.Find(StringDecryptor.ResolveText350("")).gameObject.SetActive(false);
        });
        Umeng.Analytics.OnEvent(StringDecryptor.ResolveText02(""));
    }

    /// <summary>
    /// When any of three stored keys exists, the stored values must all be consistent: a string of
    /// length 4, a non-zero integer and two non-empty strings. If any check fails, the app quits.
    /// </summary>
    public void VerifyStoredCodes()
    {
        if (ObscuredPrefs.HasKey(StringDecryptor.ResolveText362("")) || ObscuredPrefs.HasKey(StringDecryptor.ResolveText362("")) || ObscuredPrefs.HasKey(StringDecryptor.ResolveText362("")))
        {
            if (ObscuredPrefs.GetString(StringDecryptor.ResolveText362(""), "").Length != 4 || ObscuredPrefs.GetInt(StringDecryptor.ResolveText362(""), 0) == 0 || ObscuredPrefs.GetString(StringDecryptor.ResolveText362(""), "") == "" || ObscuredPrefs.GetString(StringDecryptor.ResolveText362(""), "") == "")
            {
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// If the policy is already accepted, settings load at once. Otherwise they load only after
    /// confirmation, and cancelling quits. Start reads the flag in the same frame, so on a first
    /// run the update check is skipped until a later Start.
    /// </summary>
    public void CheckPrivacyAgreement()
    {
        if (AppSettings.isAgreePrivacyPolicy)
        {
            AppSettings.LoadSettings();
            return;
        }

        WindowLoader.OpenWindowByName(StringDecryptor.ResolveText4742(""));
        var privacyWindow = WindowLoader.CurrentWindow.GetComponent<PrivacyPolicyWindowCtrl>();
        privacyWindow.confirmBtn.onClick.AddListener(() =>
        {
            AppSettings.isAgreePrivacyPolicy = true;
            AppSettings.LoadSettings();
        });
        privacyWindow.cancelBtn.onClick.AddListener(() => { Application.Quit(); });
    }

    #endregion

    #region 搜索相关操作

    /// <summary>
    /// Rebuilds the current level first, which keeps the search row at index 0, then destroys the
    /// row. The return button is hidden again only at the top level.
    /// </summary>
    private void CancelSearch()
    {
        ReloadCurrentItems();
        Destroy(searchInputItem);
        searchInputItem = null;
        if (currentNode.Name == "MainItems")
        {
            returnBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each keystroke clears the previous results, scores every node for the new text, and shows
    /// the results in score order.
    /// </summary>
    private void Search(string str)
    {
        searchedItemsList.Clear();
        SearchForWord(str);
        ShowSearchedItems(false);
    }

    /// <summary>
    /// Scores nodes on three levels: children of top-level nodes, their children, and one level
    /// further only under nodes carrying a given attribute. Each character of showStr found in the
    /// word adds 1, being a child of currentNode adds 2, an exact keyword match adds 5 and stops
    /// the keyword loop, and each keyword character in the word adds 1. Example: word "ab" and
    /// showStr "abc" give 2, plus 2 under currentNode, for 4.
    /// </summary>
    private void SearchForWord(string word)
    {
        var headNodeContents = mainItemsNode.ChildNodes;
        //遍历头条每个搜索项，并计算
        for (var i = 0; i < headNodeContents.Count; i++)
        {
            for (var j = 0; j < headNodeContents[i].ChildNodes.Count; j++)
            {
                var newNode = headNodeContents[i].ChildNodes[j];
                var weightValue = 0;
                // Every scanned node must carry showStr; without it the Value access throws.
                var StringOfNewNode = newNode.Attributes["showStr"].Value;
                for (int k = StringOfNewNode.Length, n = 0; n < k; n++)
                {
                    if (word.Contains((StringOfNewNode[n]).ToString()))
                    {
                        weightValue++;
                    }
                }

                if (newNode.ParentNode == currentNode)
                {
                    weightValue += 2;
                }

                if (newNode.Attributes[StringDecryptor.ResolveText95("nmV5d29yZHM=")] != null)
                {
                    var keyWords = newNode.Attributes[StringDecryptor.ResolveText95("nmV5d29yZHM=")].Value.Split('|');
                    for (var k = 0; k < keyWords.Length; k++)
                    {
                        if (word == keyWords[k])
                        {
                            weightValue += 5;
                            break;
                        }

                        for (int j2 = keyWords[k].Length, h2 = 0; h2 < j2; h2++)
                        {
                            if (word.Contains(keyWords[k][h2].ToString()))
                            {
                                weightValue++;
                            }
                        }
                    }
                }

                // Nodes scoring zero are left out. AddInOrder places each entry by its weight.
                if (weightValue > 0)
                {
                    var item = new SearchResultEntry(newNode, weightValue);
                    searchedItemsList.AddInOrder(item);
                }
            }
        }

        for (var i = 0; i < headNodeContents.Count; i++)
        {
            for (var j = 0; j < headNodeContents[i].ChildNodes.Count; j++)
            {
                for (var k = 0; k < headNodeContents[i].ChildNodes[j].ChildNodes.Count; k++)
                {
                    var newNode = headNodeContents[i].ChildNodes[j].ChildNodes[k];
                    var weightValue = 0;
                    var StringOfNewNode = newNode.Attributes["showStr"].Value;
                    for (int l = StringOfNewNode.Length, n = 0; n < l; n++)
                    {
                        if (word.Contains((StringOfNewNode[n]).ToString()))
                        {
                            weightValue++;
                        }
                    }

                    if (newNode.ParentNode == currentNode)
                    {
                        weightValue += 2;
                    }

                    if (newNode.Attributes[StringDecryptor.ResolveText95("nmV5d29yZHM=")] != null)
                    {
                        var keyWords = newNode.Attributes[StringDecryptor.ResolveText95("nmV5d29yZHM=")].Value.Split('|');
                        for (var k2 = 0; k2 < keyWords.Length; k2++)
                        {
                            if (word == keyWords[k2])
                            {
                                weightValue += 5;
                                break;
                            }

                            for (int j2 = keyWords[k2].Length, h2 = 0; h2 < j2; h2++)
                            {
                                if (word.Contains(keyWords[k2][h2].ToString()))
                                {
                                    weightValue++;
                                }
                            }
                        }
                    }

                    if (weightValue > 0)
                    {
                        var item = new SearchResultEntry(newNode, weightValue);
                        searchedItemsList.AddInOrder(item);
                    }
                }
            }
        }

        for (var i = 0; i < headNodeContents.Count; i++)
        {
            for (var j = 0; j < headNodeContents[i].ChildNodes.Count; j++)
            {
                // The deepest level is searched only below nodes that have this attribute.
                if (headNodeContents[i].ChildNodes[j].Attributes[StringDecryptor.ResolveText95("nHNTZWFyY2g=")] != null)
                {
                    for (var k = 0; k < headNodeContents[i].ChildNodes[j].ChildNodes.Count; k++)
                    {
                        for (var l = 0; l < headNodeContents[i].ChildNodes[j].ChildNodes[k].ChildNodes.Count; l++)
                        {
                            var newNode = headNodeContents[i].ChildNodes[j].ChildNodes[k].ChildNodes[l];
                            var weightValue = 0;
                            var StringOfNewNode = newNode.Attributes["showStr"].Value;
                            for (int m = StringOfNewNode.Length, n = 0; n < m; n++)
                            {
                                if (word.Contains((StringOfNewNode[n]).ToString()))
                                {
                                    weightValue++;
                                }
                            }

                            if (newNode.ParentNode == currentNode)
                            {
                                weightValue += 2;
                            }

                            if (newNode.Attributes[StringDecryptor.ResolveText95("nmV5d29yZHM=")] != null)
                            {
                                var keyWords = newNode.Attributes[StringDecryptor.ResolveText95("nmV5d29yZHM=")].Value.Split('|');
                                for (var k2 = 0; k2 < keyWords.Length; k2++)
                                {
                                    if (word == keyWords[k2])
                                    {
                                        weightValue += 5;
                                        break;
                                    }

                                    for (int j2 = keyWords[k2].Length, h2 = 0; h2 < j2; h2++)
                                    {
                                        if (word.Contains(keyWords[k2][h2].ToString()))
                                        {
                                            weightValue++;
                                        }
                                    }
                                }
                            }

                            if (weightValue > 0)
                            {
                                var item = new SearchResultEntry(newNode, weightValue);
                                searchedItemsList.AddInOrder(item);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scores nodes by id. On the first level an exact id gets 100; on the second level an exact id
    /// gets 20. A partial id match adds 5 on either level, and being a child of currentNode adds 2.
    /// Example: searching "12" matches a first-level id "12" for 100 and a second-level id "123"
    /// for 5.
    /// </summary>
    private void SearchForID(string id)
    {
        var headNodeContents = mainItemsNode.ChildNodes;
        for (var i = 0; i < headNodeContents.Count; i++) //搜索层级的遍历
        {
            for (var j = 0; j < headNodeContents[i].ChildNodes.Count; j++)
            {
                var newNode = headNodeContents[i].ChildNodes[j];
                var weightValue = 0;

                if (newNode.Attributes["id"] != null)
                {
                    if (newNode.Attributes["id"].Value == id)
                    {
                        weightValue += 100;
                    }
                    else if (newNode.Attributes["id"].Value.Contains(id))
                    {
                        weightValue += 5;
                    }
                }

                if (newNode.ParentNode == currentNode)
                {
                    weightValue += 2;
                }

                //加到list中
                if (weightValue > 0)
                {
                    var item = new SearchResultEntry(newNode, weightValue);
                    searchedItemsList.AddInOrder(item);
                }
            }
        }

        //遍历第二层级
        for (var i = 0; i < headNodeContents.Count; i++)
        {
            for (var j = 0; j < headNodeContents[i].ChildNodes.Count; j++)
            {
                for (var k = 0; k < headNodeContents[i].ChildNodes[j].ChildNodes.Count; k++)
                {
                    var newNode = headNodeContents[i].ChildNodes[j].ChildNodes[k];

                    var weightValue = 0;

                    if (newNode.Attributes["id"] != null)
                    {
                        if (newNode.Attributes["id"].Value == id)
                        {
                            weightValue += 20;
                        }
                        else if (newNode.Attributes["id"].Value.Contains(id))
                        {
                            weightValue += 5;
                        }
                    }

                    if (newNode.ParentNode == currentNode)
                    {
                        weightValue += 2;
                    }

                    //加到list中
                    if (weightValue > 0)
                    {
                        var item = new SearchResultEntry(newNode, weightValue);
                        searchedItemsList.AddInOrder(item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes everything except the search row. With false it creates one scene item per
    /// text-search result with no vertical offset. With true it adds a sub-directory header and one
    /// NodeActionView per entry of searchedItemsList2, and returns without resetting the content
    /// position.
    /// </summary>
    private void ShowSearchedItems(bool isSearch)
    {
        ClearItemsExceptFirst();

        if (isSearch)
        {
            AddSubDirectoryForSearch(itemParent);
            for (var i = 0; i < searchedItemsList2.count; i++)
            {
                new NodeActionView(InstantiateSearchedChild(itemParent), searchedItemsList2.items[i].itemNode);
            }

            return;
        }

        for (var i = 0; i < searchedItemsList.count; i++)
        {
            CreateSceneItem(searchedItemsList.items[i].itemNode, 0);
        }

        ResetContentPosition();
    }

    /// <summary>
    /// Fills the result list with every child of the top-level nodes at weight 1. AddAfter keeps
    /// the XML order.
    /// </summary>
    private void IntiAllItemsInHome()
    {
        searchedItemsList.Clear();

        var headNodeContents = mainItemsNode.ChildNodes;
        for (var i = 0; i < mainItemsNode.ChildNodes.Count; i++)
        {
            for (var j = 0; j < headNodeContents[i].ChildNodes.Count; j++)
            {
                var item = new SearchResultEntry(headNodeContents[i].ChildNodes[j], 1);
                searchedItemsList.AddAfter(item);
            }
        }
    }

    #endregion

    #region 创建相关合集的item

    /// <summary>
    /// Scrolls to the top first. An open search is simply cancelled. In list mode it leaves the
    /// list and stays on the same node; otherwise it moves up to the parent node. It then rebuilds
    /// all items for the new currentNode.
    /// </summary>
    public void NavigateBack()
    {
        var scrollRect = GameObject.Find("ScrollView-ForBook").GetComponent<ScrollRect>();
        scrollRect.verticalNormalizedPosition = 1;

        if (searchInputItem != null)
        {
            CancelSearch();
            return;
        }

        if (isListMode)
        {
            searchBtn.gameObject.SetActive(true);
            resultItemsTitle.gameObject.SetActive(false);
            isListMode = false;
        }
        else
        {
            SetCurrentNode(currentNode.ParentNode);
        }

        // The top-level node takes its title from attribute 0 and other nodes from attribute 2, so
        // attribute order in the XML matters.
        if (currentNode.Name == "MainItems")
        {
            logoLbText = currentNode.Attributes[0].Value;
        }
        else
        {
            logoLbText = currentNode.Attributes[2].Value;
        }

        ClearItemsInParent();
        var itemNodes = currentNode.ChildNodes;
        var count = itemNodes.Count;
        items = new MainSceneItem[count];
        for (var i = 0; i < count; ++i)
        {
            var xmlNode = itemNodes[i];
            // Each item gets an offset of index times AppSettings.SafetyOffset: the third item (i
            // = 2) gets 2 * SafetyOffset.
            items[i] = CreateSceneItem(xmlNode, i * AppSettings.SafetyOffset);
        }

        ResetContentPosition();
    }

    /// <summary>
    /// Makes the given node current and rebuilds its children. Its title comes from attribute index
    /// 2, so this should not be used for the top-level node.
    /// </summary>
    public void LoadNodeItems(XmlNode node)
    {
        SetCurrentNode(node);
        logoLbText = node.Attributes[2].Value;
        ClearItemsInParent();
        var itemNodes = node.ChildNodes;
        var count = itemNodes.Count;
        items = new MainSceneItem[count];
        for (var i = 0; i < count; i++)
        {
            var xmlNode = itemNodes[i];
            items[i] = CreateSceneItem(xmlNode, i * AppSettings.SafetyOffset);
        }

        ResetContentPosition();
    }

    /// <summary>
    /// Rebuilds the current view in place without touching the search row at index 0. In list mode
    /// it reloads the list file named by an attribute of currentNode instead.
    /// </summary>
    public void ReloadCurrentItems()
    {
        if (isListMode)
        {
            LoadListContent(currentNode.Attributes[StringDecryptor.ResolveText131("rW1s")].Value);
            return;
        }

        if (currentNode.Name == StringDecryptor.ResolveText131(""))
        {
            logoLbText = currentNode.Attributes[0].Value;
        }
        else
        {
            logoLbText = currentNode.Attributes[2].Value;
        }

        ClearItemsExceptFirst();
        var itemNodes = currentNode.ChildNodes;
        var count = itemNodes.Count;
        items = new MainSceneItem[count];
        for (var i = 0; i < count; i++)
        {
            var xmlNode = itemNodes[i];
            items[i] = CreateSceneItem(xmlNode, i * AppSettings.SafetyOffset);
        }

        ResetContentPosition();
    }

    private static GameObject InstantiateBannerItem(Transform parent)
    {
        var go = Instantiate(Resources.Load(StringDecryptor.ResolveText297Alt(""))) as GameObject;
        go.transform.SetParent(parent, false);
        return go;
    }

    #endregion

    /// <summary>
    /// Registers the static instance and creates both result lists before Start or any search can
    /// use them.
    /// </summary>
    private void Awake()
    {
        mainManager = this;
        isListMode = false;
        itemAImage = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText98(""));
        itemBImage = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText98(""));
        itemCImage = Helpers.LoadSpriteFromResources(StringDecryptor.ResolveText98("iGljcy9VSVBpY3MvVGFibGU="));
        searchedItemsList = new SearchResultList();
        searchedItemsList2 = new SearchResultList();
    }

    /// <summary>
    /// Setup order matters here. The privacy check runs first. UI references must be found before
    /// Init builds items into itemParent. The menu is wired after that, a pending nodeID is then
    /// opened once, the single update check follows when the policy is accepted, and finally the
    /// SaveFiles folder is created if missing.
    /// </summary>
    private void Start()
    {
        CheckPrivacyAgreement();
        storeName = StringDecryptor.ResolveText6Alt("ZWluMTA=");

        Umeng.Analytics.OnEvent("启动程序");
        var trFirst = GameObject.Find(StringDecryptor.ResolveText6Alt("cWFudmFz")).transform;
        cover = trFirst.Find(StringDecryptor.ResolveText6Alt("cW92ZXI=")).gameObject;
        itemParent = trFirst.Find("ScrollView-ForBook/Viewport/Content").GetComponent<Transform>();
        resultItemsTitle = trFirst.Find("detailContents/resultItemsTitle").GetComponent<Transform>();
        logoLb = trFirst.Find("detailContents/logoLb").GetComponent<Text>();
        returnBtn = trFirst.Find("detailContents/ReturnBtn").GetComponent<Button>();
        searchBtn = trFirst.Find("detailContents/SearchBtn").GetComponent<Button>();
        openBtn = trFirst.Find("detailContents/OpenBtn").GetComponent<Button>();
        moreBtn = trFirst.Find("detailContents/MoreBtn").GetComponent<Button>();
        settingsContainer = trFirst.Find("detailContents/TopMenu").gameObject;
        openFilesContainer = trFirst.Find("detailContents/OpenFiles").gameObject;
        helpInstructionsContainer = trFirst.Find("detailContents/HelpTips").gameObject;

        var closeBtnScript = openFilesContainer.transform.Find(StringDecryptor.ResolveText6Alt("cHRu")).GetComponent<Button>();
        closeBtnScript.onClick.AddListener(() =>
        {
            openFilesContainer.SetActive(false);
            cover.SetActive(false);
        });

        var closeBtnScript2 = helpInstructionsContainer.transform.Find(StringDecryptor.ResolveText6Alt("cHRu")).GetComponent<Button>();
        closeBtnScript2.onClick.AddListener(() =>
        {
            helpInstructionsContainer.SetActive(false);
            cover.SetActive(false);
            // Closing help also hides a second object under the canvas, found by a resolved name.
            GameObject.Find(StringDecryptor.ResolveText407("CGFudmFz")).transform.Find(StringDecryptor.ResolveText407("")).gameObject.SetActive(false);
        });

        var btn = trFirst.Find("detailContents/FixBtn").GetComponent<Button>();
        btn.onClick.AddListener(RestoreBtnClick);
        Init();

        //初始化弹出窗口的Items
        popItems = PopContainerBuilder.LoadItems("Canvas/TopMenu/ctn");
        popItems[0].addListener(RepairTipsItem);
        popItems[1].addListener(MoreAppsItem);
        popItems[2].addListener(ContactItem);
        popItems[3].addListener(InputActivationCodeItem);
        popItems[4].addListener(ConfigurationItem);
        popItems[5].addListener(HelpInstructionsItem);
        // The page-number toggle starts from the saved setting. When the account is not senior, a
        // badge child on it is shown.
        popItems[6].setElement(AppSettings.isShowPageNumber);
        popItems[6].addListener(ShowOrHidePageNumber);
        if (!AppSettings.isSeniorAccount)
        {
            popItems[6].gameObject.transform.Find(StringDecryptor.ResolveText6Alt("ZElQTGI=")).gameObject.SetActive(true);
        }

        popItems[7].setElement(AppSettings.isBuiltInKeyboardEnabled);
        popItems[7].addListener(UseBuiltInKeyboard);

        returnBtn.onClick.AddListener(NavigateBack);
        searchBtn.onClick.AddListener(ToggleSearch);
        moreBtn.onClick.AddListener(ShowSettingsMenu);
        openBtn.onClick.AddListener(OpenSeniorAccount);
        SetSceneItemsVisible(!AppSettings.isSeniorAccount);

        if (nodeID != "")
        {
            NavigateToNodeId(nodeID);
            nodeID = "";
        }

        if (isCheckUpdate == false && AppSettings.isAgreePrivacyPolicy)
        {
            StartCoroutine(CheckUpdate());
        }

        //创建文件夹
        var folderpath = Application.persistentDataPath + "/SaveFiles";
        if (!Directory.Exists(folderpath))
        {
            Directory.CreateDirectory(folderpath);
        }
    }

    /// <summary>
    /// Parses the main XML asset and makes its selected node both mainItemsNode and currentNode,
    /// then builds its children. AppSettings.DefaultSafetyFactor stays 0 while these first items
    /// are built and is set to 0.5 afterwards.
    /// </summary>
    private void Init()
    {
        AppSettings.DefaultSafetyFactor = 0f;
        var textAsset = (TextAsset)Resources.Load(StringDecryptor.ResolveText493(""), typeof(TextAsset));
        var xmlDocument = new XmlDocument();
        xmlDocument.Load(new StringReader(textAsset.text));
        currentNode = xmlDocument.SelectSingleNode(StringDecryptor.ResolveText493(""));
        mainItemsNode = currentNode;
        logoLbText = currentNode.Attributes[StringDecryptor.ResolveText493("")].Value;
        var itemNodes = currentNode.ChildNodes;
        var count = itemNodes.Count;
        items = new MainSceneItem[count];
        for (var i = 0; i < count; i++)
        {
            var xmlNode = itemNodes[i];
            items[i] = CreateSceneItem(xmlNode, i * AppSettings.SafetyOffset);
        }

        ResetContentPosition();
        AppSettings.DefaultSafetyFactor = 0.5f;
    }

    /// <summary>
    /// Hashes the node's type with Fnv1aHasher, then confirms the match by comparing the text, so a
    /// hash collision cannot pick the wrong class. Unknown types return null, which lands in the
    /// items array as a null entry.
    /// </summary>
    public MainSceneItem CreateSceneItem(XmlNode xmlNode, float verticalInterval)
    {
        var itemType = xmlNode.Attributes["type"].Value;
        switch (Fnv1aHasher.ComputeFnv1aHashSecond(itemType))
        {
            case 2793271072u:
                if (itemType == StringDecryptor.ResolveText702(""))
                {
                    return new ReturnToMenuItem(xmlNode, verticalInterval);
                }
                break;
            case 2810048691u:
                if (itemType == StringDecryptor.ResolveText702(""))
                {
                    return new SecureSceneItem(xmlNode, verticalInterval);
                }
                break;
            case 2826826310u:
                if (itemType == StringDecryptor.ResolveText702(""))
                {
                    return new PageItem(xmlNode, verticalInterval);
                }
                break;
            case 2893936786u:
                if (itemType == StringDecryptor.ResolveText702(""))
                {
                    return new LinkItem3(xmlNode, verticalInterval);
                }
                break;
            case 2910714405u:
                if (itemType == StringDecryptor.ResolveText702(""))
                {
                    return new PageSceneItem(xmlNode, verticalInterval);
                }
                break;
            case 3222007936u:
                if (itemType == StringDecryptor.ResolveText702("0A=="))
                {
                    return new ButtonItem2(xmlNode, verticalInterval);
                }
                break;
            case 3289118412u:
                if (itemType == StringDecryptor.ResolveText702("1A=="))
                {
                    return new TextItem2(xmlNode, verticalInterval);
                }
                break;
            case 3322673650u:
                if (itemType == StringDecryptor.ResolveText702("1g=="))
                {
                    return new ImageItem(xmlNode, verticalInterval);
                }
                break;
            case 3339451269u:
                if (itemType == StringDecryptor.ResolveText702("1w=="))
                {
                    return new LinkItem2(xmlNode, verticalInterval);
                }
                break;
        }

        return null;
    }

    /// <summary>
    /// 清除“页面”面板“内容”区域内的所有物体
    /// </summary>
    private void ClearItemsInParent()
    {
        // Removes every child, including the search row. Use ClearItemsExceptFirst to keep the
        // row.
        for (var i = 0; i < itemParent.childCount; i++)
        {
            Destroy(itemParent.GetChild(i).gameObject);
        }
    }

    private void ClearItemsExceptFirst()
    {
        for (var i = 1; i < itemParent.childCount; i++)
        {
            Destroy(itemParent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Content is moved back to the origin only when there are more than 10 items; with 11 items it
    /// is reset, with 10 it is left where it is.
    /// </summary>
    private void ResetContentPosition()
    {
        if (items.Length > 10)
        {
            itemParent.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Every change of the current node goes through here, so the return button is visible exactly
    /// when the node is not the top level.
    /// </summary>
    private void SetCurrentNode(XmlNode node)
    {
        currentNode = node;
        if (currentNode.Name == StringDecryptor.ResolveText112("IGFpbkl0ZW1z"))
        {
            returnBtn.gameObject.SetActive(false);
        }
        else
        {
            returnBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 设置内容信息（标题）
    /// </summary>
    /// <param name="titles"></param>
    /// <param name="contents"></param>
    private void SetAttributess(string[] titles, string[] contents)
    {
        resultItemsTitle.gameObject.SetActive(true);
        for (var i = 0; i < titles.Length; i++)
        {
            resultItemsTitle.Find("text" + (i + 1)).GetComponent<Text>().text = titles[i] + StringDecryptor.ResolveText56("IA==") + contents[i];
        }
    }

    /// <summary>
    /// Finds the node in a freshly loaded tree. A visit_item opens the list file named by the id
    /// and then makes its parent current. The other listed types show their parent's children. Any
    /// other type only changes currentNode.
    /// </summary>
    public void NavigateToNodeId(string id)
    {
        SetCurrentNode(FindNodeByID(id));
        var nodeType = currentNode.Attributes[StringDecryptor.ResolveText4902("")].Value;
        if (nodeType == "visit_item")
        {
            LoadListContent(id);
            SetCurrentNode(currentNode.ParentNode);
        }
        else
        {
            if (nodeType == "vip_item" || nodeType == "title" || nodeType == "contents_item" || nodeType == StringDecryptor.ResolveText4902("Xg==") || nodeType == StringDecryptor.ResolveText4902("Xw=="))
            {
                SetCurrentNode(currentNode.ParentNode);
                LoadNodeItems(currentNode);
            }
        }
    }

    /// <summary>
    /// Loads and parses the XML asset again on every call, so the returned node belongs to a
    /// separate document from mainItemsNode.
    /// </summary>
    private XmlNode FindNodeByID(string id)
    {
        var textAsset = (TextAsset)Resources.Load(StringDecryptor.ResolveText3492(""), typeof(TextAsset));
        var xmlDocument = new XmlDocument();
        xmlDocument.Load(new StringReader(textAsset.text));
        var rootNode = xmlDocument.SelectSingleNode(StringDecryptor.ResolveText3492(""));
        XmlNode result = null;
        FindNodeRecursive(id, rootNode, ref result);
        return result;
    }

    /// <summary>
    /// Depth-first search; the first node whose id matches wins, and later calls return at once
    /// once result is set. Every visited node must carry the id attribute, or its Value access
    /// throws.
    /// </summary>
    private void FindNodeRecursive(string id, XmlNode node, ref XmlNode result)
    {
        if (result != null)
        {
            return;
        }

        if (node.Attributes[StringDecryptor.ResolveText349Alt("F0Q=")].Value == id)
        {
            result = node;
            return;
        }

        foreach (XmlNode child in node.ChildNodes)
        {
            FindNodeRecursive(id, child, ref result);
        }
    }

    /// <summary>
    /// Enters list mode: hides search, clears all content, loads a list XML from a resource path
    /// ending in listName, and sets the title and header. It then creates one NodeButtonView per
    /// child, passing its index and the '|'-separated title attribute. NodeButtonView.ScriptPrefix
    /// is set to listName before the views are made.
    /// </summary>
    public void LoadListContent(string listName)
    {
        isListMode = true;
        searchBtn.gameObject.SetActive(false);
        ClearItemsInParent();


        var newTextAsset = (TextAsset)Resources.Load(StringDecryptor.ResolveText4022("") + listName, typeof(TextAsset));
        var newXmlDocu = new XmlDocument();
        newXmlDocu.Load(new StringReader(newTextAsset.text));
        var newXmlNode = newXmlDocu.SelectSingleNode(StringDecryptor.ResolveText4022("eG9udGVudHM="));


        logoLbText = newXmlNode.Attributes["contentsTitle"].Value;
        var showAttributesTitles = newXmlNode.Attributes[StringDecryptor.ResolveText4022("eG9udGVudHNJRA==")].Value.Split('|');
        var showAttributes = newXmlNode.Attributes[StringDecryptor.ResolveText4022("eG9udGVudHM=")].Value.Split('|');
        var id = newXmlNode.Attributes["contentId"].Value.Split('|');


        AddItemContent(itemParent);
        // Header labels come from the display attribute and values from contentId, paired by
        // index; contentId needs at least as many parts.
        SetAttributess(showAttributes, id);
        NodeButtonView.ScriptPrefix = listName;

        var listItemNodes = newXmlNode.ChildNodes;
        for (int j = listItemNodes.Count, i = 0; i < j; i++)
        {
            new NodeButtonView(InstantiateListItem(itemParent), listItemNodes[i], i, showAttributesTitles);
        }
    }

    /// <summary>
    /// Compares the major, minor and patch numbers of Application.version with the given version,
    /// moving to the next part only when the previous parts are equal. Example: 1.2.3 against 1.3.0
    /// is newer, and against 1.2.3 it is not. A part that does not parse gives false.
    /// </summary>
    private bool IsNewerVersion(string version)
    {
        var currentParts = Application.version.Split('.');
        var newParts = version.Split('.');
        int current, latest;
        if (int.TryParse(currentParts[0], out current) && int.TryParse(newParts[0], out latest))
        {
            if (latest > current)
            {
                return true;
            }

            if (latest == current && int.TryParse(currentParts[1], out current) && int.TryParse(newParts[1], out latest))
            {
                if (latest > current)
                {
                    return true;
                }

                if (latest == current && int.TryParse(currentParts[2], out current) && int.TryParse(newParts[2], out latest) && latest > current)
                {
                    return true;
                }
            }
        }

        return false;
    }

    #region 创建相关用于搜索matter的列表

    /// <summary>
    /// Instantiates the list header prefab under the content area; LoadListContent then fills it
    /// through SetAttributess.
    /// </summary>
    private static GameObject AddItemContent(Transform parent)
    {
        var instanceObj = Instantiate(Resources.Load(StringDecryptor.ResolveText102(""))) as GameObject;
        instanceObj.transform.SetParent(parent, false);
        return instanceObj;
    }


    private static GameObject AddSubDirectoryForSearch(Transform parent)
    {
        var instanceObj = Instantiate(Resources.Load(StringDecryptor.ResolveText350Alt(""))) as GameObject;
        instanceObj.transform.SetParent(parent, false);
        return instanceObj;
    }

    private static GameObject InstantiateListItem(Transform parent)
    {
        var instanceObj = Instantiate(Resources.Load(StringDecryptor.ResolveText181(""))) as GameObject;
        instanceObj.transform.SetParent(parent, false);
        return instanceObj;
    }

    private static GameObject InstantiateSearchInput(Transform parent)
    {
        var instanceObj = Instantiate(Resources.Load(StringDecryptor.ResolveText2732(""))) as GameObject;
        instanceObj.transform.SetParent(parent, false);
        return instanceObj;
    }

    private static GameObject InstantiateSearchedChild(Transform parent)
    {
        var instanceObj = Instantiate(Resources.Load(StringDecryptor.ResolveText94(""))) as GameObject;
        instanceObj.transform.SetParent(parent, false);
        return instanceObj;
    }

    #endregion

    /// <summary>
    /// A recognised swipe first closes an open purchase container. Otherwise it goes back one
    /// level, but never at the top level, where a swipe does nothing.
    /// </summary>
    protected void FixedUpdate()
    {
        if (IsBackSwipeGesture())
        {
            if (PurchaseContainerCtrl.IsPurchaseOn)
            {
                GameObject.Find(StringDecryptor.ResolveText440("LmFudmFz")).GetComponentInChildren<PurchaseContainerCtrl>().OnReturnClicked();
                return;
            }

            if (currentNode.Name != StringDecryptor.ResolveText440("IGFpbkl0ZW1z"))
            {
                NavigateBack();
            }
        }
    }

    /// <summary>
    /// Escape first closes an open purchase container. Otherwise it asks to quit at the top level
    /// and goes back one level anywhere else.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PurchaseContainerCtrl.IsPurchaseOn)
            {
                var canvas = GameObject.Find(StringDecryptor.ResolveText12("C2FudmFz"));
                canvas.GetComponentInChildren<PurchaseContainerCtrl>().OnReturnClicked();
            }
            else
            {
                if (currentNode.Name == StringDecryptor.ResolveText12("BWFpbkl0ZW1z"))
                {
                    QuitItem();
                }
                else
                {
                    NavigateBack();
                }
            }
        }
    }

    /// <summary>
    /// 检测从屏幕左侧向右滑动的返回手势
    /// </summary>
    /// <returns></returns>
    private bool IsBackSwipeGesture()
    {
        // Only single-finger input counts. Any other touch count cancels a swipe in progress.
        if (UnityEngine.Input.touchCount == 1)//单指事件
        {
            if (UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Began)//手指开始接触屏幕
            {
                currentPos = UnityEngine.Input.touches[0].position;

                // A swipe must begin in the left tenth of the screen; later phases of that touch
                // are judged against this starting point.
                if (currentPos.x < screenWidth / leftAreaDivide)
                {
                    isFirstInputInLeft = true;
                }

                lastPos = currentPos;
                timer = 0;
            }

            if (UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Moved)
            {
                timer += Time.deltaTime;
            }

            if (UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Ended)//手指离开屏幕的一瞬间
            {
                if (isFirstInputInLeft)
                {
                    isFirstInputInLeft = false;
                    timer = 0;
                    currentPos = UnityEngine.Input.touches[0].position;

                    // The swipe must stay within the vertical drift limit and move far enough
                    // right. A move of a third of the screen width always qualifies: on a 1080
                    // wide screen, 360 pixels.
                    if (Mathf.Abs(currentPos.y - lastPos.y) < verticalHeightLimit)//省去了垂直方向的波动
                    {
                        if (timer < timeLimit && currentPos.x - lastPos.x >= screenWidth / 6f)
                        {
                            return true;
                        }

                        if (currentPos.x - lastPos.x >= screenWidth / 3f)
                        {
                            return true;
                        }
                    }
                }

                // Every ended touch clears the state, so each swipe must begin again with a new
                // touch.
                isFirstInputInLeft = false;
                timer = 0;
            }
        }
        else
        {
            isFirstInputInLeft = false;
            timer = 0;
        }

        return false;
    }
}
