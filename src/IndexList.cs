/*
 * Holds a folder's memo index entries in order in one List and offers adding, deleting,
 * reordering, flag updates and lookup by position, plus rebuilding a ListView from a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// フォルダのメモ一覧（memoIndex.obj に保存されるので、フィールド名がファイル形式）
    /// </summary>
    [Serializable]
    public class IndexList
    {
        public List<IndexItem> items;

        public IndexList()
        {
            items = new List<IndexItem>();
        }

        public int NumbeofItem()
        {
            return items.Count;
        }

        //範囲外なら null
        public IndexItem SelectIndexitems(int num)
        {
            if (num < 0 || num >= items.Count)
                return null;
            return items[num];
        }

        public void AddIndexItems(IndexItem item)
        {
            items.Add(item);
        }

        public void DeleteItem(int num)
        {
            // List.RemoveAt throws ArgumentOutOfRangeException for a num outside the list.
            items.RemoveAt(num);
        }

        //item を取り出して newPos に入れ直す
        public IndexList MoveIndex(int newPos, IndexItem item)
        {
            // newPos counts after the removal: [A,B,C,D] with A moved to 2 gives [B,C,A,D]; an
            // item not in the list is simply inserted.
            items.Remove(item);
            items.Insert(newPos, item);
            return this;
        }

        public void ChangeFlg(int flag, int index)
        {
            items[index].UpdateFlg(flag);
        }

        //リストビューを消して list の内容で作り直す
        public void IndexinListView(IndexList list, ListView listView)
        {
            // Fills from the list argument, not this instance; the first column stays empty and
            // carries the flag icon, the next take title, date, keyword and file.
            listView.Items.Clear();
            foreach (IndexItem item in list.items)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.ImageIndex = item.idxFlag;
                lvi.SubItems.Add(item.idxTitle);
                lvi.SubItems.Add(item.idxDate.ToString("yyyy年MM月dd日(ddd) HH:mm:ss"));
                lvi.SubItems.Add(item.idxKeyword);
                lvi.SubItems.Add(item.idxFile);
                listView.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Returns -1 when item is not in the list.
        /// </summary>
        public int SelectIndexnum(IndexItem item)
        {
            return items.IndexOf(item);
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
