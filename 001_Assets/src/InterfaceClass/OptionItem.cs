/*
 * A UiItem for option controls whose XML and option-reading hooks are empty, so loading changes
 * nothing.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;

namespace InterfaceClass
{
	public class OptionItem : UiItem
	{
		public OptionItem(GameObject target)
			: base(target)
		{
		}

		public override void LoadFromXml(XmlNode node)
		{
		}

		public virtual void ReadOptions(XmlNode node)
		{
		}
	}
}
