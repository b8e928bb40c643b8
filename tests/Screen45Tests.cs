using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 45: doubly reinforced T-section, moment capacity check.
public class Screen45Tests
{
    const string Input = Rows + "Input(Clone){0}/Input ";

    [Fact]
    public void Calculate_ShowsTheMomentCapacity()
    {
        Open("45");
        // b=250, h=600, b'f=600, h'f=100, as=40, as'=35, As=2281, As'=226, C30, HRB400: 360·2281 = 821160 ≤ 14.3·600·100 + 360·226 = 939360
        // → first kind; x = (821160 − 81360)/(14.3·600) = 86.22 > 2as'; Mu = 14.3·600·86.22·(560 − 43.11) + 360·226·(560 − 35) = 425.11 kN·m
        string shown = Run("type " + string.Format(Input, "") + "250", "type " + string.Format(Input, "[1]") + "600", "type " + string.Format(Input, "[4]") + "40",
            "type " + string.Format(Input, "[5]") + "35", "type " + string.Format(Input, "[6]") + "2281", "type " + string.Format(Input, "[7]") + "226", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: 第一类T形截面\n    Mu=425.11kN·m", shown);
    }

    [Fact]
    public void Calculate_RefusesAnEmptyInput()
    {
        Open("45");
        Assert.Contains("tipColor(Clone)/Text: 请输入正确的数值", Run("type " + string.Format(Input, "[2]") + "", "click Canvas/CalcBtn"));
    }

    [Fact]
    public void SaveAndLoad_RestoreEveryItem()
    {
        Open("45");
        var screen = GameObject.Find("GameManager45").GetComponent<GameManager45>();
        string saved = Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 4", "type " + Rows + "Input(Clone)[11]/Input 400", "type " + string.Format(Input, "[3]") + "120");
        screen.SaveState("T梁");
        Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 2", "type " + string.Format(Input, "[3]") + "100");
        screen.LoadSavedState(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Single()));
        string loaded = Run("show");
        Assert.Contains(Rows + "Input(Clone)[11]/Input [input]: 400", loaded);
        Assert.Equal(saved.Split('\n').Where(l => l.StartsWith(Rows)), loaded.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
