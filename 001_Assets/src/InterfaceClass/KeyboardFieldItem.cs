/*
 * Wraps a GameObject that holds a SuperInputField, a KeyboardInputField, two labels, an image and
 * a title text. Each child is looked up again by name under objTransform whenever it is used. The
 * value getter and setter, GetInputValue, SetInputText and the load methods pick keyboardInput
 * when KeyboardInputField.isEnabled is true and its contentType is not Standard, and pick input
 * otherwise. LoadFromXml and ReadLabelsFromXml set the label text and size, the title or sprite,
 * the input type and the starting text from attributes. SaveToXml and SaveValueToElement write the
 * value back and round parseable numbers in keyboard mode. End-edit listeners go on both fields.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class KeyboardFieldItem : UiItem
	{
		public Text GetPrimaryLabel()
		{
			// This is the same child as label1.
			return objTransform.Find(StringDecryptor.DecryptWithKey386("")).GetComponent<Text>();
		}

		public virtual UnityEvent GetInputTabDoneEvent()
		{
			return input.onTabDone;
		}

		public override void RefreshLabel()
		{
			// Takes the first active LabelCtrl on the object or its children; if none exists, the
			// call throws NullReferenceException.
			objTransform.GetComponentInChildren<LabelCtrl>().FadeOutThenClearInput();
		}

		public override void SetUnitLabelVisible(bool visible)
		{
			label2.gameObject.SetActive(visible);
		}

		public KeyboardInputField GetKeyboardInput()
		{
			// This is the same child as keyboardInput, found again on every call.
			return objTransform.Find(StringDecryptor.DecryptWithKey299("")).GetComponent<KeyboardInputField>();
		}

		public Text GetSecondaryLabel()
		{
			// This is the same child as label2, the label whose visibility SetUnitLabelVisible and
			// AppSettings.isShowUnit control.
			return objTransform.Find(StringDecryptor.DecryptWithKey269("lGFiZWwy")).GetComponent<Text>();
		}

		public override string value
		{
			get
			{
				// In keyboard mode a parse result of 0 counts as no number, so the raw keyboard
				// text comes back. Any other number is formatted again with double.ToString under
				// the current culture. In standard mode the SuperInputField text is returned
				// unchanged.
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
				// The setter picks a field by the same test as the getter, so a value written in
				// one mode reads back from the same field. The other field keeps its old text.
				if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
				{
					keyboardInput.Text = value;
					return;
				}
				input.text = value;
			}
		}

		public override UnityEvent onTabDone
		{
			get
			{
				// This is only the SuperInputField's tab-done event; the keyboard field's events
				// are not included.
				return input.onTabDone;
			}
		}

		public Text titleLb
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey384Alt("hWl0bGVMYg==")).GetComponent<Text>();
			}
		}

		public override void LoadFromXml(XmlNode node)
		{
			// If this attribute is missing, .Value throws NullReferenceException and the rest of
			// the load is skipped.
			label1.text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
			// Label text longer than seven characters, for example a nine-character name, is fixed
			// at 40 points, with the best-fit maximum capped at 40 too. Shorter text keeps the
			// prefab's size.
			if ((label1.text.Length > 7))
			{
				label1.fontSize = 40;
				label1.resizeTextMaxSize = 40;
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("nmFiZWwy")] != null))
			{
				label2.text = node.Attributes[StringDecryptor.DecryptWithKey122("nmFiZWwy")].Value;
			}
			// If the title attribute exists, the image is hidden and the title text is shown. If
			// not, the sprite is loaded from a resource path built from a prefix plus another
			// attribute's value.
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("")] != null))
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey122("")+ node.Attributes[StringDecryptor.DecryptWithKey122("")].Value);
			}
			// The input field's type is set up only when this attribute is present.
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("m25wdXRUeXBl")] != null))
			{
				Helpers.ConfigureInputFieldType(input, node.Attributes[StringDecryptor.DecryptWithKey122("m25wdXRUeXBl")].Value);
			}
			// The starting text goes to the field chosen by the keyboard-mode test at the time of
			// loading.
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("")] != null))
			{
				if ((KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard))
				{
					keyboardInput.Text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
				}
				else
				{
					input.text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
				}
			}
			// This runs last, so the unit label's text is set even when the label is hidden, and
			// it appears if SetUnitLabelVisible(true) is called later.
			if (!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}

		public SuperInputField input
		{
			get
			{
				// The lookup repeats on every use; if no child has this name, Find returns null
				// and GetComponent throws.
				return objTransform.Find(StringDecryptor.DecryptWithKey240("")).GetComponent<SuperInputField>();
			}
		}

		public Image image
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey415("421hZ2U=")).GetComponent<Image>();
			}
		}

		public Text GetTitleLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey384Alt("hWl0bGVMYg==")).GetComponent<Text>();
		}

		public virtual void SetInputText(string text)
		{
			// Only the chosen field is updated; the field not in use keeps its previous content.
			if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
			{
				keyboardInput.Text = text;
				return;
			}
			input.text = text;
		}

		public Image GetImage()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey415("421hZ2U=")).GetComponent<Image>();
		}

		/// <summary>
		/// Runs the same steps as LoadFromXml, with the same 40-point size rule and the same
		/// title-or-image choice.
		/// </summary>
		public virtual void ReadLabelsFromXml(XmlNode node)
		{
			label1.text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
			if ((label1.text.Length > 7))
			{
				label1.fontSize = 40;
				label1.resizeTextMaxSize = 40;
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("nmFiZWwy")] != null))
			{
				label2.text = node.Attributes[StringDecryptor.DecryptWithKey122("nmFiZWwy")].Value;
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("")] != null))
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey122("")+ node.Attributes[StringDecryptor.DecryptWithKey122("")].Value);
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("m25wdXRUeXBl")] != null))
			{
				Helpers.ConfigureInputFieldType(input, node.Attributes[StringDecryptor.DecryptWithKey122("m25wdXRUeXBl")].Value);
			}
			if ((node.Attributes[StringDecryptor.DecryptWithKey122("")] != null))
			{
				if ((KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard))
				{
					keyboardInput.Text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
				}
				else
				{
					input.text = node.Attributes[StringDecryptor.DecryptWithKey122("")].Value;
				}
			}
			if (!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}

		public override void AddEndEditListener(UnityAction<string> listener)
		{
			// The listener is attached to both fields so it fires whichever one is in use. Each
			// call adds another registration.
			input.onEndEdit.AddListener(listener);
			keyboardInput.onEndEdit.AddListener(listener);
		}

		public virtual void SetTitleCaption(string text)
		{
			titleLb.text = text;
		}

		public override void SetTitleText(string text)
		{
			titleLb.text = text;
		}

		public KeyboardInputField keyboardInput
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey299("")).GetComponent<KeyboardInputField>();
			}
		}

		public SuperInputField GetInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey240("")).GetComponent<SuperInputField>();
		}

		/// <summary>
		/// The subtitle size is reset to 36 first and lowered to 30 only while IsLongMiddleDotText
		/// reports the text as long. Without the reset, a 30-point size would stay after the text
		/// gets shorter.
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

		public virtual XmlElement SaveValueToElement(XmlElement element)
		{
			double number;
			// The rounded number is written only in keyboard mode and only when value parses. The
			// number is formatted with the shared KeyboardInputField.Decimal setting.
			if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard && NumericInputBuffer.TryParseValue(value, out number))
			{
				element.SetAttribute(StringDecryptor.DecryptWithKey347("GWFsdWU="), Algorithm.MathHelpers.RoundToStringMode(number, KeyboardInputField.Decimal));
				return element;
			}
			// Otherwise the value text is stored as it is, under the same attribute name.
			element.SetAttribute(StringDecryptor.DecryptWithKey347("GWFsdWU="), value);
			return element;
		}

		public Text label1
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey386("")).GetComponent<Text>();
			}
		}

		public KeyboardFieldItem(GameObject target)
			: base(target)
		{
		}

		public virtual void SetSubtitle(string text)
		{
			label2.text = text;
		}

		/// <summary>
		/// Runs the same steps as ResetState: start at 36 and drop to 30 for text that
		/// IsLongMiddleDotText flags.
		/// </summary>
		public virtual void ApplySubtitleFontSize()
		{
			label2.fontSize = 36;
			label2.resizeTextMaxSize = 36;
			if (Helpers.IsLongMiddleDotText(label2.text))
			{
				label2.fontSize = 30;
				label2.resizeTextMaxSize = 30;
			}
		}

		public override XmlElement SaveToXml(XmlElement element)
		{
			double number;
			// Works the same as SaveValueToElement: parseable values in keyboard mode are rounded,
			// and everything else is written as raw text.
			if (KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard && NumericInputBuffer.TryParseValue(value, out number))
			{
				element.SetAttribute(StringDecryptor.DecryptWithKey347("GWFsdWU="), Algorithm.MathHelpers.RoundToStringMode(number, KeyboardInputField.Decimal));
				return element;
			}
			element.SetAttribute(StringDecryptor.DecryptWithKey347("GWFsdWU="), value);
			return element;
		}

		public Text label2
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey269("lGFiZWwy")).GetComponent<Text>();
			}
		}

		public virtual void SetSubtitleShown(bool visible)
		{
			label2.gameObject.SetActive(visible);
		}

		public virtual string GetInputValue()
		{
			// Same result as the value getter: text that ToNumber maps to 0 is returned as typed,
			// and other numbers are formatted again.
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

		public virtual void AddInputEndEditListener(UnityAction<string> listener)
		{
			input.onEndEdit.AddListener(listener);
			keyboardInput.onEndEdit.AddListener(listener);
		}

		public virtual void ResetLabelCtrl()
		{
			objTransform.GetComponentInChildren<LabelCtrl>().FadeOutThenClearInput();
		}

		public override void SetUnitLabelText(string text)
		{
			label2.text = text;
		}
	}
}
