using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using InterfaceClass;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The main menu as the program starts it and a user drives it through the player's commands.
public class MainMenuTests
{
    const string Cards = "Canvas/ScrollView-ForBook/Viewport/Content/";

    // A start in a fresh data folder (or the last one again); agreed: the privacy policy was accepted on an earlier run.
    static string Start(bool agreed = true, string nodeID = "", bool again = false)
    {
        if (!again)
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        }
        if (agreed)
        {
            AppSettings.isAgreePrivacyPolicy = true;
        }
        MainManager.nodeID = nodeID;
        return ConsolePlayer.Start(Program.Scenes, "MainScene");
    }

    static string Run(string commands)
    {
        string shown = "";
        foreach (string command in commands.Split(';'))
        {
            shown = ConsolePlayer.Command(command.StartsWith("key") ? command : "click Canvas/" + command);
        }
        return shown;
    }

    [Fact]
    public void FirstStart_AsksForThePrivacyPolicy_ThenShowsTheRootCards()
    {
        Start(false);
        ConsolePlayer.Command("click Canvas/windowPrivacyPolicyWindow(Clone)/CancelBtn");
        Assert.True(ConsolePlayer.HasQuit);
        Assert.Contains(Cards + "Beams/TitleLb: 受弯构件", Start(false, again: true));
        ConsolePlayer.Command("click Canvas/windowPrivacyPolicyWindow(Clone)/ConfirmBtn");
        Assert.Equal(8, AppSettings.registrationCode.Length);
        string shown = Start(false, again: true);
        Assert.DoesNotContain("PrivacyPolicy", shown);
        Assert.Contains("Canvas/detailContents/logoLb: 混凝土结构计算", shown);
        Assert.Contains(Cards + "Codes/TitleLb: 规范条文", shown);
    }

    [Fact]
    public void FolderOpens_BackAndEscapeGoUp_EscapeAtTheRootAsksToQuit()
    {
        Start();
        string shown = Run("ScrollView-ForBook/Viewport/Content/Columns");
        Assert.Contains("Canvas/detailContents/logoLb: 受压构件", shown);
        Assert.Contains(Cards + "52/TitleLb: 偏心受压构件非对称配筋设计", shown);
        Assert.Contains(Cards + "Beams", Run("detailContents/ReturnBtn"));
        Assert.Contains(Cards + "Beams", Run("ScrollView-ForBook/Viewport/Content/Shear;key escape"));
        Assert.Contains("Canvas/Dialog(Clone)/Label: 确定要退出程序吗？", Run("key escape"));
        Run("Dialog(Clone)/Btn1");
        Assert.True(ConsolePlayer.HasQuit);
    }

    // A screen card opens the loading scene, which opens the screen's scene.
    [Fact]
    public void ScreenCard_OpensItsScreenThroughTheLoadingScene()
    {
        Start();
        string shown = Run("ScrollView-ForBook/Viewport/Content/Shear;ScrollView-ForBook/Viewport/Content/62");
        Assert.Equal("GameScene62", GameManagerHelper.ScriptName);
        Assert.Contains("Canvas/TitleLb: 梁斜截面受剪承载力", shown);
    }

    // A screen returns with its id: the menu shows the folder holding its card.
    [Theory]
    [InlineData("41", "受弯构件", "41/TitleLb: 单筋矩形截面受弯承载力复核")]
    [InlineData("59", "受弯构件", "V59/TitleLb: 双筋矩形截面受弯承载力验算")]
    [InlineData("49", "受剪构件", "49/TitleLb: 抗震框架柱双向受剪设计")]
    [InlineData("1113", "规范条文", "1113/TitleLb: 6.2 正截面承载力计算（受弯构件）")]
    [InlineData("C4", "规范条文", "P-C4/TitleLb: 第4章 材料")]
    public void BackFromAScreen_ShowsTheFolderHoldingItsCard(string id, string folder, string card)
    {
        string shown = Start(nodeID: id);
        Assert.Contains("Canvas/detailContents/logoLb: " + folder, shown);
        Assert.Contains(Cards + card, shown);
        Assert.Contains("混凝土结构计算", Run("detailContents/ReturnBtn"));
    }

    // Not activated: the VIP card, search, activation and page numbers open the purchase panel; its Back closes it.
    [Theory]
    [InlineData("ScrollView-ForBook/Viewport/Content/Beams;ScrollView-ForBook/Viewport/Content/V59")]
    [InlineData("detailContents/SearchBtn")]
    [InlineData("detailContents/MoreBtn;TopMenu/ctn/Item3")]
    [InlineData("detailContents/MoreBtn;TopMenu/ctn/Item6")]
    public void LockedJobs_OpenThePurchasePanel(string commands)
    {
        Start();
        string shown = Run(commands);
        Assert.Contains("PurchaseContainer(Clone)/ctn/Content: 本App尚未激活", shown);
        Assert.False(AppSettings.isShowPageNumber);
        shown = Run("PurchaseContainer(Clone)/BackBtn;detailContents/MoreBtn");
        Assert.DoesNotContain("PurchaseContainer", shown);
        Assert.Contains("Canvas/TopMenu/ctn/Item6 [toggle]: off", shown);
    }

    // Behind the licence check (the test's own call): a word lists the matches by weight, Cancel restores the list.
    [Fact]
    public void Search_ListsTheWeightedMatches_CancelRestoresTheList()
    {
        Start();
        try
        {
            AppSettings.isSeniorAccount = true;
            Run("detailContents/SearchBtn");
            // 对称配筋: 54 scores 4 (title chars) + 5 (its keyword 对称配筋) = 9; 52: 4 + 4 (chars of 非对称配筋) = 8
            string shown = ConsolePlayer.Command("type " + Cards + "SearchInput(Clone) 对称配筋");
            Assert.True(shown.IndexOf(Cards + "54/") < shown.IndexOf(Cards + "52/"));
            Assert.DoesNotContain(Cards + "Beams", shown);
            shown = Run("ScrollView-ForBook/Viewport/Content/SearchInput(Clone)/cancelBtn");
            Assert.Contains(Cards + "Beams/TitleLb: 受弯构件", shown);
            Assert.DoesNotContain(Cards + "54", shown);
        }
        finally
        {
            AppSettings.isSeniorAccount = false;
        }
    }

    // With a bought account (the test's own call), in a data folder whose path holds a dot: OpenBtn lists the saves of
    // the screens and a collect of 12, newest first, with name and date; an entry reopens its screen with the saved
    // values (41) or its row (12); an entry's delete removes its file (86, saved as .xml).
    [Fact]
    public void SavedFileList_ListsTheSavesNewestFirst_ReopensOne_DeletesOne()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName + "/data.v1");
        Start(again: true);
        string[] ids = { "41", "33", "35", "54", "64", "49", "86" };
        foreach (string id in ids)
        {
            GameManagerHelper.ScriptName = "GameScene" + id;
            AppSettings.StatusText = "";
            SceneManager.LoadScene("GameScene");
            ConsolePlayer.Command("wait 0.1");
            ConsolePlayer.Command(id == "41" ? "type " + ScreenHarness.Rows + "Input(Clone)[2]/Input 900" : "show");
            GameObject.Find("GameManager" + (id == "49" ? "74" : id)).GetComponent<FileSaveTarget>().f("存档" + id);
        }
        Start(again: true);
        Run("ScrollView-ForBook/Viewport/Content/Materials;ScrollView-ForBook/Viewport/Content/L12;ScrollView-ForBook/Viewport/Content/ListItem(Clone)[3]");
        GameObject.Find("GameManager12").GetComponent<FileSaveTarget>().f("我的C30");
        const string List = "Canvas/ApplicationWindow/ContentScrollView/Viewport/Content/OpenFilesItemPrefab(Clone)";
        string time41 = Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles", "41.*").Single()).Split('.')[1];
        try
        {
            AppSettings.isSeniorAccount = true;
            Start(again: true);
            string shown = Run("detailContents/OpenBtn");
            Assert.Equal(new[] { "我的C30" }.Concat(ids.Reverse().Select(id => "存档" + id)), Enumerable.Range(0, 8).Select(i => ScreenHarness.Shown(shown, List + (i == 0 ? "" : "[" + i + "]") + "/TitleLb")));
            Assert.Contains(List + "[7]/contentLb: 沙盘名称：单筋矩形梁受弯复核\n    " + SaveSlotItem.FormatFileTime(time41), shown);
            shown = Run("ApplicationWindow/ContentScrollView/Viewport/Content/OpenFilesItemPrefab(Clone)[7]");
            Assert.Equal(("单筋矩形截面受弯承载力复核", "900"), (ScreenHarness.Shown(shown, "Canvas/TitleLb"), ScreenHarness.Shown(shown, ScreenHarness.Rows + "Input(Clone)[2]/Input")));
            GameManagerHelper.node = null;
            shown = Run("ReturnBtn;detailContents/OpenBtn;ApplicationWindow/ContentScrollView/Viewport/Content/OpenFilesItemPrefab(Clone)");
            Assert.Equal("C30", ScreenHarness.Shown(shown, ScreenHarness.Rows + "InputLb2(Clone)/Label"));
            Start(again: true);
            Run("detailContents/OpenBtn;ApplicationWindow/ContentScrollView/Viewport/Content/OpenFilesItemPrefab(Clone)[1]/DeleteBtn;Dialog(Clone)/Btn1");
            Assert.Equal(7, Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Length);
            Assert.Empty(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles", "86.*"));
        }
        finally
        {
            AppSettings.isSeniorAccount = false;
            AppSettings.StatusText = "";
        }
    }

    [Fact]
    public void KeyboardToggle_PersistsToTheNextStart()
    {
        Start();
        Assert.Contains("已启用内置软键盘。", Run("detailContents/MoreBtn;TopMenu/ctn/Item7"));
        KeyboardInputField.isEnabled = false;
        Assert.Contains("Canvas/TopMenu/ctn/Item7 [toggle]: on", Start(again: true) + Run("detailContents/MoreBtn"));
        Assert.True(KeyboardInputField.isEnabled);
        KeyboardInputField.isEnabled = false;
    }

    [Theory]
    [InlineData("detailContents/MoreBtn;TopMenu/ctn/Item0;Dialog(Clone)/Label", "OpenURL http://content.example/")]
    [InlineData("detailContents/MoreBtn;TopMenu/ctn/Item1", "MoreAppsItemPrefab(Clone)/TitleLb: 混凝土结构计算")]
    [InlineData("detailContents/MoreBtn;TopMenu/ctn/Item2;detailContents/HelpTips/Btn;detailContents/MoreBtn;TopMenu/ctn/Item2", "ContactItemPrefab(Clone)/TitleLb: 官方网站")]
    [InlineData("detailContents/MoreBtn;TopMenu/ctn/Item4", "windowLoginWindow(Clone)/Label: 登录")]
    [InlineData("detailContents/MoreBtn;TopMenu/ctn/Item5", "HelpInstructionsItemPrefab(Clone)/TitleLb: 使用说明")]
    [InlineData("detailContents/FixBtn;detailContents/FixBtn;detailContents/FixBtn;detailContents/FixBtn;detailContents/FixBtn;detailContents/FixBtn;detailContents/FixBtn;detailContents/FixBtn;detailContents/FixBtn", "SRDebugger: debug panel")]
    public void SettingsEntriesAndDebugPanel_ShowWhatTheyOpen(string commands, string shown)
    {
        Start();
        Assert.Contains(shown, Run(commands));
    }

    // Help and contact share one list: each entry clears it and shows its own rows (contact: four, the QQ row hidden);
    // closing hides them.
    [Fact]
    public void HelpThenContact_ShowOnlyTheContactRows_CloseHidesThem()
    {
        Start();
        string contact = "detailContents/MoreBtn;TopMenu/ctn/Item2";
        string shown = Run("detailContents/MoreBtn;TopMenu/ctn/Item5;detailContents/HelpTips/Btn;" + contact);
        Assert.DoesNotContain("HelpInstructionsItemPrefab", shown);
        Assert.Equal(4, shown.Split('\n').Count(l => l.Contains("ContactItemPrefab(Clone)") && l.Contains("/TitleLb: ")));
        Assert.Equal(4, Run(contact).Split('\n').Count(l => l.Contains("ContactItemPrefab(Clone)") && l.Contains("/TitleLb: ")));
        Assert.DoesNotContain("ContactItemPrefab", Run("detailContents/HelpTips/Btn"));
    }

    // After 10 s the menu asks the server named by the setting serverResHttp for the newest version; the app is 1.0.0:
    // only a newer version opens the window.
    [Theory]
    [InlineData("1.0.1", "Canvas/windowUpdateWindow(Clone)/Label: 发现新版本：1.0.1")]
    [InlineData("1.0.0", "Canvas/detailContents/logoLb")]
    [InlineData(null, "error: CheckUpdate error : ")]
    public void UpdateCheck_OpensTheUpdateWindowOrLogsTheError(string newVersion, string shown)
    {
        bool answers = newVersion != null;
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string server = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        using var listener = new HttpListener();
        if (answers)
        {
            listener.Prefixes.Add(server);
            listener.Start();
            listener.GetContextAsync().ContinueWith(t =>
            {
                byte[] json = Encoding.UTF8.GetBytes("{\"newVersion\":\"" + newVersion + "\",\"singlePrice\":30,\"fullPrice\":60,\"content\":\"r新增规范页|修正\",\"updateUrl\":\"http://127.0.0.1/new\"}");
                t.Result.Response.OutputStream.Write(json);
                t.Result.Response.Close();
            });
        }
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        PlayerPrefs.SetString("serverResHttp", server.TrimEnd('/'));
        typeof(MainManager).GetField("isCheckUpdate", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Start(again: true);
        Assert.DoesNotContain("UpdateWindow", ConsolePlayer.Command("wait 9.9"));
        string after = ConsolePlayer.Command("wait 0.2");
        Assert.Contains(shown, after);
        Assert.Equal(newVersion == "1.0.1", after.Contains("UpdateWindow"));
        Assert.Equal(answers ? 60 : 45, AppSettings.fullPrice);
    }
}
