using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

public class Screen72Tests
{
    [Fact]
    public void Calculate_GivesTheTorsionReinforcement()
    {
        Open("72");
        // b×h = 300×500, c = 30, C30 (ft 1.43), HPB300 (fyv 270), HRB400 (fy 360), T = 40 kN·m:
        // Wt = 300²(3·500 − 300)/6 = 1.8e7 mm³; Acor = 240·440 = 105600 mm²; ζ = 1.0
        // Ast1/s = (40e6 − 0.35·1.43·1.8e7)/(1.2·270·105600) = 0.906 mm; Astl = 270·0.906·2(240 + 440)/360 = 923.90 mm²
        string shown = Run("type " + Rows + "Input(Clone)/Input 40", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Ast1/s=0.91mm", Shown(shown, "Persistent/K/Text"));
        Assert.Contains("    Astl=923.90mm²", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("72");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input ", "click Canvas/CalcBtn");
        Assert.NotNull(Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("72");
        var screen = GameObject.Find("GameManager72").GetComponent<GameManager72>();
        Run("type " + Rows + "Input(Clone)/Input 40", "select " + Rows + "Dropdown(Clone)/DropDown 14", "type " + Rows + "Input(Clone)[8]/Input 35",
            "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[10]/Input 400");
        screen.SaveRecord("扭1");
        Run("type " + Rows + "Input(Clone)/Input 1", "select " + Rows + "Dropdown(Clone)/DropDown 3", "select " + Rows + "Dropdown(Clone)[2]/DropDown 2");
        screen.LoadRecord(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath, "72.*.xml")[0]));
        string shown = Run("show");
        Assert.Equal("40", Shown(shown, Rows + "Input(Clone)/Input"));
        Assert.Equal("35", Shown(shown, Rows + "Input(Clone)[8]/Input"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)[2]/DropDown"));
        Assert.Equal("400", Shown(shown, Rows + "Input(Clone)[10]/Input"));
    }
}
