using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 41: singly reinforced rectangular beam, moment capacity check.
public class Screen41Tests
{
    const string Input = Rows + "Input(Clone){0}/Input ";

    [Fact]
    public void Calculate_ShowsTheMomentCapacity()
    {
        Open("41");
        // b=250, h=500, As=1017, as=40, C30, HRB400: h0=460, ρ=0.88% within 0.2%…ξb·fc/fy=2.06%;
        // x = 360·1017/(14.3·250) = 102.41, Mu = 360·1017·(460 − 51.21)/1e6 = 149.67 kN·m
        string shown = Run("type " + string.Format(Input, "") + "250", "type " + string.Format(Input, "[1]") + "500",
            "type " + string.Format(Input, "[2]") + "1017", "type " + string.Format(Input, "[3]") + "40", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: 适筋梁\n    Mu=149.67kN·m", shown);
    }

    [Fact]
    public void Calculate_RefusesAnEmptyInput()
    {
        Open("41");
        Assert.Contains("tipColor(Clone)/Text: 请输入正确的数值", Run("type " + string.Format(Input, "") + "", "click Canvas/CalcBtn"));
    }

    [Fact]
    public void SaveAndLoad_RestoreEveryItem()
    {
        Open("41");
        var screen = GameObject.Find("GameManager41").GetComponent<GameManager41>();
        string saved = Run("select " + Rows + "Dropdown(Clone)/DropDown 14", "type " + Rows + "Input(Clone)[4]/Input 20", "select " + Rows + "Dropdown(Clone)[1]/DropDown 0", "type " + string.Format(Input, "[2]") + "900");
        screen.SaveProgress("梁1");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 3", "select " + Rows + "Dropdown(Clone)[1]/DropDown 2", "type " + string.Format(Input, "[2]") + "1256");
        screen.LoadSettings(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Single()));
        string loaded = Run("show");
        Assert.Contains(Rows + "Input(Clone)[4]/Input [input]: 20", loaded);
        Assert.Equal(saved.Split('\n').Where(l => l.StartsWith(Rows)), loaded.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
