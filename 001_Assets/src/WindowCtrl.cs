/*
 * InitWindow finds the named button, replaces all of its click handlers with
 * WindowLoader.HideWindow, and returns the Text child named Label so that the caller can set the
 * title. Clearing the handlers first keeps repeated openings from stacking them. UpdateWindowCtrl
 * also wires UpdateBtn, and PrivacyPolicyWindowCtrl uses ConfirmBtn as its closing button and
 * exposes both of its buttons.
 */
using InterfaceClass;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 模态窗口（WindowLoader.OpenWindowByName 打开）：按钮 closeName 关闭窗口，返回窗口的文字标签
/// </summary>
public class WindowCtrl : MonoBehaviour
{
    protected Text InitWindow(string closeName)
    {
        Button close = transform.Find(closeName).GetComponent<Button>();
        close.onClick.RemoveAllListeners();
        close.onClick.AddListener(WindowLoader.HideWindow);
        return transform.Find("Label").GetComponent<Text>();
    }
}

public class LoginWindowCtrl : WindowCtrl
{
    public void InitializeWindow()
    {
        InitWindow("CloseBtn").text = "登录";
    }
}

public class AccountWindowCtrl : WindowCtrl
{
    public void OpenWindow()
    {
        InitWindow("CloseBtn").text = "我的账户";
    }
}

public class ActivateWindowCtrl : WindowCtrl
{
    public void InitPanel()
    {
        InitWindow("CloseBtn").text = "激活";
    }
}

/// <summary>
/// 新版本窗口：label 显示更新日志，更新按钮打开 url
/// </summary>
public class UpdateWindowCtrl : WindowCtrl
{
    public Text label;
    public string url;

    public void Start()
    {
        label = InitWindow("CloseBtn");
        Button update = transform.Find("UpdateBtn").GetComponent<Button>();
        update.onClick.RemoveAllListeners();
        // url is read when the button is clicked, so it may be set after Start.
        update.onClick.AddListener(() => Application.OpenURL(url));
    }
}

/// <summary>
/// 隐私政策窗口：同意与不同意按钮由调用者接上，同意后关闭窗口
/// </summary>
public class PrivacyPolicyWindowCtrl : WindowCtrl
{
    public Button confirmBtn;
    public Button cancelBtn;

    public void OpenPolicyWindow()
    {
        InitWindow("ConfirmBtn").text = "请阅读并同意隐私政策后使用本App。";
        // ConfirmBtn already closes the window, so handlers that the caller adds to it run
        // alongside HideWindow.
        confirmBtn = transform.Find("ConfirmBtn").GetComponent<Button>();
        cancelBtn = transform.Find("CancelBtn").GetComponent<Button>();
    }
}
