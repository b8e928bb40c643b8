/*
 * Fills an item from an XML node: label1 gets a required attribute, an optional one goes to
 * label2, and either titleLb shows text in place of the image or the image sprite is loaded from
 * Resources. Font sizes shrink for long text: label1 past 7 characters, the main label past 10,
 * and label2 when Helpers.IsLongMiddleDotText matches. Every child is found by name through
 * objTransform on each access. LoadFromXml and LoadFromNode, ResetState and ApplyFontSizes, and
 * SetMainLabelText and the value setter are pairs with identical bodies.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class ItemView : UiItem
	{
		public override void SetTitleText(string text)
		{
			this.titleLb.text = text;
		}

		public Text label1
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey387("KGFiZWwx")).GetComponent<Text>();
			}
		}

		public Text label2
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey454("Z2FiZWwy")).GetComponent<Text>();
			}
		}

		public Text GetSecondLabel()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey454("Z2FiZWwy")).GetComponent<Text>();
		}

		public override void ResetState()
		{
			// Sets 36 first on every call so that a 30 left from earlier text is undone once
			// label2 no longer matches; matching text ends at 30 in both fontSize and
			// resizeTextMaxSize.
			this.label2.fontSize = 36;
			this.label2.resizeTextMaxSize = 36;
			if (Helpers.IsLongMiddleDotText(this.label2.text))
			{
				this.label2.fontSize = 30;
				this.label2.resizeTextMaxSize = 30;
			}
		}

		public virtual void ApplyFontSizes()
		{
			this.label2.fontSize = 36;
			this.label2.resizeTextMaxSize = 36;
			if (Helpers.IsLongMiddleDotText(this.label2.text))
			{
				this.label2.fontSize = 30;
				this.label2.resizeTextMaxSize = 30;
			}
		}

		public virtual void SetSecondLabelText(string text)
		{
			this.label2.text = text;
		}

		public ItemView(GameObject gameObject) : base(gameObject)
		{
		}

		/// <summary>
		/// Toggles the same label2 object that LoadFromXml hides when AppSettings.isShowUnit is
		/// false, so this is the way to show it again.
		/// </summary>
		public override void SetUnitLabelVisible(bool visible)
		{
			this.label2.gameObject.SetActive(visible);
		}

		public Text GetFirstLabel()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey387("KGFiZWwx")).GetComponent<Text>();
		}

		public override void LoadFromXml(XmlNode node)
		{
			// Read without a null check: a missing attribute throws here, before any other label
			// is touched.
			this.label1.text = node.Attributes[StringDecryptor.DecryptWithKey179("")].Value;
			// Example: an 8-character text exceeds 7 and gets size 40; a 7-character one keeps its
			// size. Nothing here sets it back for a shorter text.
			if (this.label1.text.Length > 7)
			{
				this.label1.fontSize = 40;
				this.label1.resizeTextMaxSize = 40;
			}
			// Unlike the first read, this optional attribute is checked first, so label2 keeps its
			// text when it is absent.
			if (node.Attributes[StringDecryptor.DecryptWithKey179("W2FiZWwy")] != null)
			{
				this.label2.text = node.Attributes[StringDecryptor.DecryptWithKey179("W2FiZWwy")].Value;
			}
			// Presence of this attribute picks the branch: titleLb is shown with its value and the
			// image hidden; without it the sprite is loaded from a Resources path built from a
			// prefix plus an attribute value.
			if (node.Attributes[StringDecryptor.DecryptWithKey179("")] != null)
			{
				this.image.gameObject.SetActive(false);
				this.titleLb.gameObject.SetActive(true);
				this.titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey179("")].Value;
			}
			else
			{
				this.image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey179("") + node.Attributes[StringDecryptor.DecryptWithKey179("")].Value);
			}
			if (node.Attributes[StringDecryptor.DecryptWithKey179("")] != null)
			{
				this.label.text = node.Attributes[StringDecryptor.DecryptWithKey179("")].Value;
			}
			// Applied last, so label2 is hidden even after it received text above.
			if (!AppSettings.isShowUnit)
			{
				this.label2.gameObject.SetActive(false);
			}
		}

		public override void SetUnitLabelText(string text)
		{
			this.label2.text = text;
		}

		public virtual void LoadFromNode(XmlNode node)
		{
			this.label1.text = node.Attributes[StringDecryptor.DecryptWithKey179("")].Value;
			if (this.label1.text.Length > 7)
			{
				this.label1.fontSize = 40;
				this.label1.resizeTextMaxSize = 40;
			}
			if (node.Attributes[StringDecryptor.DecryptWithKey179("W2FiZWwy")] != null)
			{
				this.label2.text = node.Attributes[StringDecryptor.DecryptWithKey179("W2FiZWwy")].Value;
			}
			if (node.Attributes[StringDecryptor.DecryptWithKey179("")] != null)
			{
				this.image.gameObject.SetActive(false);
				this.titleLb.gameObject.SetActive(true);
				this.titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey179("")].Value;
			}
			else
			{
				this.image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey179("") + node.Attributes[StringDecryptor.DecryptWithKey179("")].Value);
			}
			if (node.Attributes[StringDecryptor.DecryptWithKey179("")] != null)
			{
				this.label.text = node.Attributes[StringDecryptor.DecryptWithKey179("")].Value;
			}
			if (!AppSettings.isShowUnit)
			{
				this.label2.gameObject.SetActive(false);
			}
		}

		public Text label
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey486("")).GetComponent<Text>();
			}
		}

		public virtual void SetMainLabelText(string text)
		{
			// Example: an 11-character text sets size 36 before assignment; a 10-character one
			// leaves the size as it was.
			if (text.Length > 10)
			{
				this.label.fontSize = 36;
				this.label.resizeTextMaxSize = 36;
			}
			this.label.text = text;
		}

		public Text titleLb
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey24Alt("oWl0bGVMYg==")).GetComponent<Text>();
			}
		}

		public Text GetTitleLabel()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey24Alt("oWl0bGVMYg==")).GetComponent<Text>();
		}

		public Text GetMainLabel()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey486("")).GetComponent<Text>();
		}

		public virtual void SetSecondLabelVisible(bool visible)
		{
			this.label2.gameObject.SetActive(visible);
		}

		public virtual string GetMainLabelText()
		{
			return this.label.text;
		}

		public Image GetItemImage()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey272Alt2("")).GetComponent<Image>();
		}

		public virtual void SetTitleText6(string text)
		{
			this.titleLb.text = text;
		}

		public override string value
		{
			get
			{
				return this.label.text;
			}
			set
			{
				if (value.Length > 10)
				{
					this.label.fontSize = 36;
					this.label.resizeTextMaxSize = 36;
				}
				this.label.text = value;
			}
		}

		public Image image
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey272Alt2("")).GetComponent<Image>();
			}
		}
	}
}
