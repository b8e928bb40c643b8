using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 56: rectangular column under biaxial eccentric compression.
public class Screen56Tests
{
    [Fact]
    public void Calculate_ShowsBothSteelAreas()
    {
        // C30, HRB400, b=300, h=500, as=40, N=400 kN, no second-order effect; the code's own factor 1.51 on each axis.
        // X (h0=460): e0x=600, e = 830, x = 400e3/(14.3·300) = 93.24: As = (332e6 − 400e3·(460−46.62))/(360·420)·1.51 = 1664.28
        // Y (h0=260): e0y=500, x = 400e3/(14.3·500) = 55.94 < 2as': e' = 520−150+40 = 410, As = 400e3·410/(360·220)·1.51 = 3126.77
        Open("56");
        string shown = Run("type " + Rows + "Input(Clone)[4]/Input 600", "type " + Rows + "Input(Clone)[9]/Input 500", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: X向单边配筋面积As_x=1664.28mm²\n    Y向单边配筋面积As_y=3126.77mm²\n", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheToast()
    {
        Open("56");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("输入框内存在非法格式，将以0%计算", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("56");
        string before = Run("select " + Rows + "Dropdown(Clone)/DropDown 3", "select " + Rows + "Dropdown(Clone)[1]/DropDown 14", "type " + Rows + "Input(Clone)[2]/Input 350");
        GameManager56 screen = GameObject.Find("GameManager56").GetComponent<GameManager56>();
        screen.SaveToFile("柱1");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "select " + Rows + "Dropdown(Clone)[1]/DropDown 3", "type " + Rows + "Input(Clone)[2]/Input 300");
        string file = Directory.GetFiles(Application.persistentDataPath, "56.*.xml").Single();
        screen.LoadFromPath(Path.GetFileName(file));
        string after = Run("show");
        Assert.Equal(before.Split('\n').Where(l => l.StartsWith(Rows)), after.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
