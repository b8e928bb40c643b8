/*
 * Shows a single text label whose child name comes from StringDecryptor.DecryptWithKey378 and is
 * looked up on every access. The constructor writes the given text into it, and value, ReadText
 * and WriteText all read or write that same label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class LabelControl : FormItem
    {
        /// <summary>
        /// 文本标签
        /// </summary>
        public Text label1 { get { return objTransform.Find(StringDecryptor.DecryptWithKey378("")).GetComponent<Text>(); } }

        /// <summary>
        /// 文本面板
        /// </summary>
        /// <param name="obj">游戏对象</param>
        /// <param name="label">标签文本</param>
        public LabelControl(GameObject obj, string label) : base(obj)
        {
            // The lookup first runs here, so a prefab without the child throws during
            // construction.
            label1.text = label;
        }

        /// <summary>
        /// 文本值
        /// </summary>
        public override string value { get { return label1.text; } set { label1.text = value; } }

        /// <summary>
        /// 文本标签
        /// </summary>
        public Text FindLabel()
        {
            return objTransform.Find(StringDecryptor.DecryptWithKey378("")).GetComponent<Text>();
        }

        /// <summary>
        /// 读取文本值
        /// </summary>
        public virtual string ReadText()
        {
            return label1.text;
        }

        /// <summary>
        /// 写入文本值
        /// </summary>
        public virtual void WriteText(string val)
        {
            label1.text = val;
        }
    }
}
