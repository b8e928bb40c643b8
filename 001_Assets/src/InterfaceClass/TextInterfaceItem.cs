/*
 * Holds a text row whose only label is the child named "Text". The constructor writes the given
 * string into it, and value, ReadText and WriteText all read or write that one label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
    public class TextValueControl : FormItem
    {
        /// <summary>
        /// 
        /// </summary>
        public Text label1 { get { return objTransform.Find("Text").GetComponent<Text>(); } }

        /// <summary>
        /// 文本标签
        /// </summary>
        public Text FindLabel()
        {
            {
                return objTransform.Find("Text")
                        .GetComponent<Text>();
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        public TextValueControl(
                UnityEngine.GameObject obj,
                string label
            ) : base(obj)
        {
            label1.text = label;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual void WriteText(string val)
        {
            label1.text = val;
        }

        /// <summary>
        /// 
        /// </summary>
        public override string value
        {
            set
            {
                label1.text = value;
            }

            get { return label1.text; }
        }

        /// <summary>
        /// 文本值
        /// </summary>
        /// <returns></returns>
        public virtual string ReadText()
        {
            {
                return label1.text;
            }
        }
    }
}
