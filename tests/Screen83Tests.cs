using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

public class Screen83Tests
{
    const string Result = "Ui Canvas/Middle/ResultText";

    [Fact]
    public void Calculate_ChecksTheSlabShearPerMetre()
    {
        Open("83");
        // h = 1000, as = 40: h0 = 960; βh = (800/960)^¼ = 0.9554; C30 ft = 1.43, b = 1000
        // Vu = 0.7·0.9554·1.43·1000·960 N = 918.14 kN ≥ V = 900 kN
        string shown = Run("type " + Rows + "Input(Clone)/Input 1000", "type " + Rows + "Input(Clone)[1]/Input 900",
            "type " + Rows + "Input(Clone)[2]/Input 40", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Vu=918.14kN", Shown(shown, Result));
        Assert.Contains("    V≤Vu，满足要求", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("83");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("83");
        var screen = GameObject.Find("GameManager83").GetComponent<GameManager83>();
        Run("type " + Rows + "Input(Clone)/Input 250", "select " + Rows + "Dropdown(Clone)/DropDown 14", "type " + Rows + "Input(Clone)[3]/Input 1.6");
        screen.SaveProject("板3");
        Run("type " + Rows + "Input(Clone)/Input 1", "select " + Rows + "Dropdown(Clone)/DropDown 3");
        screen.LoadProject(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal("250", Shown(shown, Rows + "Input(Clone)/Input"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)/DropDown"));
        Assert.Equal("1.6", Shown(shown, Rows + "Input(Clone)[3]/Input"));
    }
}
