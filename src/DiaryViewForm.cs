/*
 * Shows diary entries for a date range around a focus day as a scrollable list, and prints them
 * page by page. The combo box index or changeFocusday picks the range, and changeView rebuilds
 * DiaryList through ViewListCreate, which loads one DiaryStruct per day. The caller then sizes
 * panel3 from pane3Height and invalidates it. panel3 is created in the Load handler, and its Paint
 * handler draws every entry, taking the first body line from MainString, which loads the day's
 * file into the hidden gEdit1. For printing, BeginPrint resets curPage and each PrintPage calls
 * Print, which draws only that page's entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Printing;

namespace MiraiDiary
{
    public partial class DiaryViewForm : UserControl
    {
        /// <summary>
        /// Entries currently listed, one per day of the chosen range; ViewListCreate appends to
        /// this same list, so callers clear it before rebuilding.
        /// </summary>
        public List<DiaryStruct> DiaryList = new List<DiaryStruct>();
        /// <summary>
        /// Day the ranges are measured from; starts as today at midnight and is replaced by
        /// changeFocusday.
        /// </summary>
        public DateTime FocusDay = DateTime.Today;
        /// <summary>
        /// Zero-based index of the page being printed, shared between BeginPrint, PrintPage and
        /// Print.
        /// </summary>
        int curPage =0;


        public DiaryViewForm()
        {
            InitializeComponent();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        //=============================================================================================
        // 選択されたの期間分日記リストを作成する。
        //=============================================================================================
        private List<DiaryStruct> ViewListCreate(DateTime start, DateTime end)
        {
            // Both bounds are inclusive and compared by date only, so start equal to end yields
            // one entry, and FocusDay to FocusDay.AddDays(7) yields eight.
            for (DateTime i = start; i.Date <= end.Date; i = i.AddDays(1))
			{
				DiaryStruct daybox = new DiaryStruct();
				daybox = FileIO.LoadDiary(i.ToString("yyyyMMdd"));
                // start advances in step with i, so this stamps each entry with the day it was
                // loaded for, keeping start's time of day.
                daybox.Diary_date = start;
                DiaryList.Add(daybox);
                start = start.AddDays(1);
			}
            // Returns the field itself, so assigning the result back to DiaryList keeps the same
            // list object.
            return DiaryList;
        }
        //===================================================================================
        // 表示する範囲を変更した時のイベントハンドラ
        //===================================================================================
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
            comboBox1.SelectionLength = 0;

            // Rebuild the list first, because pane3Height below sizes panel3 from the new entry
            // count.
            changeView();
            // Clearing removes panel3 and gEdit1 from panel2, and panel3 is added back below so
            // panel2's auto-scroll covers its new height.
            panel2.Controls.Clear();
            panel3.Location = new Point(0, 0);
            panel3.Size = new Size(0, 0);
            panel2.Refresh();

            panel3.Width = panel2.Width;
            panel3.Height = 0;
            int totalheight = pane3Height();
            // pane3Height is at least 60, so this branch runs on every selection and leaves panel3
            // 20 pixels narrower than panel2.
            if (totalheight > panel3.Height)
            {
                panel3.Height = totalheight;
                panel3.Width = panel2.Width - 20;
            }
            panel2.Controls.Add(panel3);
            panel3.Invalidate();
            this.Select(true, true);
		}

        //========================================================================================
        // 表示範囲を変更する
        //========================================================================================
        private void changeView()
        {

            // Indexes follow the combo box items: today, this week, this month, one week, one
            // month; with no selection DiaryList just stays empty.
            int index = comboBox1.SelectedIndex;
            DiaryList.Clear();

            if (index == 0)
            {
                DiaryList = ViewListCreate(FocusDay, FocusDay);
            }
            else if (index == 1)
            {
                // DayOfWeek counts Sunday as 0, so for a Wednesday (3) this spans three days back
                // to Sunday and three ahead to Saturday.
                DiaryList = ViewListCreate(FocusDay.AddDays(-(int)FocusDay.DayOfWeek), FocusDay.AddDays(6 - (int)FocusDay.DayOfWeek));
            }
            else if (index == 2)
            {
                DateTime startday = FocusDay.Date;
                // Steps back to the 1st: on the 17th, AddDays(-16).
                startday = startday.AddDays(1 - FocusDay.Day);
                DateTime endday = startday.AddMonths(1);
                // First of the next month minus one day gives the last day of this month.
                endday = endday.AddDays(-1);
                DiaryList = ViewListCreate(startday, endday);
            }
            else if (index == 3)
            {
                DateTime startday = FocusDay.Date;
                DateTime endday = startday.AddDays(7);
                DiaryList = ViewListCreate(startday, endday);

            }
            else if (index == 4)
            {
                DateTime startday = FocusDay.Date;
                DateTime endday = startday.AddMonths(1);
                // The end day is one month ahead and included, so the list runs one day past a
                // calendar month.
                DiaryList = ViewListCreate(startday, endday);
            }
        }


        //=========================================================================================
        // 表示する前にリストの作成
        //=========================================================================================
        private void DiaryViewForm_Load(object sender, EventArgs e)
        {
            DiaryList = ViewListCreate(FocusDay, FocusDay);
            // panel3 exists only from here on; changeFocusday and the combo handler use it, so
            // they depend on Load having run.
            panel3 = new Panel();
            panel2.Controls.Add(panel3);
            panel3.Dock = DockStyle.None;
            panel3.BorderStyle = BorderStyle.None;
            panel3.Paint += new PaintEventHandler(panel3_Paint);
            panel3.TabStop = true;
            panel3.TabIndex = 2;

            comboBox1.SelectionLength = 0;
            if (comboBox1.Text == "")
            {
                // On a drop-down-list combo, setting Text to an item's text selects it, which
                // raises SelectedIndexChanged and rebuilds the list through changeView.
                comboBox1.Text = "今日";
            }
            // These run after that handler, so they replace the size it gave panel3 with panel2's
            // size minus 20 pixels of width.
            panel3.Size = panel2.Size;
            panel3.Width -= 20;
        }

        //======================================================================================
        // 新しい日付で表示リストを作成する。
        //======================================================================================
        public void changeFocusday(DateTime selectDay)
        {
            // Collapse panel3 first so that only the height from pane3Height is applied below.
            panel3.Height = 0;
            panel2.Height = 0;
            this.FocusDay = selectDay;             // 表示の中心にする日付を保存する。

            changeView();

            // Unlike the combo handler, this keeps panel3's width and does not re-add it to
            // panel2.
            int totalheight = pane3Height();
            if (totalheight > panel3.Height)
            {
                panel3.Height = totalheight;
            }
            panel3.Invalidate();
        }
        //============================================================================
        //日記の本文を取り出す
        //============================================================================
        private string MainString(DiaryStruct item)
        {
            // gEdit1 serves only as a loader here; every call replaces its contents with the day's
            // file.
            gEdit1.Clear();
            // The file name is the entry's date as yyyyMMdd with the .mef extension, under
            // FileIO.Diaryroot.
            String path = FileIO.Diaryroot + "\\" +
                item.Diary_date.Year.ToString("0000") +
                item.Diary_date.Month.ToString("00") +
                item.Diary_date.Day.ToString("00") + ".mef";
            if (File.Exists(path))
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                    BinaryFormatter bf = new BinaryFormatter();
                    gEdit1.LoadData(fs, bf);
                }
                catch
                {
                    // A file that fails to load gives null, the same as a missing file; the
                    // finally block still closes the stream.
                    return null;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                string all;
                string[] allString;
                all = gEdit1.GetText();
                allString = all.Split('\n');
                if (all.Length > 0)
                {
                    all.Remove(0);
                    all = allString[0];
                    // First lines over 60 characters keep only their first 59: a 61-character line
                    // becomes 59, while a 60-character line stays whole.
                    if (all.Length > 60)
                    {

                        char[] topn = all.ToCharArray(0, 59);
                        all.Remove(0);
                        all = new String(topn);
                    }
                }

                return all;
            }
            return null;
        }
        //==================================================================================
        //色の変更
        //==================================================================================
		public void ChangeColor(int index)
		{
            Color backcolor = Color.Black;
            Color labelcolor = Color.Black;

            switch (index)
            {
                // Only labelcolor reaches the display, as panel1's background; backcolor is
                // computed but not applied.
                case (int)Colors.黒:
                    backcolor =     Color.FromArgb(236,233,216);
                    labelcolor =    Color.FromArgb(20, 80, 150);
                    break;

                case (int)Colors.桜ﾋﾟﾝｸ:
                    backcolor =     Color.FromArgb(255, 153, 204);
                    labelcolor =    Color.FromArgb(204, 102, 153);
                    break;

                case (int)Colors.空色:
                    backcolor =     Color.FromArgb(0, 102, 204);
                    labelcolor =    Color.FromArgb(0, 51, 102);
                    break;

                case (int)Colors.利休:
                    backcolor =     Color.FromArgb(204, 153, 51);
                    labelcolor =    Color.FromArgb(153, 102, 0);
                    break;

                case (int)Colors.二藍:
                    backcolor =     Color.FromArgb(102, 102, 153);
                    labelcolor =    Color.FromArgb(153, 153, 153);
                    break;

                case (int)Colors.赤:
                    backcolor =     Color.FromArgb(179, 0, 0);
                    labelcolor =    Color.FromArgb(255, 0, 0);
                    break;

                case (int)Colors.青:
                    backcolor =     Color.FromArgb(0, 51, 204);
                    labelcolor =    Color.FromArgb(0, 36, 143);
                    break;

                    case (int)Colors.黄:
                    backcolor =     Color.FromArgb(255, 255, 0);
                    labelcolor =    Color.FromArgb(179, 179, 0);
                    break;

                case (int)Colors.緑:
                    backcolor =     Color.FromArgb(0, 204, 0);
                    labelcolor =    Color.FromArgb(0, 143, 0);
                    break;

                case (int)Colors.紫:
                    backcolor =     Color.FromArgb(102, 0, 153);
                    labelcolor =    Color.FromArgb(71, 0, 107);
                   break;
                case (int)Colors.国防色:
                    backcolor = Color.FromArgb(156, 173, 156);
                    labelcolor = Color.FromArgb(119, 132, 131);
                    break;
                case (int)Colors.幌色:
                    backcolor = Color.FromArgb(191, 228, 255);
                    labelcolor = Color.FromArgb(128, 201, 255);
                    break;
                case (int)Colors.黄色:
                    backcolor = Color.FromArgb(255, 255, 191);
                    labelcolor = Color.FromArgb(71, 0, 107);
                    break;

            }
            // An index that matches no case keeps the black defaults, so the header turns black.
            panel1.BackColor = labelcolor;
        }

        //=================================================================================
        // 日記の表示
        //=================================================================================
        private void panel3_Paint(object sender, PaintEventArgs e)
        {


            DateTime firstday = FocusDay.AddDays(1 - FocusDay.Day);
            Brush brush = Brushes.Black;
            Pen pen = new Pen(Color.LightGray, 0);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            Font control_f = new Font("MS UI Gothic", 10, FontStyle.Bold);
            Font text_f = new Font("MS UI Gothic", 9);
            Graphics g;
            g = panel3.CreateGraphics();
            int autolocationX = 30;
            int autolocationY = 30;
            // Each entry takes 80 pixels: for the first, the title is at 30, the body at 50, the
            // date at 70, the separator at 85, and the next title at 110.
            int count = DiaryList.Count;
            for (int i = 0; i < count; i++)
            {
                g.DrawString(DiaryList[i].Diary_title, control_f, brush, autolocationX, autolocationY);
                // Each repaint reloads every listed entry's file through MainString.
                g.DrawString(MainString(DiaryList[i]), text_f, brush, autolocationX, autolocationY += 20);
                Brush day_brush = Brushes.Gray;
                // Sundays are red, Saturdays blue, and all other days gray.
                if (DiaryList[i].Diary_date.DayOfWeek == DayOfWeek.Sunday)
                {
                    day_brush = Brushes.Red;
                }
                else if (DiaryList[i].Diary_date.DayOfWeek == DayOfWeek.Saturday)
                {
                    day_brush = Brushes.Blue;
                }
                g.DrawString(DiaryList[i].Diary_date.ToString("yyyy年M月d日(ddd)"), text_f, day_brush, autolocationX, autolocationY + 20);


                g.DrawLine(pen, autolocationX, autolocationY + 35, panel3.Width - 30, autolocationY + 35);
                autolocationY += 60;
            }
            g.Dispose();
            pen.Dispose();
            control_f.Dispose();
            text_f.Dispose();
            panel3.Focus();
            panel2.Controls.Add(panel3);
        }

        private int pane3Height()
        {
            // Matches the 80-pixel pitch in panel3_Paint plus 60 for margins: a seven-day week
            // needs 7 × 80 + 60 = 620.
            return (DiaryList.Count * 80) + 60;
        }

		private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
		{
            // Resetting here makes every print or preview run start again from page 0.
            curPage = 0;
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
            // On a printer Mono places text in points but lines in 1/100 inch; points scaled to 1/100 inch keep both together (text prints at 72% size). Mono hands each page the transform of the page before, so it is reset first.
            if (!printDocument1.PrintController.IsPreview) { e.Graphics.PageUnit = GraphicsUnit.Point; e.Graphics.ResetTransform(); e.Graphics.ScaleTransform(0.72f, 0.72f); }
            // Print reports whether pages remain after curPage, and that result becomes
            // HasMorePages.
            if (Print(curPage, e) == true)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            curPage++;
        }
        public void SetPrinter()
        {
            // The dialog is bound to printDocument1, so settings chosen here apply to later
            // preview and printing.
            pageSetupDialog1.ShowDialog();
        }
        public void DiaryFilePrintPreview()
        {
            // Mono's preview and print dialog leave their own PrintController on the document.
            printDocument1.PrintController = new StandardPrintController();
            // The preview dialog drives printDocument1, so BeginPrint and PrintPage produce the
            // preview pages.
            printPreviewDialog1.ShowDialog();
        }
        public void DiaryFilePrint()
        {
            // Nothing is printed unless the dialog is confirmed with OK.
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.PrintController = new StandardPrintController();
                printDocument1.Print();
            }
        }

        bool Print(int curPage, PrintPageEventArgs e)
        {
            bool HasMore = true;

            // プリンタのGraphicsを取得
            Graphics g = e.Graphics;
            // 印刷範囲の大きさを取得する
            Rectangle marginBounds = e.MarginBounds;
            
            // タイトル位置等の下地になるRectangle
            Rectangle text_rect = marginBounds;

            // 印刷文字に使用するフォント
            Font fontDefault = new Font("ＭＳ 明朝", 16);
            // 印刷文字に使用するブラシ
            Brush fontBrush = new SolidBrush(Color.Black);
            // The heading is drawn at the top of every page, not only the first.
            g.DrawString("日記帳一覧", fontDefault, fontBrush, text_rect, StringFormat.GenericTypographic);

            // 印刷位置をフォントの文字の高さ分ずらす
            if (marginBounds.Height > fontDefault.Height)
            {
                // The two shifts below move entries past the heading and one blank line of the
                // same font, as long as the area stays taller than the font.
                marginBounds.Y += fontDefault.Height;
                marginBounds.Height -= fontDefault.Height;
            }
            // 印刷位置をフォントの文字の高さ分ずらす
            if (marginBounds.Height > fontDefault.Height)
            {
                marginBounds.Y += fontDefault.Height;
                marginBounds.Height -= fontDefault.Height;
            }

            DateTime firstday = FocusDay.AddDays(1 - FocusDay.Day);
            Pen pen = new Pen(Color.LightGray, 0);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            Brush brush = Brushes.Black;
            Font control_f = new Font("MS UI Gothic", 10, FontStyle.Bold);
            Font text_f = new Font("MS UI Gothic", 9);
            //印刷ページのサイズをチェックしながら、印刷データを作る。
            int oneEntryHeight = 80;

            

            int page = 0;
            int height = 0;

            // Walks the days of FocusDay's month in order and prints the entries dated on each
            // day, so entries from other months in DiaryList are skipped.
            for (int i = 0; i < System.DateTime.DaysInMonth(FocusDay.Year, FocusDay.Month); i++)
            {
                for (int j = 0; j < DiaryList.Count; j++)
                {
                    if (firstday.Date == DiaryList[j].Diary_date.Date)
                    {
                        // Breaks the page before an entry that would reach the bottom, but never
                        // before the first entry of a page. With 900 pixels of height, entries
                        // start at 0 through 800, so 11 fit and the 12th (880 + 80 ≥ 900) moves
                        // on.
                        if (height >= marginBounds.Height || ( height != 0 && height + oneEntryHeight >= marginBounds.Height))
                        {
                            height = 0;
                            page++;
                        }

                        // Earlier pages are still counted by this loop, but only the entries of
                        // the current page are drawn.
                        if (page == curPage)
                        {

                            //文章から1行を切り取って印刷する。相対位置で一文印刷したら、相対位置をフォントの高さ分したに移動する。
                            int pagelocationX = marginBounds.X;
                            int pagelocationY = marginBounds.Y + height;
                            g.DrawString(DiaryList[j].Diary_title, control_f, brush, pagelocationX, pagelocationY);
                            pagelocationY += 20;
                            g.DrawString(MainString(DiaryList[j]), text_f, brush, pagelocationX, pagelocationY);
                            pagelocationY += 15;
                            // The printed layout is title, body, separator, then date, unlike on
                            // screen, where the date comes before the separator.
                            g.DrawLine(pen, marginBounds.Left, pagelocationY, marginBounds.Right, pagelocationY);
                            pagelocationY += 10;
                            g.DrawString(DiaryList[j].Diary_date.ToString("yyyy年MM月d日"), text_f, brush, pagelocationX, pagelocationY);
                        }
                        height += oneEntryHeight;
                    }
                }
                firstday = firstday.AddDays(1);
			}
            // page now holds the index of the last page; once that index is printed, HasMore turns
            // false and printing stops.
            if (page <= curPage)
            {
                HasMore = false;
            }
            fontDefault.Dispose();
            fontBrush.Dispose();
            pen.Dispose();
            control_f.Dispose();
            text_f.Dispose();

            return HasMore;
        }
	}
}
