using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 65: stirrups of an eccentrically compressed member (GB 50010 6.3.12).
public class Screen65Tests
{
    [Fact]
    public void Calculate_UniformLoadStirrups()
    {
        Open("65");
        // λ = 1.5; Asv/s = (300e3 − 1.75/2.5·1.43·300·470 − 0.07·100e3)/(270·470) = (300000 − 141141 − 7000)/126900 = 1.197; s = 200: Asv = 239.34
        string shown = Run("select " + Rows + "Dropdown(Clone)/DropDown 2", "type " + Rows + "Input(Clone)[1]/Input 300", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: Asv/s=1.20mm\n    s=200mm时，Asv=239.34mm²\n", shown);
    }

    [Fact]
    public void Calculate_EmptyInputGivesTheErrorToast()
    {
        Open("65");
        string shown = Run("type " + Rows + "Input(Clone)[2]/Input ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresValuesAndIndices()
    {
        Open("65");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 3", "type " + Rows + "Input(Clone)[6]/Input 800",
            "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[11]/Input 300");
        GameManager65 screen = GameObject.Find("GameManager65").GetComponent<GameManager65>();
        screen.SaveStateToFile("柱2");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 0", "select " + Rows + "Dropdown(Clone)[2]/DropDown 0", "type " + Rows + "Input(Clone)[6]/Input 1");
        screen.LoadFromPath(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal("800", Shown(shown, Rows + "Input(Clone)[6]/Input"));
        Assert.Equal("300", Shown(shown, Rows + "Input(Clone)[11]/Input"));
        Assert.Contains(Rows + "Dropdown(Clone)/DropDown [dropdown 3]", shown);
        Assert.Contains(Rows + "Dropdown(Clone)[2]/DropDown [dropdown 4]: 自定义", shown);
    }
}
