/*
 * Provides helpers shared by the scene's UI. The button-view classes fill a prefab's Text children
 * from XML attributes and, on click, store the node in GameManagerHelper and load another scene.
 * The prefix that decides whether loading happens is a static field read at click time.
 * WindowLoader instantiates one modal window into the scene root, switches on the overlay and runs
 * that window's own init method. It keeps the window in a static field until HideWindow. The
 * remaining extensions build rich-text tags and fixed-width strings, and convert colours to and
 * from hex.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;
using Algorithm;
using UnityEngine.Events;
using System.Text;
using UnityEngine.Networking;
using System;
using System.Collections.Generic;
using TMPro;
using System.Linq;


namespace InterfaceClass
{
    /// <summary>
    /// One list button bound to one XML node; the node and its index are captured by the click
    /// handler, so they must stay valid for the button's lifetime.
    /// </summary>
    public class NodeButtonView
    {
        public Button ActionButton;
        public Text[] LabelTexts;

        /// <summary>
        /// Shared by all instances and read when a button is clicked, not when it is built, so
        /// changing it later affects buttons already created.
        /// </summary>
        public static string ScriptPrefix;

        /// <summary>
        /// <para>增加宏命令按钮</para>
        /// </summary>
        /// <param name="shell">宏命令按钮预制实例</param>
        /// <param name="element">XML宏命令节点</param>
        /// <param name="nodeIndex">宏命令节点索引</param>
        public NodeButtonView(GameObject shell, XmlNode element, int nodeIndex, string[] textLabels)
        {
            this.ActionButton = shell.GetComponent<Button>();
            this.LabelTexts = new Text[6];
            // The prefab must have children Text1 to Text6, and textLabels must hold at least six
            // entries; an empty entry keeps that Text's prefab content.
            for (int j = 1; j <= 6; j++)
            {
                this.LabelTexts[j - 1] = shell.transform.Find("Text" + j).GetComponent<Text>();
                // A non-empty entry must name an attribute present on the node, otherwise reading
                // Value throws.
                if (textLabels[j - 1].Length > 0)
                {
                    this.LabelTexts[j - 1].text = element.Attributes[textLabels[j - 1]].Value;
                }
            }
            this.ActionButton.onClick.AddListener(delegate
            {
                // Only an empty prefix shows the toast; a null prefix also passes this test and
                // loads the scene with nothing appended to the script name.
                if (ScriptPrefix != "")

                {
                    GameManagerHelper.ScriptName = "GameScene" + ScriptPrefix;
                    GameManagerHelper.node = element;
                    GameManagerHelper.NodeIndex = nodeIndex;
                    SceneManager.LoadScene(StringDecryptor.DecryptWithKey90("ZGFtZVNjZW5l"));
                }
                else
                    new ToastMessage("XmlNodesScene", false);
            });
        }
    }

    /// <summary>
    /// Like NodeButtonView, but the script name comes from the parent node's attribute, read at
    /// click time.
    /// </summary>
    public class NodeActionView 
    {
        public Button ActionButton;
        public Text[] LabelTexts;

        public static string ScriptPrefix;

        public NodeActionView(GameObject shell, XmlNode element)
        {
            this.ActionButton = shell.GetComponent<Button>();
            LabelTexts = new Text[3];
            for (int j = 1; j <= 3; j++)
            {
                this.LabelTexts[j - 1] = shell.transform.Find(StringDecryptor.DecryptWithKey31("IGFiZWw=") + j).GetComponent<Text>();
            }
            // The first label shows an attribute of the parent node, the second the node's first
            // attribute by position, so attribute order in the XML matters.
            LabelTexts[0].text = element.ParentNode.Attributes[StringDecryptor.DecryptWithKey31("IGFiZWw=")].Value;
            LabelTexts[1].text = element.Attributes[0].Value;
            // If the single attribute is absent, the three-part attributes are joined with a
            // separator instead; all three must then exist or the lookup throws.
            if (element.Attributes[StringDecryptor.DecryptWithKey31("AQ==")]!=null)
            {
                LabelTexts[2].text = element.Attributes[StringDecryptor.DecryptWithKey31("AQ==")].Value;
            }
            else
            {
                LabelTexts[2].text = element.Attributes[StringDecryptor.DecryptWithKey31("ATE=")].Value + StringDecryptor.DecryptWithKey31("Vw==") + element.Attributes[StringDecryptor.DecryptWithKey31("ATI=")].Value + StringDecryptor.DecryptWithKey31("Vw==") + element.Attributes[StringDecryptor.DecryptWithKey31("ATM=")].Value;
            }
                this.ActionButton.onClick.AddListener(delegate
                {
                    if (element.ParentNode.Attributes[StringDecryptor.DecryptWithKey276Alt2("VGNyaXB0")] != null)
                    {
                        GameManagerHelper.ScriptName = "XmlNodesScene" + element.ParentNode.Attributes[StringDecryptor.DecryptWithKey276Alt2("VGNyaXB0")].Value;
                        GameManagerHelper.node = element;
                        SceneManager.LoadScene(StringDecryptor.DecryptWithKey276Alt2("QGFtZVNjZW5l"));
                    }
                    else
                        new ToastMessage("XmlNodesScene", false);
                });
        }
    }


    /// <summary>
    /// 实现PW方法的静态类
    /// </summary>
    public static class ValueFormatter
    {
     
        /// <summary>
        /// 箭头按钮按下事件方法
        /// </summary>
        /// <param name="inputfield">输入控件</param>
        public static void ScaleValue(UiItem inputfield,LengthUnit sizeUnit)
        {
            // Non-numeric text is left untouched; a number is converted to the given unit and
            // written back, so the field's text changes in place.
            double value = 0;
            if (double.TryParse(inputfield.value, out value))
            {
                value = SectionUnitConverter.ConvertToSizeUnit(value, sizeUnit);
                inputfield.value = MathHelpers.FormatDecimalPlaces(value, true);
            }
        }
    }

    /// <summary>
    /// 模式窗口控制器
    /// </summary>
    public static class WindowLoader
    {
        /// <summary>
        /// 场景内窗体实体
        /// </summary>
        public static GameObject CurrentWindow;

        /// <summary>
        /// <para>在场景中显示模态窗体</para>
        /// </summary>
        /// <param name="WindowName">窗体名称</param>
        public static void OpenWindowByName(string WindowName)
        {
            // The resource path is "window" + WindowName + a suffix; assigning CurrentWindow
            // replaces any previously opened window reference without destroying it.
            CurrentWindow = UnityEngine.Object.Instantiate(Resources.Load("window"+WindowName+StringDecryptor.DecryptWithKey114Alt("fGluZG93")) as GameObject);
            Transform Cavans=GameObject.Find(StringDecryptor.DecryptWithKey114Alt("aGFudmFz")).transform;
            CurrentWindow.transform.SetParent(Cavans, false);
            Cavans.Find(StringDecryptor.DecryptWithKey114Alt("aG92ZXI=")).gameObject.SetActive(true);
            // Names without a matching branch still get instantiated and shown, but no controller
            // init method runs.
            if (WindowName == StringDecryptor.DecryptWithKey114Alt("Z29naW4="))
            {
                CurrentWindow.GetComponent<LoginWindowCtrl>().InitializeWindow();
            }
            else if (WindowName == StringDecryptor.DecryptWithKey114Alt("amNjb3VudA=="))
            {
                CurrentWindow.GetComponent<AccountWindowCtrl>().OpenWindow();
            }
            else if (WindowName == "Activate")
            {
                CurrentWindow.GetComponent<ActivateWindowCtrl>().InitPanel();
            }
            else if (WindowName == "Update")
            {
                CurrentWindow.GetComponent<UpdateWindowCtrl>().Start();
            }
            else if (WindowName == "PrivacyPolicy")
            {
                CurrentWindow.GetComponent<PrivacyPolicyWindowCtrl>().OpenPolicyWindow();
            }
        }

        /// <summary>
        /// <para>关闭模态窗体</para>
        /// </summary>
        /// 把场景窗体置空
        public static void HideWindow()
        {
            // Reverses OpenWindowByName: hides the overlay, destroys the window and clears the
            // static so a later open starts fresh.
            GameObject.Find(StringDecryptor.DecryptWithKey74("9mFudmFz")).transform.Find(StringDecryptor.DecryptWithKey74("9m92ZXI=")).gameObject.SetActive(false);
            UnityEngine.Object.Destroy(CurrentWindow);
            CurrentWindow = null;
        }
    }

    /// <summary>
    /// 富文本及格式化扩展方法
    /// </summary>
    public static class MarkupHelpers
    {
        /// <summary>
        /// 生成超链接字符串
        /// </summary>
        /// <param name="label"></param>
        /// <param name="editPath"></param>
        /// <returns></returns>
        public static string WrapInAnchorTagExt(this string label, string editPath)
        {
            // The Wrap methods only concatenate strings: nothing is escaped, so text containing
            // tag characters changes the resulting markup.
            return "<a href=\"" + editPath + StringDecryptor.DecryptWithKey373Alt("Qz4=") + label + "</a>";
        }

        /// <summary>
        /// 生成宏命令项标签超链接
        /// </summary>
        /// <param name="label">带样式的标签</param>
        /// <param name="editPath">宏命令节点路径</param>
        /// <param name="scriptName">宏命令脚本名</param>
        /// <returns>宏命令项标签超链接</returns>
        public static string WrapInLink(this string label, string editPath, string scriptName)
        {
            return "<sup><size=60%>" + scriptName + StringDecryptor.DecryptWithKey33("HjxsaW5rPSI=") + editPath + StringDecryptor.DecryptWithKey33("Aj4=") + label + "</a>";
        }

        public static string WrapInBoldTag(this string itemContent)
        {
            return StringDecryptor.DecryptWithKey437("rmI+") + itemContent + StringDecryptor.DecryptWithKey437("ri9iPg==");
        }

        public static string WrapInStyleTagBExt(this string itemContent)
        {
            return StringDecryptor.DecryptWithKey86("9Wk+") + itemContent + "</s>";
        }

        /// <summary>
        /// 富文本上标标签
        /// </summary>
        /// <param name="itemContent">上标内容</param>
        /// <returns>上标富文本</returns>
        public static string WrapInSupTagExt(this string itemContent)
        {
            return "<sup>" + itemContent + StringDecryptor.DecryptWithKey276Alt3("Oy9zdXA+");
        }

        public static string WrapInSubTagExt(this string itemContent)
        {
            return StringDecryptor.DecryptWithKey188("6XN1Yj4=") + itemContent + StringDecryptor.DecryptWithKey188("6S9zdWI+");
        }

        /// <summary>
        /// Zero-pads to ten digits, e.g. 42 gives "0000000042"; a negative number keeps its sign,
        /// giving "-0000000042".
        /// </summary>
        public static string FormatNumberExt(this int i)
        {
            return string.Format("{0:D10}", i);
        }

        /// <summary>
        /// Pads to at least three digits, e.g. 7 gives "007"; 1234 stays "1234".
        /// </summary>
        public static string FormatIntWidthSelf(this int i)
        {
            return string.Format("{0:D3}", i);
        }

        public static string WrapInSmallItalicSupTag(this string a)
        {
            return "<sup><size=60%><i>" + a + "</i></size></sup>";
        }

        public static string WrapInSizeTag(this string itemContent)
        {
            return "<size=60%>" + itemContent + StringDecryptor.DecryptWithKey132("Uy9zaXplPg==");
        }

        public static string FormatIntAlt(this int i)
        {
            return string.Format("{0:D10}", i);
        }

        /// <summary>
        /// 格式化日期字符串
        /// </summary>
        /// <param name="textString"></param>
        /// <returns></returns>
        public static string WrapInTagD(this string textString)
        {
            return "<sup><i><size=50%>" + textString + "</size></i></sup>";
        }

        public static string FormatIntAsText(this int i)
        {
            return string.Format("{0:D3}", i);
        }

        public static string WrapInRelativeSizeTag(this string textString)
        {
            return StringDecryptor.DecryptWithSizeKey("xXNpemU9MTIwJT4=") + textString + "</size>";
        }

        /// <summary>
        /// 富文本颜色标签
        /// </summary>
        /// <param name="itemContent">富文本变量内容</param>
        /// <param name="color">颜色</param>
        /// <returns>颜色富文本</returns>
        public static string WrapInColorTag(this string itemContent, Color color)
        {
            return "<color=" + ColorToRgbaHex(color) + StringDecryptor.DecryptWithColorKey("9A==") + itemContent + "</color>";
        }

        /// <summary>
        /// 由16进制字符串解析颜色
        /// </summary>
        /// <param name="hex">6位或8位16进制字符串</param>
        /// <returns>颜色</returns>
        public static Color ParseColorHexExt(this string hex)
        {
            // Expects bare RRGGBB or RRGGBBAA without a leading '#'; "FF8000" gives r 1, g about
            // 0.502, b 0, alpha 1, and "#FF8000" fails because "#F" is not hex.
            try
            {
                byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                float alpha = 0f;
                // Seven characters count as six, and anything after the eighth is ignored.
                if (hex.Length >= 8)
                {
                    alpha = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber) / 255f;
                }
                else
                {
                    alpha = 1f;
                }
                return new Color(r / 255f, g / 255f, b / 255f, alpha);
            }
            catch (Exception e)
            {
                // Any failure, including input shorter than six characters, is rethrown as a plain
                // Exception carrying the text and the original error.
                throw new Exception(string.Format("Invalid color string: {0}\n{1}", hex, e));
            }
        }

        /// <summary>
        /// Every cell must be non-null. Example: rows {"a","bb"} and {"ccc","d"} give widths 3 and
        /// 2, each cell padded to its column width, with the separator placed only between columns.
        /// </summary>
        public static string FormatTable(this string[,] lines, string space = "  ")
        {
            StringBuilder stringBuilder = new StringBuilder();
            int rowCount = lines.GetLength(0);
            int columnCount = lines.GetLength(1);
            int[] columnWidths = new int[columnCount];
            // First pass finds each column's widest cell so every row lines up in the second pass.
            for (int i = 0; i < columnCount; i++)
            {
                for (int j = 0; j < rowCount; j++)
                {
                    if (lines[j, i].Length > columnWidths[i])
                    {
                        columnWidths[i] = lines[j, i].Length;
                    }
                }
            }
            for (int k = 0; k < rowCount; k++)
            {
                for (int l = 0; l < columnCount; l++)
                {
                    // The last column gets no trailing separator, but it is still padded to its
                    // column width.
                    if (l == columnCount - 1)
                    {
                        stringBuilder.Append(PadRight(lines[k, l], columnWidths[l]));
                    }
                    else
                    {
                        stringBuilder.Append(PadRight(lines[k, l], columnWidths[l]) + space);
                    }
                }
                stringBuilder.AppendLine();
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Appends the decrypted padding unit once per missing character and does nothing when the
        /// string is already wide enough; FormatTable calls it as a static method because
        /// str.PadRight(n) binds to string's own instance method.
        /// </summary>
        public static string PadRight(this string Str, int totalWidth)
        {
            int num = totalWidth - Str.Length;
            string text = "";
            for (int i = 0; i < num; i++)
            {
                text += StringDecryptor.DecryptWithPaddingKey("OSA=");
            }
            return Str + text;
        }

        public static string WrapInUrlTag(this string a)
        {
            return StringDecryptor.DecryptWithUrlKey("JXR0cDovLw==") + a + StringDecryptor.DecryptWithUrlKey("Yg==");
        }

        public static string WrapInBlackColorTagExt(this string a)
        {
            return "<color=black>" + a + StringDecryptor.DecryptWithTagKey("TQ==");
        }

        /// <summary>
        /// 格式化XML节点属性值文本
        /// </summary>
        /// <param name="textString"></param>
        /// <returns></returns>
        public static string ReplaceCaretEscapeInPlace(this string textString)
        {
            // Only the first caret is handled; "m^2" becomes "m" followed by the superscripted
            // "2", and in "a^2b^3" the "^3" stays as is.
            int num = -1;
            int num2;
            for (num2 = 0; num2 < textString.Length; num2++)
            {
                if (textString[num2] == '^')
                {
                    num = num2;
                    break;
                }
            }
            // No caret, or a caret as the last character, returns the input unchanged, since there
            // is no following character to raise.
            if (num == -1 || num == textString.Length - 1)
            {
                return textString;
            }
            char c = textString[num + 1];
            return textString.Remove(num, 2).Insert(num, c.ToString().WrapInSupTagExt());
        }

        /// <summary>
        /// 获取色彩的16进制字符串
        /// </summary>
        /// <returns>8位16进制带透明度的字符串集</returns>
        public static string ColorToRgbaHex(this Color color)
        {
            // Channels are rounded, not clamped: (1, 0.5, 0, 1) gives 128 for green via
            // round-half-to-even and "#FF8000FF", while a channel above 1 produces more than two
            // hex digits.
            int red = Mathf.RoundToInt(color.r * 255f);
            int green = Mathf.RoundToInt(color.g * 255f);
            int blue = Mathf.RoundToInt(color.b * 255f);
            int alpha = Mathf.RoundToInt(color.a * 255f);
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", red, green, blue, alpha);
        }

        /// <summary>
        /// Check if char is a letter.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsLetterCharExt(this char c)
        {
            // Accepts ASCII letters only, so accented or other non-Latin letters return false,
            // unlike char.IsLetter.
            if (('A' <= c && c <= 'Z') || ('a' <= c && c <= 'z'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ASCII '0' to '9' only; other Unicode digits return false.
        /// </summary>
        public static bool IsDigitCharExt(this char c)
        {
            if (('0' <= c && c <= '9'))
            {
                return true;
            }
            return false;
        }
    }

}
