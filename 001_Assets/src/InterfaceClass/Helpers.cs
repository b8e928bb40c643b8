/*
 * Static helpers for a Unity UI: they split and check user-typed strings, compare a server version
 * string with Application.version, turn Resources assets into centre-pivoted sprites, map response
 * codes to messages and set InputField content types. Most literal pieces (separators, markup,
 * labels, messages) come from StringDecryptor calls made each time a method runs, so those outputs
 * depend on that class. The only shared state is LetterCharacters, which both split methods read.
 * ApplyPrefixTransform and ApplyPrefixTransformAlt build on WrapInTextMarkers and WrapInTextFrame.
 * Many methods come in pairs that take the same steps and give the same results.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public static class Helpers
    {
        /// <summary>
        /// Set once when the class is first initialised. Any character it contains goes into the
        /// second part of the split result, together with the digits.
        /// </summary>
        public static string LetterCharacters = StringDecryptor.DecryptWithKey385Alt("V8OXLmFiYw==");

        #region 相同效果二
        /// <summary>
        /// Sorts each character into one of two parts: parts[1] gets digits and characters found in
        /// LetterCharacters, and parts[0] gets everything else, in the original order. An element
        /// that receives no characters stays null rather than "", so for "12" the result is [null,
        /// "12"] and for an empty string both are null. A null str throws.
        /// </summary>
        public static string[] SplitDigitsAndLetters(string str)
        {
            string[] parts = new string[2];
            for (int i = 0; i < str.Length; i++)
            {
                int digit = 0;
                // TryParse on a one-character string succeeds only for a single decimal digit, so
                // signs and separators fall through to the other checks.
                if (int.TryParse(str[i].ToString(), out digit))
                {
                    parts[1] += digit.ToString();
                }
                else if (LetterCharacters.Contains(str[i]))
                {
                    parts[1] += str[i].ToString();
                }
                else
                {
                    parts[0] += str[i].ToString();
                }
            }
            return parts;
        }

        /// <summary>
        /// Takes the same steps as SplitDigitsAndLetters: digits and LetterCharacters go to
        /// parts[1], all other characters go to parts[0], and a part that gets nothing stays null.
        /// </summary>
        public static string[] SplitDigitsAndLettersAlt(string str)
        {
            string[] parts = new string[2];
            for (int i = 0; i < str.Length; i++)
            {
                int digit = 0;
                if (int.TryParse(str[i].ToString(), out digit))
                {
                    parts[1] += digit.ToString();
                }
                else if (LetterCharacters.Contains(str[i]))
                {
                    parts[1] += str[i].ToString();
                }
                else
                {
                    parts[0] += str[i].ToString();
                }
            }
            return parts;
        }
        #endregion

        /// <summary>
        /// Loads a binary TextAsset from Resources and decodes its bytes as PNG/JPG into a
        /// full-size sprite with its pivot at the centre. The asset must exist and be a TextAsset,
        /// or data is null and data.bytes throws. kind must be one of the four listed cases, or
        /// texture stays null and LoadImage throws.
        /// </summary>
        public static Sprite LoadSizedTextureSprite(string path, GameResources kind)
        {
            TextAsset data = Resources.Load(path) as TextAsset;
            Texture2D texture = null;
            switch (kind)
            {
                case GameResources.GameImage1:
                    {
                        texture = new Texture2D(1060, 869);
                        break;
                    }
                case GameResources.GameImage2:
                    {
                        texture = new Texture2D(1060, 1304);
                        break;
                    }
                case GameResources.GameImage3:
                    {
                        texture = new Texture2D(1060, 1736);
                        break;
                    }

                case GameResources.HelpImage:
                    {
                        texture = new Texture2D(635, 700);
                        break;
                    }
            }
            // Texture2D.LoadImage resizes the texture to the decoded image. Width and height are
            // read after this call, so the sprite rectangle matches the decoded picture.
            texture.LoadImage(data.bytes);
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        /// <summary>
        /// Takes the same steps as LoadSizedTextureSprite, with the same preconditions on the asset
        /// type and on kind. The block comment lists the starting texture size chosen for each
        /// case.
        /// </summary>
        public static Sprite LoadSizedSpriteFromPath(string paths, GameResources kind)
        {
            /*
                Imge1
                1060
                869
                Imge2
                1060
                1304
                Imge3
                1060
                1736
            宠物帮助
              635
              700
             */

            TextAsset data = Resources.Load(paths) as TextAsset;
            Texture2D texture = null;
            switch (kind)
            {
                case GameResources.GameImage1:
                    {
                        texture = new Texture2D(1060, 869);
                        break;
                    }
                case GameResources.GameImage2:
                    {
                        texture = new Texture2D(1060, 1304);
                        break;
                    }
                case GameResources.GameImage3:
                    {
                        texture = new Texture2D(1060, 1736);
                        break;
                    }

                case GameResources.HelpImage:
                    {
                        texture = new Texture2D(635, 700);
                        break;
                    }
            }
            texture.LoadImage(data.bytes);
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        #region 判断进来的字符串是否符合要求
        /// <summary>
        /// Returns true for any string longer than 4 characters and false for 3 or fewer. A string
        /// of exactly 4 characters passes only if it contains the middle dot '·'. For example,
        /// "abcde" gives true, "abcd" gives false and "张·三丰" gives true. A null str throws.
        /// </summary>
        public static bool IsLongMiddleDotText(string str)
        {
            int length = str.Length;
            if (length > 4)
            {
                return true;
            }
            if (length <= 3)
            {
                return false;
            }
            for (int i = 0; i < length; i++)
            {
                if (str[i] == '·')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the same results as IsLongMiddleDotText: longer than 4 is true, 3 or fewer is
        /// false, and exactly 4 is true only with a '·'.
        /// </summary>
        public static bool IsLongMiddleDotString(string str)
        {
            int length = str.Length;
            if (length > 4)
            {
                return true;
            }
            if (length <= 3)
            {
                return false;
            }
            for (int i = 0; i < length; i++)
            {
                if (str[i] == '·')
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 将一些分隔符链接起来
        /// <summary>
        /// Joins the items in order and puts the StringDecryptor separator between neighbours only,
        /// so ["a","b","c"] gives a, sep, b, sep, c, and a single item comes back unchanged. An
        /// empty list returns "" and a null list throws. The capacity of 100 only presizes the
        /// builder and does not limit the length.
        /// </summary>
        public static string JoinWithSeparator(List<string> tmps)
        {
            if (tmps.Count == 0)
            {
                return "";
            }
            StringBuilder tmpBuilder = new StringBuilder(100);
            tmpBuilder.Append(tmps[0]);
            for (int i = 1; i < tmps.Count; i++)
            {
                // The separator is decoded again on every pass of the loop, not once before it.
                tmpBuilder.Append(StringDecryptor.DecryptWithKey151Alt3("LQ=="));
                tmpBuilder.Append(tmps[i]);
            }
            return tmpBuilder.ToString();
        }

        /// <summary>
        /// Takes the same steps as JoinWithSeparator: "" for an empty list, otherwise the items
        /// joined with the decoded separator.
        /// </summary>
        public static string JoinListWithSeparator(List<string> tmps)
        {
            if (tmps.Count == 0)
            {
                return "";
            }
            StringBuilder tmpBuilder = new StringBuilder(100);
            tmpBuilder.Append(tmps[0]);
            for (int i = 1; i < tmps.Count; i++)
            {
                tmpBuilder.Append(StringDecryptor.DecryptWithKey151Alt3("LQ=="));
                tmpBuilder.Append(tmps[i]);
            }
            return tmpBuilder.ToString();
        }
        #endregion

        #region 用于拼接数据
        /// <summary>
        /// Puts the StringDecryptor.DecryptWithKey122Alt result both before and after s1.
        /// ApplyPrefixTransform uses this for strings that start with R or r.
        /// </summary>
        public static string WrapInTextMarkers(string s1)
        {
            return StringDecryptor.DecryptWithKey122Alt("") + s1 + StringDecryptor.DecryptWithKey122Alt("");
        }

        /// <summary>
        /// Builds the same wrapped string as WrapInTextMarkers.
        /// </summary>
        public static string WrapInTextMarkersAlt(string s1)
        {
            return StringDecryptor.DecryptWithKey122Alt("") + s1 + StringDecryptor.DecryptWithKey122Alt("");
        }

        /// <summary>
        /// Puts the StringDecryptor.DecryptWithKey210Alt result both before and after str.
        /// ApplyPrefixTransform uses this for strings that start with B or b.
        /// </summary>
        public static string WrapInTextFrame(string str)
        {
            return StringDecryptor.DecryptWithKey210Alt("") + str + StringDecryptor.DecryptWithKey210Alt("");
        }

        /// <summary>
        /// Builds the same wrapped string as WrapInTextFrame.
        /// </summary>
        public static string WrapInTextFrameAlt(string str)
        {
            return StringDecryptor.DecryptWithKey210Alt("") + str + StringDecryptor.DecryptWithKey210Alt("");
        }
        #endregion

        #region 判断版本是否需要更新
        /// <summary>
        /// Returns true only when v is strictly newer than Application.version, comparing the
        /// major, then minor, then patch numbers split on '.'. For example, app 1.2.3 and v 1.3.0
        /// gives true, and equal versions give false. A non-numeric part at any compared level
        /// gives false.
        /// </summary>
        public static bool IsVersionNewer(string v)
        {
            string[] myVer = Application.version.Split('.');
            string[] newVer = v.Split('.');
            int tmp1;
            int tmp2;
            if (int.TryParse(myVer[0], out tmp1) && int.TryParse(newVer[0], out tmp2))
            {
                if (tmp2 > tmp1)
                {
                    return true;
                }
                else if (tmp2 == tmp1)
                {
                    // This level is reached only when the majors are equal, and both strings then
                    // need at least two parts or indexing throws IndexOutOfRangeException.
                    if (int.TryParse(myVer[1], out tmp1) && int.TryParse(newVer[1], out tmp2))
                    {
                        if (tmp2 > tmp1)
                        {
                            return true;
                        }
                        else if (tmp2 == tmp1)
                        {
                            // The patch number counts only when both strings have a third part, so
                            // app 1.2 and v 1.2.1 gives false.
                            if (myVer.Length > 2 && newVer.Length > 2 && int.TryParse(myVer[2], out tmp1) && int.TryParse(newVer[2], out tmp2))
                            {
                                if (tmp2 > tmp1)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the same results as IsVersionNewer with early returns instead of nesting: major
        /// first, then minor and patch only on equality. Both strings still need a second part once
        /// the majors match.
        /// </summary>
        public static bool IsVersionNewerThanApp(string v)
        {
            string[] appParts = Application.version.Split('.');
            string[] serverParts = v.Split('.');
            int current;
            int latest;
            if (int.TryParse(appParts[0], out current) && int.TryParse(serverParts[0], out latest))
            {
                if (latest > current)
                {
                    return true;
                }
                if (latest == current && int.TryParse(appParts[1], out current) && int.TryParse(serverParts[1], out latest))
                {
                    if (latest > current)
                    {
                        return true;
                    }
                    if (latest == current && appParts.Length > 2 && serverParts.Length > 2 && int.TryParse(appParts[2], out current) && int.TryParse(serverParts[2], out latest) && latest > current)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region 设置字符串大小
        /// <summary>
        /// Joins a decoded prefix, fontSize, a decoded middle piece, str and a decoded suffix.
        /// fontSize is turned into text with the current culture, so 30 gives "30" but 12.5 may
        /// give "12,5" in a comma-decimal culture.
        /// </summary>
        public static string WrapInFontSizeTag(string str, float fontSize = 30)
        {
            return StringDecryptor.DecryptWithKey195Alt("FXNpemU9") + fontSize + StringDecryptor.DecryptWithKey195Alt("FyA=") + str + StringDecryptor.DecryptWithKey195Alt("");
        }

        /// <summary>
        /// Builds the same string as WrapInFontSizeTag from the same decoded pieces.
        /// </summary>
        public static string WrapInFontSizeTagAlt(string str, float fontSize = 30)
        {
            return StringDecryptor.DecryptWithKey195Alt("FXNpemU9") + fontSize + StringDecryptor.DecryptWithKey195Alt("FyA=") + str + StringDecryptor.DecryptWithKey195Alt("");
        }
        #endregion

        #region 字符串替换
        /// <summary>
        /// Replaces every occurrence of one decoded string with another. If there is no occurrence,
        /// the same str instance is returned without calling Replace. A null str throws.
        /// </summary>
        public static string ReplaceDelimiterText(string str)
        {
            if (str.Contains(StringDecryptor.DecryptWithKey55("8w==")))
            {
                return str.Replace(StringDecryptor.DecryptWithKey55("8w=="), StringDecryptor.DecryptWithKey55("EaA="));
            }
            return str;
        }

        /// <summary>
        /// Same replacement and same no-match return as ReplaceDelimiterText.
        /// </summary>
        public static string ReplaceDelimiterTextAlt(string str)
        {
            if (str.Contains(StringDecryptor.DecryptWithKey55("8w==")))
            {
                return str.Replace(StringDecryptor.DecryptWithKey55("8w=="), StringDecryptor.DecryptWithKey55("EaA="));
            }
            return str;
        }
        #endregion

        /// <summary>
        /// Returns the parsed value, or 0 when parsing fails, using the current culture. isValid is
        /// set to false on a failed parse and is never set back to true, so a flag that starts true
        /// stays true only while every call in a sequence succeeds. For example, "3.5" returns 3.5
        /// and leaves the flag as it was, while "abc" returns 0 and clears it.
        /// </summary>
        public static double TryParseDoubleFlag(string str, ref bool isValid)
        {
            double value = 0d;
            if (double.TryParse(str, out value))
            {
                if (isValid)
                {
                    isValid = true;
                }
            }
            else
            {
                isValid = false;
            }
            return value;
        }

        /// <summary>
        /// Same result and same one-way clearing of isValid as TryParseDoubleFlag, with the
        /// branches in the opposite order.
        /// </summary>
        public static double TryParseDoubleFlagAlt(string str, ref bool isValid)
        {
            double result = 0d;
            if (!double.TryParse(str, out result))
            {
                isValid = false;
            }
            else if (isValid)
            {
                isValid = true;
            }
            return result;
        }

        #region 封装UI对话框的文本
        /// <summary>
        /// item must really be a KeyboardFieldItem; otherwise the as cast gives null and the first
        /// assignment throws NullReferenceException. Leaving out unitText clears label2 to "".
        /// </summary>
        public static void SetFieldLabels(UiItem item, string nameText, string titleText, string unitText = "")
        {
            KeyboardFieldItem fieldItem = item as KeyboardFieldItem;
            fieldItem.label1.text = nameText;
            fieldItem.titleLb.text = titleText;
            fieldItem.label2.text = unitText;
        }

        /// <summary>
        /// Sets the same three labels as SetFieldLabels and has the same KeyboardFieldItem
        /// precondition.
        /// </summary>
        public static void SetFieldLabelsAlt(UiItem item, string nameText, string titleText, string unitText = "")
        {
            KeyboardFieldItem fieldItem = item as KeyboardFieldItem;
            fieldItem.label1.text = nameText;
            fieldItem.titleLb.text = titleText;
            fieldItem.label2.text = unitText;
        }
        #endregion

        #region 日期格式输出
        /// <summary>
        /// st is the decimal text of a Windows file time (100-nanosecond ticks since 1601 UTC).
        /// FromFileTime turns it into local time. The output puts decoded separators between year,
        /// month, day, hour and minute, with no zero padding, so minute 5 appears as "5".
        /// Non-numeric text throws FormatException and a negative value throws
        /// ArgumentOutOfRangeException. Seconds are dropped.
        /// </summary>
        public static string FormatFileTimeStamp(string st)
        {
            DateTime datetime = System.DateTime.FromFileTime(long.Parse(st));
            return datetime.Year + StringDecryptor.DecryptWithKey220("EQ==") + datetime.Month + StringDecryptor.DecryptWithKey220("EQ==") + datetime.Day + StringDecryptor.DecryptWithKey220("Hw==") + datetime.Hour + StringDecryptor.DecryptWithKey220("BQ==") + datetime.Minute;
        }

        /// <summary>
        /// Produces the same text as FormatFileTimeStamp for the same input.
        /// </summary>
        public static string FormatFileTimeText(string str)
        {
            DateTime datetime = System.DateTime.FromFileTime(long.Parse(str));
            return datetime.Year + StringDecryptor.DecryptWithKey220("EQ==") + datetime.Month + StringDecryptor.DecryptWithKey220("EQ==") + datetime.Day + StringDecryptor.DecryptWithKey220("Hw==") + datetime.Hour + StringDecryptor.DecryptWithKey220("BQ==") + datetime.Minute; //时间不要那么精准 年月日就够了 小时得加 不然分不清
        }
        #endregion

        #region 字符串日期
        /// <summary>
        /// Subtracts raw Ticks, so the result is negative when subsequentTime is earlier and can be
        /// fractional; 10:00 to 11:30 gives 90. DateTimeKind is ignored, so mixing a UTC value with
        /// a local one shifts the result by the UTC offset.
        /// </summary>
        public static double MinutesBetween(DateTime originalTime, DateTime subsequentTime)
        {
            TimeSpan ts = new TimeSpan(subsequentTime.Ticks - originalTime.Ticks);
            return ts.TotalMinutes;
        }

        /// <summary>
        /// Gives the same minutes as MinutesBetween, including negative and fractional results.
        /// </summary>
        public static double MinutesBetweenDates(DateTime originalTime, DateTime subsequentTime)
        {
            TimeSpan ts = new TimeSpan(subsequentTime.Ticks - originalTime.Ticks);
            return ts.TotalMinutes;
        }
        #endregion

        /// <summary>
        /// Looks at the first character: R or r passes the rest of the string to WrapInTextMarkers,
        /// and B or b passes it to WrapInTextFrame. Any other first character returns str
        /// unchanged. For example, "Rhello" becomes WrapInTextMarkers("hello"). An empty str throws
        /// IndexOutOfRangeException because str[0] is read before any length check.
        /// </summary>
        public static string ApplyPrefixTransform(string str)
        {
            switch (str[0])
            {
                case 'R':
                case 'r':
                    return WrapInTextMarkers(str.Substring(1, str.Length - 1));
                case 'B':
                case 'b':
                    return WrapInTextFrame(str.Substring(1, str.Length - 1));
                default:
                    return str;
            }
        }

        /// <summary>
        /// Takes the same steps as ApplyPrefixTransform and also calls the non-Alt wrappers.
        /// </summary>
        public static string ApplyPrefixTransformAlt(string str)
        {
            switch (str[0])
            {
                case 'R':
                case 'r':
                    return WrapInTextMarkers(str.Substring(1, str.Length - 1));
                case 'B':
                case 'b':
                    return WrapInTextFrame(str.Substring(1, str.Length - 1));
                default:
                    return str;
            }
        }

        #region 转换输入法的种类
        /// <summary>
        /// Looks for a sibling KeyboardInputField by a decoded child name under the input field's
        /// parent; that object is optional, and a missing parent transform throws. The first branch
        /// whose decoded label equals type wins. That branch sets the Unity content type and mobile
        /// keyboard type and copies a matching content type to the KeyboardInputField when one was
        /// found. Any type that matches no label falls back to Standard with the default keyboard.
        /// </summary>
        public static void ConfigureInputFieldType(InputField inputfield, string type)
        {
            Transform keyboardTransform = inputfield.transform.parent.Find(StringDecryptor.DecryptWithKey494(""));
            KeyboardInputField keyboardfield = keyboardTransform != null ? keyboardTransform.GetComponent<KeyboardInputField>() : null;
            if (type == StringDecryptor.DecryptWithKey494(""))
            {
                inputfield.contentType = InputField.ContentType.DecimalNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation; //键盘右下角的数字/标点
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.DecimalNumber;
                }
            }
            //正实数
            else if (type == StringDecryptor.DecryptWithKey494(""))
            {
                inputfield.contentType = InputField.ContentType.DecimalNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation; //键盘右下角的数字/标点
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.PositiveDecimalNumber;
                }
            }
            //整常数
            else if (type == StringDecryptor.DecryptWithKey494(""))
            {
                inputfield.contentType = InputField.ContentType.IntegerNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.IntegerNumber;
                }
            }
            //正整数
            else if (type == StringDecryptor.DecryptWithKey494(""))
            {
                inputfield.contentType = InputField.ContentType.IntegerNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.PositiveIntegerNumber;
                }
            }
            //密码框
            else if (type == StringDecryptor.DecryptWithKey494(""))
            {
                // Unlike the other branches, this one leaves keyboardType and the
                // KeyboardInputField content type as they were.
                inputfield.contentType = InputField.ContentType.Standard;
                inputfield.shouldHideMobileInput = true;//解决手机软键盘下方还有一个输入框的问题
            }
            else
            {
                inputfield.contentType = InputField.ContentType.Standard;
                inputfield.keyboardType = TouchScreenKeyboardType.Default;

                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.Standard;
                }
            }
        }

        /// <summary>
        /// Takes the same steps as ConfigureInputFieldType, but the label compared in each branch
        /// is the StringDecryptor.DecryptWithKey494 result for the Chinese word passed in.
        /// </summary>
        public static void ConfigureInputFieldTypeAlt(InputField inputfield, string type)
        {
            Transform keyboardTransform = inputfield.transform.parent.Find(StringDecryptor.DecryptWithKey494(""));
            KeyboardInputField keyboardfield = keyboardTransform != null ? keyboardTransform.GetComponent<KeyboardInputField>() : null;
            if (type == StringDecryptor.DecryptWithKey494("实数"))
            {
                inputfield.contentType = InputField.ContentType.DecimalNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation; //键盘右下角的数字/标点
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.DecimalNumber;
                }
            }
            //正实数
            else if (type == StringDecryptor.DecryptWithKey494("正实数"))
            {
                inputfield.contentType = InputField.ContentType.DecimalNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation; //键盘右下角的数字/标点
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.PositiveDecimalNumber;
                }
            }
            //整常数
            else if (type == StringDecryptor.DecryptWithKey494("整常数"))
            {
                inputfield.contentType = InputField.ContentType.IntegerNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.IntegerNumber;
                }
            }
            //正整数
            else if (type == StringDecryptor.DecryptWithKey494("正整数"))
            {
                inputfield.contentType = InputField.ContentType.IntegerNumber;
                inputfield.keyboardType = TouchScreenKeyboardType.NumberPad;
                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.PositiveIntegerNumber;
                }
            }
            //密码框
            else if (type == StringDecryptor.DecryptWithKey494("密码"))
            {
                inputfield.contentType = InputField.ContentType.Standard;
                // As in ConfigureInputFieldType, only contentType and shouldHideMobileInput change
                // here.
                inputfield.shouldHideMobileInput = true;//解决手机软键盘下方还有一个输入框的问题
            }
            else
            {
                inputfield.contentType = InputField.ContentType.Standard;
                inputfield.keyboardType = TouchScreenKeyboardType.Default;

                if (keyboardfield != null)
                {
                    keyboardfield.contentType = KeyboardInputField.ContentType.Standard;
                }
            }
        }
        #endregion

        #region 用于验证手机账号密码是否符合要求
        /// <summary>
        /// 验证密码格式 是否符合8-16个数字和字母组合
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool IsValidPassword(string password)
        {
            // A null password is rejected before any length or character check.
            if (password == null)
            {
                return false;
            }
            // The length must be between 8 and 16 inclusive, so 7 or 17 characters return false
            // before the scan.
            if (password.Length < 8 || password.Length > 16)
            {
                return false;
            }
            bool hasLetter = false;
            bool hasDigit = false;
            for (int i = 0; i < password.Length; i++)
            {
                // Because of the else-if, a character that passes both checks counts only as a
                // letter. Characters that pass neither check are allowed and simply ignored.
                if (MarkupHelpers.IsLetterCharExt(password[i]))
                {
                    hasLetter = true;
                }
                else if (MarkupHelpers.IsDigitCharExt(password[i]))
                {
                    hasDigit = true;
                }
            }
            if (hasLetter && hasDigit)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same rules as IsValidPassword: 8 to 16 characters, with at least one
        /// character that passes the letter check and one that passes the digit check.
        /// </summary>
        public static bool IsValidPasswordAlt(string password)
        {
            if (password == null)
            {
                return false;
            }
            if (password.Length < 8 || password.Length > 16)
            {
                return false;
            }
            bool hasLetter = false;
            bool hasDigit = false;
            for (int i = 0; i < password.Length; i++)
            {
                if (MarkupHelpers.IsLetterCharExt(password[i]))
                {
                    hasLetter = true;
                }
                else if (MarkupHelpers.IsDigitCharExt(password[i]))
                {
                    hasDigit = true;
                }
            }
            if (hasLetter && hasDigit)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any '|', '?' or ',' is found. Null and empty strings return
        /// false.
        /// </summary>
        public static bool HasSpecialSeparators(string account)
        {
            if (account == null)
            {
                return false;
            }
            for (int i = 0; i < account.Length; i++)
            {
                if (account[i] == '|' || account[i] == '?' || account[i] == ',')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same result as HasSpecialSeparators, using foreach instead of an index.
        /// </summary>
        public static bool HasSpecialSeparatorsAlt(string account)
        {
            if (account == null)
            {
                return false;
            }
            foreach (char c in account)
            {
                if (c == '|' || c == '?' || c == ',')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts 6 to 12 characters inclusive, and every character must pass either MarkupHelpers
        /// letter or digit check. An empty or null account fails.
        /// </summary>
        public static bool IsValidUsername(string account)
        {
            if (account == null)
            {
                return false;
            }
            if (account.Length < 6 || account.Length > 12)
            {
                return false;
            }
            for (int i = 0; i < account.Length; i++)
            {
                if (MarkupHelpers.IsLetterCharExt(account[i]) == false && MarkupHelpers.IsDigitCharExt(account[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same length range and per-character rule as IsValidUsername.
        /// </summary>
        public static bool IsValidUsernameAlt(string account)
        {
            if (account == null)
            {
                return false;
            }
            if (account.Length < 6 || account.Length > 12)
            {
                return false;
            }
            for (int i = 0; i < account.Length; i++)
            {
                if (MarkupHelpers.IsLetterCharExt(account[i]) == false && MarkupHelpers.IsDigitCharExt(account[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Requires exactly 4 characters for which char.IsDigit is true, so "0042" passes and "42"
        /// does not. char.IsDigit also accepts non-ASCII decimal digits such as full-width ones.
        /// </summary>
        public static bool IsFourDigitCode(string identifier)
        {
            if (identifier == null)
            {
                return false;
            }
            if (identifier.Length != 4)
            {
                return false;
            }
            for (int i = 0; i < identifier.Length; i++)
            {
                if (char.IsDigit(identifier[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same check as IsFourDigitCode: exactly four char.IsDigit characters.
        /// </summary>
        public static bool IsFourDigitCodeAlt(string account)
        {
            if (account == null)
            {
                return false;
            }
            if (account.Length != 4)
            {
                return false;
            }
            for (int i = 0; i < account.Length; i++)
            {
                if (char.IsDigit(account[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 验证手机号码是否输入正确
        /// <summary>
        /// 验证手机号码是否正确
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public static bool IsValidPhoneNumber(string phone)
        {
            // Requires 11 characters, a leading '1' and char.IsDigit for every character. For
            // example, "13800000000" passes and "23800000000" fails on the first character before
            // the loop runs.
            if (phone == null)
            {
                return false;
            }
            if (phone.Length != 11)
            {
                return false;
            }
            if (phone[0] != '1')
            {
                return false;
            }
            for (int i = 0; i < phone.Length; i++)
            {
                if (char.IsDigit(phone[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same rules as IsValidPhoneNumber: length 11, leading '1', all digits.
        /// </summary>
        public static bool IsValidPhoneNumberAlt(string phone)
        {
            if (phone == null)
            {
                return false;
            }
            if (phone.Length != 11)
            {
                return false;
            }
            if (phone[0] != '1')
            {
                return false;
            }
            for (int i = 0; i < phone.Length; i++)
            {
                if (char.IsDigit(phone[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 网络问题返回值
        /// <summary>
        /// Codes up to 500 are handled only by the first switch, whose default also covers 0 and
        /// negative values. Larger codes try the 1000s, 2000s and 3000s groups in turn. Anything
        /// unmatched, such as 501, 1009 or 1012, reaches the final fallback message.
        /// </summary>
        public static string GetErrorMessage(long responseCode)
        {
            if (responseCode <= 500)
            {
                switch (responseCode)
                {
                    case 400:
                        return StringDecryptor.DecryptWithKey267("");
                    case 401:
                        return StringDecryptor.DecryptWithKey267("");
                    case 404:
                        return StringDecryptor.DecryptWithKey267("");
                    case 429:
                        return StringDecryptor.DecryptWithKey267("");
                    default:
                        return StringDecryptor.DecryptWithKey267("");
                }
            }
            switch (responseCode)
            {
                case 1001:
                    return StringDecryptor.DecryptWithKey267("");
                case 1002:
                    return StringDecryptor.DecryptWithKey267("");
                case 1003:
                // These four codes share one message.
                case 1004:
                case 1005:
                case 1013:
                    return StringDecryptor.DecryptWithKey267("");
                case 1006:
                    return StringDecryptor.DecryptWithKey267("");
                case 1007:
                    return StringDecryptor.DecryptWithKey267("");
                case 1008:
                    return StringDecryptor.DecryptWithKey267("");
                case 1010:
                    return StringDecryptor.DecryptWithKey267("");
                case 1011:
                    return StringDecryptor.DecryptWithKey267("");
                case 1014:
                    return StringDecryptor.DecryptWithKey267("");
                case 1015:
                    return StringDecryptor.DecryptWithKey267("");
                case 1016:
                    return StringDecryptor.DecryptWithKey267("");
                default:
                    break;
            }
            switch (responseCode)
            {
                case 2001:
                    return StringDecryptor.DecryptWithKey267("");
                case 2002:
                    return StringDecryptor.DecryptWithKey267("");
                case 2003:
                    return StringDecryptor.DecryptWithKey267("");
                case 2004:
                    return StringDecryptor.DecryptWithKey267("");
                case 2005:
                    return StringDecryptor.DecryptWithKey267("");
                default:
                    break;
            }
            switch (responseCode)
            {
                case 3001:
                    return StringDecryptor.DecryptWithKey267("");
                case 3002:
                    return StringDecryptor.DecryptWithKey267("");
                case 3003:
                    return StringDecryptor.DecryptWithKey267("");
                default:
                    break;
            }
            // The fallback message for codes above 500 that none of the three switches listed.
            return StringDecryptor.DecryptWithKey267("");
        }

        /// <summary>
        /// Maps the same set of codes as GetErrorMessage. The three groups above 500 sit in one
        /// switch whose default is the fallback.
        /// </summary>
        public static string GetErrorMessageAlt(long responseCode)
        {
            if (responseCode <= 500)
            {
                switch (responseCode)
                {
                    case 400:
                        return StringDecryptor.DecryptWithKey267("");
                    case 401:
                        return StringDecryptor.DecryptWithKey267("");
                    case 404:
                        return StringDecryptor.DecryptWithKey267("");
                    case 429:
                        return StringDecryptor.DecryptWithKey267("");
                    default:
                        return StringDecryptor.DecryptWithKey267("");
                }
            }
            switch (responseCode)
            {
                case 1001:
                    return StringDecryptor.DecryptWithKey267("");
                case 1002:
                    return StringDecryptor.DecryptWithKey267("");
                case 1003:
                case 1004:
                case 1005:
                case 1013:
                    return StringDecryptor.DecryptWithKey267("");
                case 1006:
                    return StringDecryptor.DecryptWithKey267("");
                case 1007:
                    return StringDecryptor.DecryptWithKey267("");
                case 1008:
                    return StringDecryptor.DecryptWithKey267("");
                case 1010:
                    return StringDecryptor.DecryptWithKey267("");
                case 1011:
                    return StringDecryptor.DecryptWithKey267("");
                case 1014:
                    return StringDecryptor.DecryptWithKey267("");
                case 1015:
                    return StringDecryptor.DecryptWithKey267("");
                case 1016:
                    return StringDecryptor.DecryptWithKey267("");
                case 2001:
                    return StringDecryptor.DecryptWithKey267("");
                case 2002:
                    return StringDecryptor.DecryptWithKey267("");
                case 2003:
                    return StringDecryptor.DecryptWithKey267("");
                case 2004:
                    return StringDecryptor.DecryptWithKey267("");
                case 2005:
                    return StringDecryptor.DecryptWithKey267("");
                case 3001:
                    return StringDecryptor.DecryptWithKey267("");
                case 3002:
                    return StringDecryptor.DecryptWithKey267("");
                case 3003:
                    return StringDecryptor.DecryptWithKey267("");
                default:
                    return StringDecryptor.DecryptWithKey267("");
            }
        }
        #endregion

        #region 不规则图片加载
        /// <summary>
        /// Unlike the sized loaders, this one takes an imported texture asset at its own size. The
        /// direct cast throws InvalidCastException if the asset is another type, and a missing
        /// asset gives null, so texture.width then throws NullReferenceException.
        /// </summary>
        public static Sprite LoadSpriteFromResources(string paths)
        {
            Texture2D texture = (Texture2D)Resources.Load(paths);
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        /// <summary>
        /// Same loading, casting and failure cases as LoadSpriteFromResources, with the pivot at
        /// the centre.
        /// </summary>
        public static Sprite LoadSpriteFromResourcesAlt(string paths)
        {
            Texture2D texture = (Texture2D)Resources.Load(paths);
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        #endregion
    }
}
