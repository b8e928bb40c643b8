/*
 * Shows a text label together with either an image or a title text. The item's value is the
 * label's text, read and written directly with no parsing. LoadFromXml and LoadLabelOrImage set
 * the label from a node attribute and then pick one of two branches. If a title attribute exists,
 * the image is hidden and the title is shown. Otherwise, the image's sprite is loaded from a
 * resource path.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class LabelImageItem : UiItem
	{
		public Text label
		{
			get
			{
				// Each access runs Find again; if the child is missing, Find returns null and
				// GetComponent throws.
				return objTransform.Find(StringDecryptor.DecryptWithKey384("")).GetComponent<Text>();
			}
		}

		public Text GetTitleLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey491("kWl0bGVMYg==")).GetComponent<Text>();
		}

		public Text titleLb
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey491("kWl0bGVMYg==")).GetComponent<Text>();
			}
		}

		public LabelImageItem(GameObject target)
			: base(target)
		{
		}

		public Image image
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey280Alt("BW1hZ2U=")).GetComponent<Image>();
			}
		}

		public virtual void LoadLabelOrImage(XmlNode node)
		{
			// .Value is read without a null check, so a missing attribute throws here before the
			// title or image is set.
			label.text = node.Attributes[StringDecryptor.DecryptWithKey24("")].Value;
			// The title branch returns early, so the sprite is not changed; the image is only
			// hidden.
			if ((node.Attributes[StringDecryptor.DecryptWithKey24("")] != null))
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey24("")].Value;
				return;
			}
			// The resource path is a fixed prefix joined to the attribute's value.
			image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey24("")+ node.Attributes[StringDecryptor.DecryptWithKey24("")].Value);
		}

		public override void SetTitleText(string text)
		{
			titleLb.text = text;
		}

		public virtual void SetLabelText(string text)
		{
			label.text = text;
		}

		/// <summary>
		/// Both the getter and the setter go straight to label.text, so SetLabelText and
		/// GetLabelText give the same results.
		/// </summary>
		public override string value
		{
			get
			{
				return label.text;
			}

			set
			{
				label.text = value;
			}
		}

		public override void LoadFromXml(XmlNode node)
		{
			// Runs the same steps as LoadLabelOrImage.
			label.text = node.Attributes[StringDecryptor.DecryptWithKey24("")].Value;
			if ((node.Attributes[StringDecryptor.DecryptWithKey24("")] != null))
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = node.Attributes[StringDecryptor.DecryptWithKey24("")].Value;
				return;
			}
			image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey24("")+ node.Attributes[StringDecryptor.DecryptWithKey24("")].Value);
		}

		public Image GetImage()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey280Alt("BW1hZ2U=")).GetComponent<Image>();
		}

		public virtual string GetLabelText()
		{
			return label.text;
		}

		public Text GetLabel()
		{
			// This is the same child as the label property.
			return objTransform.Find(StringDecryptor.DecryptWithKey384("")).GetComponent<Text>();
		}

		public virtual void SetTitleLabelText(string text)
		{
			titleLb.text = text;
		}
	}
}
