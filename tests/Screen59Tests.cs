using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 59: doubly reinforced rectangular beam without the Ec input; same calculation as screen 43.
public class Screen59Tests
{
    const string Input = Rows + "Input(Clone){0}/Input ";

    [Fact]
    public void Calculate_ShowsWhatScreen43ShowsForTheSameInputs()
    {
        Open("59");
        // as Screen43Tests: b=250, h=500, as=40, as'=35, As=1473, As'=226, C30, HRB400 → x = 125.57, Mu = 212.90 kN·m
        string shown = Run("type " + string.Format(Input, "") + "250", "type " + string.Format(Input, "[1]") + "500", "type " + string.Format(Input, "[2]") + "40",
            "type " + string.Format(Input, "[4]") + "1473", "type " + string.Format(Input, "[5]") + "226", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: 适筋梁\n    Mu=212.90kN·m", shown);
    }

    [Fact]
    public void Calculate_RefusesAnEmptyInput()
    {
        Open("59");
        Assert.Contains("tipColor(Clone)/Text: 入力データが正しくありません。", Run("type " + string.Format(Input, "[3]") + "", "click Canvas/CalcBtn"));
    }

    [Fact]
    public void SaveAndLoad_RestoreEveryItem()
    {
        Open("59");
        var screen = GameObject.Find("GameManager59").GetComponent<GameManager59>();
        string saved = Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 4", "type " + Rows + "Input(Clone)[8]/Input 400", "type " + string.Format(Input, "[4]") + "982");
        screen.Savedata("梁5");
        Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 2", "type " + string.Format(Input, "[4]") + "1256");
        screen.getdata(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/Data").Single()));
        string loaded = Run("show");
        Assert.Contains(Rows + "Input(Clone)[8]/Input [input]: 400", loaded);
        Assert.Equal(saved.Split('\n').Where(l => l.StartsWith(Rows)), loaded.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
