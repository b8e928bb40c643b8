/*
 * Wraps a GameObject that holds a SuperInputField, a KeyboardInputField, two text labels, an image
 * and a title text. Every child is found by name through objTransform on each access, so nothing
 * is cached. Reads and writes of the value go to keyboardInput when KeyboardInputField.isEnabled
 * is true and its contentType is not Standard, and to input otherwise. LoadFromXml and
 * ReadLabelsFromXml fill the labels, the image or title, the input type and the starting text from
 * node attributes. SaveToXml and SaveValueToElement write the value back and round numbers in
 * keyboard mode. End-edit listeners go on both fields.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class InputFieldItem : UiItem
	{
		public override void RefreshLabel()
		{
			// Takes the first active LabelCtrl on this object or its children; if there is none,
			// the call throws NullReferenceException.
			objTransform.GetComponentInChildren<LabelCtrl>().FadeOutThenClearInput();
		}

		public SuperInputField input
		{
			get
			{
				// Find runs again on every access, so the result follows the current hierarchy; if
				// no child has that name, Find returns null and GetComponent throws.
				return objTransform.Find(StringDecryptor.DecryptWithKey281("6G5wdXQ=")).GetComponent<SuperInputField>();
			}
		}

		public Image image
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey7("KW1hZ2U=")).GetComponent<Image>();
			}
		}

		public override void SetTitleText(string text)
		{
			titleLb.text = text;
		}

		public Text GetSubtitleLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey205("e2FiZWwy")).GetComponent<Text>();
		}

		/// <summary>
		/// This field is the one the keyboard-mode test checks in value, SetInputText,
		/// GetInputValue and both save methods.
		/// </summary>
		public KeyboardInputField keyboardInput
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey467Alt("")).GetComponent<KeyboardInputField>();
			}
		}

		public override XmlElement SaveToXml(XmlElement element)
		{
			double number;
			// The numeric branch is taken only when keyboard mode is on, the content type is not
			// Standard and value parses. Because value already goes through StringParsing.ToNumber
			// in that mode, the parsed number is then formatted by RoundToStringMode with the
			// shared KeyboardInputField.Decimal setting.
			if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard && NumericInputBuffer.TryParseValue(value, out number))
			{
				element.SetAttribute(StringDecryptor.DecryptWithKey355(""), Algorithm.MathHelpers.RoundToStringMode(number, KeyboardInputField.Decimal));
				return element;
			}
			// Text that fails to parse, and every value in standard mode, is written exactly as it
			// reads, under the same attribute name.
			element.SetAttribute(StringDecryptor.DecryptWithKey355(""), value);
			return element;
		}

		public virtual void SetInputText(string text)
		{
			// Only one field is written, so the field that is not in use keeps its old text.
			if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
			{
				keyboardInput.Text = text;
				return;
			}
			input.text = text;
		}

		public Image GetImage()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey7("KW1hZ2U=")).GetComponent<Image>();
		}

		public Text titleLb
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey321("mml0bGVMYg==")).GetComponent<Text>();
			}
		}

		public virtual UnityEvent GetInputTabDoneEvent()
		{
			// This is the SuperInputField's event only, the same one the onTabDone override
			// returns; keyboardInput takes no part.
			return input.onTabDone;
		}

		public virtual void ResetLabelCtrl()
		{
			objTransform.GetComponentInChildren<LabelCtrl>().FadeOutThenClearInput();
		}

		public override void LoadFromXml(XmlNode node)
		{
			// If the attribute is missing, Attributes[...] returns null and .Value throws, and
			// none of the later steps run.
			label1.text = node.Attributes[StringDecryptor.DecryptWithKey353("")].Value;
			// For text longer than seven characters, such as "Pressure1" with nine, the size is
			// set to 50. Shorter text keeps the prefab's size. Setting resizeTextMaxSize as well
			// stops best-fit from growing the text past 50.
			if ((label1.text.Length > 7))
			{
				label1.fontSize = 50;
				label1.resizeTextMaxSize = 50;
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("/2FiZWwy")] != null))
			{
				label2.text = node.Attributes[StringDecryptor.DecryptWithKey353("/2FiZWwy")].Value;
			}
			// When the title attribute is present, the image is hidden and the title text is shown
			// instead. When it is absent, the sprite comes from a resource path made of a prefix
			// plus another attribute's value.
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("")] != null))
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey353("")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey353("")+ node.Attributes[StringDecryptor.DecryptWithKey353("")].Value);
			}
			// The input type is set up only when its attribute exists; otherwise the prefab's
			// settings stay as they are.
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("")] != null))
			{
				Helpers.ConfigureInputFieldType(input, node.Attributes[StringDecryptor.DecryptWithKey353("")].Value);
			}
			// The starting text goes to whichever field the keyboard-mode test picks at load time,
			// the same way the value setter does.
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("52V4dA==")] != null))
			{
				if ((KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard))
				{
					keyboardInput.Text = node.Attributes[StringDecryptor.DecryptWithKey353("52V4dA==")].Value;
				}
				else
				{
					input.text = node.Attributes[StringDecryptor.DecryptWithKey353("52V4dA==")].Value;
				}
			}
			// This runs after label2's text is set, so a later SetUnitLabelVisible(true) shows the
			// loaded unit text.
			if (!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}

		public override void SetUnitLabelVisible(bool visible)
		{
			label2.gameObject.SetActive(visible);
		}

		/// <summary>
		/// Gives the same output as SaveToXml: the rounded number in keyboard mode if it parses,
		/// and the raw value otherwise.
		/// </summary>
		public virtual XmlElement SaveValueToElement(XmlElement element)
		{
			double number;
			if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard && NumericInputBuffer.TryParseValue(value, out number))
			{
				element.SetAttribute(StringDecryptor.DecryptWithKey355(""), Algorithm.MathHelpers.RoundToStringMode(number, KeyboardInputField.Decimal));
				return element;
			}
			element.SetAttribute(StringDecryptor.DecryptWithKey355(""), value);
			return element;
		}

		/// <summary>
		/// The listener is added to both fields, so it fires whichever one the user edits. Calling
		/// this twice adds it twice.
		/// </summary>
		public override void AddEndEditListener(UnityAction<string> listener)
		{
			input.onEndEdit.AddListener(listener);
			keyboardInput.onEndEdit.AddListener(listener);
		}

		public KeyboardInputField GetKeyboardInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey467Alt("")).GetComponent<KeyboardInputField>();
		}

		public virtual void SetSubtitle(string text)
		{
			label2.text = text;
		}

		public Text GetSecondaryLabel()
		{
			// This returns the title child, the same one as titleLb, not label2.
			return objTransform.Find(StringDecryptor.DecryptWithKey321("mml0bGVMYg==")).GetComponent<Text>();
		}

		public override void SetUnitLabelText(string text)
		{
			label2.text = text;
		}

		public InputFieldItem(GameObject target)
			: base(target)
		{
		}

		public Text GetPrimaryLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey482("")).GetComponent<Text>();
		}

		/// <summary>
		/// Follows the same rules as the value getter.
		/// </summary>
		public virtual string GetInputValue()
		{
			if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
			{
				// A result of 0 counts as no number, so text that ToNumber maps to 0 is returned
				// exactly as typed. A nonzero result is formatted again by double.ToString, which
				// uses the current culture.
				double number = StringParsing.ToNumber(keyboardInput.Text);
				if ((number == 0))
				{
					return keyboardInput.Text;
				}
				return number.ToString();
			}
			return input.text;
		}

		public virtual void SetSubtitleShown(bool visible)
		{
			label2.gameObject.SetActive(visible);
		}

		public SuperInputField GetInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey281("6G5wdXQ=")).GetComponent<SuperInputField>();
		}

		public override UnityEvent onTabDone
		{
			get
			{
				return input.onTabDone;
			}
		}

		public Text label2
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey205("e2FiZWwy")).GetComponent<Text>();
			}
		}

		public virtual void ApplySubtitleFontSize()
		{
			// The size is reset to 36 first, so it goes back up once IsLongMiddleDotText stops
			// matching. It drops to 30 only while the check is true.
			label2.fontSize = 36;
			label2.resizeTextMaxSize = 36;
			if (Helpers.IsLongMiddleDotText(label2.text))
			{
				label2.fontSize = 30;
				label2.resizeTextMaxSize = 30;
			}
		}

		public override string value
		{
			get
			{
				// In keyboard mode, text that ToNumber maps to 0 is returned as typed, and any
				// other number is formatted by double.ToString. In standard mode the
				// SuperInputField text is returned.
				if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
				{
					double number = StringParsing.ToNumber(keyboardInput.Text);
					if ((number == 0))
					{
						return keyboardInput.Text;
					}
					return number.ToString();
				}
				return input.text;
			}

			set
			{
				// The setter uses the same field choice as the getter, so a value written in one
				// mode reads back from the same field.
				if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
				{
					keyboardInput.Text = value;
					return;
				}
				input.text = value;
			}
		}

		public virtual void AddInputEndEditListener(UnityAction<string> listener)
		{
			input.onEndEdit.AddListener(listener);
			keyboardInput.onEndEdit.AddListener(listener);
		}

		/// <summary>
		/// Runs the same steps as ApplySubtitleFontSize: it starts at 36 and drops to 30 for text
		/// that IsLongMiddleDotText flags.
		/// </summary>
		public override void ResetState()
		{
			label2.fontSize = 36;
			label2.resizeTextMaxSize = 36;
			if (Helpers.IsLongMiddleDotText(label2.text))
			{
				label2.fontSize = 30;
				label2.resizeTextMaxSize = 30;
			}
		}

		public Text label1
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey482("")).GetComponent<Text>();
			}
		}

		/// <summary>
		/// Runs the same steps as LoadFromXml, including the 50-point label size and the
		/// title-or-image choice.
		/// </summary>
		public virtual void ReadLabelsFromXml(XmlNode node)
		{
			label1.text = node.Attributes[StringDecryptor.DecryptWithKey353("")].Value;
			if ((label1.text.Length > 7))
			{
				label1.fontSize = 50;
				label1.resizeTextMaxSize = 50;
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("/2FiZWwy")] != null))
			{
				label2.text = node.Attributes[StringDecryptor.DecryptWithKey353("/2FiZWwy")].Value;
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("")] != null))
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey353("")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey353("")+ node.Attributes[StringDecryptor.DecryptWithKey353("")].Value);
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("")] != null))
			{
				Helpers.ConfigureInputFieldType(input, node.Attributes[StringDecryptor.DecryptWithKey353("")].Value);
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey353("52V4dA==")] != null))
			{
				if ((KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard))
				{
					keyboardInput.Text = node.Attributes[StringDecryptor.DecryptWithKey353("52V4dA==")].Value;
				}
				else
				{
					input.text = node.Attributes[StringDecryptor.DecryptWithKey353("52V4dA==")].Value;
				}
			}
			if (!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}

		public virtual void SetTitleCaption(string text)
		{
			titleLb.text = text;
		}
	}
}
