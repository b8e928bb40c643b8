using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using ImageAdapt;
using InterfaceClass;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A screen as the screens are joined: SceneBuilder finds its capabilities through the I… interfaces.
public class FrameworkScreen : MonoBehaviour, ISaveable, IModeSwitchable, IResettable
{
    public static FrameworkScreen current;
    public UiItem[] items;
    public int calculated;
    public bool back;

    public string typeStr { get; set; }
    public string spriteStr { get; set; }

    void Start()
    {
        current = this;
        items = SceneBuilder.BuildSceneFromAsset("Xmls/FrameworkTest", this);
    }

    public void f(string fileName)
    {
    }

    public void e()
    {
        back = true;
    }

    public void h()
    {
    }

    public void i()
    {
        calculated++;
    }
}

// The framework's jobs through its own classes and, where a user would act, through the player's commands.
public class FrameworkTests
{
    const string Rows = "Canvas/ScrollView/Viewport/Content/";

    // The main scene (as the program starts), then the test screen through the loading scene "GameScene".
    static FrameworkScreen Open(bool keypad)
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var scenes = new Dictionary<string, Action>(Program.Scenes)
        {
            ["GameSceneTest"] = () => { Program.Root("Canvas"); Program.Root("GameManagerTest", typeof(FrameworkScreen)); }
        };
        ConsolePlayer.Start(scenes, "MainScene");
        KeyboardInputField.isEnabled = keypad;
        GameManagerHelper.ScriptName = "GameSceneTest";
        SceneManager.LoadScene("GameScene");
        ConsolePlayer.Command("wait 0.1");
        return FrameworkScreen.current;
    }

    [Fact]
    public void SceneBuilder_BuildsTheScreenFromItsSceneXml()
    {
        FrameworkScreen screen = Open(false);
        Assert.Equal(new[] { typeof(InputFieldItem), typeof(DropdownItem2), typeof(KeyboardFieldItem), typeof(TwoLabelItem), typeof(MultiTextView) },
            Array.ConvertAll(screen.items, a => a.GetType()));
        Assert.Equal("受弯构件", screen.typeStr);
        string shown = ConsolePlayer.Command("click Canvas/CalcBtn");
        Assert.Contains("Canvas/TitleLb: 框架测试", shown);
        Assert.DoesNotContain("FilePanel", shown);
        Assert.Contains(Rows + "Input(Clone)/Label1: 截面宽度", shown);
        Assert.Contains(Rows + "InputLb1(Clone)/TitleLb: M", shown);
        Assert.Equal(1, screen.calculated);
        ConsolePlayer.Command("click Canvas/ReturnBtn");
        Assert.True(screen.back);
        // the file panel is behind the licence check: an unpaid app opens the purchase panel, whose Back closes it
        Assert.Contains("PurchaseContainer(Clone)/ctn/Content: 本App尚未激活", ConsolePlayer.Command("click Canvas/FileBtn"));
        Assert.True(PurchaseContainerCtrl.IsPurchaseOn);
        Assert.DoesNotContain("PurchaseContainer", ConsolePlayer.Command("click Canvas/PurchaseContainer(Clone)/BackBtn"));
        Assert.False(PurchaseContainerCtrl.IsPurchaseOn);
    }

    [Fact]
    public void NumberRow_TypedValueComesBackAndSurvivesSaveAndLoad()
    {
        UiItem row = Open(false).items[0];
        ConsolePlayer.Command("type " + Rows + "Input(Clone)/Input 300");
        Assert.Equal("300", row.value);
        XmlElement saved = row.SaveToXml(new XmlDocument().CreateElement("item"));
        ConsolePlayer.Command("type " + Rows + "Input(Clone)/Input 5");
        row.ApplyXmlValue(saved);
        Assert.Equal("300", row.value);
    }

    [Fact]
    public void Dropdown_IndexChangeFiresTheListenerAndReadsBackWhatItSaves()
    {
        UiItem[] items = Open(false).items;
        Assert.Equal("C30", items[1].value);
        items[1].AddIndexChangedListener(index => items[2].SetActive(index == 3));
        Assert.DoesNotContain("Input2(Clone)", ConsolePlayer.Command("select " + Rows + "Dropdown(Clone)/DropDown 0"));
        Assert.Contains("Input2(Clone)/Label1: 自定义强度", ConsolePlayer.Command("select " + Rows + "Dropdown(Clone)/DropDown 3"));
        XmlElement saved = items[1].SaveToXml(new XmlDocument().CreateElement("item"));
        items[1].selectedIndex = 1;
        items[1].ApplyXmlValue(saved);
        Assert.Equal((3, "自定义"), (items[1].selectedIndex, items[1].value));
    }

    [Fact]
    public void Dialog_ButtonsRunTheirListenersAndClose()
    {
        Open(false);
        var ran = new List<string>();
        var dialog = new Dialog(true);
        dialog.SetTitleAndLabels("是否保存？", "保存");
        dialog.AddPrimaryListener(() => ran.Add("primary"));
        dialog.AddSecondaryListener(() => ran.Add("secondary"));
        Assert.Contains("Dialog(Clone)/Label: 是否保存？", ConsolePlayer.Command("show"));
        // yesOnleft: the primary action is on Btn2
        string shown = ConsolePlayer.Command("click Canvas/Dialog(Clone)/Btn2");
        Assert.DoesNotContain("Dialog(Clone)", shown);
        Assert.False(GameObject.Find("Canvas").transform.Find("Cover").gameObject.activeSelf);
        new Dialog("提示").AddSecondaryListener(() => ran.Add("secondary"));
        ConsolePlayer.Command("click Canvas/Dialog(Clone)/Btn1");
        Assert.Equal(new[] { "primary", "secondary" }, ran);
    }

    [Theory]
    [InlineData("Back Back Back 1 Frac 4 OK", "0.25")]            // 1/4
    [InlineData("Back Back Back 2 Dot 5 E 3 OK", "2500")]        // 2.5E3 = 2.5·10³
    [InlineData("Back 5 Dot 5 Dot OK", "255.5")]                // a second decimal point is refused
    [InlineData("Sign OK", "250")]                              // no sign on a positive field
    public void Keypad_EditsTheCurrentField(string keys, string value)
    {
        UiItem row = Open(true).items[0];
        ConsolePlayer.Command("click " + Rows + "Input(Clone)/KeyboardInput");
        foreach (string key in keys.Split(' '))
        {
            ConsolePlayer.Command("click Canvas/Keyboard/Key" + key);
        }
        Assert.Equal(value, row.value);
    }

    [Fact]
    public void Keypad_RefusesAnIncompleteNumber()
    {
        UiItem row = Open(true).items[0];
        string ended = null;
        row.AddEndEditListener(text => ended = text);
        ConsolePlayer.Command("click " + Rows + "Input(Clone)/KeyboardInput");
        ConsolePlayer.Command("click Canvas/Keyboard/KeyFrac");
        Assert.Contains("Canvas/Keyboard/KeyOK: 确定", ConsolePlayer.Command("click Canvas/Keyboard/KeyOK"));
        Assert.Null(ended);
        ConsolePlayer.Command("click Canvas/Keyboard/Key2");
        ConsolePlayer.Command("click Canvas/Keyboard/KeyOK");
        Assert.Equal(("250/2", "125"), (ended, row.value));
    }

    [Theory]
    [InlineData("DecryptWithKey468", "i2FudmFz", "Canvas")]
    [InlineData("ResolveText430", "i2VjaW1hbA==", "Decimal")]
    [InlineData("DecryptWithKey152", "QWljcy9TYXZlUGljcy8=", "Pics/SavePics/")]
    [InlineData("dnx", "GOWFqOeJiOacrCk=", "(全版本)")]
    [InlineData("DecryptWithKey494", "正实数", "正实数")]          // not base64: as it is
    [InlineData("DecryptWithKey140", "yw==", "-")]
    [InlineData("DecryptWithKey468", "", "")]
    [InlineData("ResultText.dqg", "AW0=", "mm")]                 // ResultText decodes alike
    public void StringDecryptor_DecodesKnownStrings(string method, string argument, string text)
    {
        Type decoder = method.StartsWith("ResultText.") ? typeof(ResultText) : typeof(StringDecryptor);
        Assert.Equal(text, decoder.GetMethod(method.Substring(method.IndexOf('.') + 1)).Invoke(null, new object[] { argument }));
    }

    [Fact]
    public void RegistrationValidator_AcceptsOnlyASignatureUnderTheKey()
    {
        string code = "4281F3a9";
        Assert.False(RegistrationValidator.Verify("<RSAKeyValue><Modulus>YOUR_PUBLIC_KEY_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>", code, "AAAA"));
        using RSA rsa = RSA.Create(1024);
        string signature = Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(code), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        Assert.True(RegistrationValidator.Verify(rsa.ToXmlString(false), code, signature));
        Assert.False(RegistrationValidator.Verify(rsa.ToXmlString(false), "5281F3a9", signature));
    }

    [Fact]
    public void AppSettings_ReadBackWhatTheySaved()
    {
        Open(false);
        try
        {
            AppSettings.fullPrice = 60;
            AppSettings.registrationCode = "4281F3a9";
            Assert.Equal("4281F3a9", AppSettings.registrationCode);
            AppSettings.isAgreePrivacyPolicy = true;
            AppSettings.Decimal = 3;
            AppSettings.SafetyFactor = 1.2f;
            AppSettings.isBuiltInKeyboardEnabled = true;
            Algorithm.MathHelpers.Decimal = 2;
            Algorithm.MathHelpers.SafetyFactor = 1;
            KeyboardInputField.isEnabled = false;
            AppSettings.LoadSettings();
            Assert.Equal((60, true), (AppSettings.fullPrice, AppSettings.isAgreePrivacyPolicy));
            Assert.Equal((3, 1.2f, true), (AppSettings.Decimal, AppSettings.SafetyFactor, KeyboardInputField.isEnabled));
            Assert.False(AppSettings.isSeniorAccount);
        }
        finally
        {
            Algorithm.MathHelpers.Decimal = 2;
            Algorithm.MathHelpers.SafetyFactor = 1;
        }
    }
}
