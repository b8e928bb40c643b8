/*
 * Holds a number being typed on a keypad as unsigned text plus flags, and evaluates it to a
 * double. Text enters in two ways. AppendChar and AppendCharacter take one key at a time and
 * accept a character only when the flags allow it. SetTextFromString and LoadText take a whole
 * string, move a leading '-' into isPositive and rescan the flags. TryGetNumber and TryGetValue
 * use the flags to choose between the plain, fraction and exponent forms. TrySetText and
 * TrySetInput check a whole string against the content type of
 * KeyboardManager.keyboardManager.currentInput before loading it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NumericInputBuffer {
    /// <summary>
    /// Holds the text without its leading '-' when loaded through SetTextFromString or LoadText;
    /// the sign is kept in isPositive.
    /// </summary>
    private string content;

    /// <summary>
    /// The flags mirror the text: isFraction for a '/', hasDecimalPoint for a first '.',
    /// hasDoubleDecimal for a second '.', and hasExponent for an 'E'. Both key input and parsing
    /// rely on them, so they must stay in step with text.
    /// </summary>
    public bool isFraction;
    public bool hasDecimalPoint;
    public bool hasDoubleDecimal;
    public bool hasExponent;
    public bool isPositive;

    public static bool TryParseNumber(string str, out double res) {
        // This value stays in res when the call throws, e.g. from s[0] on a null string, and the
        // method returns false.
        res = 1e-8;
        try {
            NumericInputBuffer buffer = new NumericInputBuffer();
            buffer.SetTextFromString(str);
            return buffer.TryGetNumber(out res);
        } catch (Exception er) {
            return false;
        }
    }

    public bool TrySetText(string s) {
        if (s == "") {
            // Empty input always succeeds and returns the buffer to its constructor state.
            text = "";
            isFraction = false;
            hasDecimalPoint = false;
            hasDoubleDecimal = false;
            hasExponent = false;
            isPositive = true;
            return true;
        }

        int intTempValue;
        // The checks run in order. An integer-typed field accepts text that int.TryParse reads,
        // and a decimal-typed field accepts text that double.TryParse reads. A negative value is
        // refused when the field is also positive-only. Anything else, such as 3/4, returns false
        // and leaves the buffer unchanged.
        if (KeyboardManager.keyboardManager.currentInput.isContentTypeInteger && int.TryParse(s, out intTempValue)) {
            if (KeyboardManager.keyboardManager.currentInput.isContentTypePositive && intTempValue < 0) {
                return false;
            }
            SetTextFromString(s);
            return true;
        }

        double doubleTempValue;
        if (KeyboardManager.keyboardManager.currentInput.isContentTypeDecimal && double.TryParse(s, out doubleTempValue)) {
            if (KeyboardManager.keyboardManager.currentInput.isContentTypePositive && doubleTempValue < 0) {
                return false;
            }
            SetTextFromString(s);
            return true;
        }

        return false;
    }

    public string text {
        get {
            return content;
        }
        set { content = value; }
    }

    /// <summary>
    /// Same as TryParseNumber, using LoadText and TryGetValue.
    /// </summary>
    public static bool TryParseValue(string str, out double res) {
        res = 1e-8;
        try {
            NumericInputBuffer buffer = new NumericInputBuffer();
            buffer.LoadText(str);
            return buffer.TryGetValue(out res);
        } catch (Exception er) {
            return false;
        }
    }

    public void SetTextFromString(string s) {
        isFraction = false;
        hasDecimalPoint = false;
        hasDoubleDecimal = false;
        hasExponent = false;
        isPositive = true;
        text = s;
        if (s == "")
            return;
        // Only one leading '-' is stripped. For example, -1.5/2.5 gives isPositive false, text
        // 1.5/2.5, and sets isFraction, hasDecimalPoint and hasDoubleDecimal. Only an uppercase E
        // sets hasExponent.
        if (s[0] == '-') {
            isPositive = false;
            text = s.Remove(0, 1);
        }
        foreach (char ch in text) {
            if (ch == '/')
                isFraction = true;
            if (ch == '.') {
                if (hasDecimalPoint)
                    hasDoubleDecimal = true;
                hasDecimalPoint = true;
            }
            if (ch == 'E')
                hasExponent = true;
        }
    }

    public bool TryGetNumber(out double res) {
        res = 0;
        // Empty text, or text equal to the StringDecryptor constant, counts as a valid zero.
        if (text == "" || text == StringDecryptor.ResolveText293("eQ=="))
            return true;
        bool right = true;
        res = 0;
        try {
            // a/bEn is read as a/b times 10^n, so 1/4E2 gives 25. With the slash after the E,
            // xEa/b is x times 10^a divided by b, so 3E2/4 gives 75.
            if (hasExponent) { // x.xxE+nn
                string[] data;
                data = text.Split('E');
                if (isFraction) {  // x.xxE+a/b
                    string[] ab;
                    ab = data[0].Split('/');
                    if (ab.Length == 2) {  // 普通分数
                        res = double.Parse(ab[0]) / double.Parse(ab[1]) * Math.Pow(10, double.Parse(data[1]));
                    } else {
                        string[] cd;
                        cd = data[1].Split('/');   // 科学分数
                        res = double.Parse(data[0]) * Math.Pow(10, double.Parse(cd[0])) / double.Parse(cd[1]);
                    }
                } else { // x.xxE+nn
                    res = double.Parse(data[0]) * Math.Pow(10, double.Parse(data[1]));
                }
            } else if (isFraction) { // a/bcd/e
                string[] data;
                data = text.Split('/');
                res = double.Parse(data[0]) / double.Parse(data[1]);
            } else {
                res = double.Parse(text);
            }
        } catch (Exception er) {
            right = false;
            res = 1e-8;
        }
        if (!isPositive)
            res *= -1;

        return right;
    }

    /// <summary>
    /// Same checks as TrySetText.
    /// </summary>
    public bool TrySetInput(string s) {
        if (s == "") {
            text = "";
            isFraction = false;
            hasDecimalPoint = false;
            hasDoubleDecimal = false;
            hasExponent = false;
            isPositive = true;
            return true;
        }

        int intTempValue;
        if (KeyboardManager.keyboardManager.currentInput.isContentTypeInteger && int.TryParse(s, out intTempValue)) {
            if (KeyboardManager.keyboardManager.currentInput.isContentTypePositive && intTempValue < 0) {
                return false;
            }
            SetTextFromString(s);
            return true;
        }

        double doubleTempValue;
        if (KeyboardManager.keyboardManager.currentInput.isContentTypeDecimal && double.TryParse(s, out doubleTempValue)) {
            if (KeyboardManager.keyboardManager.currentInput.isContentTypePositive && doubleTempValue < 0) {
                return false;
            }
            SetTextFromString(s);
            return true;
        }

        return false;
    }

    public string AppendChar(char a) {
        // The cases are the character codes of 's', '/', '.' and 'E', matching AppendCharacter.
        // Each special character is accepted at most once, except that a second '.' is taken once
        // a '/' is present, as in 1.5/2.5. A first '.' is refused after an 'E', and other
        // non-digits are ignored.
        switch ((int)a) {
            case 115: //删除
                RemoveLastChar();
                break;
            case 47: // 分数线
                if (!isFraction) {
                    text += a;
                    isFraction = true;
                }
                break;
            case 46: // 小数点
                if (!hasDecimalPoint) {
                    if (!hasExponent) {
                        text += a;
                        hasDecimalPoint = true;
                    }
                } else {
                    if (isFraction && !hasDoubleDecimal) {
                        text += a;
                        hasDoubleDecimal = true;
                    }
                }
                break;
            case 69: // 科学计数法
                if (!hasExponent) {
                    text += a;
                    hasExponent = true;
                }
                break;
            default: // 输入数字
                if (a >= '0' && a <= '9') {
                    text += a;
                }
                break;
        }
        // Returns the display string: text, prefixed with the StringDecryptor constant when
        // isPositive is false. Keys never change the sign.
        return isPositive ? text : StringDecryptor.ResolveText313("HQ==") + text;
    }

    public string GetTextValue() {
        return content;
    }

    /// <summary>
    /// Sets content directly without rescanning the flags. SetTextFromString or LoadText keep the
    /// flags consistent.
    /// </summary>
    public void SetTextValue(string value) {
        content = value;
    }

    private void RemoveLastChar() {
        if (text != "") {
            // Clears the flag of the removed character. For '.', the second dot is the one removed
            // first, so 1.5/2. loses only hasDoubleDecimal and keeps hasDecimalPoint.
            switch (text[text.Length - 1]) {
                case '/':
                    isFraction = false;
                    break;
                case '.':
                    if (!hasDoubleDecimal) {
                        hasDecimalPoint = false;
                    }
                    hasDoubleDecimal = false;
                    break;
                case 'E':
                    hasExponent = false;
                    break;
                default:
                    break;
            }
            text = text.Remove(text.Length - 1, 1);
        }
    }

    /// <summary>
    /// Same steps as SetTextFromString.
    /// </summary>
    public void LoadText(string s) {
        isFraction = false;
        hasDecimalPoint = false;
        hasDoubleDecimal = false;
        hasExponent = false;
        isPositive = true;
        text = s;
        if (s == "")
            return;
        if (s[0] == '-') {
            isPositive = false;
            text = s.Remove(0, 1);
        }
        foreach (char ch in text) {
            if (ch == '/')
                isFraction = true;
            if (ch == '.') {
                if (hasDecimalPoint)
                    hasDoubleDecimal = true;
                hasDecimalPoint = true;
            }
            if (ch == 'E')
                hasExponent = true;
        }
    }

    /// <summary>
    /// Same steps as TryGetNumber.
    /// </summary>
    public bool TryGetValue(out double a) {
        a = 0;
        if (text == "" || text == StringDecryptor.ResolveText293("eQ=="))
            return true;
        bool right = true;
        a = 0;
        try {
            if (hasExponent) { // x.xxE+nn
                string[] str;
                str = text.Split('E');
                if (isFraction) {  // x.xxE+a/b
                    string[] ab;
                    ab = str[0].Split('/');
                    if (ab.Length == 2) {  // 普通分数
                        a = double.Parse(ab[0]) / double.Parse(ab[1]) * Math.Pow(10, double.Parse(str[1]));
                    } else {
                        string[] cd;
                        cd = str[1].Split('/');   // 科学分数
                        a = double.Parse(str[0]) * Math.Pow(10, double.Parse(cd[0])) / double.Parse(cd[1]);
                    }
                } else { // x.xxE+nn
                    a = double.Parse(str[0]) * Math.Pow(10, double.Parse(str[1]));
                }
            } else if (isFraction) { // a/bcd/e
                string[] str;
                str = text.Split('/');
                a = double.Parse(str[0]) / double.Parse(str[1]);
            } else {
                a = double.Parse(text);
            }
        } catch (Exception er) {
            right = false;
            a = 1e-8;
        }
        if (!isPositive)
            a *= -1;

        return right;
    }

    /// <summary>
    /// Same acceptance rules as AppendChar, written as an if-chain.
    /// </summary>
    public string AppendCharacter(char ch) {
        if (ch >= '0' && ch <= '9') { // 输入数字
            text += ch;
        } else if (ch == 's') { // 删除
            RemoveLastChar();
        } else if (ch == '.') { // 小数点
            if (!hasDecimalPoint) {
                if (!hasExponent) {
                    text += ch;
                    hasDecimalPoint = true;
                }
            } else if (isFraction && !hasDoubleDecimal) {
                text += ch;
                hasDoubleDecimal = true;
            }
        } else if (ch == '/') { // 分数线
            if (!isFraction) {
                text += ch;
                isFraction = true;
            }
        } else if (ch == 'E') { // 科学计数法
            if (!hasExponent) {
                text += ch;
                hasExponent = true;
            }
        }
        return isPositive ? text : StringDecryptor.ResolveText313("HQ==") + text;
    }

    public NumericInputBuffer() {
        // Starts as an empty, positive buffer, which TryGetNumber reads as 0.
        text = "";
        isFraction = false;
        hasDecimalPoint = false;
        hasDoubleDecimal = false;
        hasExponent = false;
        isPositive = true;
    }
}
