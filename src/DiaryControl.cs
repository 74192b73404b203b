/*
 * A WinForms user control for the diary screen. The left side holds a month calendar above a list
 * with one row per day of the month, each showing the title FileIO returns for that day. The right
 * panel hosts either the editor (dForm) or the view (dView). Picking a row or clicking the
 * calendar sets selectDay and pushes it to the calendar and the editor, while toolbar and menu
 * commands are forwarded to dForm or pMain. FileIO's static root and account must be set, by
 * SetAccount, ChangeFolder or Load, before the list is built, and pMain must be assigned before
 * Load runs because Load reads its font and rule style.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Microsoft.VisualBasic;


namespace MiraiDiary
{
    public class DiaryControl : UserControl
    {

        /// <summary>
        /// Editor shown in Panel2; the constructor gives it this control as a back-reference.
        /// </summary>
        private DiaryForm dForm = new DiaryForm();
        /// <summary>
        /// Alternative view for Panel2; it starts hidden and is swapped with dForm by
        /// toolStrip_d_View_Click.
        /// </summary>
        private DiaryViewForm dView = new DiaryViewForm();
        // 数値データの各内容
        public Numberstruct[] numList = new Numberstruct[3];
        /// <summary>
        /// Day being shown; its list row is always at index Day - 1.
        /// </summary>
        public DateTime selectDay = DateTime.Today;
        /// <summary>
        /// Null until the first account is recorded. SetAccount and ChangeFolder treat null as the
        /// first call and skip the list rebuild then.
        /// </summary>
        public string AccountName = null;
        public MainForm pMain;
        /// <summary>
        /// Copied into FileIO.MiraiRootFolder before each account switch.
        /// </summary>
        public string MiraiRootFolder = null;
        /// <summary>
        /// Wires the back-references so the editor and calendar can call into this control, then
        /// hides the view so the editor is the starting mode.
        /// </summary>
        public DiaryControl()
        {
            InitializeComponent();
            dForm.mForm1 = this;
            monthlyCalendar1.diarycontrol = this;
            monthlyCalendar1.SelectControl = 1;
            dView.Visible = false;
        }

        /// <summary>
        /// Repoints FileIO only when the user name differs from AccountName. The list and editor
        /// are rebuilt only when an account was already recorded; on the first call only the name
        /// is stored. Colours are reapplied on every call, whether or not the account changed.
        /// </summary>
        public void SetAccount(DIARY_USER Account)
        {
            if (this.AccountName != Account.user)
            {
                if (Account != null)
                {
                    FileIO.MiraiRootFolder = this.MiraiRootFolder;
                    FileIO.AccountName = Account.user;
                    FileIO.SetAccount(Account.user);
                    if (AccountName != null)
                    {
                        AccountName = Account.user;
                        this.splitContainer1.Panel2.Controls.Add(dForm);
                        dForm.categoryList.Clear();
                        DiaryList.Invalidate();
                        this.DialyListUpDate();
                        dForm.Invalidate();
                    }
                    AccountName = Account.user;
                }
            }
            monthlyCalendar1.ChangeColor(Account.color);
            dForm.ChangeColor(Account.color);
            dView.ChangeColor(Account.color);
            this.ChangeColor(Account.color);
            monthlyCalendar1.Today();
        }

        /// <summary>
        /// Maps a colour index of 0 to 12 to the list background. Any other index leaves the
        /// initial white; for example, 5 gives RGB(255,191,191).
        /// </summary>
        public void ChangeColor(int index)
        {
            Color Cb = Color.White;
            switch (index)
            {
                case 0:
                    Cb = System.Drawing.Color.FromArgb(255, 255, 255);
                    break;
                case 1:
                    Cb = System.Drawing.Color.FromArgb(255, 255, 204);
                    break;
                case 2:
                    Cb = System.Drawing.Color.FromArgb(204, 255, 255);
                    break;
                case 3:
                    Cb = System.Drawing.Color.FromArgb(255, 255, 204);
                    break;
                case 4:
                    Cb = System.Drawing.Color.FromArgb(102, 102, 153);
                    break;
                case 5:
                    Cb = System.Drawing.Color.FromArgb(255, 191, 191);
                    break;
                case 6:
                    Cb = System.Drawing.Color.FromArgb(191, 207, 255);
                    break;
                case 7:
                    Cb = System.Drawing.Color.FromArgb(255, 255, 191);
                    break;
                case 8:
                    Cb = System.Drawing.Color.FromArgb(191, 255, 199);
                    break;
                case 9:
                    Cb = System.Drawing.Color.FromArgb(234, 191, 255);
                    break;
                case 10:
                    Cb = System.Drawing.Color.FromArgb(172, 191, 190);
                    break;
                case 11:
                    Cb = System.Drawing.Color.FromArgb(255, 230, 241);
                    break;
                case 12:
                    Cb = System.Drawing.Color.FromArgb(255, 255, 0);
                    break;
            }
            this.DiaryList.BackColor = Cb;
        }

        /// <summary>
        /// Records the account in FileIO, builds the day list, lays out both toolbars, replaces
        /// Panel2's contents with the docked editor, and selects selectDay's row. Selecting that
        /// row raises SelectedIndexChanged, so the editor loads that day.
        /// </summary>
        private void DiaryControl_Load(object sender, EventArgs e)
        {
            FileIO.AccountName = AccountName;
            DialyListUpDate();
            // toolStrip2 is fixed at 375 wide, so placing toolStrip1 at x 378 puts it just to the
            // right of toolStrip2 on the same row.
            this.toolStrip1.Location = new Point(378, 0);
            this.toolStrip2.Location = new Point(0, 0);
            this.splitContainer1.Panel2.Controls.Clear();
            this.dForm.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.Controls.Add(dForm);
            this.DiaryList.Items[selectDay.Day - 1].Selected = true;
            dForm.SetStyleData(pMain.DefFont);
            dForm.SetKeiStyle(pMain.DefKeisen);
        }

        //----------------------------------------------------
        // 罫線のタイプを変更する
        //----------------------------------------------------
        public void ChangeKeiStyle(KeisenStyle keisen)
        {
            this.dForm.SetKeiStyle(keisen);
        }
        
        /// <summary>
        /// Only rebuilds the day list for the calendar's current date.
        /// </summary>
        public void SetBackUp()
        {
            DialyListUpDate();
        }
        //--------------------------------
        // 日付のリストを表示する
        //--------------------------------
        private void DialyListUpDate()
        {
            // selectDay is overwritten here from the calendar's dtToday, so the calendar, not an
            // earlier assignment to selectDay, decides which month is listed.
            selectDay = this.monthlyCalendar1.dtToday;
            int y = selectDay.Year;
            int m = selectDay.Month;
            int datanum = DateTime.DaysInMonth(y, m);

            // The editor receives the date and DiaryWrite is called before the list is cleared and
            // refilled.
            dForm.DiaryDate = selectDay;
            dForm.DiaryWrite();
            //-----------------------
            // リストアップする
            //-----------------------
            DiaryList.Items.Clear();
            // One row per day, so a leap-year February gives 29 rows, and day i lands at index i -
            // 1.
            for (int i = 1; i <= datanum; i++)
            {
                DateTime totaday = new DateTime(y, m, i);
                // The label is the day number followed by the abbreviated weekday name in
                // parentheses. Saturdays are coloured blue and Sundays red.
                string date = i.ToString() + '(' + totaday.ToString("ddd") + ')';
                Color col = Color.Black;
                if (totaday.DayOfWeek == DayOfWeek.Saturday)
                {
                    col = Color.Blue;
                }
                else if (totaday.DayOfWeek == DayOfWeek.Sunday)
                {
                    col = Color.Red;
                }
                DiaryList.Items.Add(date);
                this.DiaryList.Items[i - 1].ForeColor = col ;
                // Month and day are padded to two digits, giving the same eight-digit yyyyMMdd key
                // used by ViewListCreate and DiaryofDay.
                string Dtitle = FileIO.LoadMonthTitle(y.ToString() + m.ToString("00") + i.ToString("00")) ;
                // A null title leaves the row with a single subitem; DiaryListDrawItem and
                // DiaryofDay use SubItems.Count to tell titled rows apart.
                if (Dtitle != null)
                    this.DiaryList.Items[i-1].SubItems.Add(Dtitle);
            }

            // Reselects selectDay's row after the rebuild and then asks the editor to renew its
            // list.
            this.DiaryList.SelectedIndices.Add(selectDay.Day - 1);
            dForm.ListRenew();
        }

        public void selectDateChange(DateTime date)
        {
        }

        //---------------------------------------------
        // タイトルだけを変更する
        //---------------------------------------------
        public void DiaryListDrawItem(string mtitle)
        {
            if (this.DiaryList.SelectedItems.Count > 0)
            {
                if (this.DiaryList.SelectedItems[0].SubItems.Count < 2)
                {
                    this.DiaryList.SelectedItems[0].SubItems.Add(mtitle);
                }
                else
                {
                    this.DiaryList.SelectedItems[0].SubItems[1].Text = mtitle;
                }
            }
        }

        //--------------------
        // リストを選択した
        //--------------------
        private void DiaryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected; a change that leaves nothing selected
            // skips the reload.
            if (this.DiaryList.SelectedItems.Count == 1)
            {
                int index = this.DiaryList.SelectedIndices[0];
                // The row index plus one is the day, so row 4 gives day 5 of selectDay's month and
                // year.
                this.selectDay = DateTime.Parse(selectDay.Year + "/" + selectDay.Month + "/" + (index + 1).ToString());
                monthlyCalendar1.FocusDay = selectDay;
                monthlyCalendar1.dtToday = selectDay;
                dForm.DiaryDate = selectDay;
                monthlyCalendar1.Invalidate();
                dForm.DiaryWrite();
                dForm.SetStyleData(pMain.DefFont);
                dForm.SetKeiStyle(pMain.DefKeisen);
            }
            // An open view follows selectDay even when no reload happened above.
            if (this.dView.Visible == true)
            {
                dView.changeFocusday(this.selectDay);
            }

        }

        //----------------------------------------------------------
        // 月選択カレンダで日付を変更した場合　CalMouseClick
        //----------------------------------------------------------
        private void monthlyCalendar1_MonthlyCalendar_MouseClick(object sender, MouseEventArgs e)
        {
            // Same flow as a list rebuild; DialyListUpDate then takes the date from the calendar's
            // dtToday.
            selectDay = monthlyCalendar1.FocusDay;
            DialyListUpDate();
        }

        private void monthlyCalendar1_Load(object sender, EventArgs e)
        {

        }

        //--------------------------------------------
        // 数値リストの設定
        //--------------------------------------------
        public void setNumber(Numberstruct[] CnumList)
        {
            // Stores the caller's array itself, not a copy.
            numList = CnumList;
        }

		//==========================================
		// 日付を指定して表示する
		//==========================================
		public void Change_SelectDay(DateTime date)
		{
			try
			{
				// A date in another month or year moves the calendar and rebuilds the list. A date
				// in the same month only selects row Day - 1, and the selection handler then loads
				// it.
				if (selectDay.Month != date.Month ||
					selectDay.Year != date.Year)
				{
					selectDay = date;
					monthlyCalendar1.Change_calenderDay(date);
					DialyListUpDate();
				}
				else
				{
					DiaryList.SelectedIndices.Add(date.Day - 1);
				}
			}
			catch { }
		}

		//-------------------------------------
		// スケジュールを呼び出す
		//-------------------------------------
		private void toolStripSchedule_Click(object sender, EventArgs e)
		{
            pMain.toolStripSchedule_Click();
		}

		//-------------------------------------
		// メモを呼び出す
		//-------------------------------------
		private void toolStripMemo_Click(object sender, EventArgs e)
		{
			pMain.toolStripMemo_Click();
		}

		private void toolStrip_d_Undo_Click(object sender, EventArgs e)
		{
			dForm.Undo();
		}

		private void toolStrip_d_Cut_Click(object sender, EventArgs e)
		{
			dForm.Cut();
		}

		private void toolStrip_d_Copy_Click(object sender, EventArgs e)
		{
			dForm.Copy();
		}

		private void toolStrip_d_Paste_Click(object sender, EventArgs e)
		{
			dForm.Paste();
		}

		private void toolStrip_d_Emoji_Click(object sender, EventArgs e)
		{
			dForm.Emoji();
		}

		private void toolStrip_d_Image_Click(object sender, EventArgs e)
		{
			// Saves right after inserting, in the same insert-then-save order as Inport.
			dForm.Image();
			dForm.SaveDiary();
		}

		private void toolStrip_d_Search_Click(object sender, EventArgs e)
		{
			dForm.SearchDiary();
		}

		//=====================================
		// 設定　画面呼び出し
		//=====================================
		public void toolStripSetting_Click(object sender, EventArgs e)
		{
			// Fills the settings dialog from the current user, number list, font and rule style.
			// Pending data is saved through pMain before the modal dialog opens.
			DiarySetting dSetting = new DiarySetting();
			dSetting.diaryUser = pMain.user;
			dSetting.numList = dForm.CnumList;
			dSetting.defFont = pMain.DefFont;
			dSetting.KeiStyle = dForm.GetKeiStyle();
			dSetting.StartPosition = FormStartPosition.CenterParent;
            pMain.SaveAllData();
            // On OK, changes reach both the main form and the editor. On any other result nothing
            // is applied; the dialog is disposed on both paths.
            if (dSetting.ShowDialog() == DialogResult.OK)
            {
                pMain.user = dSetting.diaryUser;
                pMain.changeUserSetting(pMain.user);			//ユーザ
                pMain.changeKeiStyle(dSetting.KeiStyle);	// 横罫線
                dForm.SetKeiStyle(dSetting.KeiStyle);
                //------------------------------------
                // 数値データを変えたら各データの更新
                //------------------------------------
                dForm.CnumList = dSetting.numList;
                // Persists the new number list before SetNumberStyle applies it to the editor.
                FileIO.SaveDiaryNumber(dSetting.numList);
                pMain.changeFont(dSetting.defFont);	// フォント
                dForm.SetStyleData(dSetting.defFont);
                dForm.SetNumberStyle();
                dSetting.Dispose();
            }
			else
            {
				dSetting.Dispose();
            }
		}

		private void toolStrip_d_Redo_Click(object sender, EventArgs e)
		{
			dForm.Redo();
		}

        /// <summary>
        /// Prints whichever of the editor or the view is visible. If neither is visible, nothing
        /// happens.
        /// </summary>
        public void Print()
        {
            if (dForm.Visible == true)
            {
                dForm.DiaryFilePrint();
            }
            else if (dView.Visible == true)
            {
                dView.DiaryFilePrint();
            }
        }

        /// <summary>
        /// Same visibility choice as Print, for the preview.
        /// </summary>
        public void PrintPreviw()
        {
            if (dForm.Visible == true)
            {
                dForm.DiaryFilePrintPreview();
            }
            else if (dView.Visible == true)
            {
                dView.DiaryFilePrintPreview();
            }
        }

        /// <summary>
        /// Same visibility choice as Print, for the printer settings.
        /// </summary>
        public void PageSet()
        {
            if (dForm.Visible == true)
            {
                dForm.SetPrinter();
            }
            else if (dView.Visible == true)
            {
                dView.SetPrinter();
            }
        }

        public void Undo()
        {
            dForm.Undo();
        }

        public void Redo()
        {
            dForm.Redo();
        }

        public void Copy()
        {
            dForm.Copy();
        }

        public void Cut()
        {
            dForm.Cut();
        }

        public void Paste()
        {
            dForm.Paste();
        }

        public void Delete()
        {
           dForm.Delete();
        }

        public void SelectAll()
        {
            dForm.SelectAll();
        }

        public void Search()
        {
            dForm.SearchDiary();
        }

        /// <summary>
        /// Hands out the live editor instance, not a copy.
        /// </summary>
        public DiaryForm SearchAllD()
        {
            return dForm;
        }

        public void TodayDiary()
        {
            monthlyCalendar1.Today();
        }

        private void toolStripUser_Click(object sender, EventArgs e)
        {
            pMain.UserSelect(0);
        }

        /// <summary>
        /// Exceptions from saving are caught and ignored, so callers such as the view toggle and
        /// Graph carry on.
        /// </summary>
        public void SaveDiary()
        {
            try
            {
                dForm.SaveDiary();
            }
            catch
            {
            }
        }

        //---------------------
        // 一覧表示
        //---------------------
        private void toolStrip_d_View_Click(object sender, EventArgs e)
        {
            // The editor's visibility decides the direction. Entering the view saves first,
            // disables emoji, image and import, and opens the view at selectDay. Leaving restores
            // the button and re-enables those commands.
            if (dForm.Visible)
            {
                SaveDiary();
                this.toolStrip_d_View.Image = MiraiDiary.Properties.Resources.DiaryView1;
                this.toolStrip_d_View.Text = "日記表示" ;
                this.toolStrip_d_Emoji.Enabled = false;
                this.toolStrip_d_Image.Enabled = false;
                this.pMain.FileMenu_Inport.Enabled = false;

                dForm.Visible = false;
                dView.Visible = true;
                dView.FocusDay = this.selectDay;
                this.splitContainer1.Panel2.Controls.Add(this.dView);
                this.dView.Dock = DockStyle.Fill;
                dView.changeFocusday(this.selectDay);
            }
            else
            {
                this.toolStrip_d_View.Image = MiraiDiary.Properties.Resources.toolView_1;
                this.toolStrip_d_View.Text = "一覧表示";
                this.toolStrip_d_Emoji.Enabled = true;
                this.toolStrip_d_Image.Enabled = true;
                this.pMain.FileMenu_Inport.Enabled = true;

                this.dView.Visible = false;
                dForm.Visible = true;
                this.splitContainer1.Panel2.Controls.Add(this.dForm);
                this.dForm.Dock = DockStyle.Fill;
            }
        }

        private List<DiaryStruct> ViewListCreate(DateTime start, DateTime end)
        {
            // One entry per day from start to end inclusive, compared by date only; a start after
            // end gives an empty list.
            List<DiaryStruct> list = new List<DiaryStruct>();

            for (DateTime date = start; date.Date <= end.Date; date = date.AddDays(1))
            {
                DiaryStruct main;
                main = new DiaryStruct();	// 初期化
                // Replaces the freshly constructed struct with whatever FileIO.LoadDiary returns
                // for that day's yyyyMMdd key.
                main = FileIO.LoadDiary(date.ToString("yyyyMMdd"));
                list.Add(main);
            }
            return (list);
        }

        //---------------------------
        // グラフ表示
        //---------------------------
        public void Graph(string str, string unit)
        {
            // Saves first, then labels 31 ticks from selectDay minus 30 through selectDay. Sundays
            // are red and Saturdays blue, and the dialog is modal.
            SaveDiary();
            GrafForm gForm = new GrafForm();
            gForm.control = this;
            gForm.numList = dForm.CnumList;
            DateTime gday = selectDay.AddDays(-30);
            for (int i = 0; i < 31; i++)
            {
                gForm.TickStr[i] = gday.Day.ToString();
                if (gday.Day == 1)
                    gForm.TickStr[i] = gday.Date.ToString("d\n(MM月)");
                Color col = Color.Black;
                if (gday.DayOfWeek == DayOfWeek.Sunday)
                    col = Color.Red;
                else if (gday.DayOfWeek == DayOfWeek.Saturday)
                    col = Color.Blue;
                gForm.TickCol[i] = col;
                gday = gday.AddDays(1);
            }

            gForm.gstr = str;
            gForm.Unit = unit;
            gForm.ShowDialog();
        }

        public double[] GetGraphData(string Name)
        {
            // Uses the same 31-day window as Graph, so index j here matches tick j there.
            DateTime gday = selectDay.AddDays(-30);
            DateTime eday = selectDay;
            double[] numdata = new double[31];
            int linenum = 0;
            List<DiaryStruct> data = ViewListCreate(gday, eday);

            // 使用している行を見つける
            foreach (Numberstruct num in dForm.CnumList)
            {
                if (num.num_Name == Name)
                {
                    break;
                }
                linenum++;
            }
            // Days with no number array, or with a null entry in that slot, get 0xFFFFFF. Other
            // entries go through Double.Parse, which throws on text that is not a number.
            for (int j = 0; j < data.Count; j++)
            {
                string[] db = data[j].Diary_number;
                if (db == null)
                    numdata[j] = 0xFFFFFF;
                else if (db[linenum] != null)
                {
                    numdata[j] = Double.Parse(db[linenum]);
                }
                else
                    numdata[j] = 0xFFFFFF;
            }
            return numdata;
        }

        private void DiaryList_SizeChanged(object sender, EventArgs e)
        {
            // The title column fills the rest of the list, e.g. a list 193 wide with a date column
            // of 62 gives 193 - (62 + 20) = 111.
            DiaryList.Columns[1].Width = DiaryList.Width - (DiaryList.Columns[0].Width + 20);
        }

        private void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (this.splitContainer1.Panel1.Width > 250)
            {
                this.splitContainer1.SplitterDistance = 250;
            }
            monthlyCalendar1.Invalidate();
        }

        /// <summary>
        /// True when a yyyyMMdd.mef file exists under FileIO.Diaryroot. Otherwise, true when the
        /// date's month equals selectDay's month and its row has a non-empty title.
        /// </summary>
        public bool DiaryofDay(DateTime date)
        {
            string path;
            path = FileIO.Diaryroot + "\\" + date.ToString("yyyyMMdd") + ".mef";
            if (System.IO.File.Exists(path))
                return true;

            // 月リストに日付があった
            for (int i = 0; i < this.DiaryList.Items.Count; i++)
            { 
                // Only index Day - 1 can match, and only rows that carry a title subitem are
                // checked.
                if (date.Month == this.selectDay.Month && date.Day - 1 == i
                            && DiaryList.Items[i].SubItems.Count == 2)
                {
                    if (0 < this.DiaryList.Items[i].SubItems[1].Text.Length)
                    return true ;
                }
            }
            return false;
        }

        /// <summary>
        /// SelectControl is set back to 1 on every repaint of this control.
        /// </summary>
        private void DiaryControl_Paint(object sender, PaintEventArgs e)
        {
            monthlyCalendar1.SelectControl = 1; 
        }

        //--------------------------------- 
        // コントロールごとのメニュー切り替え
        //--------------------------------- 
        public void MaskMenu()
        {
			pMain.EditMenu_Undo.Enabled = toolStrip_d_Undo.Enabled;
			pMain.EditMenu_Redo.Enabled = toolStrip_d_Redo.Enabled;
			pMain.EditMenu_Copy.Enabled = toolStrip_d_Copy.Enabled;
			pMain.EditMenu_Cut.Enabled = toolStrip_d_Cut.Enabled;
			pMain.EditMenu_Paste.Enabled = toolStrip_d_Paste.Enabled;
			pMain.EditMenu_Delete.Enabled = toolStrip_d_Cut.Enabled;
        }

        /// <summary>
        /// Does the same account switch as SetAccount's inner block, but without the name
        /// comparison, colour changes or the jump to today.
        /// </summary>
        public void ChangeFolder(DIARY_USER Account)
        {
            FileIO.MiraiRootFolder = this.MiraiRootFolder;
            FileIO.AccountName = Account.user;
            FileIO.SetAccount(Account.user);
            if (AccountName != null)
            {
                AccountName = Account.user;
                this.splitContainer1.Panel2.Controls.Add(dForm);
                dForm.categoryList.Clear();
                DiaryList.Invalidate();
                this.DialyListUpDate();
                dForm.Invalidate();
            }
            AccountName = Account.user;
        }

        public void Inport()
        {
            dForm.Inport();
            // Saved right after, as an inserted image is: the body may not have the focus to save it on leaving.
            dForm.SaveDiary();
        }

        /// <summary>
        /// Holds imageList2, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ColumnHeader dialydate;
        private System.Windows.Forms.ColumnHeader diarytitle;
        public System.Windows.Forms.ListView DiaryList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStrip_d_Search;
        private MonthlyCalendar monthlyCalendar1;
        public System.Windows.Forms.ToolStripButton toolStrip_d_Undo;
        public System.Windows.Forms.ToolStripButton toolStrip_d_Redo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStrip toolStrip2;
        public System.Windows.Forms.ToolStripButton toolStrip_d_Cut;
        public System.Windows.Forms.ToolStripButton toolStrip_d_Copy;
        public System.Windows.Forms.ToolStripButton toolStrip_d_Paste;
        public System.Windows.Forms.ToolStripButton toolStrip_d_Emoji;
        public System.Windows.Forms.ToolStripButton toolStrip_d_Image;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripButton toolStrip_d_View;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripDiary;
        private System.Windows.Forms.ToolStripButton toolStripSchedule;
        private System.Windows.Forms.ToolStripButton toolStripMemo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripSetting;
        private System.Windows.Forms.ToolStripButton toolStripUser;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.HelpProvider helpProvider1;

        /// <summary>
        /// Releases the component container only when disposing is true, then lets the base class
        /// finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a container with both toolbars on top. Below, splitContainer1's fixed left panel
        /// holds splitContainer2, with the calendar above and the day list below. Panel2 stays
        /// empty until Load docks the editor in it. The 1×18 imageList2 serves as the list's small
        /// image list, which sets its row height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiaryControl));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.monthlyCalendar1 = new MonthlyCalendar();
            this.DiaryList = new System.Windows.Forms.ListView();
            this.dialydate = new System.Windows.Forms.ColumnHeader();
            this.diarytitle = new System.Windows.Forms.ColumnHeader();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStrip_d_Undo = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_d_Redo = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_d_Copy = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_d_Cut = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_d_Paste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_d_Emoji = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_d_Image = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_d_View = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_d_Search = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripDiary = new System.Windows.Forms.ToolStripButton();
            this.toolStripSchedule = new System.Windows.Forms.ToolStripButton();
            this.toolStripMemo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1016, 513);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(1016, 625);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.SizeChanged += new System.EventHandler(this.splitContainer1_Panel1_SizeChanged);
            this.splitContainer1.Panel2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.splitContainer1.Size = new System.Drawing.Size(1016, 513);
            this.splitContainer1.SplitterDistance = 193;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.monthlyCalendar1);
            this.splitContainer2.Panel2.Controls.Add(this.DiaryList);
            this.splitContainer2.Size = new System.Drawing.Size(193, 513);
            this.splitContainer2.SplitterDistance = 193;
            this.splitContainer2.TabIndex = 0;
            // 
            // monthlyCalendar1
            // 
            this.monthlyCalendar1.BackColor = System.Drawing.SystemColors.Control;
            this.monthlyCalendar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.monthlyCalendar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthlyCalendar1.Location = new System.Drawing.Point(0, 0);
            this.monthlyCalendar1.Name = "monthlyCalendar1";
            this.monthlyCalendar1.Size = new System.Drawing.Size(193, 193);
            this.monthlyCalendar1.TabIndex = 0;
            // 
            // DiaryList
            // 
            this.DiaryList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DiaryList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dialydate,
            this.diarytitle});
            this.DiaryList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiaryList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DiaryList.FullRowSelect = true;
            this.DiaryList.GridLines = true;
            this.DiaryList.HideSelection = false;
            this.DiaryList.Location = new System.Drawing.Point(0, 0);
            this.DiaryList.Margin = new System.Windows.Forms.Padding(1);
            this.DiaryList.MultiSelect = false;
            this.DiaryList.Name = "DiaryList";
            this.DiaryList.Size = new System.Drawing.Size(193, 316);
            this.DiaryList.SmallImageList = this.imageList2;
            this.DiaryList.TabIndex = 0;
            this.DiaryList.UseCompatibleStateImageBehavior = false;
            this.DiaryList.View = System.Windows.Forms.View.Details;
            this.DiaryList.SelectedIndexChanged += new System.EventHandler(this.DiaryList_SelectedIndexChanged);
            this.DiaryList.SizeChanged += new System.EventHandler(this.DiaryList_SizeChanged);
            // 
            // dialydate
            // 
            this.dialydate.Text = "日付";
            this.dialydate.Width = 62;
            // 
            // diarytitle
            // 
            this.diarytitle.Text = "タイトル";
            this.diarytitle.Width = 120;
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(1, 18);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.helpProvider1.SetHelpString(this.toolStrip1, "日記帳のメインバー");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_d_Undo,
            this.toolStrip_d_Redo,
            this.toolStrip_d_Copy,
            this.toolStrip_d_Cut,
            this.toolStrip_d_Paste,
            this.toolStripSeparator4,
            this.toolStrip_d_Emoji,
            this.toolStrip_d_Image,
            this.toolStripSeparator1,
            this.toolStrip_d_View,
            this.toolStrip_d_Search,
            this.toolStripButton1});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip1.MinimumSize = new System.Drawing.Size(580, 56);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.helpProvider1.SetShowHelp(this.toolStrip1, true);
            this.toolStrip1.Size = new System.Drawing.Size(580, 56);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip4";
            // 
            // toolStrip_d_Undo
            // 
            this.toolStrip_d_Undo.AutoSize = false;
            this.toolStrip_d_Undo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Undo.Image = MiraiDiary.Properties.Resources.toolUndo_1;
            this.toolStrip_d_Undo.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Undo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Undo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_d_Undo.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip_d_Undo.Name = "toolStrip_d_Undo";
            this.toolStrip_d_Undo.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Undo.Text = "元に戻す";
            this.toolStrip_d_Undo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Undo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Undo.ToolTipText = "元に戻す";
            this.toolStrip_d_Undo.Click += new System.EventHandler(this.toolStrip_d_Undo_Click);
            // 
            // toolStrip_d_Redo
            // 
            this.toolStrip_d_Redo.AutoSize = false;
            this.toolStrip_d_Redo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Redo.Image = MiraiDiary.Properties.Resources.toolRedo_1;
            this.toolStrip_d_Redo.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Redo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Redo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_d_Redo.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip_d_Redo.Name = "toolStrip_d_Redo";
            this.toolStrip_d_Redo.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Redo.Text = "やり直す";
            this.toolStrip_d_Redo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Redo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Redo.Click += new System.EventHandler(this.toolStrip_d_Redo_Click);
            // 
            // toolStrip_d_Copy
            // 
            this.toolStrip_d_Copy.AutoSize = false;
            this.toolStrip_d_Copy.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Copy.Image = MiraiDiary.Properties.Resources.toolCopy_1;
            this.toolStrip_d_Copy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Copy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Copy.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStrip_d_Copy.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip_d_Copy.Name = "toolStrip_d_Copy";
            this.toolStrip_d_Copy.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Copy.Text = "コピー";
            this.toolStrip_d_Copy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Copy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Copy.Click += new System.EventHandler(this.toolStrip_d_Copy_Click);
            // 
            // toolStrip_d_Cut
            // 
            this.toolStrip_d_Cut.AutoSize = false;
            this.toolStrip_d_Cut.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Cut.Image = MiraiDiary.Properties.Resources.toolCut_1;
            this.toolStrip_d_Cut.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Cut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Cut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_d_Cut.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip_d_Cut.Name = "toolStrip_d_Cut";
            this.toolStrip_d_Cut.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Cut.Text = "切り取り";
            this.toolStrip_d_Cut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Cut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Cut.Click += new System.EventHandler(this.toolStrip_d_Cut_Click);
            // 
            // toolStrip_d_Paste
            // 
            this.toolStrip_d_Paste.AutoSize = false;
            this.toolStrip_d_Paste.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Paste.Image = MiraiDiary.Properties.Resources.toolPaste_1;
            this.toolStrip_d_Paste.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Paste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Paste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_d_Paste.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip_d_Paste.Name = "toolStrip_d_Paste";
            this.toolStrip_d_Paste.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Paste.Text = "貼り付け";
            this.toolStrip_d_Paste.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Paste.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Paste.Click += new System.EventHandler(this.toolStrip_d_Paste_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(1);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
            // 
            // toolStrip_d_Emoji
            // 
            this.toolStrip_d_Emoji.AutoSize = false;
            this.toolStrip_d_Emoji.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Emoji.Image = MiraiDiary.Properties.Resources.toolEmoji_1;
            this.toolStrip_d_Emoji.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Emoji.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Emoji.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_d_Emoji.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip_d_Emoji.Name = "toolStrip_d_Emoji";
            this.toolStrip_d_Emoji.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Emoji.Text = "絵文字";
            this.toolStrip_d_Emoji.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Emoji.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Emoji.Click += new System.EventHandler(this.toolStrip_d_Emoji_Click);
            // 
            // toolStrip_d_Image
            // 
            this.toolStrip_d_Image.AutoSize = false;
            this.toolStrip_d_Image.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Image.Image = MiraiDiary.Properties.Resources.toolImage_1;
            this.toolStrip_d_Image.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Image.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Image.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_d_Image.Margin = new System.Windows.Forms.Padding(1);
            this.toolStrip_d_Image.Name = "toolStrip_d_Image";
            this.toolStrip_d_Image.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Image.Text = "画像";
            this.toolStrip_d_Image.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Image.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Image.Click += new System.EventHandler(this.toolStrip_d_Image_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(1);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // toolStrip_d_View
            // 
            this.toolStrip_d_View.AutoSize = false;
            this.toolStrip_d_View.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStrip_d_View.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_View.Image = MiraiDiary.Properties.Resources.toolView_1;
            this.toolStrip_d_View.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_View.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_View.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_d_View.Margin = new System.Windows.Forms.Padding(2);
            this.toolStrip_d_View.Name = "toolStrip_d_View";
            this.toolStrip_d_View.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_View.Text = "一覧表示";
            this.toolStrip_d_View.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_View.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_View.Click += new System.EventHandler(this.toolStrip_d_View_Click);
            // 
            // toolStrip_d_Search
            // 
            this.toolStrip_d_Search.AutoSize = false;
            this.toolStrip_d_Search.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStrip_d_Search.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip_d_Search.Image = MiraiDiary.Properties.Resources.toolSearch_1;
            this.toolStrip_d_Search.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Search.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_d_Search.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStrip_d_Search.Margin = new System.Windows.Forms.Padding(2);
            this.toolStrip_d_Search.Name = "toolStrip_d_Search";
            this.toolStrip_d_Search.Size = new System.Drawing.Size(60, 50);
            this.toolStrip_d_Search.Text = "日記検索";
            this.toolStrip_d_Search.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_d_Search.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_d_Search.Click += new System.EventHandler(this.toolStrip_d_Search_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 53);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.CanOverflow = false;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.GripMargin = new System.Windows.Forms.Padding(1);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.helpProvider1.SetHelpString(this.toolStrip2, "日記帳のメインバー");
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDiary,
            this.toolStripSchedule,
            this.toolStripMemo,
            this.toolStripSeparator3,
            this.toolStripSetting,
            this.toolStripUser,
            this.toolStripButton2});
            this.toolStrip2.Location = new System.Drawing.Point(3, 56);
            this.toolStrip2.MaximumSize = new System.Drawing.Size(375, 56);
            this.toolStrip2.MinimumSize = new System.Drawing.Size(375, 56);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.helpProvider1.SetShowHelp(this.toolStrip2, true);
            this.toolStrip2.Size = new System.Drawing.Size(375, 56);
            this.toolStrip2.TabIndex = 5;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripDiary
            // 
            this.toolStripDiary.AutoSize = false;
            this.toolStripDiary.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripDiary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDiary.ForeColor = System.Drawing.Color.White;
            this.toolStripDiary.Image = MiraiDiary.Properties.Resources.toolDiary_3;
            this.toolStripDiary.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDiary.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDiary.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripDiary.Name = "toolStripDiary";
            this.toolStripDiary.Size = new System.Drawing.Size(72, 52);
            this.toolStripDiary.Text = "日記";
            this.toolStripDiary.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // toolStripSchedule
            // 
            this.toolStripSchedule.AutoSize = false;
            this.toolStripSchedule.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripSchedule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSchedule.ForeColor = System.Drawing.Color.White;
            this.toolStripSchedule.Image = MiraiDiary.Properties.Resources.toolSchedule_1;
            this.toolStripSchedule.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSchedule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSchedule.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripSchedule.Name = "toolStripSchedule";
            this.toolStripSchedule.Size = new System.Drawing.Size(72, 52);
            this.toolStripSchedule.Text = "スケジュール";
            this.toolStripSchedule.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripSchedule.Click += new System.EventHandler(this.toolStripSchedule_Click);
            // 
            // toolStripMemo
            // 
            this.toolStripMemo.AutoSize = false;
            this.toolStripMemo.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMemo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMemo.ForeColor = System.Drawing.Color.White;
            this.toolStripMemo.Image = MiraiDiary.Properties.Resources.toolMemo_1;
            this.toolStripMemo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMemo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMemo.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripMemo.Name = "toolStripMemo";
            this.toolStripMemo.Size = new System.Drawing.Size(72, 52);
            this.toolStripMemo.Text = "メモ";
            this.toolStripMemo.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripMemo.Click += new System.EventHandler(this.toolStripMemo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(1);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSetting
            // 
            this.toolStripSetting.AutoSize = false;
            this.toolStripSetting.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSetting.Image = MiraiDiary.Properties.Resources.toolSetting_1;
            this.toolStripSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSetting.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripSetting.Name = "toolStripSetting";
            this.toolStripSetting.Size = new System.Drawing.Size(72, 52);
            this.toolStripSetting.Text = "設定";
            this.toolStripSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripSetting.Click += new System.EventHandler(this.toolStripSetting_Click);
            // 
            // toolStripUser
            // 
            this.toolStripUser.AutoSize = false;
            this.toolStripUser.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripUser.Image = MiraiDiary.Properties.Resources.toolUser_1;
            this.toolStripUser.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolStripUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripUser.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripUser.Name = "toolStripUser";
            this.toolStripUser.Size = new System.Drawing.Size(72, 52);
            this.toolStripUser.Text = "ユーザーの選択";
            this.toolStripUser.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolStripUser.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripUser.Click += new System.EventHandler(this.toolStripUser_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 49);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
            // 
            // DiaryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.DoubleBuffered = true;
            this.helpProvider1.SetHelpString(this, "[日記帳入力]画面の説明");
            this.Name = "DiaryControl";
            this.helpProvider1.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1016, 625);
            this.Load += new System.EventHandler(this.DiaryControl_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
