using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 34: axially compressed member, second version (BondedSection as CalcParameters).
public class Screen34Tests
{
    [Fact]
    public void Calculate_ShowsNuOfTheTypedCircle()
    {
        Open("34");
        // circle d=400, l0=4.2 m → l0/d=10.5, φ=0.95; A=π·400²/4=125664, As'=1256, C30 fc=14.3, HRB400 fy'=360:
        // Nu = 0.9·0.95·(14.3·125664 + 360·1256) = 1923024 N
        string shown = Run("type " + Rows + "Input(Clone)/Input 4.2", "select " + Rows + "Dropdown(Clone)/DropDown 1",
            "type " + Rows + "Input2(Clone)/Input 400", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Nu=1923.02kN", Shown(shown, "Canvas/ResultLb"));
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("34");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("34");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 2", "type " + Rows + "Input2(Clone)[1]/Input 90000",
            "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[4]/Input 330");
        GameManager34 screen = GameObject.Find("GameManager34").GetComponent<GameManager34>();
        string folder = Application.persistentDataPath + "/SaveFiles/";
        screen.SaveStateAs("柱2");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 0", "type " + Rows + "Input2(Clone)[1]/Input 500", "select " + Rows + "Dropdown(Clone)[2]/DropDown 2");
        string file = Path.GetFileName(Directory.GetFiles(folder)[0]);
        Assert.StartsWith("34.", file);
        screen.LoadState(file);
        string shown = Run("show");
        Assert.Equal("任意截面", Shown(shown, Rows + "Dropdown(Clone)/DropDown [dropdown 2]"));
        Assert.Equal("截面面积", Shown(shown, Rows + "Input2(Clone)[1]/Label1"));
        Assert.Equal("90000", Shown(shown, Rows + "Input2(Clone)[1]/Input [input]"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)[2]/DropDown [dropdown 4]"));
        Assert.Equal("330", Shown(shown, Rows + "Input(Clone)[4]/Input [input]"));
    }
}
