using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 33: axially compressed member, section shape to choose (BondedSection).
public class Screen33Tests
{
    const string Result = "Screen Space-Overlay/imgBackGop/Scroll View/Viewport/Content/Text";

    [Fact]
    public void Calculate_ShowsNuOfTheTypedRectangle()
    {
        Open("33");
        // b=h=400, l0=4 m → l0/b=10, φ=0.98; C30 fc=14.3, HRB400 fy'=360, As'=1520 (ρ'<3%):
        // Nu = 0.9·0.98·(14.3·160000 + 360·1520) = 2500646 N
        string shown = Run("type " + Rows + "Input2(Clone)/Input 400", "type " + Rows + "Input2(Clone)[1]/Input 400",
            "type " + Rows + "Input(Clone)/Input 4", "type " + Rows + "Input(Clone)[1]/Input 1520", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Nu=2500.65kN", Shown(shown, Result));
        // the detailed view is behind the licence check
        Assert.NotNull(Shown(Run("click Canvas/SwitchBtn"), "Canvas/PurchaseContainer(Clone)/ctn/Content"));
    }

    [Fact]
    public void Calculate_TakesTheShorterSideForPhi()
    {
        Open("33");
        // 600 × 400 (the longer side first): Table 6.2.15 reads l0/b with b the shorter side, l0/b = 5200/400 = 13 → φ=0.935;
        // C35 fc=16.7, HRB400, As'=2513: Nu = 0.9·0.935·(16.7·240000 + 360·2513) = 4134.02 kN, as typed 400 × 600
        string shown = Run("type " + Rows + "Input2(Clone)/Input 600", "type " + Rows + "Input2(Clone)[1]/Input 400",
            "type " + Rows + "Input(Clone)/Input 5.2", "type " + Rows + "Input(Clone)[1]/Input 2513", "select " + Rows + "Dropdown(Clone)[1]/DropDown 4",
            "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Nu=4134.02kN", Shown(shown, Result));
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("33");
        string shown = Run("type " + Rows + "Input(Clone)/Input ", "click Canvas/CalcBtn");
        Assert.Equal("缺少必要信息！", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("33");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "type " + Rows + "Input2(Clone)/Input 450",
            "select " + Rows + "Dropdown(Clone)[1]/DropDown 14", "type " + Rows + "Input(Clone)[2]/Input 20");
        GameManager33 screen = GameObject.Find("GameManager33").GetComponent<GameManager33>();
        string folder = Application.persistentDataPath + "/SaveFiles/";
        screen.SaveToFile("柱1");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 0", "type " + Rows + "Input2(Clone)/Input 300", "select " + Rows + "Dropdown(Clone)[1]/DropDown 3");
        screen.LoadFromPath(Path.GetFileName(Directory.GetFiles(folder)[0]));
        string shown = Run("show");
        Assert.Equal("圆形", Shown(shown, Rows + "Dropdown(Clone)/DropDown [dropdown 1]"));
        Assert.Equal("450", Shown(shown, Rows + "Input2(Clone)/Input [input]"));
        Assert.Null(Shown(shown, Rows + "Input2(Clone)[1]/Input [input]"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)[1]/DropDown [dropdown 14]"));
        Assert.Equal("20", Shown(shown, Rows + "Input(Clone)[2]/Input [input]"));
    }
}
