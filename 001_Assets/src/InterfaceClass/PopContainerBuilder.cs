/*
 * Builds the settings pop-up from an XML text resource. LoadItems parses the resource, takes the
 * children of the first PopItems element, and wraps the i-th child together with the scene object
 * Item i under Canvas/TopMenu/ctn in a PopContainerItem. Each item writes its label and keeps only
 * the control that its element name picks, so callers must use the addListener and setElement
 * overloads that fit that kind.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
    /// <summary>
    /// 设置弹出菜单：读取文本资源中 PopItems 节点的各子节点（Toggle / Input / Button，属性 Label），
    /// 依次建在场景的 Canvas/TopMenu/ctn/Item0、Item1… 下；菜单在设置按钮打开前隐藏
    /// </summary>
    public static class PopContainerBuilder
    {
        public static PopContainerItem[] LoadItems(string path)
        {
            TextAsset bindata = Resources.Load(path, typeof(TextAsset)) as TextAsset;
            XmlDocument xmlDoc = new XmlDocument();
            // A missing resource leaves bindata null, so reading its text here throws.
            xmlDoc.Load(new StringReader(bindata.text));
            XmlNodeList nodes = xmlDoc.SelectSingleNode("//PopItems").ChildNodes;
            Transform container = GameObject.Find("Canvas").transform.Find("TopMenu/ctn");
            PopContainerItem[] items = new PopContainerItem[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                // Child 0 pairs with Item0, child 1 with Item1, and so on; an Item object beyond
                // the child count is left as it is.
                items[i] = new PopContainerItem(container.Find("Item" + i).gameObject, nodes[i]);
            }
            container.parent.gameObject.SetActive(false);
            return items;
        }
    }

    /// <summary>
    /// 弹出菜单的一项：开关、输入框或按钮
    /// </summary>
    public class PopContainerItem
    {
        public GameObject gameObject;
        private Button button;
        private Toggle toggle;
        private InputField input;

        /// <summary>
        /// A missing Label attribute throws; an element named neither Toggle nor Input is treated
        /// as a Button.
        /// </summary>
        public PopContainerItem(GameObject go, XmlNode node)
        {
            gameObject = go;
            go.transform.Find("Label").GetComponent<Text>().text = node.Attributes["Label"].Value;
            if (node.Name == "Toggle")
            {
                toggle = go.GetComponent<Toggle>();
            }
            else if (node.Name == "Input")
            {
                input = go.GetComponent<InputField>();
            }
            else
            {
                button = go.GetComponent<Button>();
            }
        }

        /// <summary>
        /// Each overload uses only one control, so it must match the item's kind; on any other kind
        /// that field is null and the call throws.
        /// </summary>
        public void addListener(UnityAction call)
        {
            button.onClick.AddListener(call);
        }

        public void addListener(UnityAction<bool> call)
        {
            toggle.onValueChanged.AddListener(call);
        }

        public void addListener(UnityAction<string> call)
        {
            input.onEndEdit.AddListener(call);
        }

        public void setElement(bool isOn)
        {
            toggle.isOn = isOn;
        }

        public void setElement(string text)
        {
            input.text = text;
        }

        public void removeAllListeners()
        {
            if (button != null)
            {
                button.onClick.RemoveAllListeners();
            }
            if (toggle != null)
            {
                toggle.onValueChanged.RemoveAllListeners();
            }
            if (input != null)
            {
                input.onEndEdit.RemoveAllListeners();
            }
        }
    }
}
