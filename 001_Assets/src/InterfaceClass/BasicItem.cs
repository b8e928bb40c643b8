/*
 * A UiItem subclass whose XML-reading hooks are empty, so loading from XML leaves the target
 * untouched.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;

namespace InterfaceClass
{
	public class BasicItem : UiItem
	{
		public BasicItem(GameObject target)
			: base(target)
		{
		}

		public virtual void ReadSettings(XmlNode node)
		{
		}

		public override void LoadFromXml(XmlNode node)
		{
		}
	}
}
