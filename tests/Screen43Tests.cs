using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 43: doubly reinforced rectangular beam, moment capacity check (its strings through the int overloads).
public class Screen43Tests
{
    const string Input = Rows + "Input(Clone){0}/Input ";

    [Fact]
    public void Calculate_ShowsTheMomentCapacity()
    {
        Open("43");
        // b=250, h=500, as=40, as'=35, As=1473, As'=226, C30, HRB400: x = 360·(1473 − 226)/(14.3·250) = 125.57, 2as' < x < ξb·h0 = 238.1;
        // Mu = 14.3·250·125.57·(460 − 62.79) + 360·226·(460 − 35) = 212.90 kN·m
        string shown = Run("type " + string.Format(Input, "") + "250", "type " + string.Format(Input, "[1]") + "500", "type " + string.Format(Input, "[2]") + "40",
            "type " + string.Format(Input, "[4]") + "1473", "type " + string.Format(Input, "[5]") + "226", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: 适筋梁\n    Mu=212.90kN·m", shown);
    }

    [Fact]
    public void Calculate_RefusesAnEmptyInput()
    {
        Open("43");
        Assert.Contains("tipColor(Clone)/Text: 请输入正确的数值", Run("type " + string.Format(Input, "[4]") + "", "click Canvas/CalcBtn"));
    }

    [Fact]
    public void SaveAndLoad_RestoreEveryItem()
    {
        Open("43");
        var screen = GameObject.Find("GameManager43").GetComponent<GameManager43>();
        string saved = Run("select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[11]/Input 300", "type " + string.Format(Input, "[5]") + "402");
        screen.SaveRecord("梁3");
        Run("select " + Rows + "Dropdown(Clone)[2]/DropDown 2", "type " + string.Format(Input, "[5]") + "0");
        screen.LoadRecord(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Single()));
        string loaded = Run("show");
        Assert.Contains(Rows + "Input(Clone)[11]/Input [input]: 300", loaded);
        Assert.Equal(saved.Split('\n').Where(l => l.StartsWith(Rows)), loaded.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
