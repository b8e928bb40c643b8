/*
 * Static fields carry values from one scene to the next; when this loading scene starts, it resets
 * helpSpIndex to zero and loads the scene named by ScriptName.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景之间传递的参数；也是加载场景 "GameScene" 的脚本：打开 ScriptName 所指的场景
/// </summary>
public class GameManagerHelper : MonoBehaviour
{
    public static string ScriptName;
    public static string CurrentName;
    public static string codePage;
    public static XmlNode node;
    public static int NodeIndex;
    public static int helpSpIndex;

    private void Start()
    {
        helpSpIndex = 0;
        SceneManager.LoadScene(ScriptName);
    }
}

