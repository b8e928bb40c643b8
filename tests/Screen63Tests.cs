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
