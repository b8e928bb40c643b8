/*
 * Binds a Unity Dropdown row to XML in the same way as the smaller dropdown row, but shrinks long
 * captions to 40 points rather than 50. InitializeFromXml or LoadFromXml finds the dropdown, sets
 * caption and title or sprite, appends the '|'-separated options, fills the DropdownCtrl help
 * strings and selects a start entry. selectedIndex and value then map to the dropdown's index and
 * caption text. SaveToXml and SaveToXmlElement write those two onto an element, and ApplyXmlValue
 * and LoadXmlValues set them from a node. Children are found by name through objTransform.Find
 * with StringDecryptor on each access.
 */
using DG.Tweening;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace InterfaceClass
{
	public class DropdownItemLarge : UiItem
	{

		/// <summary>
		/// Null until a load method or a caller assigns it. The index, caption and listener members
		/// all go through it and throw before then.
		/// </summary>
		public Dropdown OptionDropdown;
		#region 公开属性

		#region public UnityEngine.UI.Text titleLb { get; }
		/// <summary>
		/// Searched for again on every access. A missing child makes GetComponent run on null and
		/// throw.
		/// </summary>
		public Text titleLb
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey54Alt("yml0bGVMYg==")).GetComponent<UnityEngine.UI.Text>();
			}
		}
		#endregion


		#region public UnityEngine.UI.Text label1 { get; }
		/// <summary>
		/// The caption Text, whose font the load methods reduce for long text.
		/// </summary>
		public Text label1
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey379("sWxhYmVsMQ==")).GetComponent<UnityEngine.UI.Text>();
			}
		}
		#endregion

		#region  helpStrs { get; set; }
		/// <summary>
		/// Proxies optionsHelpsStr on the first DropdownCtrl on this object or below it. If none
		/// exists, both the getter and the setter throw.
		/// </summary>
		string[] helpStrs
		{
			get
			{
				return objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr;
			}
			set
			{
				objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr = value;
			}
		}
		#endregion

		#region  selectedIndex { get; set; }
		/// <summary>
		/// Passes through to Dropdown.value. Unity skips unchanged indices, clamps others to the
		/// option range, updates the caption and raises onValueChanged.
		/// </summary>
		public override int selectedIndex
		{
			get { return OptionDropdown.value; }
			set { OptionDropdown.value = value; }
		}
		#endregion


		#region  value { get; set; }
		/// <summary>
		/// Touches only the caption text. The selected index stays as it is, and a later index
		/// change rewrites the caption from the options.
		/// </summary>
		public override string value
		{
			get { return OptionDropdown.captionText.text; }
			set { OptionDropdown.captionText.text = value; }
		}
		#endregion

		#region public UnityEngine.UI.Image image { get; }
		/// <summary>
		/// Fetched by name on each read, with no cache.
		/// </summary>
		public Image image
		{
			get
			{
				return objTransform.Find(StringDecryptor.DecryptWithKey42("4aW1hZ2U=")).GetComponent<UnityEngine.UI.Image>();
			}
		}
		#endregion

		#endregion

		#region public DropdownItemLarge(GameObject target) : base(target)

		public DropdownItemLarge(GameObject target) : base(target)
		{ }
		#endregion

		/// <summary>
		/// Gives the same array as the helpStrs getter.
		/// </summary>
		string[] GetHelpStrs()
		{
			return objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr;
		}

		/// <summary>
		/// Behaves like the helpStrs setter.
		/// </summary>
		void SetHelpStrs(string[] a)
		{
			objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr = a;
		}

		#region public UnityEngine.UI.Text GetTitleText()
		/// <summary>
		/// Uses the same decoded name as titleLb, so it returns the same component.
		/// </summary>
		public Text GetTitleText()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey54Alt("yml0bGVMYg==")).GetComponent<UnityEngine.UI.Text>();
		}
		#endregion


		#region public UnityEngine.UI.Text GetValueLabel()
		/// <summary>
		/// Uses the same lookup as label1.
		/// </summary>
		public Text GetValueLabel()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey379("sWxhYmVsMQ==")).GetComponent<UnityEngine.UI.Text>();
		}
		#endregion

		#region public virtual void SetDropdownValue(int value)
		/// <summary>
		/// Subject to the same clamping and change notification as the selectedIndex setter.
		/// </summary>
		public virtual void SetDropdownValue(int value)
		{
			OptionDropdown.value = value;
		}
		#endregion


		#region public UnityEngine.UI.Image GetImage()
		public Image GetImage()
		{
			return objTransform.Find(StringDecryptor.DecryptWithKey42("4aW1hZ2U=")).GetComponent<UnityEngine.UI.Image>();
		}
		#endregion

		#region public virtual void SetTitleText4(string value)
		/// <summary>
		/// Sets the title Text that becomes visible when the XML supplies the title attribute.
		/// </summary>
		public virtual void SetTitleText4(System.String value)
		{
			titleLb.text = value;
		}
		#endregion

		#region public virtual System.Int32 GetDropdownValue()
		public virtual System.Int32 GetDropdownValue()
		{
			return OptionDropdown.value;
		}
		#endregion

		#region public virtual System.String GetCaptionText()
		public virtual System.String GetCaptionText()
		{
			return OptionDropdown.captionText.text;
		}
		#endregion

		#region public virtual void SetCaptionText(System.String value)
		public virtual void SetCaptionText(System.String value)
		{
			OptionDropdown.captionText.text = value;
		}
		#endregion

		#region  LoadXmlValues(System.Xml.XmlNode paramNode)
		public virtual void LoadXmlValues(System.Xml.XmlNode paramNode)
		{
			int tActiveIndex = 0;
			// A missing attribute makes .Value throw. Unparsable text leaves the index at 0.
			int.TryParse(paramNode.Attributes[StringDecryptor.DecryptWithKey261("c2VsZWN0ZWQ=")].Value, out tActiveIndex);
			selectedIndex = tActiveIndex;
			// Runs after the index so that this saved caption overrides the text the index change
			// put there.
			value = paramNode.Attributes[StringDecryptor.DecryptWithKey261("c2VsZWN0ZWRWYWx1ZQ==")].Value;
		}
		#endregion

		#region public virtual System.Xml.XmlElement SaveToXmlElement(System.Xml.XmlElement paramNode)
		public virtual System.Xml.XmlElement SaveToXmlElement(System.Xml.XmlElement paramNode)
		{
			// The index is written as its decimal string, so index 3 becomes "3".
			paramNode.SetAttribute(StringDecryptor.DecryptWithKey313("c2VsZWN0ZWQ="), selectedIndex.ToString());
			paramNode.SetAttribute(StringDecryptor.DecryptWithKey313("c2VsZWN0ZWRWYWx1ZQ=="), value);
			return paramNode;
		}
		#endregion

		#region public virtual void AddChangeListener(UnityEngine.Events.UnityAction<System.Int32> callback)
		/// <summary>
		/// Adds to onValueChanged, which receives the new index, including changes made by setting
		/// selectedIndex.
		/// </summary>
		public virtual void AddChangeListener(UnityEngine.Events.UnityAction<System.Int32> callback)
		{
			OptionDropdown.onValueChanged.AddListener(callback);
		}
		#endregion

		#region public override void AddIndexChangedListener(UnityEngine.Events.UnityAction<System.Int32> callback)
		/// <summary>
		/// Makes the same registration as AddChangeListener, through the UiItem override.
		/// </summary>
		public override void AddIndexChangedListener(UnityEngine.Events.UnityAction<System.Int32> callback)
		{
			OptionDropdown.onValueChanged.AddListener(callback);
		}
		#endregion

		#region public override void SetTitleText(System.String value)
		public override void SetTitleText(System.String value)
		{
			titleLb.text = value;
		}
		#endregion

		#region public virtual void InitializeFromXml(System.Xml.XmlNode xml)

		/// <summary>
		/// Analytical Component XML Information
		/// </summary>  
		public virtual void InitializeFromXml(System.Xml.XmlNode xml)
		{
			// Every later line that touches options or the selection depends on this lookup
			// succeeding.
			OptionDropdown = objTransform.Find(StringDecryptor.DecryptWithKey442("IERyb3BEb3du")).GetComponent<UnityEngine.UI.Dropdown>();
			label1.text = xml.Attributes[StringDecryptor.DecryptWithKey442("UmFiZWw=")].Value;
			// Over 7 characters, the caption gets a fixed 40-point font and best-fit maximum, so a
			// 9-character caption shrinks and a 6-character one keeps the prefab size.
			if (label1.text.Length > 7)
			{
				label1.fontSize = 40;
				label1.resizeTextMaxSize = 40;
			}
			// With a title attribute, the title text is shown and the image hidden. Without it,
			// the sprite is loaded by Helpers.LoadSpriteFromResources from a decoded prefix plus
			// the image attribute, which is then required.
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("0dmFsdWU=")] != null)
			{
				titleLb.gameObject.SetActive(true);
				image.gameObject.SetActive(false);
				titleLb.text = xml.Attributes[StringDecryptor.DecryptWithKey442("0dmFsdWU=")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey442("4aW1hZ2Uv") + xml.Attributes[StringDecryptor.DecryptWithKey442("xaW1hZ2U=")].Value);
			}
			// Split on '|' and appended, not replaced. "A|B" adds two options, and an empty string
			// adds one blank option.
			String[] options = xml.Attributes[StringDecryptor.DecryptWithKey442("UXB0aW9ucw==")].Value.Split('|');
			foreach (String value in options)
			{
				OptionDropdown.options.Add(new Dropdown.OptionData(value));
			}
			// The help list is split independently of the options. When the attribute is absent,
			// it becomes an array of nulls, one per option.
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("b3B0aW9uc0hlbHA=")] != null)
			{
				helpStrs = xml.Attributes[StringDecryptor.DecryptWithKey442("b3B0aW9uc0hlbHA=")].Value.Split('|');
			}
			else
			{
				helpStrs = new string[options.Length];
			}
			// Appends the same suffix to each help string. A null entry becomes just the suffix,
			// so two nulls with "x" give "x" and "x".
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("S25pdFN0cg==")] != null)
			{
				String u = xml.Attributes[StringDecryptor.DecryptWithKey442("S25pdFN0cg==")].Value;
				for (int i = 0; i < helpStrs.Length; i++)
				{
					helpStrs[i] += u;
				}
			}
			// The index stays 0 when the attribute is missing or not numeric.
			int selected = 0;
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("sZWxlY3RlZA==")] != null)
			{
				int.TryParse(xml.Attributes[StringDecryptor.DecryptWithKey442("sZWxlY3RlZA==")].Value, out selected);
			}
			selectedIndex = selected;
			// Reads options without bounds checking. "4" with two options throws
			// IndexOutOfRangeException here, even though the dropdown above was clamped to index
			// 1.
			value = options[selected];
		}
		#endregion

		#region public override void LoadFromXml(System.Xml.XmlNode xml)

		/// <summary>
		/// Analytical Component XML Information
		/// </summary>  
		public override void LoadFromXml(System.Xml.XmlNode xml)
		{
			// Repeats InitializeFromXml step by step through the UiItem override, with the same
			// required attributes.
			OptionDropdown = objTransform.Find(StringDecryptor.DecryptWithKey442("IERyb3BEb3du")).GetComponent<UnityEngine.UI.Dropdown>();
			label1.text = xml.Attributes[StringDecryptor.DecryptWithKey442("UmFiZWw=")].Value;
			if (label1.text.Length > 7)
			{
				label1.fontSize = 40;
				label1.resizeTextMaxSize = 40;
			}
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("0dmFsdWU=")] != null)
			{
				titleLb.gameObject.SetActive(true);
				image.gameObject.SetActive(false);
				titleLb.text = xml.Attributes[StringDecryptor.DecryptWithKey442("0dmFsdWU=")].Value;
			}
			else
			{
				image.sprite = Helpers.LoadSpriteFromResources(StringDecryptor.DecryptWithKey442("4aW1hZ2Uv") + xml.Attributes[StringDecryptor.DecryptWithKey442("xaW1hZ2U=")].Value);
			}
			// Existing options are kept, so a second load duplicates the list.
			String[] options = xml.Attributes[StringDecryptor.DecryptWithKey442("UXB0aW9ucw==")].Value.Split('|');
			foreach (String value in options)
			{
				OptionDropdown.options.Add(new Dropdown.OptionData(value));
			}
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("b3B0aW9uc0hlbHA=")] != null)
			{
				helpStrs = xml.Attributes[StringDecryptor.DecryptWithKey442("b3B0aW9uc0hlbHA=")].Value.Split('|');
			}
			else
			{
				helpStrs = new string[options.Length];
			}
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("S25pdFN0cg==")] != null)
			{
				String u = xml.Attributes[StringDecryptor.DecryptWithKey442("S25pdFN0cg==")].Value;
				for (int i = 0; i < helpStrs.Length; i++)
				{
					helpStrs[i] += u;
				}
			}
			int selected = 0;
			if (xml.Attributes[StringDecryptor.DecryptWithKey442("sZWxlY3RlZA==")] != null)
			{
				int.TryParse(xml.Attributes[StringDecryptor.DecryptWithKey442("sZWxlY3RlZA==")].Value, out selected);
			}
			selectedIndex = selected;
			// The selection must be a valid index into the split list, or this line throws.
			value = options[selected];
		}
		#endregion

		#region public override System.Xml.XmlElement SaveToXml(System.Xml.XmlElement paramNode)

		/// <summary>
		/// Get the sub-components of the current configuration in the XML node information
		/// </summary>
		/// <param name="paramNode">used to configure the XML element node object</param>
		/// <returns>The param node.</returns>
		public override System.Xml.XmlElement SaveToXml(System.Xml.XmlElement paramNode)
		{
			// Sets both attributes on the passed element and returns that same element.
			paramNode.SetAttribute(StringDecryptor.DecryptWithKey313("c2VsZWN0ZWQ="), selectedIndex.ToString());
			paramNode.SetAttribute(StringDecryptor.DecryptWithKey313("c2VsZWN0ZWRWYWx1ZQ=="), value);
			return paramNode;
		}
		#endregion

		#region public override void ApplyXmlValue(System.Xml.XmlNode paramNode)

		/// <summary>
		/// Set the child component based on the xml object.
		/// </summary>
		/// <param name="paramNode">XML object.</param>
		public override void ApplyXmlValue(System.Xml.XmlNode paramNode)
		{
			int tselectedIndex = 0;
			// Both attributes are required. A non-numeric index falls back to 0.
			int.TryParse(paramNode.Attributes[StringDecryptor.DecryptWithKey261("c2VsZWN0ZWQ=")].Value, out tselectedIndex);
			selectedIndex = tselectedIndex;
			value = paramNode.Attributes[StringDecryptor.DecryptWithKey261("c2VsZWN0ZWRWYWx1ZQ==")].Value;
		}
		#endregion
	}
}
