using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 84: shear section limits of a flexural member (GB 50010 6.3.1, 6.3.7).
public class Screen84Tests
{
    [Fact]
    public void Calculate_SectionLimitThenBack()
    {
        Open("84");
        // hw/b > 4: Vmax = 0.2·1.0·14.3·200·400 = 228.80 kN < V = 300 kN
        string shown = Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "type " + Rows + "Input(Clone)/Input 300", "type " + Rows + "Input(Clone)[1]/Input 200",
            "type " + Rows + "Input(Clone)[2]/Input 400", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: Vmax=228.80kN\n    ∵V＞Vmax，截面尺寸不满足要求，请加大截面\n", shown);
        // the input view is one state: the toggle asks for the licence, Back returns to the menu at the card's folder
        Assert.Contains("PurchaseContainer(Clone)", Run("click Canvas/SwitchBtn"));
        Assert.Contains("Canvas/detailContents/logoLb: 受剪构件", Run("click Canvas/PurchaseContainer(Clone)/BackBtn", "click Canvas/ReturnBtn", "wait 0.1"));
    }

    [Fact]
    public void Calculate_EmptyInputGivesTheErrorToast()
    {
        Open("84");
        string shown = Run("type " + Rows + "Input(Clone)[2]/Input ", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("请输入正确的数值", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresValuesAndIndices()
    {
        Open("84");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 1", "select " + Rows + "Dropdown(Clone)[1]/DropDown 14", "type " + Rows + "Input(Clone)[3]/Input 20");
        GameManager84 screen = GameObject.Find("GameManager84").GetComponent<GameManager84>();
        screen.SaveRecordAs("梁1");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 0", "select " + Rows + "Dropdown(Clone)[1]/DropDown 3", "type " + Rows + "Input(Clone)[3]/Input 1");
        screen.LoadRecords(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles")[0]));
        string shown = Run("show");
        Assert.Equal("20", Shown(shown, Rows + "Input(Clone)[3]/Input"));
        Assert.Contains(Rows + "Dropdown(Clone)/DropDown [dropdown 1]: 否", shown);
        Assert.Contains(Rows + "Dropdown(Clone)[1]/DropDown [dropdown 14]: 自定义", shown);
    }
}
