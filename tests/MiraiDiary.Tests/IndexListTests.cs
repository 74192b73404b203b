/*
 * Exercises IndexList, the ordered list of IndexItem rows. The tests cover reordering with
 * MoveIndex, deleting, bounds-checked lookup, filling a ListView and a BinaryFormatter round trip.
 * Make derives each row's keyword and file from its title, so a column's value can be predicted
 * from the title.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class IndexListTests
    {
        /// <summary>
        /// Every item gets flag 0, the same fixed date, keyword "kw"+title and file "f"+title. For
        /// example, title "b" gives "kwb" and "fb".
        /// </summary>
        static IndexList Make(params string[] titles)
        {
            IndexList list = new IndexList();
            foreach (string t in titles)
                list.AddIndexItems(new IndexItem(0, t, new DateTime(2024, 1, 5, 10, 0, 0), "kw" + t, "f" + t, null));
            return list;
        }

        /// <summary>
        /// Joins the titles in list order, so "bca" means b, then c, then a.
        /// </summary>
        static string Titles(IndexList list)
        {
            string s = "";
            for (int i = 0; i < list.NumbeofItem(); i++)
                s += list.SelectIndexitems(i).idxTitle;
            return s;
        }

        [Test]
        public void MoveIndexTakesItemOutAndPutsItAtNewPlace()
        {
            IndexList list = Make("a", "b", "c");
            IndexItem a = list.SelectIndexitems(0);
            // Moving a to 2 in a, b, c takes a out (leaving b, c) and inserts it at index 2, which
            // gives "bca". Moving it to 1 then gives "bac".
            Assert.AreEqual("bca", Titles(list.MoveIndex(2, a)));
            Assert.AreEqual("bac", Titles(list.MoveIndex(1, a)));
            Assert.AreEqual(1, list.SelectIndexnum(a));
        }

        [Test]
        public void DeleteItemAndSelectOutOfRange()
        {
            IndexList list = Make("a", "b", "c");
            list.DeleteItem(1);
            Assert.AreEqual("ac", Titles(list));
            // After one of three items is deleted, index 2 is past the end and -1 is before the
            // start; both return null instead of throwing.
            Assert.IsNull(list.SelectIndexitems(2));
            Assert.IsNull(list.SelectIndexitems(-1));
        }

        [Test]
        public void IndexinListViewRefillsRowsWithFlagTitleDateKeywordFile()
        {
            IndexList list = Make("a", "b");
            list.ChangeFlg(3, 1);
            ListView lv = new ListView();
            lv.Items.Add("old");
            // The stale "old" row shows that the fill clears existing rows before adding the
            // list's two rows.
            list.IndexinListView(list, lv);

            Assert.AreEqual(2, lv.Items.Count);
            ListViewItem row = lv.Items[1];
            Assert.AreEqual(3, row.ImageIndex);
            // Sub-item 0 is empty because the flag set by ChangeFlg(3, 1) appears only as
            // ImageIndex 3. The date uses the Japanese long format with the weekday.
            Assert.AreEqual(new[] { "", "b", new DateTime(2024, 1, 5, 10, 0, 0).ToString("yyyy年MM月dd日(ddd) HH:mm:ss"), "kwb", "fb" },
                new[] { row.SubItems[0].Text, row.SubItems[1].Text, row.SubItems[2].Text, row.SubItems[3].Text, row.SubItems[4].Text });
        }

        [Test]
        public void SavedIndexReadsBack()
        {
            // memoIndex.obj is the BinaryFormatter image of an IndexList.
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, Make("a", "b"));
            ms.Position = 0;
            IndexList back = (IndexList)new BinaryFormatter().Deserialize(ms);
            Assert.AreEqual("ab", Titles(back));
            Assert.AreEqual("fb", back.items[1].idxFile);
        }
    }
}
