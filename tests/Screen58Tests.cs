using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 58: screen 35's spiral column again (CircularColumnDesign as CalculatorInput), custom values per material.
public class Screen58Tests
{
    [Fact]
    public void Calculate_ShowsNuWithCustomMaterials()
    {
        Open("58");
        // screen 35's test inputs (d=400, l0=4.2, dcor=340, Ass1=78.5; 2662.12 kN there) with custom fc=20, fy'=300, fyv=270:
        // Ass0=1677, Nu = 0.9(20·π·340²/4 + 300·1256 + 2·270·1677) = 2788.39 kN ≤ 1.5·0.9·0.95(20·π·400²/4 + 300·1256) = 3706.5
        string shown = Run("type " + Rows + "Input(Clone)/Input 400", "type " + Rows + "Input(Clone)[1]/Input 4.2",
            "type " + Rows + "Input(Clone)[3]/Input 340", "type " + Rows + "Input(Clone)[5]/Input 78.5",
            "select " + Rows + "Dropdown(Clone)/DropDown 14", "type " + Rows + "Input(Clone)[6]/Input 20",
            "select " + Rows + "Dropdown(Clone)[1]/DropDown 4", "type " + Rows + "Input(Clone)[7]/Input 300",
            "select " + Rows + "Dropdown(Clone)[2]/DropDown 4", "type " + Rows + "Input(Clone)[8]/Input 270", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Registration/Text: Nu\n    =2788.39kN", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("58");
        string shown = Run("type " + Rows + "Input(Clone)[2]/Input ", "click Canvas/CalcBtn");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("58");
        Run("type " + Rows + "Input(Clone)[4]/Input 60", "select " + Rows + "Dropdown(Clone)/DropDown 14", "type " + Rows + "Input(Clone)[6]/Input 18");
        GameManager58 screen = GameObject.Find("GameManager58").GetComponent<GameManager58>();
        string folder = Application.persistentDataPath + "/SaveFiles/";
        screen.SaveInputsToFile("柱4");
        Run("type " + Rows + "Input(Clone)[4]/Input 50", "select " + Rows + "Dropdown(Clone)/DropDown 3");
        screen.LoadSavedInputs(Path.GetFileName(Directory.GetFiles(folder)[0]));
        string shown = Run("show");
        Assert.Equal("60", Shown(shown, Rows + "Input(Clone)[4]/Input [input]"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)/DropDown [dropdown 14]"));
        Assert.Equal("18", Shown(shown, Rows + "Input(Clone)[6]/Input [input]"));
    }
}
