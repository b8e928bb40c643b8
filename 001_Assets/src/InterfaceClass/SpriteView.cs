/*
 * Sets an Image child's sprite from an XML node, loading a prefix plus an attribute value via
 * Helpers.LoadSizedSpriteFromPath with GameResources.GameImage1; both load methods run the same
 * code.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class SpriteView : UiItem
	{
		public SpriteView(GameObject gameObject) : base(gameObject)
		{
		}

		public override void LoadFromXml(XmlNode node)
		{
			this.image.sprite = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey255("") + node.Attributes[StringDecryptor.DecryptWithKey255("")].Value, GameResources.GameImage1);
		}

		public Image GetSpriteImage()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey353Alt("")).GetComponent<Image>();
		}

		/// <summary>
		/// Same child lookup as GetSpriteImage, repeated by name on every access and never cached.
		/// </summary>
		public Image image
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey353Alt("")).GetComponent<Image>();
			}
		}

		public virtual void LoadFromNode(XmlNode node)
		{
			this.image.sprite = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey255("") + node.Attributes[StringDecryptor.DecryptWithKey255("")].Value, GameResources.GameImage1);
		}
	}
}
