// The start: does Unity's part and no more: the scene table, loading "MainScene", the player on standard input/output.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scenes maps each scene name to a builder that recreates that scene's root objects. MainScene
/// hides three children of Canvas and adds the manager scripts, GameScene adds only the loader, and
/// each other entry makes a bare Canvas root plus one GameManager script. Names must match exactly
/// and need not share the manager's number: GameScene49 builds GameManager74.
/// </summary>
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
        { "GameScene41", () => { Root("Canvas"); Root("GameManager41", typeof(GameManager41)); } },
        { "GameScene42", () => { Root("Canvas"); Root("GameManager42", typeof(GameManager42)); } },
        { "GameScene43", () => { Root("Canvas"); Root("GameManager43", typeof(GameManager43)); } },
        { "GameScene44", () => { Root("Canvas"); Root("GameManager44", typeof(GameManager44)); } },
        { "GameScene45", () => { Root("Canvas"); Root("GameManager45", typeof(GameManager45)); } },
        { "GameScene59", () => { Root("Canvas"); Root("GameManager59", typeof(GameManager59)); } },
        // "GameScene" + id: Root("Canvas"); Root("GameManager" + id, typeof(GameManagerNN)), one per screen
        { "GameScene64", () => { Root("Canvas"); Root("GameManager64", typeof(GameManager64)); } },
        { "GameScene65", () => { Root("Canvas"); Root("GameManager65", typeof(GameManager65)); } },
        { "GameScene84", () => { Root("Canvas"); Root("GameManager84", typeof(GameManager84)); } },
        { "GameScene86", () => { Root("Canvas"); Root("GameManager86", typeof(GameManager86)); } },
        { "GameScene12", () => { Root("Canvas"); Root("GameManager12", typeof(GameManager12)); } },
        { "GameScene13", () => { Root("Canvas"); Root("GameManager13", typeof(GameManager13)); } },
        { "GameScene15", () => { Root("Canvas"); Root("GameManager15", typeof(GameManager15)); } },
        { "GameScene33", () => { Root("Canvas"); Root("GameManager33", typeof(GameManager33)); } },
        { "GameScene34", () => { Root("Canvas"); Root("GameManager34", typeof(GameManager34)); } },
        { "GameScene35", () => { Root("Canvas"); Root("GameManager35", typeof(GameManager35)); } },
        { "GameScene58", () => { Root("Canvas"); Root("GameManager58", typeof(GameManager58)); } },
        { "GameScene62", () => { Root("Canvas"); Root("GameManager62", typeof(GameManager62)); } },
        { "GameScene63", () => { Root("Canvas"); Root("GameManager63", typeof(GameManager63)); } },
        { "GameScene66", () => { Root("Canvas"); Root("GameManager66", typeof(GameManager66)); } },
        { "GameScene49", () => { Root("Canvas"); Root("GameManager74", typeof(GameManager74)); } },
        { "GameScene14", () => { Root("Canvas"); Root("GameManager14", typeof(GameManager14)); } },
        { "GameScene161", () => { Root("Canvas"); Root("GameManager161", typeof(GameManager161)); } },
        { "GameScene52", () => { Root("Canvas"); Root("GameManager52", typeof(GameManager52)); } },
        { "GameScene54", () => { Root("Canvas"); Root("GameManager54", typeof(GameManager54)); } },
        { "GameScene56", () => { Root("Canvas"); Root("GameManager56", typeof(GameManager56)); } },
    };

    /// <summary>
    /// Makes a GameObject, which the public constructor registers as a scene root, then adds each
    /// listed script in the order given and returns the object.
    /// </summary>
    public static GameObject Root(string name, params Type[] scripts)
    {
        GameObject go = new GameObject(name);
        foreach (Type script in scripts)
        {
            // AddComponent(Type) builds the script with Activator.CreateInstance, allowing
            // non-public constructors, so each type needs a parameterless constructor and must
            // derive from Component, or the cast throws.
            go.AddComponent(script);
        }
        return go;
    }

    // Objects the scene held hidden until the menu shows them.
    static void Hide(GameObject root, params string[] paths)
    {
        foreach (string path in paths)
        {
            // This Transform.Find creates a missing path instead of returning null, so each path
            // here ends up as an inactive object under root.
            root.transform.Find(path).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the player on MainScene, writes the text that Start returns, then passes standard
    /// input and output to ConsolePlayer.Run.
    /// </summary>
    public static void Main()
    {
        // Start receives the whole scene table, not only the first scene's builder, and its result
        // is written before Run reads any input.
        Console.Write(ConsolePlayer.Start(Scenes, "MainScene"));
        ConsolePlayer.Run(Console.In, Console.Out);
    }
}
