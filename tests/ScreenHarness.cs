using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// A screen as the player runs it: the main scene, then the screen's scene through the loading scene, as its
// catalogue card opens it; commands as a user types them; the lines the screen shows.
public static class ScreenHarness
{
    public const string Rows = "Canvas/ScrollView/Viewport/Content/";

    public static string Open(string id)
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        ConsolePlayer.Start(Program.Scenes, "MainScene");
        GameManagerHelper.ScriptName = "GameScene" + id;
        AppSettings.StatusText = "";
        SceneManager.LoadScene("GameScene");
        return ConsolePlayer.Command("wait 0.1");
    }

    // Runs the commands in turn and returns what the last one printed.
    public static string Run(params string[] commands)
    {
        return commands.Aggregate("", (shown, command) => ConsolePlayer.Command(command));
    }

    // The text shown at a path ("path: text", "path [input]: text"…), or null when nothing is shown there.
    public static string Shown(string screen, string path)
    {
        string line = screen.Split('\n').FirstOrDefault(l => l.StartsWith(path + ":") || l.StartsWith(path + " ["));
        return line?.Substring(line.IndexOf(": ") + 2).TrimEnd('\r');
    }
}
