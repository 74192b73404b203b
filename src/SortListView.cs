/*
 * A ListView that sorts on a header click. OnColumnClick picks the column's ComparerMode from
 * ColumnMode, or String when none is given. It flips the direction when the same column is clicked
 * again, and installs an ItemComparer before the base method raises ColumnClick. ItemComparer
 * compares that column's subitem text as a number, a date or a plain string.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 列見出しのクリックでその列の ComparerMode で並び替えるリストビュー（同じ列をもう一度で逆順）。
    /// 並び替えは ColumnClick イベントより前に済む。
    /// </summary>
    public class SortListView : ListView
    {
        /// <summary>
        /// Empty by default, so every column sorts as a String until ColumnMode is set.
        /// </summary>
        private ComparerMode[] modes = new ComparerMode[0];
        /// <summary>
        /// -1 means no column yet, so the first click on any column sorts ascending.
        /// </summary>
        private int sortColumn = -1;
        private bool descending;

        public ComparerMode[] ColumnMode
        {
            set { modes = value; }
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // Clicking column 2 three times gives ascending, descending, then ascending. Switching
            // to another column always restarts ascending.
            descending = (e.Column == sortColumn) && !descending;
            sortColumn = e.Column;
            // Assigning ListViewItemSorter makes the ListView sort its items right away with this
            // comparer.
            ListViewItemSorter = new ItemComparer(e.Column, e.Column < modes.Length ? modes[e.Column] : ComparerMode.String, descending);
            base.OnColumnClick(e);
        }

        private class ItemComparer : IComparer
        {
            private int column;
            private ComparerMode mode;
            private bool descending;

            public ItemComparer(int column, ComparerMode mode, bool descending)
            {
                this.column = column;
                this.mode = mode;
                this.descending = descending;
            }

            public int Compare(object x, object y)
            {
                ListViewItem a = (ListViewItem)x, b = (ListViewItem)y;
                // Every item must have a subitem at this column index, or the indexer throws.
                string sa = a.SubItems[column].Text, sb = b.SubItems[column].Text;
                int r;
                if (mode == ComparerMode.Integer)
                    r = ToInt(a, sa).CompareTo(ToInt(b, sb));
                else if (mode == ComparerMode.DateTime)
                    r = ToDate(sa).CompareTo(ToDate(sb));
                else
                    r = string.Compare(sa, sb);
                return descending ? -r : r;
            }

            //数字でなければ（アイコン列）ImageIndex
            private static int ToInt(ListViewItem item, string s)
            {
                int n;
                // "12" gives 12. Text that is not a number falls back to the item's ImageIndex.
                return int.TryParse(s, out n) ? n : item.ImageIndex;
            }

            //"yyyy年MM月dd日(ddd) HH:mm:ss" も "yyyy/M/d HH:mm" も読む。"---" などは最小値
            private static DateTime ToDate(string s)
            {
                DateTime d;
                // "2024年05月12日(日) 10:00:00" becomes "2024/05/12 10:00:00".
                s = Regex.Replace(s, @"\(.*?\)", "").Replace('年', '/').Replace('月', '/').Replace("日", "");
                // On a failed parse, d stays DateTime.MinValue, so such rows come first when
                // sorting ascending.
                DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
                return d;
            }
        }
    }
}
