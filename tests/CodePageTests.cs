using System.IO;
using System.Linq;
using System.Xml;
using InterfaceClass;
using UnityEngine;
using Xunit;

// Screens 14 and 161: one page of the design code, named by GameManagerHelper.CurrentName.
public class CodePageTests
{
    static string OpenPage(string screen, string page, string codePage)
    {
        GameManagerHelper.CurrentName = page;
        GameManagerHelper.codePage = codePage;
        return ScreenHarness.Open(screen);
    }

    // Each page shows its title; Back returns to the menu at the code-page folder holding its card.
    [Theory]
    [InlineData("14", "1113", "6.2 正截面承载力计算（受弯构件）")]
    [InlineData("14", "1114", "6.3 斜截面承载力计算")]
    [InlineData("14", "1115", "6.2 正截面承载力计算（受压构件）")]
    [InlineData("14", "1116", "6.3 斜截面承载力计算（偏心受压构件）")]
    [InlineData("14", "1117", "6.5 受冲切承载力计算")]
    [InlineData("161", "C4", "第4章 材料")]
    [InlineData("161", "C8", "第8章 构造规定")]
    public void Page_ShowsItsTitle_BackReturnsToItsFolder(string screen, string page, string title)
    {
        Assert.Equal(title, ScreenHarness.Shown(OpenPage(screen, page, "115"), "Canvas/TitleLb"));
        string menu = ScreenHarness.Run("click Canvas/ReturnBtn");
        Assert.Equal("规范条文", ScreenHarness.Shown(menu, "Canvas/detailContents/logoLb"));
    }

    // The page number line needs page numbers on, which stays locked without activation (here the test's own call).
    [Theory]
    [InlineData("14", "sm_mainAttr_page_text")]
    [InlineData("161", "页码")]
    public void PageNumber_ShowsOnlyWithPageNumbersOn(string screen, string label)
    {
        Assert.Null(ScreenHarness.Shown(OpenPage(screen, screen == "14" ? "1113" : "C4", "115"), label));
        try
        {
            AppSettings.isSeniorAccount = true;
            AppSettings.isShowPageNumber = true;
            Assert.Equal("第 P115：", ScreenHarness.Shown(OpenPage(screen, screen == "14" ? "1113" : "C4", "115"), label));
        }
        finally
        {
            AppSettings.isSeniorAccount = false;
        }
    }

    // A calculator's settings entry 3 asks, then opens its page (41: CurrentName 1113, page 115).
    [Fact]
    public void JumpFromACalculator_LandsOnItsPage()
    {
        ScreenHarness.Open("41");
        ScreenHarness.Run("click Canvas/MoreBtn", "click Canvas/TopMenu/ctn/Item3");
        string shown = ScreenHarness.Run("click Canvas/Dialog(Clone)/Btn1", "wait 0.1");
        Assert.Equal("6.2 正截面承载力计算（受弯构件）", ScreenHarness.Shown(shown, "Canvas/TitleLb"));
        Assert.Equal(("1113", "115"), (GameManagerHelper.CurrentName, GameManagerHelper.codePage));
    }

    // 161's collect (behind the file panel's licence check: the test's own call) writes its page in the data folder.
    [Fact]
    public void Collect161_SavesThePageWithItsType()
    {
        OpenPage("161", "C8", "");
        GameObject.Find("GameManager161").GetComponent<FileSaveTarget>().f("构造");
        var root = new XmlDocument();
        root.Load(Directory.GetFiles(Application.persistentDataPath, "C8.*.xml").Single());
        Assert.Equal(("构造", "C8", true), (root.DocumentElement.GetAttribute("FileName"), root.DocumentElement.GetAttribute("type"), root.DocumentElement.HasAttribute("typeStr")));
    }
}
