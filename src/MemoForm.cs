/*
 * Shows one folder's memo index as rows in a list view on one side of a split container, and the
 * selected memo in a GEditBox editor on the other. The list view's rows mirror MemoList by
 * position: row i stands for MemoList.SelectIndexitems(i), and most handlers rely on this when
 * they write edits back. Selecting a row loads its title, date, keyword and body into the editing
 * controls. SaveMemoForm serializes the index to indexFullPath + separator + indexFilename before
 * a new memo is added and when the list or the control loses focus; SaveMemo also saves the body
 * and the keyword list before moves and searches. mForm1 receives trashed items and menu-enable
 * states, so it must be assigned before the control loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.IO;

namespace MiraiDiary
{
    public partial class MemoForm : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Joins the folder path to the index file name and to each memo body file name.
        /// </summary>
        static char sc = Path.DirectorySeparatorChar;
        /// <summary>
        /// Created here rather than by the designer; MemoForm_Load docks it into panel2 after
        /// clearing that panel.
        /// </summary>
        private GEditBox richMemo = new GEditBox();
        public string indexFilename = "memoIndex.obj";
        public string indexFullPath;
        public string selectFolder;
        /// <summary>
        /// In-memory index for the shown folder. Its order must match the rows of IndexListView,
        /// because edits are written back by row index.
        /// </summary>
        public IndexList MemoList;
        /// <summary>
        /// The item whose body is loaded in the editor. It is set on selection and by CreateMemo,
        /// used as drag data, and updated by the keyword dialog.
        /// </summary>
        public IndexItem MemoIndexItem;
        /// <summary>
        /// Dereferenced without a null check by EditMask, MemoMask, SaveMemoForm and the selection
        /// handler, so it must be set before Load runs.
        /// </summary>
        public MemoControl mForm1;
        private SearchMemo serchDialog = new SearchMemo();
        /// <summary>
        /// Applied to the editor before each memo body is loaded. SetStyleData replaces it.
        /// </summary>
        private StyleDataInfo defaultFont = new StyleDataInfo();
        public KeywordList keylist = new KeywordList();
        /// <summary>
        /// Page counter for printing. BeginPrint resets it, and each PrintPage call advances it by
        /// one.
        /// </summary>
        private int curPage;

        public MemoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sizes the columns from the left panel's width. For example, a 200 px panel gives flag
        /// 23, title 120 and date 100. It then hosts the editor, loads the saved keyword list and
        /// sets the initial menu masks, which reach into mForm1.
        /// </summary>
        private void MemoForm_Load(object sender, EventArgs e)
        {
            this.IndexListView.View = View.Details;
               
            IndexListView.Columns[0].Width = 23;
            IndexListView.Columns[1].Width = (int)(splitContainer1.Panel1.Width * 0.6);
            IndexListView.Columns[2].Width = (int)(splitContainer1.Panel1.Width * 0.5);
            IndexListView.Refresh();

            panel2.Controls.Clear();
            richMemo.Dock = DockStyle.Fill;
            this.panel2.Controls.Add(richMemo);

            keylist = FileIO.LoadMemoKeyword();

            this.richMemo.memoForm = this;

            EditMask();
            MemoMask();
        }

        /// <summary>
        /// Rebuilds the rows from MemoList. All editing controls are enabled first. If MemoList is
        /// null and the folder is neither MyMemo nor ごみ箱, the method returns and leaves the list
        /// empty. In every other case the controls are disabled again, so only the later selection
        /// of a row makes them editable.
        /// </summary>
        public void DisplayListView()
        {
            //**２重表示防止
            MemoTitleText.Enabled = true;
            DateText.Enabled = true;
            TimeText.Enabled = true;
            label2.Enabled = true;
            label3.Enabled = true;
            TimeNowBtn.Enabled = true;
            this.richMemo.Enabled = true;
            this.text_diarykeyword.Enabled = true;
            btn_keyword.Enabled = true;

            IndexListView.Items.Clear();
            richMemo.Clear();
            richMemo.memoFullPath = null;

            this.text_diarykeyword.Clear();

            if ((this.MemoList == null))
            {
                // Only these two folder names get a fresh empty IndexList when none was loaded.
                if (((this.selectFolder != "MyMemo") && (this.selectFolder != "ごみ箱")))
                {
                    this.IndexListView.Refresh();
                    return;
                }
                this.MemoList = new IndexList();
            }

            this.label_FolderName.Text = this.selectFolder;
            this.MemoTitleText.Clear();

            // Both branches disable the editors. Only this branch fills rows, and it runs for any
            // non-empty list and also for the two special folders when they are empty.
            if ((this.MemoList.NumbeofItem() != 0) || (this.selectFolder == "MyMemo") || (this.selectFolder == "ごみ箱"))
            {
                MemoTitleText.Enabled = false;
                DateText.Enabled = false;
                TimeText.Enabled = false;
                label2.Enabled = false;
                label3.Enabled = false;
                TimeNowBtn.Enabled = false;
                this.richMemo.Enabled = false;
                this.text_diarykeyword.Enabled = false;
                btn_keyword.Enabled = false;
                int _indexCount = this.MemoList.NumbeofItem(); 
                IndexItem _indexItem;
                ListViewItem _listViewItem;

                for (int i = 0; i < _indexCount; ++i)
                {
                    _indexItem = this.MemoList.SelectIndexitems(i);
                    if ((_indexItem == null))
                    {
                        // A missing item stops the fill here, leaving a partial list that is not
                        // refreshed.
                        return;
                    }
                    _listViewItem = new ListViewItem();
                    // Only the last two digits of the flag choose the icon. For example, flag 107
                    // shows image 7.
                    _listViewItem.ImageIndex = (_indexItem.idxFlag % 100);
                    // Sub-items are ordered title, formatted date, keyword and file name. Only the
                    // first three columns are visible; the rest carry data for later lookups.
                    _listViewItem.SubItems.Add(_indexItem.idxTitle);
                    _listViewItem.SubItems.Add(_indexItem.idxDate.ToString("yyyy年MM月dd日(ddd) HH:mm:ss"));
                    _listViewItem.SubItems.Add(_indexItem.idxKeyword);
                    // The box ends up holding the last item's keyword until a selection replaces
                    // it.
                    this.text_diarykeyword.Text = _indexItem.idxKeyword;

                    _listViewItem.SubItems.Add(_indexItem.idxFile);
                    this.IndexListView.Items.Add(_listViewItem);
                }

                if ((this.IndexListView.Items.Count > 0))
                {
                    this.IndexListView.Items[0].Selected = true;
                }

                // Removing the sorter keeps the rows in MemoList order, so row indexes keep
                // matching list indexes.
                this.IndexListView.ListViewItemSorter = null;
                if ((this.IndexListView.Items.Count > 0))
                {
                    this.IndexListView.Items[0].Selected = true;
                }
            }
            else
            {
                MemoTitleText.Enabled = false;
                DateText.Enabled = false;
                TimeText.Enabled = false;
                label2.Enabled = false;
                label3.Enabled = false;
                TimeNowBtn.Enabled = false;
                this.richMemo.Enabled = false;
                this.text_diarykeyword.Enabled = false;
                btn_keyword.Enabled = false;
            }
            this.IndexListView.Refresh();

        }
        /// <summary>
        /// Shows the rows of a given list, but the null guard checks MemoList instead of the
        /// argument. Here the flag is used as the image index without the modulo. Row 0 is selected
        /// when the list has items, and the context-menu masks are updated afterwards.
        /// </summary>
        public void DisplayListView(IndexList list)
        {
            //**２重表示防止
            MemoTitleText.Enabled = true;
            DateText.Enabled = true;
            TimeText.Enabled = true;
            label2.Enabled = true;
            label3.Enabled = true;
            TimeNowBtn.Enabled = true;
            this.richMemo.Enabled = true;
            this.text_diarykeyword.Enabled = true;
            btn_keyword.Enabled = true;

            IndexListView.Items.Clear();
            richMemo.Clear();

            if ((this.MemoList == null))
            {
                this.IndexListView.Refresh();
                return;
            }

            this.MemoTitleText.Clear();
            this.text_diarykeyword.Clear();

            if (0 != list.NumbeofItem())
            {
                int _indexCount = list.NumbeofItem();
                ListViewItem _listViewItem;
                IndexItem _indexItem;

                for (int i = 0; i < _indexCount; ++i)
                {
                    _indexItem = list.SelectIndexitems(i);
                    if ((_indexItem == null))
                    {
                        return;
                    }
                    _listViewItem = new ListViewItem();
                    _listViewItem.ImageIndex = _indexItem.idxFlag;
                    _listViewItem.SubItems.Add(_indexItem.idxTitle);
                    _listViewItem.SubItems.Add(_indexItem.idxDate.ToString("yyyy年MM月dd日(ddd) HH:mm:ss"));
                    _listViewItem.SubItems.Add(_indexItem.idxKeyword);
                    _listViewItem.SubItems.Add(_indexItem.idxFile);
                    this.IndexListView.Items.Add(_listViewItem);
                }

                this.IndexListView.Items[0].Selected = true;
            }
            else
            {
                MemoTitleText.Enabled = false;
                DateText.Enabled = false;
                TimeText.Enabled = false;
                label2.Enabled = false;
                label3.Enabled = false;
                TimeNowBtn.Enabled = false;
                this.richMemo.Enabled = false;
                this.text_diarykeyword.Enabled = false;
                btn_keyword.Enabled = false;
            }
            this.IndexListView.Refresh();

            MemoMask();
        }

        #region ユーザー定義関数

        /// <summary>
        /// Static pass-through to FileIO, used by SaveMemoForm.
        /// </summary>
        public static void SaveToBinaryFile(object obj, string path)
        {
            FileIO.SaveToBinaryFile(obj, path);
        }
        #endregion


        /// <summary>
        /// Saves the current index first so that pending edits are not lost. It then appends a new
        /// item stamped with the current time, redraws the rows and selects the new one, which
        /// loads it into the editors.
        /// </summary>
        public void CreateMemo()
        {
            this.MemoTitleText.Enabled = true;
            this.TimeText.Enabled = true;
            this.label2.Enabled = true;
            this.richMemo.Enabled = true;
            this.text_diarykeyword.Enabled = true;
            btn_keyword.Enabled = true;

            this.SaveMemoForm();
            this.MemoTitleText.Focus();
            // The key lists four fractional-second digits, then year, month, day, minute, second
            // and hour, giving 18 characters.
            String primaryKey = DateTime.Now.ToString("ffffyyyyMMddmmssHH");
            IndexItem _newItem = new IndexItem(0, "", DateTime.Now, "", primaryKey, null);
           
            this.MemoIndexItem = _newItem;
            this.MemoList.AddIndexItems(_newItem);
            this.MemoList.IndexinListView(this.MemoList, this.IndexListView);
            // The position is looked up after the redraw because the new item's row is found
            // through MemoList.
            int _itemNum = this.MemoList.SelectIndexnum(_newItem);
            this.IndexListView.Items[_itemNum].Selected = true;
            this.MemoTitleText.Focus();
        }

        public void DeleteMemo()
        {
            
            // Asks for confirmation only when the index path does not contain ごみ箱. Inside that
            // folder the selected memo is removed without a prompt.
            string path = this.indexFullPath + sc + indexFilename;
            if (!path.Contains("ごみ箱"))
            {
                DialogResult result = MessageBox.Show("選択中のメモをごみ箱に移動しますか？",
            "みらい日記帳",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            
            // The removed item is handed to mForm1.ToTrash. A null result means nothing was
            // selected, and nothing is passed on.
            IndexItem delitem = this.DeleteMemo(this.indexFullPath + sc + indexFilename);

            if (!(delitem == null))
            {
                mForm1.ToTrash(delitem);
            }
        }
        /// <summary>
        /// Removes the single selected item from MemoList by its row index and redraws the rows. It
        /// clears the editor and its path so the editor no longer refers to the removed memo's
        /// file. The removed item is returned, or null when the selection count is not exactly one.
        /// </summary>
        public IndexItem DeleteMemo(string fileName)
        {
            //**選択中
            if (this.IndexListView.SelectedItems.Count != 1)
            {
                return null;
            }

            int index = IndexListView.SelectedIndices[0];
            IndexItem _delItem = this.MemoList.SelectIndexitems(index);

            if (this.IndexListView.SelectedItems.Count != 1)
            {
                return null;
            }

            this.MemoList.DeleteItem(index);
            this.MemoList.IndexinListView(this.MemoList, this.IndexListView);
            this.IndexListView.Refresh(); richMemo.Clear();
            richMemo.memoFullPath = null;
              
            return _delItem;
        }

        /// <summary>
        /// A left click with no row selected disables every editing control.
        /// </summary>
        private void IndexListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // As on Windows, the right-click takes the focus first (Mono's does not), so the editor's Leave saves the memo before another is shown.
                IndexListView.Focus();
                return;
            }
            //**Editableの変更   
            if (this.IndexListView.SelectedItems.Count == 0)
            {
                MemoTitleText.Enabled = false;
                DateText.Enabled = false;
                TimeText.Enabled = false;
                label2.Enabled = false;
                label3.Enabled = false;
                TimeNowBtn.Enabled = false;
                this.richMemo.Enabled = false;
                this.text_diarykeyword.Enabled = false;
                btn_keyword.Enabled = false;
            }
        }

        /// <summary>
        /// Clears the fields, then either disables everything when nothing is selected, or enables
        /// the controls and loads the selected memo. The memo is found through the row-to-MemoList
        /// position match.
        /// </summary>
        private void IndexListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.MemoTitleText.Clear();
            this.text_diarykeyword.Clear();
            this.richMemo.Clear();
            if (this.IndexListView.SelectedItems.Count < 1)
            {
                //**Editableの変更
                MemoTitleText.Enabled = false;
                DateText.Enabled = false;
                TimeText.Enabled = false;
                label2.Enabled = false;
                label3.Enabled = false;
                TimeNowBtn.Enabled = false;
                this.richMemo.Enabled = false;
                this.text_diarykeyword.Enabled = false;
                btn_keyword.Enabled = false;

                //↓Emoji、Imageメニューの使用不可化処理
                mForm1.toolStrip_m_Emoji.Enabled = false;
                mForm1.toolStrip_m_Image.Enabled = false;
                return;
            }
            if (this.IndexListView.SelectedItems.Count == 1)
            {
                //**Editableの変更
                MemoTitleText.Enabled = true;
                DateText.Enabled = true;
                TimeText.Enabled = true;
                label2.Enabled = true;
                label3.Enabled = true;
                TimeNowBtn.Enabled = true;
                this.richMemo.Enabled = true;
                this.text_diarykeyword.Enabled = true;
                btn_keyword.Enabled = true;

                mForm1.toolStrip_m_Emoji.Enabled = true;
                mForm1.toolStrip_m_Image.Enabled = true;
            }
            //**行番号の取得
            ListViewItem _item = this.IndexListView.SelectedItems[0];
            this.IndexListView.BackColor = Color.White;
            IndexItem _indexItem = this.MemoList.SelectIndexitems(IndexListView.Items.IndexOf(_item));
            IndexListView.HideSelection = false;
            
            if (_item != null)
            {
                MemoTitleText.Text = _indexItem.idxTitle;
            }
            MemoTitleText.Refresh();
            DateTime _tempDateTime;

            if (_item != null)
            {
                //**日付、時間データ変更
                _tempDateTime = DateTime.Parse(_indexItem.idxDate.ToString()); 
                // Setting the picker fires DateText_ValueChanged, but that handler writes nothing
                // back because the date matches the memo's own date.
                DateText.Value = _tempDateTime;
                TimeText.Text = _tempDateTime.TimeOfDay.ToString();
            }

            //**キーワード
            if (_item != null)
            {
                this.text_diarykeyword.Text = _indexItem.idxKeyword;
            }

            DateText.Refresh();
            TimeText.Refresh();
            this.IndexListView.Refresh();

            //**データの取得
            MemoIndexItem = MemoList.SelectIndexitems(_item.Index);
            //**本文の格納
            this.richMemo.memoFullPath = this.indexFullPath;
            this.richMemo.memoFilename = MemoIndexItem.idxFile;
            this.richMemo.SetStyleData(this.defaultFont);
            this.richMemo.LoadFile(this.indexFullPath + sc + this.MemoIndexItem.idxFile + ".mef");
            this.richMemo.Refresh();
        }

        /// <summary>
        /// Writes the title into the row and the IndexItem only while the text box has focus. Text
        /// set programmatically on selection therefore does not trigger a write-back. The change
        /// reaches disk at the next SaveMemoForm.
        /// </summary>
        private void MemoTitleText_TextChanged(object sender, EventArgs e)
        {
            if (this.MemoTitleText.Focused)
            {
                if (IndexListView.SelectedItems.Count != 1)
                {
                    return;
                }

                ListViewItem selectedItem = IndexListView.SelectedItems[0];
                int indexOfSelectedItem = IndexListView.SelectedIndices[0];

                selectedItem.SubItems[1].Text = MemoTitleText.Text;
                MemoList.SelectIndexitems(indexOfSelectedItem).idxTitle = MemoTitleText.Text;
            }
        }

        private void IndexListView_Leave(object sender, EventArgs e)
        {
            // Persists the index whenever focus leaves the list, including the reorderings done by
            // column sorting.
            this.SaveMemoForm();
        }

        private void MemoForm_Leave(object sender, EventArgs e)
        {
            // Saves only when an index file already exists, so leaving the control never creates
            // one for a folder that has none.
            String path = this.indexFullPath + sc + this.indexFilename;
            if (!File.Exists(path)) return;
            this.SaveMemoForm();
        }

        /// <summary>
        /// Saves the index, then the open body through the editor, then the keyword list.
        /// </summary>
        public void SaveMemo()
        {
            SaveMemoForm();
            if (null != richMemo)
            {
                richMemo.SaveFile();
            }
            FileIO.SaveMemokeyword(keylist);
        }

        /// <summary>
        /// Builds a new IndexList from the first Items.Count entries of MemoList, in order. For
        /// example, with 5 items but 3 rows, only the first 3 are kept. It passes that list to the
        /// host and serializes it to the index file.
        /// </summary>
        private void SaveMemoForm()
        {
            IndexList _indexList = new IndexList();
            int _indexItemCnt = IndexListView.Items.Count;
            int i;
            for (i = 0; i < _indexItemCnt; ++i)
            {
                IndexItem _indexItem = this.MemoList.SelectIndexitems(i);
                _indexList.AddIndexItems(_indexItem);
            }
            MemoList = _indexList;
            mForm1.IndexListtoTag(MemoList);
            if ((this.indexFullPath + sc + this.indexFilename) != null)
            {
                SaveToBinaryFile(_indexList, this.indexFullPath + sc + this.indexFilename);
            }
        }

        //** 垂直・水平の履歴状態
        public void MemoOrientation(Orientation orientation)
        {
            // Puts the splitter at 40% of the height or width. The columns then take 10/60/30% of
            // the left panel. For example, a 300 px panel gives columns of 30, 180 and 90.
            splitContainer1.Orientation = orientation;
            splitContainer1.Refresh();

            if (orientation == Orientation.Horizontal)
            {
                splitContainer1.SplitterDistance = (int)(splitContainer1.Height * 0.4);
            }
            if (orientation == Orientation.Vertical)
            {
                splitContainer1.SplitterDistance = (int)(splitContainer1.Width * 0.4);
            }

            IndexListView.Columns[0].Width = (int)(splitContainer1.Panel1.Width * 0.1);
            IndexListView.Columns[1].Width = (int)(splitContainer1.Panel1.Width * 0.6);
            IndexListView.Columns[2].Width = (int)(splitContainer1.Panel1.Width * 0.3);
        }

        #region 左リストの並び替え
        /// <summary>
        /// Moves the single selected item one place up. Row 0 is rejected. SaveMemo runs first, so
        /// the current body and index are written before MoveIndex returns the reordered list. The
        /// moved row is selected again at its new position. For example, row 3 becomes row 2.
        /// </summary>
        public void MoveBefore()
        {
            //選択中なら
            if (this.IndexListView.SelectedItems.Count != 1)
            {
                return;//何もしない
            }

            int index = IndexListView.SelectedIndices[0];
            if (index <= 0 || index > (MemoList.NumbeofItem() - 1))
            {
                return;
            }
            //**選択中のItemの取得           
            IndexItem item = MemoList.SelectIndexitems(index);

            //**並び変え、表示
            SaveMemo();
            this.MemoList = MemoList.MoveIndex(index - 1, item);
            this.MemoList.IndexinListView(MemoList, IndexListView);
            this.IndexListView.Items[index - 1].Selected = true;
            this.IndexListView.Refresh();

        }

        public void MoveNext()
        {
            //**選択中なら
            if (this.IndexListView.SelectedItems.Count != 1)
            {
                return;//何もしない
            }

            int index = IndexListView.SelectedIndices[0];
            // The last row is rejected. For example, with 5 items, row 4 cannot move down.
            if (index < 0 || index >= (MemoList.NumbeofItem() - 1))
            {
                return;
            }
            //**選択中のItemの取得
            IndexItem item = MemoList.SelectIndexitems(index);
   
            //**並び変え、表示
            SaveMemo();
            this.MemoList = MemoList.MoveIndex(index + 1, item);
            this.MemoList.IndexinListView(MemoList, IndexListView);
            this.IndexListView.Items[index + 1].Selected = true;
            this.IndexListView.Refresh();
        }

        #endregion

        #region 日時設定

        /// <summary>
        /// Combines the picker text and the time text into the date column, then parses that string
        /// back into idxDate. The combined text must be parseable by DateTime.Parse in the current
        /// culture, otherwise Parse throws FormatException.
        /// </summary>
        private void DateText_CloseUp(object sender, EventArgs e)
        {

            if (IndexListView.SelectedItems.Count != 1)
            {
                return;
            }

            ListViewItem selectedItem = IndexListView.SelectedItems[0];
            int indexOfSelectedItem = IndexListView.SelectedIndices[0];

            selectedItem.SubItems[2].Text = DateText.Text + ' ' + TimeText.Text;
            MemoList.SelectIndexitems(indexOfSelectedItem).idxDate = DateTime.Parse(selectedItem.SubItems[2].Text);
        }

        private void DateText_ValueChanged(object sender, EventArgs e)
        {
            // Mono の DateTimePicker は CloseUp を起こさない。一覧のメモと日付が違う時（選んだ時）はここで書く
            if (IndexListView.SelectedItems.Count == 1 && MemoList.SelectIndexitems(IndexListView.SelectedIndices[0]).idxDate.Date != DateText.Value.Date)
                DateText_CloseUp(sender, e);
        }

        private void TimeText_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void TimeNowBtn_Click(object sender, EventArgs e)
        {
            DateTime nowTime = DateTime.Now;
            // The hour is not zero-padded while minutes and seconds are. For example, 9:05:07.
            this.TimeText.Text = nowTime.Hour.ToString() + ':' + nowTime.Minute.ToString("00") + ':' + nowTime.Second.ToString("00");

            // The time box is updated even when no row is selected. Only the write-back needs
            // exactly one selection.
            if (IndexListView.SelectedItems.Count != 1)
            {
                return;
            }

            ListViewItem selectedItem = IndexListView.SelectedItems[0];
            int indexOfSelectedItem = IndexListView.SelectedIndices[0];

            selectedItem.SubItems[2].Text = DateText.Text + ' ' + TimeText.Text;
            MemoList.SelectIndexitems(indexOfSelectedItem).idxDate = DateTime.Parse(selectedItem.SubItems[2].Text);
        }

        #endregion

        #region　ドラッグアンドドロップによる並び替え

        /// <summary>
        /// The drag carries the loaded item rather than e.Item. DragDrop accepts only that same
        /// object, so drags from elsewhere are ignored.
        /// </summary>
        private void IndexListView_ItemDrag(object sender, ItemDragEventArgs e)
        {

            if (this.MemoIndexItem == null)
            {
                return;
            }

            // ドラッグ開始
            this.IndexListView.DoDragDrop(MemoIndexItem,
                (DragDropEffects.Copy | DragDropEffects.Move));
        }

        private void IndexListView_DragOver(object sender, DragEventArgs e)
        {
        }

        private void IndexListView_DragEnter(object sender, DragEventArgs e)
        {
            // Only IndexItem data gets the Move effect. Other data keeps the default effect, which
            // refuses the drop.
            if (e.Data.GetDataPresent(typeof(IndexItem)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void IndexListView_DragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the rows from the given list with the same sub-item layout as DisplayListView.
        /// Here the flag is used directly as the image index, and the date format has a space
        /// before the weekday.
        /// </summary>
        public void IndexinListView(IndexList iList)
        {
            IndexListView.Items.Clear();

            int iListCnt = iList.NumbeofItem(); int i;
            for (i = 0; i < iListCnt; i++)
            {
                IndexItem _indexItem = iList.SelectIndexitems(i);
                ListViewItem _listViewItem = new ListViewItem();

                _listViewItem.ImageIndex = _indexItem.idxFlag;
                _listViewItem.SubItems.Add(_indexItem.idxTitle);
                _listViewItem.SubItems.Add(_indexItem.idxDate.ToString("yyyy年MM月dd日 (ddd) HH:mm:ss"));
                _listViewItem.SubItems.Add(_indexItem.idxKeyword);
                _listViewItem.SubItems.Add(_indexItem.idxFile);
                IndexListView.Items.Add(_listViewItem);
            }
            IndexListView.Refresh();
        }
        private void IndexListView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(IndexItem)))
            {
                IndexItem item = (IndexItem)e.Data.GetData(typeof(IndexItem));
                if (item != this.MemoIndexItem)
                {
                    return;
                }

                //クライアント座標に変換する
                Point cpos = IndexListView.PointToClient(new Point(e.X, e.Y));
                //マウスの下の項目を調べる
                ListViewItem dropTarget = IndexListView.GetItemAt(cpos.X, cpos.Y);
                int index = IndexListView.Items.IndexOf(dropTarget);
                // A drop below the last row targets the last index. For example, with 4 rows the
                // item moves to index 3.
                if (index == -1)
                {
                    index = IndexListView.Items.Count - 1;
                }
                if (dropTarget != null)
                {
                    dropTarget.Selected = true;
                }

                //並び変え、表示
                this.MemoList = this.MemoList.MoveIndex(index, item);
                this.MemoList.IndexinListView(this.MemoList, this.IndexListView);
                this.IndexListView.Items[index].Selected = true;
                this.IndexListView.Refresh();
            }
        }
        #endregion

        #region  画面以外に出た時の処理
        private void richTextBox1_Leave(object sender, EventArgs e)
        {
            String path = this.MemoIndexItem.idxFile + ".rtf";
        }
        #endregion

        /// <summary>
        /// Page settings are stored on printDocument1, which the preview and the print dialogs
        /// share.
        /// </summary>
        public void SetPrinter()
        {
            this.pageSetupDialog1.ShowDialog();
        }
        public void MemoFilePrintPreview()
        {
            // Mono's preview and print dialog leave their own PrintController on the document.
            this.printDocument1.PrintController = new StandardPrintController();
            this.printPreviewDialog1.ShowDialog();
        }
        public void MemoFilePrint()
        {
            // Print runs only after the dialog returns OK. The same document is used, so page
            // setup changes carry over.
            this.printDialog1.Document = this.printDocument1;
            DialogResult result = this.printDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.printDocument1.PrintController = new StandardPrintController();
                this.printDocument1.Print();
            }
        }

        private void IndexListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                // The Delete key goes through the confirming overload, unlike the context-menu
                // delete.
                DeleteMemo();
            }
        }

        /// <summary>
        /// Saves first so that the search sees current data. It then hands the folder path, folder
        /// name, index and a back reference to the modal search dialog.
        /// </summary>
        public void SearchMemoList(string fullPath)
        {
            SaveMemo();
            serchDialog.SelectFolderFullPath = fullPath;
            serchDialog.text_searchFolder.Text = this.selectFolder;
            serchDialog.selectIndexList = this.MemoList;
            serchDialog.mForm = this;
            serchDialog.ShowDialog();
        }
        
        /// <summary>
        /// Returns null when the file is missing. Otherwise it returns whatever BinaryFormatter
        /// deserializes, and the stream is closed by the using block.
        /// </summary>
        public static object LoadFromBinaryFile(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            using (FileStream _fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new BinaryFormatter().Deserialize(_fileStream);
            }
        }

        #region ほかのリストビューとごっちゃになっているらしく、エラー多すぎ回避策

        /// <summary>
        /// Rebuilds MemoList in the rows' current order. Each row is matched to the first MemoList
        /// item with equal flag, equal title, and the same date, hour, minute and second parsed
        /// back from the date column. The result replaces MemoList only when the counts are equal.
        /// Any exception, such as a date that fails to parse, returns early and keeps the old list
        /// and sorter.
        /// </summary>
        private void IndexListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            try
            {
                IndexList copyindexList = new IndexList();

                foreach (ListViewItem indexcopyItem in IndexListView.Items)
                {
                    for (int j = 0; j < this.MemoList.NumbeofItem(); j++)
                    {
                        IndexItem memoItem = this.MemoList.items[j];
                        if (indexcopyItem.ImageIndex == memoItem.idxFlag)
                        {
                            if (indexcopyItem.SubItems[1].Text == memoItem.idxTitle)
                            {
                                if (DateTime.Parse(indexcopyItem.SubItems[2].Text).Date == memoItem.idxDate.Date)
                                {
                                    if (DateTime.Parse(indexcopyItem.SubItems[2].Text).Hour == memoItem.idxDate.Hour)
                                    {
                                        if (DateTime.Parse(indexcopyItem.SubItems[2].Text).Minute == memoItem.idxDate.Minute)
                                        {
                                            if (DateTime.Parse(indexcopyItem.SubItems[2].Text).Second == memoItem.idxDate.Second)
                                            {
                                                copyindexList.AddIndexItems(this.MemoList.items[j]);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (this.MemoList.NumbeofItem() == copyindexList.NumbeofItem())
                {
                    this.MemoList = copyindexList;
                }
            }
            catch
            {
                return;
            }
            // Clearing the sorter keeps the accepted order for later redraws, which row indexes
            // rely on.
            IndexListView.ListViewItemSorter = null;
        }
        #endregion

        private void IndexListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks whose X falls inside the first column's width open the icon picker. On OK,
            // the chosen number becomes both the row image and the stored flag of the selected
            // item.
            if ((e.Y > IndexListView.Top) && (e.X > IndexListView.Left) && (e.Y < IndexListView.Top + IndexListView.Height) && (e.X < IndexListView.Left + IndexListView.Columns[0].Width))
            {
                GIcon frm = new GIcon(imageList1, 6);
                frm.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK && IndexListView.SelectedItems.Count > 0)
                {
                    IndexListView.SelectedItems[0].ImageIndex = frm.num;
                    MemoList.ChangeFlg(frm.num, IndexListView.SelectedIndices[0]);
                }
                

            }
            IndexListView.Refresh();
        }

        private void IndexListView_MouseUp(object sender, MouseEventArgs e)
        {
            // Clicks in the flag column are left to MouseClick. Other clicks refresh the menu
            // masks, and a right click shows the memo menu 10 px to the right of the pointer.
            if ((e.Y > IndexListView.Top) && (e.X > IndexListView.Left) && (e.Y < IndexListView.Top + IndexListView.Height) && (e.X < IndexListView.Left + IndexListView.Columns[0].Width))
            {
                return;
            }
            
            MemoMask();

            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip1.Show(this, new Point(e.X + 10, e.Y));
            }
        }

        private void strip_CreateMemo_Click(object sender, EventArgs e)
        {
            this.CreateMemo();
        }

        private void strip_DeleteMemo_Click(object sender, EventArgs e)
        {
            // This path skips the confirmation prompt. The editor is cleared again only when the
            // host reports that the move to trash succeeded.
            IndexItem delitem = this.DeleteMemo(this.indexFullPath + sc + indexFilename);
            Boolean _check = false;
            if (!(delitem == null))
            {
                _check = mForm1.ToTrash(delitem); 
            }

            if (_check)
            {
                this.richMemo.Clear();
            }
        }

        private void strip_MovebeforeMemo_Click(object sender, EventArgs e)
        {
            this.MoveBefore();
        }

        private void strip_MoveNextMemo_Click(object sender, EventArgs e)
        {
            this.MoveNext();
        }

        private void strip_SearchMemo_Click(object sender, EventArgs e)
        {
            SearchMemoList(indexFullPath);
        }

        #region ListViewのiconImageを変更

        /// <summary>
        /// These handlers set fixed flags 0 through 6. They index SelectedItems[0], so a row must
        /// be selected when the menu is used.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            IndexListView.SelectedItems[0].ImageIndex = 0;
            MemoList.ChangeFlg(0 , IndexListView.SelectedIndices[0]);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            IndexListView.SelectedItems[0].ImageIndex = 1;
            MemoList.ChangeFlg(1 , IndexListView.SelectedIndices[0]);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            IndexListView.SelectedItems[0].ImageIndex = 2;
            MemoList.ChangeFlg(2 , IndexListView.SelectedIndices[0]);
        }

        private void フラグ3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IndexListView.SelectedItems[0].ImageIndex = 3;
            MemoList.ChangeFlg(3 , IndexListView.SelectedIndices[0]);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            IndexListView.SelectedItems[0].ImageIndex = 4;
            MemoList.ChangeFlg(4, IndexListView.SelectedIndices[0]);
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            IndexListView.SelectedItems[0].ImageIndex = 5;
            MemoList.ChangeFlg(5, IndexListView.SelectedIndices[0]);
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            IndexListView.SelectedItems[0].ImageIndex = 6;
            MemoList.ChangeFlg(6, IndexListView.SelectedIndices[0]);
        }

        #endregion

        /// <summary>
        /// Undo and Redo refresh the edit menu, because what can be undone changes with each step.
        /// </summary>
        public void Undo()
        {
            this.richMemo.Undo();
            this.EditMask();
        }
        public void Redo()
        {
            this.richMemo.Redo();
            this.EditMask();
        }
        public void Copy()
        {
            this.richMemo.Copy();
        }
        public void Paste()
        {
            this.richMemo.Paste();
        }
        public void Cut()
        {
            this.richMemo.Cut();
        }
        public void Delete()
        {
            this.richMemo.Delete();
        }
        public void SelectAll()
        {
            this.richMemo.SelectAll();
        }
        public void Emoji()
        {
            this.richMemo.Emoji();
        }
        public void Image()
        {
            // An inserted image is written to the body file right away.
            this.richMemo.Image();
            this.richMemo.SaveFile();
        }
        public void Search()
        {
            SearchMemoList(indexFullPath);
        }

        /// <summary>
        /// color1 tints the folder label; color2 tints the title panel and the keyword panel.
        /// </summary>
        public void ColorChange(Color color1, Color color2)
        {
            this.label_FolderName.BackColor = color1;
            this.panel1.BackColor = color2;
            this.panel4.BackColor = color2;
        }

        public void EditMask()
        {
            // When the editor's mask flag is set, the menu items follow the editor's undo, redo,
            // selection and paste state. Otherwise all five are disabled. The host's MaskMenu runs
            // in both cases.
            if (this.richMemo.mask)
            {
                //↓編集メニューの使用不可化処理
                mForm1.toolStrip_m_Undo.Enabled = this.richMemo.UndoCheck;
                mForm1.toolStrip_m_Redo.Enabled = this.richMemo.RedoCheck;
                mForm1.toolStrip_m_Copy.Enabled = this.richMemo.SelectArea;
                mForm1.toolStrip_m_Cut.Enabled = this.richMemo.SelectArea;
                mForm1.toolStrip_m_Paste.Enabled = this.richMemo.PasteCheck;
            }
            else
            {
                //↓編集メニューの使用不可化処理
                mForm1.toolStrip_m_Undo.Enabled = false;
                mForm1.toolStrip_m_Redo.Enabled = false;
                mForm1.toolStrip_m_Cut.Enabled = false;
                mForm1.toolStrip_m_Copy.Enabled = false;
                mForm1.toolStrip_m_Paste.Enabled = false;
            }
            mForm1.MaskMenu();
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                //**システムのブラウザが使用される。
                System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
            }
            catch
            {
            }
        }
        private void SaveRichMemo()
        {
            // Saves the current memo body under MemoIndexItem's file name, so MemoIndexItem must
            // be set.
            FileIO.SaveDiaryRichEdit(MemoIndexItem.idxFile, ref this.richMemo);
        }
        private void linkLabel1_TextChanged(object sender, EventArgs e)
        {

        }

       

        private void text_diarykeyword_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Chooses a background and text colour for theme indexes 0 to 12. Any other index leaves
        /// both black. textColor paints the left panel, the labels and the keyword panel, and
        /// backColor paints only the title panel. The editor receives the same index.
        /// </summary>
        public void ChangeColor(int index)
        {
            Color backColor = Color.Black;
            Color textColor = Color.Black;
            switch (index)
            {
                case 0:
                    backColor = Color.FromArgb(236, 233, 216);
                    textColor = Color.FromArgb(20, 80, 150);
                    break;
                case 1:
                    backColor = Color.FromArgb(255, 153, 204);
                    textColor = Color.FromArgb(204, 102, 153);
                    break;
                case 2:
                    backColor = Color.FromArgb(0, 102, 204);
                    textColor = Color.FromArgb(0, 51, 102);
                    break;
                case 3:
                    backColor = Color.FromArgb(204, 153, 51);
                    textColor = Color.FromArgb(153, 102, 0);
                    break;
                case 4:
                    backColor = Color.FromArgb(102, 102, 153);
                    textColor = Color.FromArgb(153, 153, 153);
                    break;
                case 5:
                    backColor = Color.FromArgb(179, 0, 0);
                    textColor = Color.FromArgb(255, 0, 0);
                    break;
                case 6:
                    backColor = Color.FromArgb(0, 51, 204);
                    textColor = Color.FromArgb(0, 36, 143);
                    break;
                case 7:
                    backColor = Color.FromArgb(255, 255, 0);
                    textColor = Color.FromArgb(179, 179, 0);
                    break;
                case 8:
                    backColor = Color.FromArgb(0, 204, 0);
                    textColor = Color.FromArgb(0, 143, 0);
                    break;
                case 9:
                    backColor = Color.FromArgb(102, 0, 153);
                    textColor = Color.FromArgb(71, 0, 107); ;
                    break;
                case 10:
                    backColor = Color.FromArgb(156, 173, 156);
                    textColor = Color.FromArgb(119, 132, 131);
                    break;
                case 11:
                    backColor = Color.FromArgb(191, 228, 255);
                    textColor = Color.FromArgb(128, 201, 255);
                    break;
                case 12:
                    backColor = Color.FromArgb(255, 255, 191);
                    textColor = Color.FromArgb(71, 0, 107);
                    break;
            }

            this.splitContainer1.Panel1.BackColor = textColor;
            this.label_FolderName.BackColor = textColor;
            this.label1.BackColor = textColor;
            this.panel1.BackColor = backColor;
            this.panel4.BackColor = textColor;

            this.richMemo.ChangeColor(index);
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Each print or preview run starts again from page 0.
            this.curPage = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The editor receives the current title and date to print with the body.
            this.richMemo.printtitle = this.MemoTitleText.Text;
            this.richMemo.printdate = this.DateText.Text;
            // On a printer Mono places text in points but lines in 1/100 inch; points scaled to 1/100 inch keep both together (text prints at 72% size). Mono hands each page the transform of the page before, so it is reset first.
            if (!this.printDocument1.PrintController.IsPreview) { e.Graphics.PageUnit = GraphicsUnit.Point; e.Graphics.ResetTransform(); e.Graphics.ScaleTransform(0.72f, 0.72f); }
            // The editor prints the page at curPage and reports whether more remain. For example,
            // a two-page memo returns true for page 0 and false for page 1.
            if (this.richMemo.Print(this.curPage, e))
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            this.curPage += 1;
        }

        public KeisenStyle GetKeiStyle()
        {
            return this.richMemo.GetKeiStyle();
        }

        public void SetKeiStyle(KeisenStyle KeiStyle)
        {
            this.richMemo.SetKeiStyle(KeiStyle);
        }

        /// <summary>
        /// Stores the style so that later selections load bodies with it, as well as applying it
        /// now.
        /// </summary>
        public void SetStyleData(StyleDataInfo font)
        {
            this.richMemo.SetStyleData(font);
            this.defaultFont = font;
        }

        private void IndexListView_SizeChanged(object sender, System.EventArgs e)
        {
            // Gives the flag column 20 px and splits the rest, with 10 px less for the date. For
            // example, a width of 420 gives title 200 and date 190.
            this.IndexCol_flg.Width = 20;
            this.IndexCol_title.Width = (this.IndexListView.Width - 20) / 2;
            this.IndexCol_date.Width = (this.IndexListView.Width - 20) / 2-10;
        }

        private void IndexListView_SizeChanged_1(object sender, EventArgs e)
        {
            this.IndexListView.Columns[2].Width = this.IndexListView.Width - (this.IndexListView.Columns[0].Width + this.IndexListView.Columns[1].Width);
        }

        private void IndexListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Stretches the date column to fill whatever width the flag and title columns leave.
            this.IndexListView.Columns[2].Width = this.IndexListView.Width - (this.IndexListView.Columns[0].Width + this.IndexListView.Columns[1].Width);
        }

        /// <summary>
        /// On OK, writes the chosen keywords to the box and the loaded item, and takes the dialog's
        /// updated keyword list. That list reaches disk only through SaveMemo. MemoIndexItem must
        /// be set.
        /// </summary>
        private void btn_keyword_Click(object sender, EventArgs e)
        {
            KeywordDialog frm = new KeywordDialog();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.keywordstr = this.text_diarykeyword.Text;
            frm.dKeylist = keylist;
            DialogResult result = frm.ShowDialog();
            // ダイアログを表示する
            if (result == DialogResult.OK)
            {
                this.text_diarykeyword.Text = frm.keywordstr;
                this.MemoIndexItem.idxKeyword = frm.keywordstr;
                this.keylist = frm.dKeylist;
            }
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // Repainting the editor panel refreshes the edit menu, keeping it in step with the
            // editor's state.
            EditMask();
        }

        public void Inport()
        {
            this.richMemo.Inport();
        }

        /// <summary>
        /// Starts with delete, move-up and move-down all off. Delete is enabled for a single
        /// selection; move-down unless the row is last, and move-up unless it is first. For
        /// example, a single-item list allows delete only. The result is mirrored to the host's
        /// menus.
        /// </summary>
        public void MemoMask()
        {
            strip_MoveNextMemo.Enabled = false;//"下に移動"無効化
            strip_MovebeforeMemo.Enabled = false;//"上に移動"無効化
            strip_DeleteMemo.Enabled = false;//"メモ削除"無効化
            if (IndexListView.SelectedItems.Count == 1)
            {
                strip_DeleteMemo.Enabled = true;//"メモ削除"有効化
                if (IndexListView.SelectedIndices[0] != (IndexListView.Items.Count - 1))
                {
                    strip_MoveNextMemo.Enabled = true;//"下に移動"有効化                        
                }
                if (IndexListView.SelectedIndices[0] != 0)
                {
                    strip_MovebeforeMemo.Enabled = true;//"上に移動"有効化
                }
            }
            mForm1.MemoMask(strip_DeleteMemo.Enabled, strip_MovebeforeMemo.Enabled, strip_MoveNextMemo.Enabled);
            //↑削除以下のメニューの使用不可化処理
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // The three MouseDown handlers show the same hint whenever their panel's controls are
            // disabled.
            if (!MemoTitleText.Enabled)
            {
                MessageBox.Show("[新規メモ]ボタンからメモを作成するか、\r\nリストからメモを選択してください。");
            }
        }

        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            if (!richMemo.Enabled)
            {
                MessageBox.Show("[新規メモ]ボタンからメモを作成するか、\r\nリストからメモを選択してください。");
            }
        }

        private void panel4_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.btn_keyword.Enabled)
            {
                MessageBox.Show("[新規メモ]ボタンからメモを作成するか、\r\nリストからメモを選択してください。");
            }
        }

        /// <summary>
        /// Delegates to the host, using the folder path that SearchMemoList stored in the dialog.
        /// </summary>
        public IndexList SearchSubMemo(IndexList serchList)
        {
            return this.mForm1.SearchMemoList(serchList, serchDialog.SelectFolderFullPath);
        }
        /// <summary>
        /// The host locates and shows the chosen search hit.
        /// </summary>
        public void SelectSearchItem(IndexItem item) 
        {
            this.mForm1.SelectSearchItem(item);
        }
    }
}
