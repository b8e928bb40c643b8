/*
 * Shows text in a single Text child; loading from XML splits an attribute on '|', passes each
 * piece through Helpers.ApplyPrefixTransform and then Helpers.ReplaceDelimiterText, and joins the
 * results with a separator string. LoadFromXml and LoadFromNode share that logic, and value,
 * GetValueLabelText and SetValueLabelText all read or write the same label.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class MultiTextView : UiItem
	{
		public MultiTextView(GameObject gameObject) : base(gameObject)
		{
		}

		public Text GetValueLabel()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey95("")).GetComponent<Text>();
		}

		public Text label
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey95("")).GetComponent<Text>();
			}
		}

		public virtual void OnValueChanged(string text)
		{
		}

		public override void LoadFromXml(XmlNode node)
		{
			// Without the attribute the label keeps its previous text.
			if (node.Attributes[StringDecryptor.DecryptWithKey487("2GV4dA==")] != null)
			{
				// Example: "a|b|c" gives three parts and the label ends as piece a, separator,
				// piece b, separator, piece c, each transformed; an empty value still yields one
				// empty part.
				string[] parts = node.Attributes[StringDecryptor.DecryptWithKey487("2GV4dA==")].Value.Split(new char[] { '|' });
				string text = Helpers.ApplyPrefixTransform(parts[0]);
				this.label.text = Helpers.ReplaceDelimiterText(text);
				for (int i = 1; i < parts.Length; i++)
				{
					string part = Helpers.ApplyPrefixTransform(parts[i]);
					Text valueLabel = this.label;
					// Each pass appends through the label property, which finds the child by name
					// again every time round the loop.
					valueLabel.text += StringDecryptor.DecryptWithKey487("hg==") + Helpers.ReplaceDelimiterText(part);
				}
			}
		}

		public override void SetTitleText(string text)
		{
		}

		public override string value
		{
			get
			{
				return this.label.text;
			}
			set
			{
				this.label.text = value;
			}
		}

		public virtual string GetValueLabelText()
		{
			return this.label.text;
		}

		public virtual void SetValueLabelText(string text)
		{
			this.label.text = text;
		}

		public virtual void LoadFromNode(XmlNode node)
		{
			if (node.Attributes[StringDecryptor.DecryptWithKey487("2GV4dA==")] != null)
			{
				string[] parts = node.Attributes[StringDecryptor.DecryptWithKey487("2GV4dA==")].Value.Split(new char[] { '|' });
				string text = Helpers.ApplyPrefixTransform(parts[0]);
				this.label.text = Helpers.ReplaceDelimiterText(text);
				for (int i = 1; i < parts.Length; i++)
				{
					string part = Helpers.ApplyPrefixTransform(parts[i]);
					Text valueLabel = this.label;
					valueLabel.text += StringDecryptor.DecryptWithKey487("hg==") + Helpers.ReplaceDelimiterText(part);
				}
			}
		}
	}
}
