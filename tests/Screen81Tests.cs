using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

public class Screen81Tests
{
    [Fact]
    public void Calculate_ChecksThePunchingShearAtACornerColumn()
    {
        Open("81");
        // h = 250, as = 25: h0 = 225; corner column a×b = 400×600: um = a + b + h0 = 1225 mm, αs = 20
        // βs = max(600/400, 2) = 2: η1 = 1.0; η2 = 0.5 + 20·225/(4·1225) = 1.418; η = 1.0; βh = 1.0
        // C35 ft = 1.57: Flu = 0.7·1.0·1.57·1.0·1225·225 N = 302.91 kN ≥ Fl = 300 kN
        string shown = Run("type " + Rows + "Input(Clone)/Input 250", "type " + Rows + "Input(Clone)[1]/Input 400",
            "type " + Rows + "Input(Clone)[2]/Input 600", "type " + Rows + "Input(Clone)[3]/Input 300", "select " + Rows + "Dropdown(Clone)/DropDown 2",
            "type " + Rows + "Input(Clone)[4]/Input 25", "select " + Rows + "Dropdown(Clone)[1]/DropDown 4", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Flu=302.91kN", Shown(shown, "Canvas/ResultLb"));
        Assert.Contains("    Fl≤Flu，满足要求", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("81");
        string shown = Run("type " + Rows + "Input(Clone)[3]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItemAndTheCustomField()
    {
        Open("81");
        var screen = GameObject.Find("GameManager81").GetComponent<GameManager81>();
        Run("type " + Rows + "Input(Clone)/Input 250", "select " + Rows + "Dropdown(Clone)/DropDown 1",
            "select " + Rows + "Dropdown(Clone)[1]/DropDown 14", "type " + Rows + "Input(Clone)[5]/Input 1.6");
        screen.SaveToFile("板1");
        Run("type " + Rows + "Input(Clone)/Input 1", "select " + Rows + "Dropdown(Clone)/DropDown 0", "select " + Rows + "Dropdown(Clone)[1]/DropDown 3");
        screen.LoadStateFromFile(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath, "81.*.sb")[0]));
        string shown = Run("show");
        Assert.Equal("250", Shown(shown, Rows + "Input(Clone)/Input"));
        Assert.Equal("边柱", Shown(shown, Rows + "Dropdown(Clone)/DropDown"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)[1]/DropDown"));
        Assert.Equal("1.6", Shown(shown, Rows + "Input(Clone)[5]/Input"));
    }
}
