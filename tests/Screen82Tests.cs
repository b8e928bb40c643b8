using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

public class Screen82Tests
{
    [Fact]
    public void Calculate_AddsTheStirrupsAndBentBars()
    {
        Open("82");
        // h = 200, as = 20: h0 = 180; interior column 500×500: um = 2(500 + 500) + 4·180 = 2720 mm; η = 1.0; C30 ft = 1.43
        // 0.5·1.43·1.0·2720·180 + 0.8·270·500 + 0.8·360·400·sin45° = 350064 + 108000 + 81459 N = 539.52 kN < 1.2ftηumh0 = 840.15 kN
        string shown = Run("type " + Rows + "Input(Clone)[3]/Input 500", "type " + Rows + "Input(Clone)[5]/Input 500",
            "type " + Rows + "Input(Clone)[6]/Input 400", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Flu=539.52kN", Shown(shown, "UIModule/BackGround/TEXT"));
        Assert.Contains("    Fl≤Flu，满足要求", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("82");
        string shown = Run("type " + Rows + "Input(Clone)[5]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("82");
        var screen = GameObject.Find("GameManager82").GetComponent<GameManager82>();
        Run("type " + Rows + "Input(Clone)[6]/Input 400", "select " + Rows + "Dropdown(Clone)/DropDown 2",
            "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[9]/Input 300");
        screen.SaveFile("板2");
        Run("type " + Rows + "Input(Clone)[6]/Input 0", "select " + Rows + "Dropdown(Clone)/DropDown 0", "select " + Rows + "Dropdown(Clone)[2]/DropDown 0");
        screen.LoadSavedState(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath, "82.*.xml")[0]));
        string shown = Run("show");
        Assert.Equal("400", Shown(shown, Rows + "Input(Clone)[6]/Input"));
        Assert.Equal("角柱", Shown(shown, Rows + "Dropdown(Clone)/DropDown"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)[2]/DropDown"));
        Assert.Equal("300", Shown(shown, Rows + "Input(Clone)[9]/Input"));
    }
}
