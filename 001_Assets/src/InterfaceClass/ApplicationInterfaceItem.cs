/*
 * Builds the menu lists of the application window. It finds the Content transform under the
 * window, then creates entries in one of two ways: from the children of the ApplicationItemsInfo
 * root of an XML text asset in Resources, or from every save file under
 * persistentDataPath/SaveFiles. Each entry is a prefab instantiated under Content and handed, with
 * its XML node, to a wrapper such as BannerItem or SaveSlotItem. Save files are ordered highest
 * first by the number after the first dot in their names. No call removes earlier entries.
 */
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace InterfaceClass
{
    /// <summary>
    /// UI接口帮助类
    /// </summary>
    public static class MenuBuilder
    {
        /// <summary>
        /// BuildMenuEntries has its own branch only for MoreAppsItem, HelpInstructionsItem and
        /// ContactItem. Every other kind goes to the save-file branch, where only OpenFilesItem and
        /// CollectionsItem create entries.
        /// </summary>
        public enum MenuItemKind { MoreAppsItem,OpenFilesItemInMainScene, SaveFilesItem, OpenFilesItem, CollectionsItem, HelpInstructionsItem,ContactItem }

        /// <summary>
        /// 创建可选择的栏目
        /// </summary>
        /// <param name="parent">父容器</param>
        /// <returns></returns>
        private static GameObject CreateMoreAppsItem(Transform parent)
        {
            // Clones the named Resources prefab. SetParent with false keeps the prefab's local
            // position, rotation and scale instead of keeping its world placement.
            GameObject go = GameObject.Instantiate(Resources.Load("MoreAppsItemPrefab") as GameObject);
            go.transform.SetParent(parent,false);
            return go;
        }

        /// <summary>
        /// 创建可选择的栏目
        /// </summary>
        /// <param name="parent">父容器</param>
        /// <returns></returns>
        private static GameObject CreateOpenFilesItem(Transform parent)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("OpenFilesItemPrefab") as GameObject);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>
        /// 创建可选择的栏目
        /// </summary>
        /// <param name="parent">父容器</param>
        /// <returns></returns>
        private static GameObject CreateHelpInstructionsItem(Transform parent)
        {
        GameObject go = GameObject.Instantiate(Resources.Load("HelpInstructionsItemPrefab") as GameObject);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>
        /// 创建可选择的栏目
        /// </summary>
        /// <param name="parent">父容器</param>
        /// <returns></returns>
        private static GameObject CreateContactItem(Transform parent)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("ContactItemPrefab") as GameObject);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>
        /// 创建栏目列表
        /// </summary>
        /// <param name="type">类型</param>
        public static void BuildMenuEntries(MenuItemKind type)
        {
            if (type == MenuItemKind.MoreAppsItem)
            {
                Transform parent = GameObject.Find(StringDecryptor.DecryptWithKey504("AmFudmFz")).transform.Find("ApplicationWindow/ContentScrollView/Viewport/Content").transform;
                TextAsset itmeXmlInfo = Resources.Load("Texts/ApplicationInfoXml", typeof(TextAsset)) as TextAsset;
                XmlDocument xml = new XmlDocument();
                xml.Load(new System.IO.StringReader(itmeXmlInfo.text));
                XmlNodeList xnl = xml.SelectSingleNode("/ApplicationItemsInfo").ChildNodes;
                int count = xnl.Count;
                for (int i = 0; i < count; i++)
                {
                    // The wrapper reference is dropped and the entry stays as a child of Content.
                    // Unlike the other branches, this one never activates the Viewport.
                    new BannerItem(CreateMoreAppsItem(parent), xnl[i]);
                }
            }
            else if (type == MenuItemKind.HelpInstructionsItem)
            {
                Transform parent = GameObject.Find(StringDecryptor.DecryptWithKey504("AmFudmFz")).transform.Find("ApplicationWindow/ContentScrollView/Viewport/Content").transform;
                TextAsset itmeXmlInfo = Resources.Load("Texts/ApplicationInfoXml1", typeof(TextAsset)) as TextAsset;
                XmlDocument xml = new XmlDocument();
                xml.Load(new System.IO.StringReader(itmeXmlInfo.text));
                XmlNodeList xnl1 = xml.SelectSingleNode("/ApplicationItemsInfo").ChildNodes;
                int count = xnl1.Count;
                for (int i = 0; i < count; i++)
                {
                    new LinkItem(CreateHelpInstructionsItem(parent), xnl1[i]);
                }
                // parent.parent is the Viewport, the direct parent of Content, so the list is
                // switched on only after all its entries exist.
                parent.parent.gameObject.SetActive(true);
            }
            else if (type == MenuItemKind.ContactItem)
            {
                Transform parent = GameObject.Find(StringDecryptor.DecryptWithKey504("AmFudmFz")).transform.Find("ApplicationWindow/ContentScrollView/Viewport/Content").transform;
                TextAsset itmeXmlInfo = Resources.Load("Texts/ApplicationInfoXml2", typeof(TextAsset)) as TextAsset;
                XmlDocument xml = new XmlDocument();
                xml.Load(new System.IO.StringReader(itmeXmlInfo.text));
                XmlNodeList xnl2 = xml.SelectSingleNode("/ApplicationItemsInfo").ChildNodes;
                int count = xnl2.Count;
                bool isReviewer = MainManager.mainManager.IsCheatReviewer;
                for (int i = 0; i < count; i++)
                {
                    var contactItem = new WebLinkItem(CreateContactItem(parent), xnl2[i]);
                    // Entry 1 is always hidden, and entry 0 is hidden only when IsCheatReviewer is
                    // true. With three entries and the flag set, only entry 2 stays visible; with
                    // the flag clear, entries 0 and 2 stay visible. Hidden entries are still
                    // created, just deactivated.
                    if (isReviewer && i == 0)
                    {
                        contactItem.Root.SetActive(false);
                    }
                    if (i == 1)
                    {
                        contactItem.Root.SetActive(false);
                    }
                }
                parent.parent.gameObject.SetActive(true);
            }
            else
            {
                Transform parent = GameObject.Find(StringDecryptor.DecryptWithKey504("AmFudmFz")).transform.Find("ApplicationWindow/ContentScrollView/Viewport/Content").transform;
                // If the SaveFiles folder is missing, ListSavedFiles returns null. That becomes an
                // empty array, so the loop runs zero times and only the Viewport is activated.
                string[] infos = ListSavedFiles() ?? new string[0];
                XmlDocument xml = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities named in a save
                // file.
                xml.XmlResolver = null;
                for (int i = 0, count = infos.Length; i < count; i++)
                {
                    // One XmlDocument is reused, and each Load replaces its whole content with the
                    // next file. A malformed file throws and stops the loop, so later files are
                    // not listed.
                    xml.Load(infos[i]);
                    XmlNode node = xml.SelectSingleNode(StringDecryptor.DecryptWithKey504("EmF2ZUZpbGU="));

                    //存档
                    if (type == MenuItemKind.OpenFilesItem)
                    {
                        new SaveSlotItem(CreateOpenFilesItem(parent), node);
                    }
                    //收藏夹
                    else if (type == MenuItemKind.CollectionsItem)
                    {
                        new ScriptNodeItem(CreateOpenFilesItem(parent), node);
                    }
                }
                // For kinds other than OpenFilesItem and CollectionsItem, every file is still
                // loaded but no entry is created, and the Viewport is activated anyway.
                parent.parent.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 创建栏目列表
        /// </summary>
        /// <param name="type">类型</param>
        public static void RebuildMenuEntries(MenuItemKind type)
        {
            // Calls BuildMenuEntries without clearing Content, so a second full set of entries is
            // appended after the existing ones.
            BuildMenuEntries(type);
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        public static string[] ListSavedFiles()
        {
            string path = Application.persistentDataPath + "/SaveFiles";
            if (!System.IO.Directory.Exists(path))return null;
            string[] paths = System.IO.Directory.GetFiles(path);
            return SortFileNamesDescending(paths);
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        public static string[] GetSavedFileNames()
        {
            return ListSavedFiles();
        }

        public static string[] SortFileNamesDescending(string[] arr)
        {
            int count = arr.Length;
            long[] arrNum = new long[count];
            string[] infos = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Takes the text between the first and second dots of the file name, so
                // "slot.42.xml" gives 42. A name with no dot makes index 1 out of range, and a
                // non-numeric segment makes long.Parse throw; either one aborts the whole sort.
                arrNum[i] = long.Parse(System.IO.Path.GetFileName(arr[i]).Split('.')[1]);
            }
            long[] arrNums = arrNum.OrderByDescending(a => a).ToArray();
            for (int i = 0; i < count; i++)
            {
                // Example: files a.5, b.12 and c.7 give arrNum [5,12,7] and arrNums [12,7,5]. The
                // lookups return 1, 2 and 0, so infos is [b, c, a]. When two files share a number,
                // each lookup returns the earlier file, so it fills both slots.
                int index = LocateValueIndex(arrNums[i], arrNum);
                infos[i] = arr[index];
            }
            return infos;
        }

        public static string[] OrderFileNamesDescending(string[] arr)
        {
            return SortFileNamesDescending(arr);
        }

        // 获取某值在指定数组中的一个位置
        public static int LocateValueIndex(long num, long[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                //如果匹配，则返回位置索引
                if (num == arr[i])
                {
                    return i;
                }
            }
            // An absent value also yields 0, the same result as a match at the first position. In
            // SortFileNamesDescending every value searched for comes from the array itself, so the
            // not-found case does not arise there.
            return 0;
        }

        // 获取某值在指定数组中的一个位置
        public static int IndexOfValue(long num, long[] arr)
        {
            return LocateValueIndex(num, arr);
        }
    }
}
