using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 52: eccentrically compressed column, asymmetric reinforcement.
public class Screen52Tests
{
    [Fact]
    public void Calculate_ShowsTheSteelAreas()
    {
        // C30, HRB400, b=300, h=500, as=as'=40, N=400 kN, no second-order effect, e0=600: e = 600+20+250−40 = 830;
        // x=ξb·h0 gives As' < 0 → As' = 0.2%·A = 300; 2145x² − 1973400x + (332e6 − 360·300·420) = 0 → x = 180.77;
        // As = (14.3·300·180.77 + 360·300 − 400e3)/360 = 1343.09 mm²
        Open("52");
        string shown = Run("type " + Rows + "Input(Clone)[2]/Input 600", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: 大偏心受压\n    As=1343.09mm²\n    As'=300.00mm²\n", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheToast()
    {
        Open("52");
        string shown = Run("type " + Rows + "Input(Clone)[6]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("输入框不能为空", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("52");
        string before = Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 3", "select " + Rows + "Dropdown(Clone)[2]/DropDown 14", "type " + Rows + "Input(Clone)[7]/Input 350");
        GameManager52 screen = GameObject.Find("GameManager52").GetComponent<GameManager52>();
        screen.SaveFile("柱1");
        Run("select " + Rows + "Dropdown(Clone)[1]/DropDown 1", "select " + Rows + "Dropdown(Clone)[2]/DropDown 3", "type " + Rows + "Input(Clone)[7]/Input 300");
        string file = Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Single();
        screen.LoadSavedState(Path.GetFileName(file));
        string after = Run("show");
        Assert.Equal(before.Split('\n').Where(l => l.StartsWith(Rows)), after.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
