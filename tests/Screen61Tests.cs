using System.IO;
using UnityEngine;
using Xunit;
using static ScreenHarness;

public class Screen61Tests
{
    [Fact]
    public void Calculate_ChecksTheLocalCompression()
    {
        Open("61");
        // C40 fc = 19.1, βc = 1.0; βl = √(200000/50000) = 2; Flu = 1.35·1.0·2·19.1·50000 N = 2578.5 kN ≥ Fl = 1500 kN
        string shown = Run("type " + Rows + "Input(Clone)/Input 1500", "type " + Rows + "Input(Clone)[1]/Input 50000",
            "type " + Rows + "Input(Clone)[2]/Input 200000", "select " + Rows + "Dropdown(Clone)/DropDown 5", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Equal("Flu=2578.50kN", Shown(shown, "Canvas/SavePopPrefab/Text"));
        Assert.Contains("    Fl≤Flu，满足要求", shown);
    }

    [Fact]
    public void EmptyInput_GivesTheErrorToast()
    {
        Open("61");
        string shown = Run("type " + Rows + "Input(Clone)/Input ", "click Canvas/CalcBtn");
        Assert.Equal("输入数据格式错误", Shown(shown, "Canvas/tipColor(Clone)/Text"));
    }

    [Fact]
    public void SaveThenLoad_RestoresEveryItem()
    {
        Open("61");
        var screen = GameObject.Find("GameManager61").GetComponent<GameManager61>();
        Run("type " + Rows + "Input(Clone)/Input 1500", "select " + Rows + "Dropdown(Clone)/DropDown 14", "type " + Rows + "Input(Clone)[3]/Input 20");
        screen.SaveState("柱1");
        Run("type " + Rows + "Input(Clone)/Input 1", "select " + Rows + "Dropdown(Clone)/DropDown 3");
        screen.RestoreFromSaveFile(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath, "61.*.xml")[0]));
        string shown = Run("show");
        Assert.Equal("1500", Shown(shown, Rows + "Input(Clone)/Input"));
        Assert.Equal("自定义", Shown(shown, Rows + "Dropdown(Clone)/DropDown"));
        Assert.Equal("20", Shown(shown, Rows + "Input(Clone)[3]/Input"));
    }
}
