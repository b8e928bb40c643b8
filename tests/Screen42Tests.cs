using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 42: singly reinforced rectangular beam, steel for a given moment.
public class Screen42Tests
{
    const string Input = Rows + "Input(Clone){0}/Input ";

    [Fact]
    public void Calculate_ShowsTheSteelArea()
    {
        Open("42");
        // M=150, b=250, h=500, as=40, C30, HRB400: αs = 150e6/(14.3·250·460²) = 0.1983, ξ = 1 − √(1 − 2αs) = 0.2232 < ξb,
        // x = 102.67, As = 14.3·250·102.67/360 = 1019.58 mm² > 0.2%·250·500
        string shown = Run("type " + string.Format(Input, "") + "150", "type " + string.Format(Input, "[1]") + "250",
            "type " + string.Format(Input, "[2]") + "500", "type " + string.Format(Input, "[3]") + "40", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("As=1019.58mm²", Shown(shown, "Canvas/ResultLb"));
    }

    [Fact]
    public void Calculate_RefusesAnEmptyInput()
    {
        Open("42");
        Assert.Contains("tipColor(Clone)/Text: 请输入正确的数值", Run("type " + string.Format(Input, "[1]") + "", "click Canvas/CalcBtn"));
    }

    [Fact]
    public void SaveAndLoad_RestoreEveryItem()
    {
        Open("42");
        var screen = GameObject.Find("GameManager42").GetComponent<GameManager42>();
        string saved = Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 4", "type " + Rows + "Input(Clone)[7]/Input 435", "type " + string.Format(Input, "") + "90");
        screen.SaveState("梁2");
        Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 2", "type " + string.Format(Input, "") + "200");
        screen.LoadState(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Single()));
        string loaded = Run("show");
        Assert.Contains(Rows + "Input(Clone)[7]/Input [input]: 435", loaded);
        Assert.Equal(saved.Split('\n').Where(l => l.StartsWith(Rows)), loaded.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
