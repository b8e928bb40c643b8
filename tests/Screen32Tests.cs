using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

public class Screen32Tests
{
    [Fact]
    public void Calculate_GivesTheMinimumRatioAndArea()
    {
        Open("32");
        // C40 ft = 1.71, HRB400 fy = 360: 45·1.71/360 = 0.214 % > 0.20 %; As,min = 0.0021375·(200000 − 20000) = 384.75 mm²
        string shown = Run("type " + Rows + "Input(Clone)/Input 20000", "type " + Rows + "Input(Clone)[1]/Input 200000",
            "select " + Rows + "Dropdown(Clone)/DropDown 5", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("ρmin=0.214%", Shown(shown, "Dialog/text"));
        Assert.Contains("    As,min=384.75mm²", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("32");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("32");
        var screen = GameObject.Find("GameManager32").GetComponent<GameManager32>();
        Run("type " + Rows + "Input(Clone)[1]/Input 200000", "select " + Rows + "Dropdown(Clone)/DropDown 14",
            "type " + Rows + "Input(Clone)[2]/Input 1.8", "select " + Rows + "Dropdown(Clone)[1]/DropDown 1");
        screen.SaveState("梁1");
        Run("type " + Rows + "Input(Clone)[1]/Input 1", "select " + Rows + "Dropdown(Clone)/DropDown 3", "select " + Rows + "Dropdown(Clone)[1]/DropDown 2");
        screen.LoadState(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal("200000", Shown(shown, Rows + "Input(Clone)[1]/Input"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)/DropDown"));
        Assert.Equal("1.8", Shown(shown, Rows + "Input(Clone)[2]/Input"));
        Assert.Equal("HRB335", Shown(shown, Rows + "Dropdown(Clone)[1]/DropDown"));
    }
}
