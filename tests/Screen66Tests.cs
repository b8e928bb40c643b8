using System.IO;
using InterfaceClass;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 66: rectangular frame column under biaxial shear, stirrups (GB 50010 6.3.12, 6.3.14, 6.3.15).
public class Screen66Tests
{
    const string Vx = Rows + "Input(Clone)[6]/Input", Asx = Rows + "Input(Clone)[9]/Input", Vy = Rows + "Input(Clone)[10]/Input";

    [Fact]
    public void Calculate_FrameColumn()
    {
        Open("66");
        // C30 ft=1.43, HPB300 fyv=270; b=300, h=500, N=100 kN, Mx=My=50 kN·m, asx=50, asy=30: h0=450, b0=270
        // tanθ=Vy/Vx=200/300; λx=50e6/(300e3·450)=0.37→1, λy=50e6/(200e3·270)=0.93→1: 1.75/(λ+1)=0.875
        // Asvx/s=(300000·√(1+tan²θ) - 0.875·1.43·300·450 - 0.07·100000)/(270·450)=(360555-168919-7000)/121500=1.52 mm
        // Asvy/s=(200000·√(1+cot²θ) - 0.875·1.43·500·270 - 7000)/(270·270)=(360555-168919-7000)/72900=2.53 mm
        string shown = Run("type " + Vx + " 300", "type " + Vy + " 200", "type " + Asx + " 50", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Asvx/s=1.52mm", Shown(shown, "Canvas/ResultLb"));
        Assert.Contains("Asvy/s=2.53mm", shown);
    }

    [Fact]
    public void Calculate_EmptyInputToasts()
    {
        Open("66");
        string shown = Run("type " + Vx + " ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveAndLoad_RestoresEveryItem()
    {
        Open("66");
        var screen = GameObject.Find("GameManager66").GetComponent<GameManager66>();
        Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "type " + Rows + "Input(Clone)[4]/Input 4.5", "type " + Asx + " 50");
        ((FileSaveTarget)screen).f("柱1");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 0", "type " + Asx + " 5");
        screen.LoadSettingsFromPath(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal(("框架柱（反弯点在层高范围内）", "4.5", "50"), (Shown(shown, Rows + "Dropdown(Clone)/DropDown"), Shown(shown, Rows + "Input(Clone)[4]/Input"), Shown(shown, Asx)));
    }
}
