/*
 * Shows one Image child and sets its sprite from an XML node, loading a prefix plus an attribute
 * value through Helpers.LoadSizedSpriteFromPath; LoadFromNode and LoadFromXml do the same.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class IconView : UiItem
	{
		public Image image
		{
			// Found by child name on each access, not cached.
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey495("JW1hZ2U=")).GetComponent<Image>();
			}
		}

		public IconView(GameObject gameObject) : base(gameObject)
		{
		}

		public virtual void LoadFromNode(XmlNode node)
		{
			// A missing attribute gives null, so reading .Value throws.
			this.image.sprite = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey80("") + node.Attributes[StringDecryptor.DecryptWithKey80("")].Value, GameResources.GameImage1);
		}

		public Image GetIcon()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey495("JW1hZ2U=")).GetComponent<Image>();
		}

		public override void LoadFromXml(XmlNode node)
		{
			this.image.sprite = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey80("") + node.Attributes[StringDecryptor.DecryptWithKey80("")].Value, GameResources.GameImage1);
		}
	}
}
