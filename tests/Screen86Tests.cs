using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 86: shear capacity of a beam with stirrups only (GB 50010 6.3.4); its toasts are the code's tag strings.
public class Screen86Tests
{
    [Fact]
    public void Calculate_StirrupsOnly()
    {
        Open("86");
        // h0 = 450 − 35 = 415; Vcs = 0.7·1.43·200·415 + 270·57/200·415 = 83083 + 31934 = 115.02 kN < 0.25·14.3·200·415 = 296.73 kN; V = 150 > Vu
        string shown = Run("type " + Rows + "Input(Clone)/Input 150", "type " + Rows + "Input(Clone)[1]/Input 200", "type " + Rows + "Input(Clone)[2]/Input 450",
            "type " + Rows + "Input(Clone)[3]/Input 35", "type " + Rows + "Input(Clone)[4]/Input 57", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: Vu=115.02kN\n    V＞Vu，受剪承载力不满足要求\n", shown);
    }

    [Fact]
    public void Calculate_EmptyInputGivesTheErrorToast()
    {
        Open("86");
        string shown = Run("type " + Rows + "Input(Clone)[5]/Input ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("InputError", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresValuesAndIndices()
    {
        Open("86");
        Run("type " + Rows + "Input(Clone)[5]/Input 150", "select " + Rows + "Dropdown(Clone)[1]/DropDown 4", "type " + Rows + "Input(Clone)[8]/Input 300");
        GameManager86 screen = GameObject.Find("GameManager86").GetComponent<GameManager86>();
        screen.SaveToFile("梁2");
        Run("type " + Rows + "Input(Clone)[5]/Input 1", "select " + Rows + "Dropdown(Clone)[1]/DropDown 2");
        screen.LoadConfig(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal("150", Shown(shown, Rows + "Input(Clone)[5]/Input"));
        Assert.Equal("300", Shown(shown, Rows + "Input(Clone)[8]/Input"));
        Assert.Contains(Rows + "Dropdown(Clone)[1]/DropDown [dropdown 4]: 自定义", shown);
    }
}
