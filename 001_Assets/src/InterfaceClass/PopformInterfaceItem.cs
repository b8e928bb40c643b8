/*
 * ItemCard wraps a clickable menu entry: Root is the entry's GameObject, and its title, content,
 * image and button components are looked up from Root on every access. The constructor routes
 * button clicks to the virtual OnClick, so a derived class handles clicks by overriding it.
 * Refresh is an empty virtual hook.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
    /// <summary>
    /// 栏目信息项
    /// </summary>
    public class ItemCard
    {
        public GameObject Root;

        /// <summary>
        /// 标题文本控件
        /// </summary>
        public Text titleLb { get { return Root.transform.Find(StringDecryptor.DecryptWithKey283("NWl0bGVMYg==")).GetComponent<Text>(); } }

        /// <summary>
        /// 内容文本控件
        /// </summary>
        public Text contentLb { get { return Root.transform.Find(StringDecryptor.DecryptWithKey49("/G9udGVudExi")).GetComponent<Text>(); } }

        /// <summary>
        /// 图片控件
        /// </summary>
        public Image image { get { return Root.transform.Find("Image").GetComponent<Image>(); } }

        /// <summary>
        /// 按钮控件
        /// </summary>
        public Button Button { get { return Root.GetComponent<Button>(); } }

        /// <summary>
        /// 面板
        /// </summary>
        /// <param name="go">游戏物体</param>
        public ItemCard(GameObject go)
        {
            // Root must be set before the Button property is read on the next line, because that
            // property calls Root.GetComponent. A Root without a Button component throws there.
            Root = go;
            // The lambda calls the virtual method at click time, so an override in a derived class
            // runs instead of this empty body.
            Button.onClick.AddListener(() => { OnClick(); });
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        public virtual void OnClick()
        {

        }

        /// <summary>
        /// 刷新
        /// </summary>
        public virtual void Refresh()
        {

        }

        /// <summary>
        /// 图片控件
        /// </summary>
        public Image FindIcon()
        {
            return Root.transform.Find("Image").GetComponent<Image>();
        }

        /// <summary>
        /// 按钮控件
        /// </summary>
        public Button FindButton()
        {
            return Root.GetComponent<Button>();
        }

        /// <summary>
        /// 标题文本控件
        /// </summary>
        public Text FindTitleLabel()
        {
            return Root.transform.Find(StringDecryptor.DecryptWithKey283("NWl0bGVMYg==")).GetComponent<Text>();
        }

        /// <summary>
        /// 内容文本控件
        /// </summary>
        public Text FindContentLabel()
        {
            return Root.transform.Find(StringDecryptor.DecryptWithKey49("/G9udGVudExi")).GetComponent<Text>();
        }
    }
}
