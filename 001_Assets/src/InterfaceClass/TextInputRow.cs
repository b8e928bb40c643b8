/*
 * Shows a UI row with a name label, a unit label, a title label, an icon and one value input that
 * exists as both a SuperInputField and a KeyboardInputField. Keyboard mode applies only when
 * KeyboardInputField.isEnabled is set and the keyboard field's content type is not Standard. In
 * that mode the value is read from and written to the keyboard field; otherwise it goes to the
 * SuperInputField. LoadFromXml and LoadFromXml2 fill the labels, then either the title text or the
 * icon sprite, then the input type and the initial text, and finally hide the unit label when
 * AppSettings.isShowUnit is off. SaveToXml writes the current value back as one attribute, rounded
 * when it parses as a number in keyboard mode.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Algorithm;
namespace InterfaceClass
{
    /// <summary>
    /// Derives from UiItem, which supplies objTransform and the overridden members.
    /// </summary>
    public class TextInputRow : UiItem
    {
		/// <summary>
		/// SetTitleText and SetTitleText2 write only the title label's text. Neither changes its
		/// visibility, which the loaders switch on only in the branch that also hides the icon.
		/// </summary>
		public override void SetTitleText(string _value){ 
			titleLb.text = _value;
		}

		public virtual void SetTitleText2(string _value){ 
			titleLb.text = _value;
		}

		/// <summary>
		/// label2 is the unit label: SetUnitLabel and SetUnitLabelText set its text, while
		/// SetUnitLabelVisible and SetUnitVisible toggle its GameObject.
		/// </summary>
		public virtual void SetUnitLabel(string _value){ 
			label2.text = _value;
		}

		public override void SetUnitLabelVisible(bool _value){ 
			label2.gameObject.SetActive(_value);
		}

		public virtual void SetUnitVisible(bool _value){ 
			label2.gameObject.SetActive(_value);
		}

		/// <summary>
		/// The mode check is re-evaluated on every access, including the keyboard field's content
		/// type. Example in keyboard mode: if ToNumber returns 4 for the typed text, the getter
		/// returns 4 formatted by ToString; if it returns 0, the typed text comes back unchanged.
		/// The setter stores text as given, with no numeric conversion, into whichever widget the
		/// check selects.
		/// </summary>
		public override string value
		{
			get{ 
				if(KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
				{
					var num = StringParsing.ToNumber(keyboardInput.Text);
					if(num == 0)
					{
						return keyboardInput.Text;
					}
					return num.ToString();
				}
				return input.text;
			}
			set{
				if(KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
				{
					keyboardInput.Text = value;
				}
				else
				{
					input.text = value;
				}
			}
		}

		/// <summary>
		/// Routes through the value setter, so the same mode check picks the widget.
		/// </summary>
		public virtual void WriteValueText(string a)
		{ 
			value = a; 
		}

		/// <summary>
		/// Computes the same result as the value getter.
		/// </summary>
		public virtual string ReadValueText()
		{
			if(KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
			{
				var num = StringParsing.ToNumber(keyboardInput.Text);
				if(num == 0)
				{
					return keyboardInput.Text;
				}
				return num.ToString();
			}
			return input.text;
		}

		public override void SetUnitLabelText(string _value){ 
			label2.text = _value;
		}

		/// <summary>
		/// Exposes only the SuperInputField's onTabDone, whichever mode is active; GetTabDoneEvent2
		/// returns the same event.
		/// </summary>
		public override UnityEvent onTabDone{
			get{
				return input.onTabDone;
			}
		}

		public virtual UnityEvent GetTabDoneEvent2()
		{
			return input.onTabDone;
		}

		/// <summary>
		/// Registers the action on both widgets so it fires whichever one is edited. Nothing here
		/// stops the same action being added twice, which would make it run twice per edit.
		/// AttachEndEditListener does the same.
		/// </summary>
		public override void AddEndEditListener(UnityAction<string> action)
		{
			input.onEndEdit.AddListener(action);
			keyboardInput.onEndEdit.AddListener(action);
		}

		public virtual void AttachEndEditListener(UnityAction<string> action)
		{
			input.onEndEdit.AddListener(action);
			keyboardInput.onEndEdit.AddListener(action);
		}

		// 保存XML
		public override System.Xml.XmlElement SaveToXml(System.Xml.XmlElement _xmlElem)
		{
			// Writes one attribute under the same name on both paths. In keyboard mode, when
			// NumericInputBuffer.TryParseValue parses the current value into x, the stored text is
			// MathHelpers.RoundToStringMode(x, KeyboardInputField.Decimal). Otherwise, including
			// every non-keyboard case, the raw value string is stored. The element passed in is
			// modified and returned.
			double x;
			if(KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard && NumericInputBuffer.TryParseValue(value, out x))
			{
				_xmlElem.SetAttribute(StringDecryptor.DecryptWithKey364(""), MathHelpers.RoundToStringMode(x, KeyboardInputField.Decimal));
				return _xmlElem;
			}
			_xmlElem.SetAttribute(StringDecryptor.DecryptWithKey364(""), value);
			return _xmlElem;
		}

		/// <summary>
		/// Same behaviour as SaveToXml.
		/// </summary>
		public virtual System.Xml.XmlElement SaveToXml2(System.Xml.XmlElement _xmlElem)
		{
			double x;
			if(KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard && NumericInputBuffer.TryParseValue(value, out x))
			{
				_xmlElem.SetAttribute(StringDecryptor.DecryptWithKey364(""), MathHelpers.RoundToStringMode(x, KeyboardInputField.Decimal));
				return _xmlElem;
			}
			_xmlElem.SetAttribute(StringDecryptor.DecryptWithKey364(""), value);
			return _xmlElem;
		}

		/// <summary>
		/// Same steps as LoadFromXml. The first label attribute is required: without it, .Value on
		/// the null attribute throws before anything else is set.
		/// </summary>
		public virtual void LoadFromXml2(System.Xml.XmlNode pageNode)
		{
			label1.text = pageNode.Attributes[StringDecryptor.DecryptWithKey375("umFiZWwx")].Value;
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey375("umFiZWwy")] != null)
			{
				label2.text = pageNode.Attributes[StringDecryptor.DecryptWithKey375("umFiZWwy")].Value;
			}
			// When this attribute is present, the icon is hidden and the title label is shown with
			// its text. Otherwise the icon's sprite is loaded from a resource path made of a
			// prefix plus an attribute value, and that attribute is read without a null check.
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey375("")] != null)
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = pageNode.Attributes[StringDecryptor.DecryptWithKey375("")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey375("") + pageNode.Attributes[StringDecryptor.DecryptWithKey375("")].Value);
			}
			// The input type configures only the SuperInputField, never the keyboard field.
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey375("v25wdXRUeXBl")] != null)
			{
				Helpers.ConfigureInputFieldType(input, pageNode.Attributes[StringDecryptor.DecryptWithKey375("v25wdXRUeXBl")].Value);
			}
			// The initial text goes to one widget only, chosen by the same check the value
			// property uses.
			if(pageNode.Attributes[StringDecryptor.DecryptWithKey375("omV4dA==")] != null)
			{
				if(KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
				{
					keyboardInput.Text = pageNode.Attributes[StringDecryptor.DecryptWithKey375("omV4dA==")].Value;
				}
				else
				{
					input.text = pageNode.Attributes[StringDecryptor.DecryptWithKey375("omV4dA==")].Value;
				}
			}
			// Runs last, so the unit label stays hidden when AppSettings.isShowUnit is off even if
			// a unit attribute was just loaded. Nothing here shows it again when the setting is
			// on.
			if(!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Override of UiItem.LoadFromXml. In the title branch the icon is deactivated and the
		/// title activated. In the other branch neither visibility changes, so a row previously
		/// loaded through the title branch keeps its icon hidden.
		/// </summary>
		public override void LoadFromXml(System.Xml.XmlNode _xmlNode)
		{
			label1.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey375("umFiZWwx")].Value;
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey375("umFiZWwy")] != null)
			{
				label2.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey375("umFiZWwy")].Value;
			}
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey375("")] != null)
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey375("")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey375("") + _xmlNode.Attributes[StringDecryptor.DecryptWithKey375("")].Value);
			}
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey375("v25wdXRUeXBl")] != null)
			{
				Helpers.ConfigureInputFieldType(input, _xmlNode.Attributes[StringDecryptor.DecryptWithKey375("v25wdXRUeXBl")].Value);
			}
			if(_xmlNode.Attributes[StringDecryptor.DecryptWithKey375("omV4dA==")] != null)
			{
				if(KeyboardInputField.isEnabled && keyboardInput.contentType != KeyboardInputField.ContentType.Standard)
				{
					keyboardInput.Text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey375("omV4dA==")].Value;
				}
				else
				{
					input.text = _xmlNode.Attributes[StringDecryptor.DecryptWithKey375("omV4dA==")].Value;
				}
			}
			if(!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}

		public TextInputRow(UnityEngine.GameObject _parent)
			: base(_parent)
		{
		}

		/// <summary>
		/// Sets the unit label's font size and best-fit maximum to 36, then to 30 when
		/// Helpers.IsLongMiddleDotText reports true for its current text. Setting both means that,
		/// with best fit on, the text cannot grow past the chosen size. Because it reads the
		/// current text, it belongs after the unit text is set.
		/// </summary>
		public virtual void ResetUnitFontSize()
		{
			label2.fontSize = 36;
			label2.resizeTextMaxSize = 36;
			if (Helpers.IsLongMiddleDotText(label2.text))
			{
				label2.fontSize = 30;
				label2.resizeTextMaxSize = 30;
			}
		}

		/// <summary>
		/// Same sizing rule as ResetUnitFontSize: 36 by default, 30 for text that
		/// Helpers.IsLongMiddleDotText accepts.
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

		/// <summary>
		/// Calls FadeOutThenClearInput on the first LabelCtrl that GetComponentInChildren finds on
		/// the row or its active children, so the hierarchy must contain one. ClearLabels does the
		/// same.
		/// </summary>
		public override void RefreshLabel()
		{
			objTransform.GetComponentInChildren<LabelCtrl>().FadeOutThenClearInput();
		}

		public virtual void ClearLabels()
		{
			objTransform.GetComponentInChildren<LabelCtrl>().FadeOutThenClearInput();
		}

		/// <summary>
		/// Name label, found by objTransform.Find on every access. A missing child makes Find
		/// return null, and the GetComponent call then throws.
		/// </summary>
		public UnityEngine.UI.Text label1
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey151Alt2("")).GetComponent<UnityEngine.UI.Text>();
			}
		}

		public UnityEngine.UI.Text label2
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey63("32FiZWwy")).GetComponent<UnityEngine.UI.Text>();
			}
		}

		public UnityEngine.UI.Text titleLb
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey203("mGl0bGVMYg==")).GetComponent<UnityEngine.UI.Text>();
			}
		}

		public UnityEngine.UI.Image image
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey347Alt("")).GetComponent<UnityEngine.UI.Image>();
			}
		}

		/// <summary>
		/// The widget holding the value when keyboard mode is off, or when the keyboard field's
		/// content type is Standard.
		/// </summary>
		public SuperInputField input
		{
			get{
				return objTransform.Find(StringDecryptor.DecryptWithKey450("BW5wdXQ=")).GetComponent<SuperInputField>();
			}
		}

		/// <summary>
		/// Its contentType is read on every value access, so changing it switches which widget
		/// holds the value; text already in the other widget is not copied over.
		/// </summary>
		public KeyboardInputField keyboardInput
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey83("")).GetComponent<KeyboardInputField>();
			}
		}

		/// <summary>
		/// The Find* methods repeat the lookups of the matching properties: titleLb, label1,
		/// label2, input, keyboardInput and image.
		/// </summary>
		public UnityEngine.UI.Text FindTitleLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey203("mGl0bGVMYg==")).GetComponent<UnityEngine.UI.Text>();
		}

		public UnityEngine.UI.Text FindNameLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey151Alt2("")).GetComponent<UnityEngine.UI.Text>();
		}

		public UnityEngine.UI.Text FindUnitLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey63("32FiZWwy")).GetComponent<UnityEngine.UI.Text>();
		}

		public SuperInputField FindValueInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey450("BW5wdXQ=")).GetComponent<SuperInputField>();
		}

		public KeyboardInputField FindKeyboardValueInput()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey83("")).GetComponent<KeyboardInputField>();
		}

		public UnityEngine.UI.Image FindIcon()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey347Alt("")).GetComponent<UnityEngine.UI.Image>();
		}
	}
}
