using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 54: eccentrically compressed column, symmetric reinforcement.
public class Screen54Tests
{
    [Fact]
    public void Calculate_ShowsTheSteelArea()
    {
        // C30, HRB400, b=300, h=500, as=40, N=400 kN, no second-order effect, e0=600: e = 600+20+250−40 = 830;
        // x = 400e3/(14.3·300) = 93.24 (2as' ≤ x ≤ ξb·h0); As = As' = (400e3·830 − 400e3·(460−46.62))/(360·420) = 1102.17 mm²
        Open("54");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input 600", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: ∵ξ≤ξb，大偏心受压\n    As=1102.17mm²\n    As'=1102.17mm²\n", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheToast()
    {
        Open("54");
        string shown = Run("type " + Rows + "Input(Clone)[5]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("数据不完整", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("54");
        string before = Run("select " + Rows + "Dropdown(Clone)/DropDown 3", "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[6]/Input 350");
        GameManager54 screen = GameObject.Find("GameManager54").GetComponent<GameManager54>();
        screen.SaveWithName("柱1");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "select " + Rows + "Dropdown(Clone)[2]/DropDown 2", "type " + Rows + "Input(Clone)[6]/Input 300");
        string file = Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Single();
        screen.LoadFile(Path.GetFileName(file));
        string after = Run("show");
        Assert.Equal(before.Split('\n').Where(l => l.StartsWith(Rows)), after.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
