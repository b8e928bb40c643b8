// The start: does Unity's part and no more: the scene table, loading "MainScene", the player on standard input/output.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    // Each scene builds the root objects it held and the scripts on them; tests load scenes from this same table.
    public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
    {
        { "MainScene", () => { Hide(Root("Canvas"), "detailContents/ReturnBtn", "detailContents/OpenFiles", "detailContents/HelpTips"); Root("Manager", typeof(MainManager), typeof(MusicManager), typeof(KeyboardManager)); } },
        { "GameScene", () => Root("GameManagerHelper", typeof(GameManagerHelper)) }, // the loading scene: opens GameManagerHelper.ScriptName
        { "GameScene61", () => { Root("Canvas"); Root("GameManager61", typeof(GameManager61)); } },
        { "GameScene72", () => { Root("Canvas"); Root("GameManager72", typeof(GameManager72)); } },
        { "GameScene81", () => { Root("Canvas"); Root("GameManager81", typeof(GameManager81)); } },
        { "GameScene82", () => { Root("Canvas"); Root("GameManager82", typeof(GameManager82)); } },
        { "GameScene32", () => { Root("Canvas"); Root("GameManager32", typeof(GameManager32)); } },
        { "GameScene83", () => { Root("Canvas"); Root("GameManager83", typeof(GameManager83)); } },
        // "GameScene" + id: Root("Canvas"); Root("GameManager" + id, typeof(GameManagerNN)), one per screen
        { "GameScene62", () => { Root("Canvas"); Root("GameManager62", typeof(GameManager62)); } },
        { "GameScene63", () => { Root("Canvas"); Root("GameManager63", typeof(GameManager63)); } },
        { "GameScene66", () => { Root("Canvas"); Root("GameManager66", typeof(GameManager66)); } },
        { "GameScene49", () => { Root("Canvas"); Root("GameManager74", typeof(GameManager74)); } },
        { "GameScene14", () => { Root("Canvas"); Root("GameManager14", typeof(GameManager14)); } },
        { "GameScene161", () => { Root("Canvas"); Root("GameManager161", typeof(GameManager161)); } },
    };

    public static GameObject Root(string name, params Type[] scripts)
    {
        GameObject go = new GameObject(name);
        foreach (Type script in scripts)
        {
            go.AddComponent(script);
        }
        return go;
    }

    // Objects the scene held hidden until the menu shows them.
    static void Hide(GameObject root, params string[] paths)
    {
        foreach (string path in paths)
        {
            root.transform.Find(path).gameObject.SetActive(false);
        }
    }

    public static void Main()
    {
        Console.Write(ConsolePlayer.Start(Scenes, "MainScene"));
        ConsolePlayer.Run(Console.In, Console.Out);
    }
}
