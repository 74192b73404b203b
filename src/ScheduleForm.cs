/*
 * User control that holds one account's schedule list, shows it in a month calendar below and a
 * detail list above, and loads and saves it as a binary file. MiraiRootFolder and Account must be
 * set before LoadScheduleForm runs. That method reads the era and holiday tables, deserializes
 * Schedule.dat into ScheduleList and hands the list to the calendar. Add, edit, delete and icon
 * changes act on ScheduleList and then refresh the calendar. List rows are matched back to list
 * entries by start day and title, and SaveSchedule writes the list back unless loading failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;

namespace MiraiDiary {
    public class ScheduleForm : UserControl {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private MonthlySchedule monthlySchedule1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem conCreateMemo;
        private System.Windows.Forms.ToolStripMenuItem conEditMemo;
        private System.Windows.Forms.ToolStripMenuItem conDeleteMemo;
        private SortListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;

        /// <summary>
        /// Joins the startup and root folders with the file and account names.
        /// </summary>
        private char SC = Path.DirectorySeparatorChar;

        public Wareki wareki = new Wareki();
        public Holiday holiday = new Holiday();

        /// <summary>
        /// Handed to the calendar through SetList and to search through SearchSchedule and
        /// SearchAll; each load replaces it with a new list.
        /// </summary>
        public List<ScheduleItem> ScheduleList = new List<ScheduleItem>();

        private const string WAREKI_INI_FILE_NAME = "Wareki.ini";
        private const string HOLIDAY_INI_FILE_NAME = "Holiday.ini";
        /// <summary>
        /// Built by LoadScheduleForm. SaveSchedule writes to this path and stages data in the same
        /// path with .tmp appended.
        /// </summary>
        private string DataFileName;
        // 読めなかった予定ファイルは保存で上書きしない
        private bool LoadError;
        public string Account;
        /// <summary>
        /// Owner control that receives day changes and selection state. It must be set before rows
        /// are selected or edited, because the handlers call it directly.
        /// </summary>
        public ScheduleControl pScheduleControl;
        public int ScheduleFlg;

        //MiraiRootFolder
        public string MiraiRootFolder;

        public ScheduleForm() {
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listView1 = new SortListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.monthlySchedule1 = new MonthlySchedule();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conCreateMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.conEditMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.conDeleteMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            this.splitContainer1.Panel2.Controls.Add(this.monthlySchedule1);
            this.splitContainer1.Size = new System.Drawing.Size(699, 593);
            this.splitContainer1.SplitterDistance = 112;
            this.splitContainer1.TabIndex = 0;
            // 
            // listView1
            // 
            ComparerMode[] columnModes = new ComparerMode[5];
            columnModes[0] = ComparerMode.Integer;
            columnModes[1] = ComparerMode.DateTime;
            columnModes[2] = ComparerMode.DateTime;
            this.listView1.ColumnMode = columnModes;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader6,
                this.columnHeader7,
                this.columnHeader8,
                this.columnHeader9,
                this.columnHeader10});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(699, 112);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            this.columnHeader6.Width = 32;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "開始";
            this.columnHeader7.Width = 154;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "終了";
            this.columnHeader8.Width = 166;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "件名";
            this.columnHeader9.Width = 201;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "場所";
            this.columnHeader10.Width = 140;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "brank.bmp");
            this.imageList1.Images.SetKeyName(1, "001.gif");
            this.imageList1.Images.SetKeyName(2, "002.gif");
            this.imageList1.Images.SetKeyName(3, "003.gif");
            this.imageList1.Images.SetKeyName(4, "004.gif");
            this.imageList1.Images.SetKeyName(5, "005.gif");
            this.imageList1.Images.SetKeyName(6, "mf_001.gif");
            this.imageList1.Images.SetKeyName(7, "mf_002.gif");
            this.imageList1.Images.SetKeyName(8, "mf_003.gif");
            this.imageList1.Images.SetKeyName(9, "mf_004.gif");
            this.imageList1.Images.SetKeyName(10, "mf_005.gif");
            this.imageList1.Images.SetKeyName(11, "mf_006.gif");
            this.imageList1.Images.SetKeyName(12, "mf_007.gif");
            this.imageList1.Images.SetKeyName(13, "mf_008.gif");
            this.imageList1.Images.SetKeyName(14, "mf_009.gif");
            this.imageList1.Images.SetKeyName(15, "mf_010.gif");
            this.imageList1.Images.SetKeyName(16, "mf_011.gif");
            this.imageList1.Images.SetKeyName(17, "mf_012.gif");
            this.imageList1.Images.SetKeyName(18, "mf_013.gif");
            this.imageList1.Images.SetKeyName(19, "mf_014.gif");
            this.imageList1.Images.SetKeyName(20, "mf_015.gif");
            this.imageList1.Images.SetKeyName(21, "mf_016.gif");
            this.imageList1.Images.SetKeyName(22, "mf_017.gif");
            this.imageList1.Images.SetKeyName(23, "mf_018.gif");
            this.imageList1.Images.SetKeyName(24, "mf_019.gif");
            this.imageList1.Images.SetKeyName(25, "mf_020.gif");
            this.imageList1.Images.SetKeyName(26, "mf_021.gif");
            this.imageList1.Images.SetKeyName(27, "mf_022.gif");
            this.imageList1.Images.SetKeyName(28, "mf_023.gif");
            this.imageList1.Images.SetKeyName(29, "mf_024.gif");
            this.imageList1.Images.SetKeyName(30, "mf_025.gif");
            this.imageList1.Images.SetKeyName(31, "mf_026.gif");
            this.imageList1.Images.SetKeyName(32, "mf_027.gif");
            this.imageList1.Images.SetKeyName(33, "mf_028.gif");
            this.imageList1.Images.SetKeyName(34, "mf_029.gif");
            this.imageList1.Images.SetKeyName(35, "mf_030.gif");
            this.imageList1.Images.SetKeyName(36, "mf_031.gif");
            this.imageList1.Images.SetKeyName(37, "mf_032.gif");
            this.imageList1.Images.SetKeyName(38, "mf_033.gif");
            this.imageList1.Images.SetKeyName(39, "mf_034.gif");
            this.imageList1.Images.SetKeyName(40, "mf_035.gif");
            this.imageList1.Images.SetKeyName(41, "mf_036.gif");
            // 
            // monthlySchedule1
            // 
            this.monthlySchedule1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.monthlySchedule1.BackColor = System.Drawing.Color.White;
            this.monthlySchedule1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.monthlySchedule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthlySchedule1.Location = new System.Drawing.Point(0, 0);
            this.monthlySchedule1.Name = "monthlySchedule1";
            this.monthlySchedule1.Size = new System.Drawing.Size(699, 477);
            this.monthlySchedule1.TabIndex = 0;
            this.monthlySchedule1.Load += new System.EventHandler(this.monthlySchedule1_Load);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.conCreateMemo,
                this.conEditMemo,
                this.conDeleteMemo});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.ShowImageMargin = false;
            this.contextMenuStrip2.Size = new System.Drawing.Size(136, 70);
            this.contextMenuStrip2.Opened += new System.EventHandler(this.contextMenuStrip2_Opened);
            // 
            // conCreateMemo
            // 
            this.conCreateMemo.Name = "conCreateMemo";
            this.conCreateMemo.Size = new System.Drawing.Size(135, 22);
            this.conCreateMemo.Text = "スケジュールの作成";
            this.conCreateMemo.Click += new System.EventHandler(this.conCreateMemo_Click);
            // 
            // conEditMemo
            // 
            this.conEditMemo.Name = "conEditMemo";
            this.conEditMemo.Size = new System.Drawing.Size(135, 22);
            this.conEditMemo.Text = "スケジュールの編集";
            this.conEditMemo.Click += new System.EventHandler(this.conEditMemo_Click);
            // 
            // conDeleteMemo
            // 
            this.conDeleteMemo.Name = "conDeleteMemo";
            this.conDeleteMemo.Size = new System.Drawing.Size(135, 22);
            this.conDeleteMemo.Text = "スケジュールの削除";
            this.conDeleteMemo.Click += new System.EventHandler(this.conDeleteMemo_Click);
            // 
            // ScheduleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "ScheduleForm";
            this.Size = new System.Drawing.Size(699, 593);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Clears and rebuilds the list view with the banner items first, then the date items, so
        /// row order follows the two input lists. Column 0 shows only the item's Flg as an index
        /// into imageList1.
        /// </summary>
        public void UpdateSceduleInfo(List <ScheduleItem> SBanner, List <ScheduleItem> SDate)
        {
            listView1.Items.Clear();
            for (var i=0; i<SBanner.Count; i++)
            {
                ScheduleItem si1 = SBanner[i];
                ListViewItem lvi = new ListViewItem();
                lvi.ImageIndex = si1.Flg;
                lvi.Text = "";
                // Dates use yyyy/M/d, and HH:mm is appended only when the item's time flag is set.
                // SubItems[1] (start) and SubItems[3] (title) are parsed back later by edit,
                // delete and icon handling to find the matching entry.
                if (si1.StartTime)
                    lvi.SubItems.Add(si1.StartDate.ToString("yyyy/M/d HH:mm"));
                else
                    lvi.SubItems.Add(si1.StartDate.ToString("yyyy/M/d"));
                if (si1.EndTime)
                    lvi.SubItems.Add(si1.EndDate.ToString("yyyy/M/d HH:mm"));
                else
                    lvi.SubItems.Add(si1.EndDate.ToString("yyyy/M/d"));
                lvi.SubItems.Add(si1.Title);
                lvi.SubItems.Add(si1.Place);
                lvi.ForeColor = si1.sColor;
                listView1.Items.Add(lvi);
            }
            for (var j = 0; j < SDate.Count; j++)
            {
                ScheduleItem si2 = SDate[j];
                ListViewItem lvi = new ListViewItem();
                lvi.ImageIndex = si2.Flg;
                lvi.Text = "";
                if (si2.StartTime)
                    lvi.SubItems.Add(si2.StartDate.ToString("yyyy/M/d HH:mm"));
                else
                    lvi.SubItems.Add(si2.StartDate.ToString("yyyy/M/d"));
                // Date items show an end date only when they are banners; other date items get ---
                // in the end column.
                if (si2.Banner)
                {
                    if (si2.EndTime)
                        lvi.SubItems.Add(si2.EndDate.ToString("yyyy/M/d HH:mm"));
                    else
                        lvi.SubItems.Add(si2.EndDate.ToString("yyyy/M/d"));
                    
                }
                else
                {
                    lvi.SubItems.Add("---");
                }
                lvi.SubItems.Add(si2.Title);
                lvi.SubItems.Add(si2.Place);
                lvi.ForeColor = si2.sColor;
                listView1.Items.Add(lvi);
            }
        }

        private void monthlySchedule1_Load(object sender, EventArgs e) {
        }

        public void LoadScheduleForm() {
            //Wareki.iniのパスを取得
            string strFolderPath = Application.StartupPath;
            // Both ini paths are built from the executable's folder, not from MiraiRootFolder.
            string strWarekiPath = strFolderPath + SC + WAREKI_INI_FILE_NAME;
            string strHolidayPath = strFolderPath + SC + HOLIDAY_INI_FILE_NAME;

            // A missing ini file only shows a message; loading continues and the table builders
            // below still run.
            if (!File.Exists(strWarekiPath)) {
                MessageBox.Show("Wareki.iniが見つかりません");
            }

            if (!File.Exists(strHolidayPath)) {
                MessageBox.Show("Holiday.iniが見つかりません");
            }

            wareki.WarekiTable();
            holiday.Holidaytable();

            //Scheduleリスト読み込み
            DataFileName = MiraiRootFolder;
            // The data path is root, separator, account, then MySchedule and Schedule.dat joined
            // with literal backslashes.
            DataFileName += SC;
            DataFileName += Account;
            DataFileName += @"\MySchedule";
            DataFileName += @"\Schedule.dat";

            ScheduleList = new List<ScheduleItem>();
            // Reset on each load so a failure from an earlier load does not block saving now.
            LoadError = false;
            if (File.Exists(DataFileName)) {
                FileStream sr = null;
                try {
                    sr = new FileStream(DataFileName, FileMode.Open, FileAccess.Read);
                    BinaryFormatter bf = new BinaryFormatter();
                    ScheduleList = bf.Deserialize(sr) as List<ScheduleItem>;
                }
                catch {
                    ScheduleList = new List<ScheduleItem>();
                    LoadError = true;
                    MessageBox.Show("Schedule.datが読み込めません。\r\n予定は保存されません。");
                }
                finally {
                    if (sr != null)
                        sr.Close();
                }
            }

            // The calendar gets the list only after the load attempt, so it sees either the file's
            // contents or an empty list.
            monthlySchedule1.SetList(ScheduleList);

            this.listView1.SmallImageList = this.imageList1;
            this.listView1.View = View.Details;

            monthlySchedule1.SetMain(this);
            listView1.FullRowSelect = true;
        }
        /// <summary>
        /// 色の変更
        /// </summary>
        /// <param name="index"></param>
        public void ChangeColor(int index) {

            //日にちの色
            Color[] clrs = {
                Color.FromArgb(20, 80, 150),
                Color.FromArgb(204, 102, 153),
                Color.FromArgb(0, 51, 102),
                Color.FromArgb(153, 102, 0),
                Color.FromArgb(153, 153, 153),
                Color.FromArgb(255, 0, 0),
                Color.FromArgb(0, 36, 143),
                Color.FromArgb(179, 179, 000),
                Color.FromArgb(0, 143, 0),
                Color.FromArgb(71, 000, 107),
                Color.FromArgb(119, 132, 131),
                Color.FromArgb(128, 201, 255),
                Color.FromArgb(71, 000, 107)
            };

            Color curclr = Color.Black;

            // Index 0 to 12 picks the matching entry of clrs; any other index, including a
            // negative one, gives black. The chosen color becomes the calendar's background and is
            // also passed to the calendar's own ChangeColor.
            switch (index) {
                case 0:
                    curclr = clrs[0];
                    break;
                case 1:
                    curclr = clrs[1];
                    break;
                case 2:
                    curclr = clrs[2];
                    break;
                case 3:
                    curclr = clrs[3];
                    break;
                case 4:
                    curclr = clrs[4];
                    break;
                case 5:
                    curclr = clrs[5];
                    break;
                case 6:
                    curclr = clrs[6];
                    break;
                case 7:
                    curclr = clrs[7];
                    break;
                case 8:
                    curclr = clrs[8];
                    break;
                case 9:
                    curclr = clrs[9];
                    break;
                case 10:
                    curclr = clrs[10];
                    break;
                case 11:
                    curclr = clrs[11];
                    break;
                case 12:
                    curclr = clrs[12];
                    break;
                default:
                    curclr = Color.Black;
                    break;
            }

            this.monthlySchedule1.BackColor = curclr;
            this.monthlySchedule1.ChangeColor(curclr);
        }

        private void button1_Click(object sender, EventArgs e) {
            AddSchedule();
        }

        /// <summary>
        /// Scheduleの追加
        /// </summary>
        public void AddSchedule() {
            // Opens the property dialog on a new item whose start and end are the calendar's
            // current date at midnight. The item is appended only on OK, and the calendar then
            // moves to its start date.
            ScheduleProperty newSchedule = new ScheduleProperty();
            newSchedule.SI = new ScheduleItem();
            DateTime CurDate = this.monthlySchedule1.reDate();
            newSchedule.SI.StartDate = CurDate.Date;
            newSchedule.SI.EndDate = CurDate.Date;
            newSchedule.StartPosition = FormStartPosition.CenterParent;
            if (newSchedule.ShowDialog() == DialogResult.OK) {
                ScheduleList.Add(newSchedule.SI);
                monthlySchedule1.dtToday = newSchedule.SI.StartDate;
                monthlySchedule1.ShowDate();
            }
        }

        /// <summary>
        /// Scheduleの編集
        /// </summary>
        public void EditSchedule() {
            // Any exception is swallowed and nothing changes: for example, SelectedItems[0] throws
            // when no row is selected, and DateTime.Parse throws on text it cannot read.
            try {
                if (listView1.SelectedItems[0] != null) {
                    ScheduleProperty newSchedule = new ScheduleProperty();
                    int index = 0;
                    // Finds the first entry whose start day and title equal the selected row's.
                    // The dialog edits that entry, and index records its position for writing
                    // back.
                    for (int i = 0; i < ScheduleList.Count(); i++) {
                        if (ScheduleList[i].StartDate.Date == DateTime.Parse(listView1.SelectedItems[0].SubItems[1].Text).Date
                            && ScheduleList[i].Title == listView1.SelectedItems[0].SubItems[3].Text) {
                            newSchedule.SI = ScheduleList[i];
                            index = i;
                            break;
                        }
                    }
                    newSchedule.StartPosition = FormStartPosition.CenterParent;
                    if (newSchedule.ShowDialog() == DialogResult.OK) {
                        ScheduleList[index] = newSchedule.SI;
                        // After the write-back, the calendar moves to the new start date and
                        // refreshes, and the owner control is told that day.
                        monthlySchedule1.dtToday = newSchedule.SI.StartDate;
                        monthlySchedule1.ShowDate();
                        monthlySchedule1.UpDateSchedule();
                        Change_ScheduleDay(newSchedule.SI.StartDate);
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// スケジュール情報をファイルに書き出します。
        /// </summary>
        public void SaveSchedule() {
            if (LoadError)
                return;
            try {
                //一時ファイルに書き、書けてから古いファイルと置き換える
                string tmp = DataFileName + ".tmp";
                // The list is first serialized to the .tmp file. If that throws, control jumps to
                // the catch before the existing file is deleted, so the previous data stays on
                // disk.
                if (ScheduleList.Count > 0) {
                    //作成するファイルの設定
                    using (FileStream ws = new FileStream(tmp,
                        FileMode.Create,
                        FileAccess.Write)) {

                        //バイナリ形式でファイルを書き込む
                        BinaryFormatter bfw = new BinaryFormatter();
                        bfw.Serialize(ws, ScheduleList);
                    }
                }

                //古いファイルを削除
                if (File.Exists(DataFileName)) {
                    // File.Move fails when the target exists, so the old file is removed first.
                    // With an empty list nothing was written, so the file is simply deleted and
                    // the next load starts empty.
                    File.Delete(DataFileName);
                }
                if (ScheduleList.Count > 0)
                    File.Move(tmp, DataFileName);
            }
            catch {
                // Any write, delete or move failure only shows a message; ScheduleList in memory
                // is kept.
                MessageBox.Show("予定を保存できませんでした。");
            }
        }

        /// <summary>
        /// カレンダーから文字列解析
        /// </summary>
        public void Change_SelectDay(DateTime date) {
            monthlySchedule1.dtToday = date;
            monthlySchedule1.ShowDate();
        }

        /// <summary>
        /// スケジュールエリアから文字列解析
        /// </summary>
        public void Change_ScheduleDay(DateTime date) {
            // Passes the day up to the owner control so it can follow the date chosen in the
            // schedule area.
            pScheduleControl.Change_ScheduleDay(date);
        }

        public void ChangeScheduleForm(int n) {
            monthlySchedule1.ChangeScheduleForm(n);
        }

        /// <summary>
        /// スケジュールを検索します
        /// </summary>
        public void SearchSchedule() {
            // Opens a modeless search window and hands it this control and a reference to
            // ScheduleList itself, so search sees later edits.
            SearchSchedule sForm = new SearchSchedule();
            sForm.StartPosition = FormStartPosition.CenterParent;
            //スケジュールウインドウを渡す
            sForm.pScheduleForm = this;
            //検索対象リストの作成・登録
            sForm.seachList = ScheduleList;
            sForm.Show();
        }

        /// <summary>
        /// リスト内すべてを渡す
        /// </summary>
        /// <returns></returns>
        public List<ScheduleItem> SearchAll() {
            // Returns the live list rather than a copy, so changes made by the caller affect the
            // schedule.
            return ScheduleList;
        }

        /// <summary>
        /// 印刷
        /// </summary>
        public void Print() {
            // Printing, preview and page setup are all handled by the calendar.
            monthlySchedule1.Print();
        }

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        public void PrintPreview() {
            monthlySchedule1.PrintPreview();
        }

        /// <summary>
        /// ページ設定
        /// </summary>
        public void PageSetup() {
            monthlySchedule1.PrinterSetup();
        }

        /// <summary>
        /// 選択された予定を削除します
        /// </summary>
        public void DeleteSchedule() {
            // Scans ScheduleList for entries with the selected row's start day and title. Each
            // match asks for confirmation. On Yes it removes the row, removes entry i from
            // ScheduleList, tells the calendar to delete index i, and hands the calendar the list
            // again.
            if (listView1.SelectedItems.Count != 0 && listView1.SelectedItems != null) {
                int index = listView1.SelectedIndices[0];

                for (int i = 0; i < ScheduleList.Count(); i++) {
                    //選択が上と下ではindex情報が異なるので古いサンプルや本を使った場合は下のような処理で対応
                    if (listView1.SelectedItems.Count != 1) {
                        return;
                    }

                    ListViewItem lvi = listView1.Items[index];

                    if (ScheduleList [i].StartDate.Date == DateTime.Parse(lvi.SubItems[1].Text).Date 
                        && ScheduleList[i].Title == lvi.SubItems[3].Text)
                    {
                        int Location = listView1.SelectedIndices[0];

                        if (MessageBox.Show("選択中の予定をリストから削除します。\r\nよろしいですか？",
                            "みらい日記帳", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            //選択項目削除
                            listView1.Items.Remove(listView1.Items[Location]);

                            //リストから削除したアイテムを消去
                            ScheduleList.RemoveAt(i);
                            //カレンダーからも予定を削除
                            monthlySchedule1.ScheduleDelete(i);
                            //リストを更新
                            monthlySchedule1.SetList(ScheduleList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 表示選択
        /// </summary>
        /// <param name="checkWareki"></param>
        /// <param name="checkHoliday"></param>
        /// <param name="checkMonday"></param>
        public void CheckSchedule(bool checkWareki, bool checkHoliday, bool checkMonday) {
            // Applies the era, holiday and Monday display options to the calendar, then passes the
            // list again so it is shown under the new options.
            monthlySchedule1.CheckSchedule( checkWareki, checkHoliday, checkMonday);
            monthlySchedule1.SetList(ScheduleList);
        }

        private void listView1_DoubleClick(object sender, EventArgs e) {
            EditSchedule();
        }

        /// <summary>
        /// 選択中のスケジュールのアイコンをクリックすると該当するアイコンにするフォームが出ます
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e) {
            // Acts only with exactly one row selected and a click inside the first column's width.
            // The chosen icon index replaces the row image and the Flg of the first entry matching
            // the row's title and start day, so a later UpdateSceduleInfo shows it too.
            if (listView1.SelectedItems.Count == 1) {
                if (e.Y > listView1.Top && e.X > listView1.Left
                    && e.Y < (listView1.Top + listView1.Height)
                    && e.X < (listView1.Left + listView1.Columns[0].Width)) {
                    //レポート表示の状態で０列目の幅内をクリックした時のみ実行する

                    int i = listView1.SelectedIndices[0];

                    GIcon gIcon = new GIcon(imageList1,6);
                    gIcon.StartPosition = FormStartPosition.CenterParent;
                    // Closing the picker without OK leaves both the row and the list unchanged.
                    if (gIcon.ShowDialog() != DialogResult.OK) return;
                    listView1.Items[i].ImageIndex = gIcon.num;


                    // Counts entries in step with the foreach so the match can be updated by
                    // position in ScheduleList.
                    int j = 0;
                    foreach (ScheduleItem item in ScheduleList) {
                        if (item.Title == listView1.Items[i].SubItems[3].Text) {
                            if (item.StartDate.Date == DateTime.Parse(listView1.Items[i].SubItems[1].Text).Date) {
                                ScheduleList[j].Flg = gIcon.num;
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e) {
            if (listView1.SelectedItems.Count == 1) {
                // Reports to the owner control, through ButtonMask, whether exactly one row is
                // selected.
                pScheduleControl.ButtonMask(true, 2);
            }
            else {
                pScheduleControl.ButtonMask(false, 0);
            }
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e) {
            // Checks selection before the right-click handling below, so the owner sees the state
            // before any row is selected here.
            if (listView1.SelectedItems.Count == 1)
                pScheduleControl.ButtonMask(true, 2);
            else
                pScheduleControl.ButtonMask(false, 0);

            // ListViewに右クリック時
            if (e.Button == MouseButtons.Right)
            {
                // ListView内での右クリック位置からItemを取得する
                ListViewHitTestInfo hit = listView1.HitTest(e.X, e.Y);
                if (hit.Item != null)
                {
                    // Selecting the row under the cursor before the menu opens lets the menu's
                    // edit and delete act on that row.
                    listView1.Items[hit.Item.Index].Selected = true;    // クリックされたItemを選択する
                }
                // コンテキストメニューを表示する
                contextMenuStrip2.Show(listView1, new Point(e.X, e.Y));
            }
        }

        private void contextMenuStrip2_Opened(object sender, EventArgs e)
        {
            // Edit and delete are re-enabled each time the menu opens and stay enabled only with
            // exactly one selected row; create is always available.
            conDeleteMemo.Enabled = true;
            conEditMemo.Enabled = true;
            if (listView1.SelectedItems.Count != 1)
            {
                conDeleteMemo.Enabled = false;
                conEditMemo.Enabled = false;
            }
        }

        private void conCreateMemo_Click(object sender, EventArgs e)
        {
            AddSchedule();
        }

        private void conEditMemo_Click(object sender, EventArgs e)
        {
            EditSchedule();

        }

        private void conDeleteMemo_Click(object sender, EventArgs e)
        {
            DeleteSchedule();
        }

        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listView1.SelectedItems.Count == 1)
            {
                // The owner control is told that editing is available only while exactly one row
                // is selected.
                pScheduleControl.ScheduleEdit = true;
            }
            else
            {
                pScheduleControl.ScheduleEdit = false;
            }

        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }
    }
}
