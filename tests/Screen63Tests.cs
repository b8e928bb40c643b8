using System.IO;
using InterfaceClass;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 63: beam stirrup design with seismic grade (GB 50010 6.3.4, 9.2.9).
public class Screen63Tests
{
    const string V = Rows + "Input(Clone)/Input", A = Rows + "Input(Clone)[4]/Input", Case = Rows + "Dropdown(Clone)[1]/DropDown";

    [Fact]
    public void Calculate_ConcentratedLoad()
    {
        Open("63");
        // C30 ft=1.43, HPB300 fyv=270; b=250, h0=465, a=930: λ=2, αcv=1.75/3=0.5833
        // Asv/s = (300000 - 0.5833·1.43·250·465)/(270·465) = (300000 - 96971)/125550 = 1.62 mm
        string shown = Run("type " + V + " 300", "select " + Case + " 1", "type " + A + " 930", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Asv/s=1.62mm", Shown(shown, "Canvas/ResultLb"));
    }

    [Fact]
    public void Calculate_SeismicGradeTwo()
    {
        Open("63");
        // §11.3.4, γRE=0.85: b=250, h=600, as=40 → h0=560, C30 ft=1.43, HRB400 fyv=360
        // Asv/s = (0.85·250000 - 0.6·0.7·1.43·250·560)/(360·560) = (212500 - 84084)/201600 = 0.64 mm
        string shown = Run("type " + V + " 250", "select " + Rows + "Dropdown(Clone)/DropDown 1", "type " + Rows + "Input(Clone)[1]/Input 250",
            "type " + Rows + "Input(Clone)[2]/Input 600", "type " + Rows + "Input(Clone)[3]/Input 0", "type " + Rows + "Input(Clone)[5]/Input 40",
            "select " + Rows + "Dropdown(Clone)[3]/DropDown 2", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Asv/s=0.64mm", Shown(shown, "Canvas/ResultLb"));
        // §11.3.3: b=200, h0=460, C25: Vmax = 0.20·1.0·11.9·200·460/0.85 = 257.6 kN < V=265
        shown = Run("type " + V + " 265", "type " + Rows + "Input(Clone)[1]/Input 200", "type " + Rows + "Input(Clone)[2]/Input 500",
            "type " + Rows + "Input(Clone)[3]/Input 460", "select " + Rows + "Dropdown(Clone)[2]/DropDown 2", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("截面尺寸不满足要求，请加大截面", Shown(shown, "Canvas/ResultLb"));
    }

    [Fact]
    public void Calculate_EmptyInputToasts()
    {
        Open("63");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("输入有误，请重新输入！", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveAndLoad_RestoresEveryItem()
    {
        Open("63");
        var screen = GameObject.Find("GameManager63").GetComponent<GameManager63>();
        Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "select " + Case + " 1", "type " + A + " 930");
        ((FileSaveTarget)screen).f("梁2");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 4", "select " + Case + " 0", "type " + A + " 5");
        screen.LoadFromFile(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal(("二级", "集中荷载作用为主的独立梁", "930"), (Shown(shown, Rows + "Dropdown(Clone)/DropDown"), Shown(shown, Case), Shown(shown, A)));
    }
}
