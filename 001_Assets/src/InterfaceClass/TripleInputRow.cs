/*
 * Shows a UI row with a name label, an icon and three inputs. Each input exists as a
 * SuperInputField and a KeyboardInputField, looked up by name under the row transform. LoadFromXml
 * and LoadFromXml3 read the label, the icon sprite, an optional input type and up to three
 * optional texts from an XML node. The type-level KeyboardInputField.isEnabled flag decides
 * whether those texts land in the keyboard fields or the SuperInputFields. The value getter and
 * ReadCompositeValue build one string from the three fields joined by a separator from
 * StringDecryptor.DecryptWithKey278; the value setter and SetSegments split a string on '-' back
 * into three fields.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace InterfaceClass
{
    /// <summary>
    /// Derives from UiItem, which supplies objTransform and the overridden value and LoadFromXml
    /// members.
    /// </summary>
    public class TripleInputRow : UiItem
    {
	    /// <summary>
	    /// Identical in steps to LoadFromXml. The label and sprite attributes are required and read
	    /// with .Value directly, so an absent one throws NullReferenceException and stops the load
	    /// before the inputs are touched.
	    /// </summary>
	    public virtual void LoadFromXml3(System.Xml.XmlNode pageNode)
		{
			label1.text = pageNode.Attributes[StringDecryptor.DecryptWithKey275("CGFiZWwx")].Value;
			image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey275("") + pageNode.Attributes[StringDecryptor.DecryptWithKey275("")].Value);
			// The input type is applied to the three SuperInputFields only, even when keyboard
			// mode is on.
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey275("DW5wdXRUeXBl")] != null)
			{
				string value = pageNode.Attributes[StringDecryptor.DecryptWithKey275("DW5wdXRUeXBl")].Value;
				Helpers.ConfigureInputFieldType(input1, value);
				Helpers.ConfigureInputFieldType(input2, value);
				Helpers.ConfigureInputFieldType(input3, value);
			}
			// Each text lands in one widget of its column, chosen by KeyboardInputField.isEnabled,
			// and the other widget of that column is left alone.
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDE=")] != null)
			{
				if(KeyboardInputField.isEnabled)
				{
					keyboardInput1.Text = pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDE=")].Value;
				}
				else
				{
					input1.text = pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDE=")].Value;
				}
			}
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDI=")] != null)
			{
				if(KeyboardInputField.isEnabled)
				{
					keyboardInput2.Text = pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDI=")].Value;
				}
				else
				{
					input2.text = pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDI=")].Value;
				}
			}
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDM=")] != null)
			{
				if(KeyboardInputField.isEnabled)
				{
					keyboardInput3.Text = pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDM=")].Value;
				}
				else
				{
					input3.text = pageNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDM=")].Value;
				}
			}
		}

		/// <summary>
		/// Override of UiItem.LoadFromXml. An absent text attribute leaves that column untouched,
		/// so loading a node with only the first text into a reused row keeps the old second and
		/// third texts.
		/// </summary>
		public override void LoadFromXml(System.Xml.XmlNode _xmlNode)
		{
			label1.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("CGFiZWwx")].Value;
			image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey275("") + _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("")].Value);
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey275("DW5wdXRUeXBl")] != null)
			{
				string value = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("DW5wdXRUeXBl")].Value;
				Helpers.ConfigureInputFieldType(input1, value);
				Helpers.ConfigureInputFieldType(input2, value);
				Helpers.ConfigureInputFieldType(input3, value);
			}
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDE=")] != null)
			{
				if(KeyboardInputField.isEnabled)
				{
					keyboardInput1.Text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDE=")].Value;
				}
				else
				{
					input1.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDE=")].Value;
				}
			}
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDI=")] != null)
			{
				if(KeyboardInputField.isEnabled)
				{
					keyboardInput2.Text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDI=")].Value;
				}
				else
				{
					input2.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDI=")].Value;
				}
			}
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDM=")] != null)
			{
				if(KeyboardInputField.isEnabled)
				{
					keyboardInput3.Text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDM=")].Value;
				}
				else
				{
					input3.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey275("EGV4dDM=")].Value;
				}
			}
		}

		/// <summary>
		/// In keyboard mode, a field for which ToNumber gives a nonzero number contributes that
		/// number's ToString, and a field where it gives 0 contributes its raw text. Example: texts
		/// a, b, c with ToNumber results 2, 0 and 9 yield 2, b and 9 joined by the separator.
		/// Outside keyboard mode the SuperInputField texts are joined as typed.
		/// </summary>
		public override string value
		{
			get{ 
				if(KeyboardInputField.isEnabled)
				{
					var num1 = StringParsing.ToNumber(keyboardInput1.Text);
					string a1;
					if(num1 == 0)
					{
						a1 = keyboardInput1.Text;
					}
					else
					{
						a1 = num1.ToString();
					}
					var num2 = StringParsing.ToNumber(keyboardInput2.Text);
					string a2;
					if(num2 == 0)
					{
						a2 = keyboardInput2.Text;
					}
					else
					{
						a2 = num2.ToString();
					}
					var num3 = StringParsing.ToNumber(keyboardInput3.Text);
					string a3;
					if(num3 == 0)
					{
						a3 = keyboardInput3.Text;
					}
					else
					{
						a3 = num3.ToString();
					}
					return a1 + StringDecryptor.DecryptWithKey278("WA==") + a2 + StringDecryptor.DecryptWithKey278("WA==") + a3;
				}
				else
				{
					return input1.text + StringDecryptor.DecryptWithKey278("WA==") + input2.text + StringDecryptor.DecryptWithKey278("WA==") + input3.text;
				}
			}
			// Needs at least three parts after splitting on '-'. "10-20-30" fills the columns with
			// 10, 20 and 30, while "10-20" writes input1 and input2 and then throws
			// IndexOutOfRangeException at str[2]. A null value throws before any field changes.
			set{ 
				var str = value.Split(new char[]{ '-' });
				input1.text = str[0];
				input2.text = str[1];
				input3.text = str[2];

				if (KeyboardInputField.isEnabled)
				{
					keyboardInput1.Text = str[0];
					keyboardInput2.Text = str[1];
					keyboardInput3.Text = str[2];
				}
				else
				{
					input1.text = str[0];
					input2.text = str[1];
					input3.text = str[2];
				}
			}
		}

		/// <summary>
		/// Same behaviour as the value setter; parts after the third are ignored, so in "1-2-3-4"
		/// the 4 is unused.
		/// </summary>
		public virtual void SetSegments(string value)
		{ 
			var str = value.Split(new char[]{ '-' });
			input1.text = str[0];
			input2.text = str[1];
			input3.text = str[2];

			if (KeyboardInputField.isEnabled)
			{
				keyboardInput1.Text = str[0];
				keyboardInput2.Text = str[1];
				keyboardInput3.Text = str[2];
			}
			else
			{
				input1.text = str[0];
				input2.text = str[1];
				input3.text = str[2];
			}
		}

		/// <summary>
		/// Builds the same string as the value getter from the same widgets and separator.
		/// </summary>
		public virtual string ReadCompositeValue()
		{
			if(KeyboardInputField.isEnabled)
			{
				var num1 = StringParsing.ToNumber(keyboardInput1.Text);
				string a1;
				if(num1 == 0)
				{
					a1 = keyboardInput1.Text;
				}
				else
				{
					a1 = num1.ToString();
				}
				var num2 = StringParsing.ToNumber(keyboardInput2.Text);
				string a2;
				if(num2 == 0)
				{
					a2 = keyboardInput2.Text;
				}
				else
				{
					a2 = num2.ToString();
				}
				var num3 = StringParsing.ToNumber(keyboardInput3.Text);
				string a3;
				if(num3 == 0)
				{
					a3 = keyboardInput3.Text;
				}
				else
				{
					a3 = num3.ToString();
				}
				return a1 + StringDecryptor.DecryptWithKey278("WA==") + a2 + StringDecryptor.DecryptWithKey278("WA==") + a3;
			}
			else
			{
				return input1.text + StringDecryptor.DecryptWithKey278("WA==") + input2.text + StringDecryptor.DecryptWithKey278("WA==") + input3.text;
			}
		}

		/// <summary>
		/// Passes the parent GameObject to UiItem, which provides the objTransform searched by
		/// every property below.
		/// </summary>
		public TripleInputRow(UnityEngine.GameObject _parent)
			: base(_parent)
		{
		}

		/// <summary>
		/// Found by objTransform.Find on each access, with no caching. A missing child makes Find
		/// return null, and GetComponent then throws NullReferenceException.
		/// </summary>
		public SuperInputField input1
		{
			get{
				return objTransform.Find(StringDecryptor.DecryptWithKey272("")).GetComponent<SuperInputField>();
			}
		}

		public UnityEngine.UI.Text label1
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey344Alt("")).GetComponent<UnityEngine.UI.Text>();
			}
		}

		public UnityEngine.UI.Image image
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey504Alt("CG1hZ2U=")).GetComponent<UnityEngine.UI.Image>();
			}
		}

		public SuperInputField input2
		{
			get{
				return objTransform.Find(StringDecryptor.DecryptWithKey189Alt("GW5wdXQy")).GetComponent<SuperInputField>();
			}
		}

		public SuperInputField input3
		{
			get{
				return objTransform.Find(StringDecryptor.DecryptWithKey182("")).GetComponent<SuperInputField>();
			}
		}

		/// <summary>
		/// Used in place of input1 whenever KeyboardInputField.isEnabled is set; the two widgets
		/// never exchange text.
		/// </summary>
		public KeyboardInputField keyboardInput1
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey50("")).GetComponent<KeyboardInputField>();
			}
		}

		public KeyboardInputField keyboardInput2
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey456Alt("")).GetComponent<KeyboardInputField>();
			}
		}

		public KeyboardInputField keyboardInput3
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey510("")).GetComponent<KeyboardInputField>();
			}
		}

		/// <summary>
		/// Same lookup as label1; each Find* method below repeats the lookup of the matching
		/// property (input1 to input3, keyboardInput1 to keyboardInput3, image).
		/// </summary>
		public UnityEngine.UI.Text FindNameLabelOf()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey344Alt("")).GetComponent<UnityEngine.UI.Text>();
		}

		public SuperInputField FindFirstInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey272("")).GetComponent<SuperInputField>();
		}

		public SuperInputField FindSecondInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey189Alt("GW5wdXQy")).GetComponent<SuperInputField>();
		}

		public SuperInputField FindThirdInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey182("")).GetComponent<SuperInputField>();
		}

		public KeyboardInputField FindFirstKeyboardInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey50("")).GetComponent<KeyboardInputField>();
		}

		public KeyboardInputField FindSecondKeyboardInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey456Alt("")).GetComponent<KeyboardInputField>();
		}

		public KeyboardInputField FindThirdKeyboardInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey510("")).GetComponent<KeyboardInputField>();
		}

		public UnityEngine.UI.Image FindIcon()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey504Alt("CG1hZ2U=")).GetComponent<UnityEngine.UI.Image>();
		}
	}
}
