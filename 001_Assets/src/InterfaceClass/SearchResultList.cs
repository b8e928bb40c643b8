/*
 * Keeps search hits, each an XML node with an integer weight, in one list. AddInOrder keeps the
 * list sorted from highest to lowest weight, while AddAfter appends regardless of weight.
 */
using System.Collections.Generic;
using System.Xml;

namespace InterfaceClass
{
    /// <summary>
    /// 搜索结果项：目录节点及其权重
    /// </summary>
    public class SearchResultEntry
    {
        public XmlNode itemNode;
        public int weight;

        public SearchResultEntry(XmlNode itemNode, int weight)
        {
            this.itemNode = itemNode;
            this.weight = weight;
        }
    }

    /// <summary>
    /// 按权重从大到小排列的搜索结果
    /// </summary>
    public class SearchResultList
    {
        public List<SearchResultEntry> items = new List<SearchResultEntry>();

        public int count
        {
            get { return items.Count; }
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// 插在第一个权重更小的项之前
        /// </summary>
        public void AddInOrder(SearchResultEntry entry)
        {
            // Equal weights keep arrival order: adding 5 to 9,5,3 finds the 3 at index 2 and gives
            // 9,5,5,3; when no weight is smaller the index is -1 and the entry goes last.
            int index = items.FindIndex(a => a.weight < entry.weight);
            items.Insert(index < 0 ? items.Count : index, entry);
        }

        public void AddAfter(SearchResultEntry entry)
        {
            items.Add(entry);
        }
    }
}
