using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 35: circular column with spiral reinforcement (CircularColumnDesign as InputValues).
public class Screen35Tests
{
    [Fact]
    public void Calculate_ShowsNuWithTheSpiral()
    {
        Open("35");
        // d=400, l0=4.2 → l0/d=10.5 ≤ 12, φ=0.95; Ass0=π·340·78.5/50=1677 ≥ 0.25As'; α=1 (C30):
        // Nu = 0.9(14.3·π·340²/4 + 360·1256 + 2·360·1677) = 2662.12 kN, between 0.9φ(fcA+fy'As') = 1923.02 and 1.5 times it
        string shown = Run("type " + Rows + "Input(Clone)/Input 400", "type " + Rows + "Input(Clone)[1]/Input 4.2",
            "type " + Rows + "Input(Clone)[3]/Input 340", "type " + Rows + "Input(Clone)[5]/Input 78.5", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("ProgramTitle/Text: Nu\n    =2662.12kN", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("35");
        string shown = Run("type " + Rows + "Input(Clone)[4]/Input ", "click Canvas/CalcBtn");
        Assert.StartsWith("真抱歉！", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("35");
        Run("type " + Rows + "Input(Clone)[4]/Input 60", "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[8]/Input 330");
        GameManager35 screen = GameObject.Find("GameManager35").GetComponent<GameManager35>();
        string folder = Application.persistentDataPath + "/SaveFiles/";
        screen.SaveGame("柱3");
        Run("type " + Rows + "Input(Clone)[4]/Input 50", "select " + Rows + "Dropdown(Clone)[2]/DropDown 0");
        screen.LoadSettingsFile(Path.GetFileName(Directory.GetFiles(folder)[0]));
        string shown = Run("show");
        Assert.Equal("60", Shown(shown, Rows + "Input(Clone)[4]/Input [input]"));
        Assert.Equal("自选", Shown(shown, Rows + "Dropdown(Clone)[2]/DropDown [dropdown 4]"));
        Assert.Equal("330", Shown(shown, Rows + "Input(Clone)[8]/Input [input]"));
    }
}
