/*
 * Drives a labelled dropdown row. The constructor fills the Dropdown's options from a
 * '|'-separated string and stores matching help texts on the DropdownCtrl found among the
 * children. The selection index and the caption text are exposed separately. The XML methods save
 * both as attributes and, when reading, restore the index before the caption. Several methods
 * repeat a property or another method under a second name.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
    public class DropdownControl : FormItem
    {
        /// <summary>
        /// Assigned only in the constructor, from the child named "Dropdown", and every other
        /// member reads it.
        /// </summary>
        public Dropdown Dropdown;

        public Image image { get { return objTransform.Find("Divider 切片").GetComponent<Image>(); } }

        public Text titleLb { get { return objTransform.Find(StringDecryptor.DecryptWithKey211Alt("WWl0bGVMYg==")).GetComponent<Text>(); } }

        public Text label1 { get { return objTransform.Find(StringDecryptor.DecryptWithKey489Alt("UWFiZWw=")).GetComponent<Text>(); } }

        /// <summary>
        /// Kept on the first DropdownCtrl found in the children rather than in this object. Each
        /// get or set searches again, and a missing DropdownCtrl throws.
        /// </summary>
        private string[] helpStrs
        {
            get { return objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr; }
            set { objTransform.GetComponentInChildren<DropdownCtrl>().optionsHelpsStr = value; }
        }

        /// <summary>
        /// 向下列表项
        /// </summary>
        /// <param name="obj">游戏对象</param>
        /// <param name="label"></param>
        /// <param name="options">选项字符串</param>
        /// <param name="helpStr">帮助文本字符串</param>
        public DropdownControl(GameObject obj, string label, string options, string helpStr = null) : base(obj)
        {
            Dropdown = objTransform.Find("Dropdown").GetComponent<Dropdown>();
            label1.text = label;
            // Options are appended after any the prefab already holds. "Low|Mid|High" adds three
            // options; an empty string adds one option with empty text, because Split returns one
            // empty element.
            string[] optionsSplit = options.Split('|');
            foreach (string item in optionsSplit)
            {
                Dropdown.options.Add(new Dropdown.OptionData(item));
            }
            if (helpStr != null)
            {
                // Help texts pair with options by position, and their count is not compared with
                // the option count.
                helpStrs = helpStr.Split('|');
            }
            else
            {
                // Without help text there is still one null slot per option, so three options give
                // a length-3 array of nulls.
                helpStrs = new string[optionsSplit.Length];
            }
        }

        /// <summary>
        /// 选项列表索引
        /// </summary>
        public override int selectedIndex
        {
            set { Dropdown.value = value; }
            get { return Dropdown.value; }
        }
        /// <summary>
        /// 选项选中值
        /// </summary>
        public override string value
        {
            // Changes only the caption; the selected index stays the same, and the next change of
            // Dropdown.value refreshes the caption over this text.
            set { Dropdown.captionText.text = value; }
            get { return Dropdown.captionText.text; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="callback"></param>
        public override void AddSelectionListener(UnityAction<int> callback)
        {
            Dropdown.onValueChanged.AddListener(callback);
        }

        public override void ReadValueFromXml(XmlNode xml)
        {
            int result = 0;
            // A missing attribute makes Attributes[...] null and throws. An unparsable number
            // leaves result at 0, which selects the first option.
            int.TryParse(xml.Attributes["SelectedIndex"].Value, out result);
            // The index must be set before the caption. Setting Dropdown.value refreshes the
            // caption from the chosen option, so reversing these lines would let that refresh
            // overwrite the saved caption.
            selectedIndex = result;
            value = xml.Attributes[StringDecryptor.DecryptWithKey210("82FsdWU=")].Value;
        }

        public override XmlElement WriteValueToXmlAlt(XmlElement xml)
        {
            // Returns the same element it was given, so the caller can keep adding to it.
            xml.SetAttribute("SelectedIndex", selectedIndex.ToString());
            xml.SetAttribute("Value", value);
            return xml;
        }

        /// <summary>
        /// 标签文本
        /// </summary>
        public Text FindLabel()
        {
            {
                return objTransform.Find(StringDecryptor.DecryptWithKey489Alt("UWFiZWw=")).GetComponent<Text>();
            }
        }

        /// <summary>
        /// 分隔图片
        /// </summary>
        public Image FindIcon()
        {
            {
                return objTransform.Find("Divider 切片")
                        .GetComponent<Image>();
            }
        }

        /// <summary>
        /// 标题文本
        /// </summary>
        public Text FindTitle()
        {
            {
                return objTransform.Find(StringDecryptor.DecryptWithKey211Alt("WWl0bGVMYg=="))
                        .GetComponent<Text>();
            }
        }

        /// <summary>
        /// 写入Xml
        /// </summary>
        /// <returns></returns>
        public virtual System.Xml.XmlElement SaveToXmlElement(
                System.Xml.XmlElement element
            )
        {
            element.SetAttribute("SelectedIndex", selectedIndex.ToString());
            element.SetAttribute("Value", value);
            return element;
        }

        /// <summary>
        /// 读取Xml
        /// </summary>
        public virtual void LoadXmlNode(System.Xml.XmlNode xml)
        {
            int result = 0;
            // Same parsing and the same index-then-caption order as ReadValueFromXml.
            int.TryParse(xml.Attributes["SelectedIndex"].Value, out result);
            selectedIndex = result;
            value = xml.Attributes[StringDecryptor.DecryptWithKey210("82FsdWU=")].Value;
        }

        /// <summary>
        /// 选项列表索引
        /// </summary>
        /// <returns></returns>
        public virtual int ReadSelectedIndex()
        {
            {
                return Dropdown.value;
            }
        }

        /// <summary>
        /// 选项列表索引
        /// </summary>
        public virtual void WriteSelectedIndex(int val)
        {
            Dropdown.value = val;
        }

        /// <summary>
        /// 选项选中值
        /// </summary>
        /// <returns></returns>
        public virtual string ReadCaption()
        {
            {
                return Dropdown.captionText.text;
            }
        }

        /// <summary>
        /// 选项选中值
        /// </summary>
        public virtual void WriteCaption(string val)
        {
            Dropdown.captionText.text = val;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="callback"></param>
        public virtual void RegisterValueChanged(
                UnityEngine.Events.UnityAction<int> callback
            )
        {
            Dropdown.onValueChanged.AddListener(callback);
        }
    }
}
