/*
 * Builds one entry of the main menu list from an XML node and wires its click to a navigation
 * action. The base constructor loads a prefab from Resources/Prefabs/MainItems named by the node's
 * type attribute and parents it under the book scroll view's Content. It places the prefab
 * verticalInterval below the origin, fills its title from showStr, hides the VIP label and
 * registers the virtual OnClick. Subclasses differ only in OnClick: PageItem loads a list,
 * ButtonItem2 opens the node's children, ImageItem records a script name and loads GameScene, and
 * LinkItem2 records Xml and Page first. TextItem2 keeps the empty click.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace InterfaceClass
{
    /// <summary>
    /// 主菜单目录中的一项：预制体（按类型）放在列表内容下，显示节点标题
    /// </summary>
    public class MainSceneItem
    {
        /// <summary>
        /// VIP 标记
        /// </summary>
        public Text vipLb;

        /// <summary>
        /// 图标
        /// </summary>
        public Image iconImage;

        /// <summary>
        /// 目录节点
        /// </summary>
        public XmlNode itemNode;

        public MainSceneItem(XmlNode node, float verticalInterval)
        {
            itemNode = node;
            // The type, ID and showStr attributes must exist on the node, or reading Value on the
            // missing attribute throws. The prefab must also exist and carry TitleLb, Image and
            // VIPLb children and a Button component.
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/MainItems/" + node.Attributes["type"].Value) as GameObject);
            go.name = node.Attributes["ID"].Value;
            go.transform.SetParent(GameObject.Find("Canvas").transform.Find("ScrollView-ForBook/Viewport/Content"), false);
            // Only the y offset is used, and it is negated: offsets 0, 120 and 240 stack items
            // downward, and x is always 0.
            go.transform.localPosition = new Vector3(0, -verticalInterval, 0);
            go.transform.Find("TitleLb").GetComponent<Text>().text = node.Attributes["showStr"].Value;
            iconImage = go.transform.Find("Image").GetComponent<Image>();
            vipLb = go.transform.Find("VIPLb").GetComponent<Text>();
            vipLb.text = "VIP";
            vipLb.gameObject.SetActive(false);
            // The method group is bound while the base constructor runs, but the virtual call
            // still dispatches to the subclass override when the button is clicked.
            go.GetComponent<Button>().onClick.AddListener(OnClick);
        }

        /// <summary>
        /// 点击功能的实现.
        /// </summary>
        public virtual void OnClick()
        {
        }
    }

    public class PageItem : MainSceneItem
    {
        public PageItem(XmlNode node, float verticalInterval) : base(node, verticalInterval)
        {
        }

        /// <summary>
        /// 打开列表（Xml）
        /// </summary>
        public override void OnClick()
        {
            // The Xml attribute is read only at click time, so a node without it builds fine and
            // throws when clicked.
            MainManager.mainManager.LoadListContent(itemNode.Attributes["Xml"].Value);
        }
    }

    public class ButtonItem2 : MainSceneItem
    {
        public ButtonItem2(XmlNode node, float verticalInterval) : base(node, verticalInterval)
        {
        }

        /// <summary>
        /// 打开下级目录
        /// </summary>
        public override void OnClick()
        {
            MainManager.mainManager.LoadNodeItems(itemNode);
        }
    }

    public class TextItem2 : MainSceneItem
    {
        public TextItem2(XmlNode node, float verticalInterval) : base(node, verticalInterval)
        {
        }
    }

    public class ImageItem : MainSceneItem
    {
        public ImageItem(XmlNode node, float verticalInterval) : base(node, verticalInterval)
        {
        }

        /// <summary>
        /// 经加载场景打开计算程序 "GameScene" + Script
        /// </summary>
        public override void OnClick()
        {
            AppSettings.StatusText = "";
            // Kept in a static field because LoadScene replaces the current scene and static state
            // survives the switch. For example, Script="12" gives "GameScene12".
            GameManagerHelper.ScriptName = "GameScene" + itemNode.Attributes["Script"].Value;
            SceneManager.LoadScene("GameScene");
        }
    }

    public class LinkItem2 : ImageItem
    {
        public LinkItem2(XmlNode node, float verticalInterval) : base(node, verticalInterval)
        {
        }

        /// <summary>
        /// 打开规范页面：CurrentName = Xml，codePage = Page
        /// </summary>
        public override void OnClick()
        {
            GameManagerHelper.CurrentName = itemNode.Attributes["Xml"].Value;
            GameManagerHelper.codePage = itemNode.Attributes["Page"].Value;
            // The two static values are set first so they are already in place when base.OnClick
            // loads GameScene.
            base.OnClick();
        }
    }
}
