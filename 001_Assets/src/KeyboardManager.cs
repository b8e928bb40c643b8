/*
 * Runs an on-screen numeric keypad for KeyboardInputField controls. SetCurrentInput hides the
 * previous caret, loads the field's text into the shared NumericInputBuffer, starts the caret and
 * shows the keypad, wiring its buttons the first time. PressKey filters each key by the field's
 * content type, edits the buffer, writes the text back and fires onValueChanged. The OK key ends
 * input only when the buffer parses as a number. It then moves to the next field collected by
 * createSelectedTransforms or hides the keypad, so that method must run after the scene is built
 * for navigation to work.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 内置数字键盘：点击 KeyboardInputField 时在 Canvas/Keyboard 下显示按键（Key0…Key9、KeyDot、KeyFrac、KeyE、
/// KeyBack、KeySign、KeyOK），按键经 NumericInputBuffer 编辑当前输入框
/// </summary>
public class KeyboardManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null before any Awake and holds the last manager to wake.
    /// </summary>
    public static KeyboardManager keyboardManager;

    public KeyboardInputField currentInput;

    private readonly NumericInputBuffer buffer = new NumericInputBuffer();
    /// <summary>
    /// Filled in depth-first Canvas order, and that order is the OK-key navigation order.
    /// </summary>
    private readonly List<KeyboardInputField> keyboardInputs = new List<KeyboardInputField>();
    private GameObject keyboard;

    private void Awake()
    {
        keyboardManager = this;
    }

    /// <summary>
    /// 场景建好后，按界面顺序收集键盘输入框（名称以 KeyboardInput 开头），确定键依次跳到下一个
    /// </summary>
    public void createSelectedTransforms()
    {
        keyboardInputs.Clear();
        AddKeyboardInputs(GameObject.Find("Canvas").transform);
    }

    /// <summary>
    /// Pre-order walk: a matching child is added before its own descendants, and siblings go in
    /// index order. For example, KeyboardInputA containing KeyboardInputB gives A, then B. A match
    /// without a KeyboardInputField adds null, which EndInput skips.
    /// </summary>
    private void AddKeyboardInputs(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name.StartsWith("KeyboardInput"))
            {
                keyboardInputs.Add(child.GetComponent<KeyboardInputField>());
            }
            AddKeyboardInputs(child);
        }
    }

    /// <summary>
    /// 开始编辑输入框；isNavigation：由确定键跳转而来
    /// </summary>
    public void SetCurrentInput(KeyboardInputField field, bool isNavigation)
    {
        if (currentInput != null)
        {
            currentInput.HideCaret();
        }
        currentInput = field;
        // The buffer restarts from the field's current text, so editing continues from what is
        // shown rather than from the previous field.
        buffer.SetTextFromString(field.Text);
        field.StartCaretBlink();
        field.onFocusDone.Invoke();
        ShowKeyboard();
    }

    private void ShowKeyboard()
    {
        // Listeners are added only on the first show. Adding them on every show would stack
        // duplicate handlers, and each press would be applied several times.
        if (keyboard == null)
        {
            keyboard = GameObject.Find("Canvas").transform.Find("Keyboard").gameObject;
            for (char c = '0'; c <= '9'; c++)
            {
                AddKey("Key" + c, c.ToString(), c);
            }
            AddKey("KeyDot", ".", '.');
            AddKey("KeyFrac", "/", '/');
            AddKey("KeyE", "E", 'E');
            // Back sends 's' to the buffer through AppendChar. The sign key sends '-', which
            // PressKey handles itself by flipping isPositive.
            AddKey("KeyBack", "←", 's');
            AddKey("KeySign", "±", '-');
            AddKey("KeyOK", "确定", '\n');
        }
        keyboard.SetActive(true);
    }

    private void AddKey(string name, string label, char key)
    {
        Transform keyTransform = keyboard.transform.Find(name);
        keyTransform.GetComponent<Text>().text = label;
        // The lambda captures this call's key parameter, so each button sends its own character.
        keyTransform.GetComponent<Button>().onClick.AddListener(() => PressKey(key));
    }

    private void PressKey(char key)
    {
        if (key == '\n')
        {
            EndInput();
            return;
        }
        //正数输入框不接受负号，整数输入框不接受小数点、分数线和科学计数法
        if (key == '-' ? currentInput.isContentTypePositive : currentInput.isContentTypeInteger && (key == '.' || key == '/' || key == 'E'))
        {
            // A rejected key leaves both the buffer and the field text unchanged and fires no
            // event.
            return;
        }
        if (key == '-')
        {
            buffer.isPositive = !buffer.isPositive;
        }
        // The sign key only toggles a prefix on buffer.text: with text "12", one press gives "-12"
        // and a second gives "12" again. Every other key takes the full new text returned by
        // AppendChar.
        string text = key == '-' ? (buffer.isPositive ? "" : "-") + buffer.text : buffer.AppendChar(key);
        currentInput.Text = text;
        currentInput.onValueChanged.Invoke(text);
    }

    /// <summary>
    /// 确定：不完整的数（如 3/、1E）不接受；否则结束编辑，跳到下一个输入框或收起键盘
    /// </summary>
    private void EndInput()
    {
        double number;
        // When parsing fails, the caret, the keypad and currentInput are all left as they are.
        if (!buffer.TryGetNumber(out number))
        {
            return;
        }
        KeyboardInputField field = currentInput;
        field.HideCaret();
        field.onEndEdit.Invoke(field.Text);
        // IndexOf gives -1 for a field not in the list, so next is 0 and the next > 0 test stops
        // navigation. The last field gives next == Count, which also stops it.
        int next = keyboardInputs.IndexOf(field) + 1;
        if (KeyboardInputField.isAutoNavigate && next > 0 && next < keyboardInputs.Count && keyboardInputs[next] != null && keyboardInputs[next].gameObject.activeInHierarchy)
        {
            SetCurrentInput(keyboardInputs[next], true);
            return;
        }
        keyboard.SetActive(false);
    }
}
