using System;
using System.IO;
using InterfaceClass;
using UnityEngine;
using Xunit;

// Screens 12, 13 and 15, opened from the rows of the menu's list pages.
public class MaterialScreensTests
{
    const string Cards = "Canvas/ScrollView-ForBook/Viewport/Content/";
    const string Rows = ScreenHarness.Rows;

    static string OpenRow(string list, int row)
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        AppSettings.isAgreePrivacyPolicy = true;
        ConsolePlayer.Start(Program.Scenes, "MainScene");
        ScreenHarness.Run("click " + Cards + "Materials", "click " + Cards + list);
        return ScreenHarness.Run("click " + Cards + "ListItem(Clone)[" + row + "]");
    }

    // A row opens its screen with that row's values (GB 50010 Tables 4.1.3-4.1.6, 4.2.2-4.2.5); Back returns to the list.
    [Theory]
    [InlineData("L12", 3, "InputLb2(Clone)/Label", "C30", "InputLb2(Clone)[3]/Label", "14.3", "混凝土强度与弹性模量")]
    [InlineData("L13", 3, "InputLb2(Clone)/Label", "HRB500", "InputLb2(Clone)[3]/Label", "435", "钢筋强度与弹性模量")]
    [InlineData("L15", 2, "Dropdown(Clone)/DropDown", "二b", "Input(Clone)/Input", "20", "混凝土保护层最小厚度")]
    public void ListRow_OpensItsScreenWithTheRowsValues_BackReturnsToTheList(string list, int row, string path1, string value1, string path2, string value2, string title)
    {
        string shown = OpenRow(list, row);
        Assert.Equal(value1, ScreenHarness.Shown(shown, Rows + path1));
        Assert.Equal(value2, ScreenHarness.Shown(shown, Rows + path2));
        shown = ScreenHarness.Run("click Canvas/ReturnBtn");
        Assert.Equal(title, ScreenHarness.Shown(shown, "Canvas/detailContents/logoLb"));
        Assert.Equal("材料与构造", ScreenHarness.Shown(ScreenHarness.Run("click Canvas/detailContents/ReturnBtn"), "Canvas/detailContents/logoLb"));
    }

    // Table 8.2.1: 二a, beam: c = 25 mm; C25 and below +5 mm; d = 28 > c: c = d.
    [Theory]
    [InlineData(3, "20", "25\n    =25.00mm")]
    [InlineData(2, "20", "25+5\n    =30.00mm")]
    [InlineData(3, "28", "25\n    =25.00mm限制修正\n    ∴c=d=28.00mm")]
    public void Cover_ByEnvironmentMemberAndConcrete(int concrete, string d, string result)
    {
        OpenRow("L15", 1);
        string shown = ScreenHarness.Run("select " + Rows + "Dropdown(Clone)[3]/DropDown " + concrete, "type " + Rows + "Input(Clone)/Input " + d, "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("主内容/得点显示区: " + result, shown);
    }

    // The collect save (behind the file panel's licence check: the test's own call) is listed and reopened by ScriptNodeItem.
    [Fact]
    public void CollectSave_IsListedAndReopensTheRow()
    {
        OpenRow("L12", 3);
        GameObject.Find("GameManager12").GetComponent<FileSaveTarget>().f("我的C30");
        MenuBuilder.BuildMenuEntries(MenuBuilder.MenuItemKind.CollectionsItem);
        string shown = ScreenHarness.Run("show");
        Assert.Equal("我的C30", ScreenHarness.Shown(shown, "Canvas/ApplicationWindow/ContentScrollView/Viewport/Content/OpenFilesItemPrefab(Clone)/TitleLb"));
        GameManagerHelper.node = null;
        shown = ScreenHarness.Run("click Canvas/ApplicationWindow/ContentScrollView/Viewport/Content/OpenFilesItemPrefab(Clone)");
        Assert.Equal("C30", ScreenHarness.Shown(shown, Rows + "InputLb2(Clone)/Label"));
    }
}
