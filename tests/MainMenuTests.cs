using System;
using System.IO;
using UnityEngine;
using Xunit;

// The main menu as the program starts it and a user drives it through the player's commands.
public class MainMenuTests
{
    const string Cards = "Canvas/ScrollView-ForBook/Viewport/Content/";

    static string Start(string nodeID = "")
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        MainManager.nodeID = nodeID;
        return ConsolePlayer.Start(Program.Scenes, "MainScene");
    }

    // A screen returns with its id: the menu shows the folder holding its card (the list for 12/13/15).
    [Theory]
    [InlineData("41", "受弯构件", "41/TitleLb: 单筋矩形截面受弯承载力复核")]
    [InlineData("59", "受弯构件", "V59/TitleLb: 双筋矩形截面受弯承载力验算")]
    [InlineData("49", "受剪构件", "49/TitleLb: 抗震框架柱双向受剪设计")]
    [InlineData("1113", "规范条文", "1113/TitleLb: 6.2 正截面承载力计算（受弯构件）")]
    [InlineData("C4", "规范条文", "P-C4/TitleLb: 第4章 材料")]
    public void BackFromAScreen_ShowsTheFolderHoldingItsCard(string id, string folder, string card)
    {
        string shown = Start(id);
        Assert.Contains("Canvas/detailContents/logoLb: " + folder, shown);
        Assert.Contains(Cards + card, shown);
        Assert.Contains("混凝土结构计算", ConsolePlayer.Command("click Canvas/detailContents/ReturnBtn"));
    }
}
