/*
 * A UiItem that reports no value: its value getter and GetEmptyValue return null, and its XML
 * hooks do nothing.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;

namespace InterfaceClass
{
	public class EmptyItem : UiItem
	{
		public virtual void ReadFlags(XmlNode node)
		{
		}

		public virtual string GetEmptyValue()
		{
			return null;
		}

		/// <summary>
		/// Only the getter is overridden, so assignments still go to UiItem's setter and field, but
		/// reads here always return null.
		/// </summary>
		public override string value
		{
			get
			{
				return null;
			}
		}

		public EmptyItem(GameObject target)
			: base(target)
		{
		}

		public override void LoadFromXml(XmlNode node)
		{
		}
	}
}
