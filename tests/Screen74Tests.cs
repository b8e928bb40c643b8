using System.IO;
using InterfaceClass;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 74 (id 49): seismic frame column under biaxial shear (GB 50010 11.4.6, 11.4.7).
public class Screen74Tests
{
    const string Grade = Rows + "Dropdown(Clone)/DropDown", Vx = Rows + "Input(Clone)[9]/Input", Vy = Rows + "Input(Clone)[14]/Input";

    [Fact]
    public void Calculate_SeismicGradeTwo()
    {
        Open("49");
        // C30 fc=14.3 ft=1.43, HPB300 fyv=270; b=300, h=500, as=30: h0=470, b0=270; N=100 kN, Mx=My=50 kN·m, γRE=0.85
        // tanθ=120/280; λx=50e6/(280e3·470)→1, λy=50e6/(120e3·270)=1.543 (section limits 0.15βcfc… hold)
        // Asvx/s=(0.85·280000·√(1+tan²θ) - 1.05/2·1.43·300·470 - 0.056·100000)/(270·470)=(258936-105856-5600)/126900=1.16 mm
        // Asvy/s=(0.85·120000·√(1+cot²θ) - 1.05/2.543·1.43·500·270 - 5600)/(270·270)=(258936-79703-5600)/72900=2.38 mm
        string shown = Run("select " + Grade + " 1", "type " + Rows + "Input(Clone)[4]/Input 0.2", "type " + Vx + " 280", "type " + Vy + " 120",
            "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Asvx/s=1.16mm", Shown(shown, "Canvas/ResultLb"));
        Assert.Contains("Asvy/s=2.38mm", shown);
    }

    [Fact]
    public void Calculate_LargerEndMomentByMagnitude()
    {
        Open("49");
        // §11.4.6: λ from the larger end moment by magnitude, so Mx = -420/-380 gives λx = 420e6/(450e3·560) = 1.667, as +420/+380 does
        // 二级, N=1200, b=500, h=600, as=40, ρsv=0.15%, C35, HRB400, Vy=380, My=300/250
        string shown = Run("select " + Grade + " 1", "type " + Rows + "Input(Clone)/Input 1200", "type " + Rows + "Input(Clone)[2]/Input 500",
            "type " + Rows + "Input(Clone)[3]/Input 600", "type " + Rows + "Input(Clone)[4]/Input 0.15", "type " + Vx + " 450",
            "type " + Rows + "Input(Clone)[10]/Input -420", "type " + Rows + "Input(Clone)[11]/Input -380", "type " + Rows + "Input(Clone)[13]/Input 40",
            "type " + Vy + " 380", "type " + Rows + "Input(Clone)[15]/Input 300", "type " + Rows + "Input(Clone)[16]/Input 250",
            "type " + Rows + "Input(Clone)[18]/Input 40", "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "select " + Rows + "Dropdown(Clone)[3]/DropDown 2",
            "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Asvx/s=1.29mm", Shown(shown, "Canvas/ResultLb"));
        Assert.Contains("Asvy/s=1.61mm", shown);
    }

    [Fact]
    public void Calculate_EmptyInputToasts()
    {
        Open("49");
        string shown = Run("type " + Vy + " ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("待计算数据不合法！", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveAndLoad_RestoresEveryItem()
    {
        Open("49");
        var screen = GameObject.Find("GameManager74").GetComponent<GameManager74>();
        Run("select " + Grade + " 1", "select " + Rows + "Dropdown(Clone)[4]/DropDown 4", "type " + Vx + " 280");
        ((FileSaveTarget)screen).f("柱2");
        Run("select " + Grade + " 4", "select " + Rows + "Dropdown(Clone)[4]/DropDown 2", "type " + Vx + " 5");
        screen.LoadSettings(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal(("二级", "自定义", "280", "360"), (Shown(shown, Grade), Shown(shown, Rows + "Dropdown(Clone)[4]/DropDown"), Shown(shown, Vx), Shown(shown, Rows + "Input(Clone)[23]/Input")));
    }
}
