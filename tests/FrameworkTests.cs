using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ImageAdapt;
using UnityEngine;
using Xunit;

// The start as the player runs it, the update check's version rule, and the licence check the gated jobs rest on.
public class FrameworkTests
{
    [Fact]
    public void Start_LoadsTheMainSceneAndTakesThePlayersCommands()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        ConsolePlayer.Start(Program.Scenes, "MainScene");
        Assert.NotNull(GameObject.Find("Manager").GetComponent<MainManager>());
        ConsolePlayer.Command("quit");
        Assert.True(ConsolePlayer.HasQuit);
    }

    [Fact]
    public void UpdateCheck_ComparesTheServersVersionWithTheApps()
    {
        // the app is 1.0.0; a two-part server version with the same major and minor is not newer
        Assert.False(InterfaceClass.Helpers.IsVersionNewer("1.0"));
        Assert.True(InterfaceClass.Helpers.IsVersionNewer("1.1"));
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
}
