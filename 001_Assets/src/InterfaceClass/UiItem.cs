/*
 * Base wrapper around a GameObject for items read from and written to XML. It keeps fallback state
 * in plain fields: value text, selected index and a tab-done event. Most virtual hooks are empty,
 * so subclasses override only what they support. ReadValueFromXml and ApplyXmlValue load an
 * attribute through the virtual value setter. SaveToXml and SaveToElement write it through the
 * virtual getter, so a subclass's override of value controls what is loaded and saved.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using UnityEngine.UI;

namespace InterfaceClass
{
	public class UiItem
	{
        /// <summary>
        /// The constructor sets this field; if it is null, objTransform, GetTransform and SetActive
        /// throw.
        /// </summary>
        public GameObject TargetObject;

        /// <summary>
        /// This is the backing field for selectedIndex, GetSelectedIndex and SetSelectedIndex, and
        /// it starts at 0.
        /// </summary>
        private int selectedIndexValue;

        /// <summary>
        /// This field stays null until it is set. GetValue and SetValue use it directly and skip
        /// the virtual value property, so in subclasses that override value they do not touch the
        /// UI.
        /// </summary>
        private string valueText;

        /// <summary>
        /// This field stays null until it is assigned. GetTabDoneEvent always returns this field,
        /// even when a subclass's onTabDone returns a control's event instead.
        /// </summary>
        private UnityEvent tabDoneEvent;

        public virtual void SetObjectActive(bool active)
        {
            TargetObject.SetActive(active);
        }

        public virtual void ReadValueFromXml(XmlNode node)
        {
            // If the attribute is missing, .Value throws. Otherwise the value goes through the
            // virtual setter, so a subclass sends it to its own control.
            value = node.Attributes[StringDecryptor.DecryptWithKey421("RGFsdWU=")].Value;
        }

        public virtual string value
        {
            get
            {
                return this.valueText;
            }

            set
            {
                this.valueText = value;
            }
        }

        public virtual int selectedIndex
        {
            get
            {
                return this.selectedIndexValue;
            }

            set
            {
                this.selectedIndexValue = value;
            }
        }

        public virtual void ResetState()
        {
        }

        /// <summary>
        /// This reads the field directly, so a subclass that overrides selectedIndex does not
        /// change what this returns.
        /// </summary>
        public virtual int GetSelectedIndex()
        {
            return this.selectedIndexValue;
        }

        public Transform GetTransform()
        {
            return this.TargetObject.transform;
        }

        public UiItem(GameObject target)
        {
            this.TargetObject = target;
        }

        public virtual void LoadFromXml(XmlNode node)
        {
        }

        public virtual void AddSelectedIndexListener(UnityAction<int> listener)
        {
        }

        public virtual UnityEvent GetTabDoneEvent()
        {
            return this.tabDoneEvent;
        }

        public virtual void SetCaption(string text)
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void ReadConfig(XmlNode node)
        {
        }

        public virtual XmlElement SaveToXml(XmlElement element)
        {
            // This uses the virtual value getter, so a subclass's control value is what gets
            // written.
            element.SetAttribute(StringDecryptor.DecryptWithKey125("umFsdWU="), value);
            return element;
        }

        public virtual void AddEndEditListener(UnityAction<string> listener)
        {
        }

        public Transform objTransform
        {
            get
            {
                return this.TargetObject.transform;
            }
        }

        public virtual void RefreshLabel()
        {
        }

        public virtual UnityEvent onTabDone
        {
            get
            {
                return this.tabDoneEvent;
            }

            set
            {
                this.tabDoneEvent = value;
            }
        }

        public virtual void SetInteractable(bool interactable)
        {
        }

        public virtual void SetTabDoneEvent(UnityEvent tabDone)
        {
            this.tabDoneEvent = tabDone;
        }

        /// <summary>
        /// This reads the field, not the virtual property.
        /// </summary>
        public virtual string GetValue()
        {
            return this.valueText;
        }

        public virtual void SetUnitLabelText(string text)
        {
        }

        public virtual void SetTitleText(string text)
        {
        }

        public virtual void SetTooltip(string text)
        {
        }

        public virtual void AddIndexChangedListener(UnityAction<int> listener)
        {
        } 

        public virtual void ApplyXmlValue(XmlNode node)
        {
            // Works the same as ReadValueFromXml.
            value = node.Attributes[StringDecryptor.DecryptWithKey421("RGFsdWU=")].Value;
        }

        public virtual void Initialize()
        {
        }

        public virtual void SetUnitLabelVisible(bool visible)
        {
        }

        public virtual void AddValueChangedListener(UnityAction<string> listener)
        {
        }

        public virtual void SetValue(string text)
        {
            this.valueText = text;
        }

        /// <summary>
        /// Does the same thing as SetObjectActive.
        /// </summary>
        public virtual void SetActive(bool active)
        {
            TargetObject.SetActive(active);
        }

        public virtual void SetSelectedIndex(int index)
        {
            this.selectedIndexValue = index;
        }

        public virtual XmlElement SaveToElement(XmlElement element)
        {
            element.SetAttribute(StringDecryptor.DecryptWithKey125("umFsdWU="), value);
            return element;
        }
    }
}
