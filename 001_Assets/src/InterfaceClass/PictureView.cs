/*
 * Shows one Image child and sets its sprite from an XML node through
 * Helpers.LoadSizedSpriteFromPath with GameResources.GameImage1; LoadFromXml and LoadFromNode
 * share this body, and image and GetPicture do the same lookup.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class PictureView : UiItem
	{
		public Image image
		{
			get
			{
				return this.objTransform.Find(StringDecryptor.DecryptWithKey2("PG1hZ2U=")).GetComponent<Image>();
			}
		}

		public override void LoadFromXml(XmlNode node)
		{
			// The path is a prefix plus an attribute value; a missing attribute makes .Value
			// throw.
			this.image.sprite = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey65("") + node.Attributes[StringDecryptor.DecryptWithKey65("")].Value, GameResources.GameImage1);
		}

		public Image GetPicture()
		{
			return this.objTransform.Find(StringDecryptor.DecryptWithKey2("PG1hZ2U=")).GetComponent<Image>();
		}

		public PictureView(GameObject gameObject) : base(gameObject)
		{
		}

		public virtual void LoadFromNode(XmlNode node)
		{
			this.image.sprite = Helpers.LoadSizedSpriteFromPath(StringDecryptor.DecryptWithKey65("") + node.Attributes[StringDecryptor.DecryptWithKey65("")].Value, GameResources.GameImage1);
		}
	}
}
