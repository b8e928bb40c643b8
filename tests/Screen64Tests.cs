using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 64: shear capacity of an eccentrically compressed member (GB 50010 6.3.12).
public class Screen64Tests
{
    [Fact]
    public void Calculate_FrameColumnWithContraflexureInStorey()
    {
        Open("64");
        // λ = Hn/(2h0) = 2000/(2·470) = 2.128; Vu = 1.75/3.128·1.43·300·470 + 270·314/200·470 + 0.07·200e3 = 112.82 + 199.23 + 14 = 326.05 kN
        string shown = Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "type " + Rows + "Input(Clone)[5]/Input 2",
            "type " + Rows + "Input(Clone)/Input 200", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Vu=326.05kN", Shown(shown, "Canvas/ResultLb"));
        Assert.Contains("PurchaseContainer(Clone)", Run("click Canvas/SwitchBtn"));   // the detailed result is behind the licence check
    }

    [Fact]
    public void Calculate_EmptyInputGivesTheErrorToast()
    {
        Open("64");
        string shown = Run("type " + Rows + "Input(Clone)[1]/Input ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresValuesAndIndices()
    {
        Open("64");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 3", "type " + Rows + "Input(Clone)[6]/Input 800",
            "select " + Rows + "Dropdown(Clone)[1]/DropDown 14", "type " + Rows + "Input(Clone)[11]/Input 20");
        GameManager64 screen = GameObject.Find("GameManager64").GetComponent<GameManager64>();
        screen.SaveStateWithName("柱1");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 0", "select " + Rows + "Dropdown(Clone)[1]/DropDown 3", "type " + Rows + "Input(Clone)[6]/Input 1");
        screen.LoadState(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal("800", Shown(shown, Rows + "Input(Clone)[6]/Input"));
        Assert.Equal("20", Shown(shown, Rows + "Input(Clone)[11]/Input"));
        Assert.Contains(Rows + "Dropdown(Clone)/DropDown [dropdown 3]", shown);
        Assert.Contains(Rows + "Dropdown(Clone)[1]/DropDown [dropdown 14]: 自定义", shown);
    }
}
