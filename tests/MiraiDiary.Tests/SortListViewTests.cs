/*
 * Checks that a SortListView sorts its rows when a column header is clicked, before the
 * ColumnClick event reaches handlers, and picks each column's comparison from ColumnMode. A
 * subclass raises the click from code, Make builds a fresh four-row list for each test, and Column
 * reads one column back as a pipe-joined string to compare against.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class SortListViewTests
    {
        class ClickList : SortListView
        {
            /// <summary>
            /// OnColumnClick is protected, so this exposes it to raise a header click without a
            /// window or a mouse.
            /// </summary>
            public void ClickColumn(int column) { OnColumnClick(new ColumnClickEventArgs(column)); }
        }

        // Rows: icon (empty text, ImageIndex), date (as the memo and schedule lists write it), title.
        static ClickList Make()
        {
            ClickList lv = new ClickList();
            lv.View = View.Details;
            // There are two modes for three columns: column 0 compares as integers, column 1 as
            // dates, and column 2 has no mode.
            lv.ColumnMode = new ComparerMode[] { ComparerMode.Integer, ComparerMode.DateTime };
            lv.Columns.Add("");
            lv.Columns.Add("日付");
            lv.Columns.Add("件名");
            Add(lv, 2, "2024年01月05日(金) 10:00:00", "10");
            Add(lv, 0, "---", "9");
            Add(lv, 5, "2023/12/31 23:59", "b");
            Add(lv, 1, "2024年01月05日(金) 09:00:00", "a");
            lv.CreateControl();
            return lv;
        }

        static void Add(ListView lv, int image, string date, string title)
        {
            ListViewItem item = new ListViewItem("");
            item.ImageIndex = image;
            item.SubItems.Add(date);
            item.SubItems.Add(title);
            lv.Items.Add(item);
        }

        static string Column(ListView lv, int column)
        {
            string s = "";
            foreach (ListViewItem item in lv.Items)
                s += (column == 0 ? item.ImageIndex.ToString() : item.SubItems[column].Text) + "|";
            return s;
        }

        [Test]
        public void ColumnClickSortsBeforeTheEventAndSecondClickReverses()
        {
            ClickList lv = Make();
            string seen = null;
            // MemoForm's handler reads the order, then drops the sorter.
            lv.ColumnClick += delegate(object s, ColumnClickEventArgs e) { seen = Column(lv, e.Column); lv.ListViewItemSorter = null; };
            lv.ClickColumn(1);
            // The unparsable "---" comes first, and the two Japanese-format dates on the same day
            // order by time, with 09:00 before 10:00.
            Assert.AreEqual("---|2023/12/31 23:59|2024年01月05日(金) 09:00:00|2024年01月05日(金) 10:00:00|", seen);
            // The handler dropped the sorter, yet this second click still reverses, so the test
            // expects the list itself to keep the sort direction.
            lv.ClickColumn(1);
            Assert.AreEqual("2024年01月05日(金) 10:00:00|2024年01月05日(金) 09:00:00|2023/12/31 23:59|---|", seen);
        }

        [Test]
        public void IconColumnSortsByImageIndex()
        {
            ClickList lv = Make();
            lv.ClickColumn(0);
            Assert.AreEqual("0|1|2|5|", Column(lv, 0));
        }

        [Test]
        public void ColumnPastTheModesSortsAsText()
        {
            ClickList lv = Make();
            lv.ClickColumn(2);
            // Plain text compares character by character: "10" precedes "9" because '1' is before
            // '9', and digits precede letters.
            Assert.AreEqual("10|9|a|b|", Column(lv, 2));
        }

        [Test]
        public void OtherColumnStartsAscendingAgain()
        {
            ClickList lv = Make();
            lv.ClickColumn(0);
            lv.ClickColumn(0);
            lv.ClickColumn(2);
            // After two clicks column 0 is descending, yet switching to column 2 still sorts it
            // ascending.
            Assert.AreEqual("10|9|a|b|", Column(lv, 2));
        }
    }
}
