/*
 * Drives a row from XML: a title text, an image, a value label, a caption label and a secondary
 * label. InitializeFromXml and LoadFromXml fill the captions, then either the title text or the
 * sprite, and hide the secondary label when AppSettings.isShowUnit is false. SetUnitLabelVisible
 * and SetUnitLabelText can later show that label or change its text. value, SetValue2 and
 * GetValue2 work on the value label and shrink its font for long text, while ResetState and
 * ApplySecondaryFontSize size the secondary label from its current text. Each label is found by
 * name under objTransform on every access.
 */
using DG.Tweening;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace InterfaceClass
{
	public class TwoLabelItem : UiItem
	{
		#region 公开属性

		#region public UnityEngine.UI.Text titleLb { get; }
		/// <summary>
		/// Looked up again on every read. A missing child makes GetComponent run on null and throw.
		/// </summary>
		public Text titleLb
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey149Alt("y2l0bGVMYg==")).GetComponent<UnityEngine.UI.Text>();
			}
		}
		#endregion


		#region public UnityEngine.UI.Text label { get; }
		public Text label
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey373("LWFiZWw=")).GetComponent<UnityEngine.UI.Text>();
			}
		}
		#endregion


		#region public UnityEngine.UI.Text label1 { get; }
		public Text label1
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey505("XGFiZWwx")).GetComponent<UnityEngine.UI.Text>();
			}
		}
		#endregion


		#region public UnityEngine.UI.Text label2 { get; }
		public Text label2
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey165("t2FiZWwy")).GetComponent<UnityEngine.UI.Text>();
			}
		}
		#endregion


		#region  value { get; set; }
		/// <summary>
		/// Reading returns label's text. Writing more than 10 characters sets a 40-point font and
		/// best-fit cap, which shorter text never undoes, so "12345678901" shrinks the label and a
		/// later "5" stays at 40.
		/// </summary>
		public override string value
		{
			get { return label.text; }
			set
			{
				if (value.Length > 10)
				{
					label.fontSize = 40;
					label.resizeTextMaxSize = 40;
				}
				label.text = value;
			}
		}
		#endregion

		#region public UnityEngine.UI.Image image { get; }
		public Image image
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey199("cmltYWdl")).GetComponent<UnityEngine.UI.Image>();
			}
		}
		#endregion

		#endregion

		#region public TwoLabelItem(GameObject target) : base(target)

		public TwoLabelItem(GameObject target) : base(target)
		{ }
		#endregion

		#region public UnityEngine.UI.Text GetTitleText()
		/// <summary>
		/// Uses the same decoded name as titleLb.
		/// </summary>
		public Text GetTitleText()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey149Alt("y2l0bGVMYg==")).GetComponent<UnityEngine.UI.Text>();
		}
		#endregion


		#region public UnityEngine.UI.Text GetPrimaryLabel()
		public Text GetPrimaryLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey505("XGFiZWwx")).GetComponent<UnityEngine.UI.Text>();
		}
		#endregion


		#region public UnityEngine.UI.Text GetLabel()
		public Text GetLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey373("LWFiZWw=")).GetComponent<UnityEngine.UI.Text>();
		}
		#endregion


		#region public UnityEngine.UI.Text GetSecondaryLabel()
		public Text GetSecondaryLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey165("t2FiZWwy")).GetComponent<UnityEngine.UI.Text>();
		}
		#endregion
		#region  SetValue2(string value)
		/// <summary>
		/// Follows the same length rule as the value setter, including keeping the reduced size.
		/// </summary>
		public virtual void SetValue2(System.String value)
		{
			if (value.Length > 10)
			{
				label.fontSize = 40;
				label.resizeTextMaxSize = 40;
			}
			label.text = value;
		}
		#endregion


		#region public UnityEngine.UI.Image GetImage()
		public Image GetImage()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey199("cmltYWdl")).GetComponent<UnityEngine.UI.Image>();
		}
		#endregion
		#region public virtual void SetTitleText5(string value)
		public virtual void SetTitleText5(System.String value)
		{
			titleLb.text = value;
		}
		#endregion

		#region public virtual System.String GetValue2()
		/// <summary>
		/// Returns the same text as the value getter.
		/// </summary>
		public virtual System.String GetValue2()
		{
			return label.text;
		}
		#endregion

		#region public virtual void SetSecondaryText(string value)
		public virtual void SetSecondaryText(System.String value)
		{
			label2.text = value;
		}
		#endregion

		#region public virtual void SetLabel2Visible(bool active)
		/// <summary>
		/// Has the same effect as SetUnitLabelVisible.
		/// </summary>
		public virtual void SetLabel2Visible(bool active)
		{
			label2.gameObject.SetActive(active);
		}
		#endregion

		#region public virtual void ApplySecondaryFontSize()
		/// <summary>
		/// Resets label2 to 36 points, then drops it to 30 when Helpers.IsLongMiddleDotText accepts
		/// its current text. Call it after label2's text is set.
		/// </summary>
		public virtual void ApplySecondaryFontSize()
		{
			label2.fontSize = 36;
			label2.resizeTextMaxSize = 36;
			if (Helpers.IsLongMiddleDotText(label2.text))
			{
				label2.fontSize = 30;
				label2.resizeTextMaxSize = 30;
			}
		}
		#endregion

		#region  InitializeFromXml(System.Xml.XmlNode paramNode)
		public virtual void InitializeFromXml(System.Xml.XmlNode paramNode)
		{
			// This attribute is required, and .Value throws when it is missing. Captions over 7
			// characters then get a 50-point font and best-fit cap.
			label1.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("label1")].Value;
			if (label1.text.Length > 7)
			{
				label1.fontSize = 50;
				label1.resizeTextMaxSize = 50;
			}
			// Optional. Without it, label2 keeps whatever text it already had.
			if (paramNode.Attributes[StringDecryptor.DecryptWithKey438("cWFiZWwy")] != null)
			{
				label2.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("cWFiZWwy")].Value;
			}
			// A title attribute hides the image and shows the title. Otherwise the sprite is
			// loaded by Helpers.LoadSpriteFromResources from a decoded prefix plus the image
			// attribute, which must then exist.
			if (paramNode.Attributes[StringDecryptor.DecryptWithKey438("titleLb")] != null)
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("titleLb")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey438("cmltYWdl/") + paramNode.Attributes[StringDecryptor.DecryptWithKey438("image")].Value);
			}
			// Writes label.text directly, so the 10-character font rule of the value setter is not
			// applied here.
			if (paramNode.Attributes[StringDecryptor.DecryptWithKey438("aWV4dA==")] != null)
			{
				label.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("aWV4dA==")].Value;
			}
			// Runs last, so label2's text is still loaded and SetUnitLabelVisible(true) can reveal
			// it later.
			if (!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}
		#endregion

		#region public override void LoadFromXml(System.Xml.XmlNode paramNode)
		/// <summary>
		/// Repeats InitializeFromXml through the UiItem override, with the same required
		/// attributes.
		/// </summary>
		public override void LoadFromXml(System.Xml.XmlNode paramNode)
		{
			label1.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("label1")].Value;
			if (label1.text.Length > 7)
			{
				label1.fontSize = 50;
				label1.resizeTextMaxSize = 50;
			}
			if (paramNode.Attributes[StringDecryptor.DecryptWithKey438("cWFiZWwy")] != null)
			{
				label2.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("cWFiZWwy")].Value;
			}
			if (paramNode.Attributes[StringDecryptor.DecryptWithKey438("titleLb")] != null)
			{
				image.gameObject.SetActive(false);
				titleLb.gameObject.SetActive(true);
				titleLb.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("titleLb")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey438("cmltYWdl/") + paramNode.Attributes[StringDecryptor.DecryptWithKey438("image")].Value);
			}
			if (paramNode.Attributes[StringDecryptor.DecryptWithKey438("aWV4dA==")] != null)
			{
				label.text = paramNode.Attributes[StringDecryptor.DecryptWithKey438("aWV4dA==")].Value;
			}
			if (!AppSettings.isShowUnit)
			{
				label2.gameObject.SetActive(false);
			}
		}
		#endregion

		/// <summary>
		/// Can re-show label2 after a load hid it because AppSettings.isShowUnit was false.
		/// </summary>
		public override void SetUnitLabelVisible(bool active)
		{
			label2.gameObject.SetActive(active);
		}

		/// <summary>
		/// Sets the text only. Call ResetState afterwards if the font size should follow the new
		/// text.
		/// </summary>
		public override void SetUnitLabelText(string value)
		{
			label2.text = value;
		}
		#region public override void ResetState()

		/// <summary>
		/// Follows the same sizing rule as ApplySecondaryFontSize: 36 points, or 30 when
		/// Helpers.IsLongMiddleDotText accepts label2's text.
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
		#endregion

		/// <summary>
		/// Writes the title Text, which only shows when a load method took the title branch or a
		/// caller activated it.
		/// </summary>
		public override void SetTitleText(string value)
		{
			titleLb.text = value;
		}
	}
}
