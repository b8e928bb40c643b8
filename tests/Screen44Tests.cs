using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static ScreenHarness;

// Screen 44: doubly reinforced rectangular beam, steel for a given moment (its strings of another scheme through the token table).
public class Screen44Tests
{
    const string Input = Rows + "Input(Clone){0}/Input ";

    [Fact]
    public void Calculate_ShowsBothSteelAreas()
    {
        Open("44");
        // M=400, b=250, h=500, as=40, as'=35, C30, HRB400: x = ξb·h0 = 0.5176·460 = 238.12, As1 = 14.3·250·238.12/360 = 2364.64,
        // M1 = 2364.64·360·(460 − 119.06) = 290.23 kN·m; As' = (400 − 290.23)e6/(425·360) = 717.43; As = 2364.64 + 717.43 = 3082.07
        string shown = Run("type " + string.Format(Input, "") + "400", "type " + string.Format(Input, "[1]") + "250", "type " + string.Format(Input, "[2]") + "500",
            "type " + string.Format(Input, "[3]") + "40", "click Canvas/CalcBtn", "wait 1.1");
        Assert.Contains("Canvas/ResultLb: As=3082.07mm²\n    As'=717.43mm²", shown);
    }

    [Fact]
    public void Calculate_RefusesAnEmptyInput()
    {
        Open("44");
        Assert.Contains("tipColor(Clone)/Text: 请输入正确的数值", Run("type " + string.Format(Input, "[4]") + "", "click Canvas/CalcBtn"));
    }

    [Fact]
    public void SaveAndLoad_RestoreEveryItem()
    {
        Open("44");
        var screen = GameObject.Find("GameManager44").GetComponent<GameManager44>();
        string saved = Run("select " + Rows + "Dropdown(Clone)/DropDown 14", "type " + Rows + "Input(Clone)[5]/Input 16.7", "type " + string.Format(Input, "") + "180");
        screen.SaveRecord("梁4");
        Run("select " + Rows + "Dropdown(Clone)/DropDown 3", "type " + string.Format(Input, "") + "70");
        screen.LoadRecordFile(Path.GetFileName(Directory.GetFiles(Application.persistentDataPath + "/SaveFiles").Single()));
        string loaded = Run("show");
        Assert.Contains(Rows + "Input(Clone)[5]/Input [input]: 16.7", loaded);
        Assert.Equal(saved.Split('\n').Where(l => l.StartsWith(Rows)), loaded.Split('\n').Where(l => l.StartsWith(Rows)));
    }
}
