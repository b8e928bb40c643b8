/*
 * Wraps a form row that has four Text children, each exposed both as a property and as a Find
 * method. Every access runs a fresh Transform.Find and GetComponent, so nothing is cached and a
 * missing child throws when it is used. The constructor fills the fourth label with a fixed
 * decrypted message. value, ReadFirstText and WriteFirstText all work on the first label, the one
 * under "Content".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
    public class MultiLabelControl : FormItem
    {
        /// <summary>
        /// 内容
        /// </summary>
        public Text label1 { get { return objTransform.Find("Content").GetComponent<Text>(); } }

        /// <summary>
        /// 
        /// </summary>
        public Text label3 { get { return objTransform.Find("Image/Content2").GetComponent<Text>(); } }

        /// <summary>
        /// 
        /// </summary>
        public Text label2 { get { return objTransform.Find(StringDecryptor.DecryptWithKey496("mWFiZWwy")).GetComponent<Text>(); } }

        /// <summary>
        /// 
        /// </summary>
        public Text label4 { get { return objTransform.Find(StringDecryptor.DecryptWithKey407("B2FiZWw0")).GetComponent<Text>(); } }

        /// <summary>
        /// 帮助面板
        /// </summary>
        /// <param name="obj">游戏对象</param>
        public MultiLabelControl(GameObject obj) : base(obj)
        {
            // Runs at construction, so this text replaces whatever the prefab's fourth label held.
            // A prefab without that child throws here.
            label4.text = StringDecryptor.DecryptWithKey329("DK+05piO77ya5pysQXBw5Li65LiA5qyh5Lmw5pat5Yi2LOeUqOaIt+WPr+WHreaUr+S7mOiusOW9leiBlOezu+S9nOiAhQrlnKjoh6rlt7HnmoRQQ+iuvuWkh+S4iumHjeaWsOa/gOa0uyzlsIbmnaXkuI3kvJrlho3lm6DmraTku5jotLnjgII=");
        }

        /// <summary>
        /// 
        /// </summary>
        public override string value { get { return label1.text; } set { label1.text = value; } }

        /// <summary>
        /// Same lookup as label3; each of the other Find methods likewise matches its label
        /// property.
        /// </summary>
        public Text FindThirdLabel()
        
            => objTransform.Find("Image/Content2")
                    .GetComponent<
                        Text
                    >();
        public Text FindSecondLabel()
        
            => objTransform.Find(StringDecryptor.DecryptWithKey496("mWFiZWwy"))
                    .GetComponent<
                        Text
                    >();
        public Text FindFirstLabel()
        
            => objTransform.Find("Content")
                    .GetComponent<
                        Text
                    >();

        public Text FindFourthLabel()
        
            => objTransform.Find(StringDecryptor.DecryptWithKey407("B2FiZWw0"))
                    .GetComponent<
                        Text
                    >();

        public virtual string ReadFirstText()
            => label1.text;

        public virtual void WriteFirstText(string val)
            => label1.text = val;
    }
}
