using System.IO;
using InterfaceClass;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 62: beam shear with stirrups and bent-up bars (GB 50010 6.3.4, 6.3.5).
public class Screen62Tests
{
    const string A = Rows + "Input(Clone)[3]/Input", Case = Rows + "Dropdown(Clone)/DropDown";

    [Fact]
    public void Calculate_ConcentratedLoad()
    {
        Open("62");
        // C30 ft=1.43, HPB300 fyv=270, HRB400 fy=360; b=300, h0=500-30=470, a=940: λ=2, 1.75/(λ+1)=0.5833
        // Vu = 0.5833·1.43·300·470 + 270·314/200·470 + 0.8·360·308·sin45° = 117617 + 199233 + 62723 N = 379.57 kN
        // (≤ 0.25βcfcbh0 = 504.08 kN)
        string shown = Run("select " + Case + " 1", "type " + A + " 940", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Vu=379.57kN", Shown(shown, "Canvas/ResultLb"));
    }

    [Fact]
    public void Calculate_EmptyInputToasts()
    {
        Open("62");
        string shown = Run("type " + Rows + "Input(Clone)/Input ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("请填写完整信息！", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveAndLoad_RestoresEveryItem()
    {
        Open("62");
        var screen = GameObject.Find("GameManager62").GetComponent<GameManager62>();
        Run("select " + Case + " 1", "type " + A + " 940", "select " + Rows + "Dropdown(Clone)[2]/DropDown 4");
        ((FileSaveTarget)screen).f("梁1");
        Run("select " + Case + " 0", "select " + Rows + "Dropdown(Clone)[2]/DropDown 1", "type " + A + " 5");
        string file = Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]);
        screen.LoadConfig(file);
        string shown = Run("show");
        Assert.Equal(("940", "集中荷载作用为主的独立梁", "自定义"), (Shown(shown, A), Shown(shown, Case), Shown(shown, Rows + "Dropdown(Clone)[2]/DropDown")));
        Assert.Equal("270", Shown(shown, Rows + "Input(Clone)[12]/Input"));
    }
}
