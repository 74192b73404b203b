/*
 * Wraps a MonthlyScheduleBox under a bar that holds the month label and the previous and next
 * month buttons, and passes list, color, view-mode, print and option calls on to the box. Most
 * updates end in SetList, which hands the box its list, rebuilds its items and asks it and its
 * inner panels to repaint. ShowDate moves the box to the year, month and day of dtToday. MoveMonth
 * first derives dtToday from the box's FocusDay, then calls ShowDate, then calls ChangeButton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 月・週・日のスケジュール表示（前月・翌月のボタン＋MonthlyScheduleBox）
    /// </summary>
    public class MonthlySchedule : UserControl
    {
        /// <summary>
        /// ShowDate で表示する日
        /// </summary>
        public DateTime dtToday = DateTime.Today;

        private MonthlyScheduleBox monthlyScheduleBox1;
        private Label label_month;

        public MonthlySchedule()
        {
            InitializeComponent();
        }

        public void SetList(List<ScheduleItem> list)
        {
            // The list is assigned by reference, and UpdateScheduleItem runs before the Invalidate
            // calls, so the repaints that follow see the rebuilt items.
            monthlyScheduleBox1.SList = list;
            monthlyScheduleBox1.UpdateScheduleItem();
            monthlyScheduleBox1.Invalidate(true);
            monthlyScheduleBox1.splitContainer1.Panel1.Invalidate();
            monthlyScheduleBox1.panel1.Invalidate();
        }

        public void SetMain(ScheduleForm main)
        {
            monthlyScheduleBox1.pMain = main;
        }

        /// <summary>
        /// 曜日の見出しと土日の日付の色
        /// </summary>
        public void ChangeColor(Color color)
        {
            monthlyScheduleBox1.HeaderColor = color;
            monthlyScheduleBox1.SaturdayColor = color;
            monthlyScheduleBox1.SundayColor = color;
            monthlyScheduleBox1.Invalidate(true);
        }

        /// <summary>
        /// 選択中の日
        /// </summary>
        public DateTime reDate()
        {
            return monthlyScheduleBox1.FocusDay;
        }

        /// <summary>
        /// dtToday の月を表示し、その日を選ぶ
        /// </summary>
        public void ShowDate()
        {
            // Date drops any time part, so FocusDay holds midnight of the chosen day.
            monthlyScheduleBox1.FocusDay = dtToday.Date;
            monthlyScheduleBox1.Year = dtToday.Year;
            monthlyScheduleBox1.Month = dtToday.Month;
            label_month.Text = dtToday.ToString("yyyy年MM月");
            // The box's own list is passed again so that its items are rebuilt for the new month.
            SetList(monthlyScheduleBox1.SList);
        }

        /// <summary>
        /// 選択中の日の予定をリストに出し直す
        /// </summary>
        public void UpDateSchedule()
        {
            monthlyScheduleBox1.UpDateSchedule(monthlyScheduleBox1.FocusDay.Day);
        }

        /// <summary>
        /// 0:月 1:週 2:日
        /// </summary>
        public void ChangeScheduleForm(int n)
        {
            monthlyScheduleBox1.ChangeForm(n);
        }

        public void Print()
        {
            monthlyScheduleBox1.Print();
        }

        public void PrintPreview()
        {
            monthlyScheduleBox1.PrintPreview();
        }

        public void PrinterSetup()
        {
            monthlyScheduleBox1.PrinterSetup();
        }

        /// <summary>
        /// ScheduleForm がリストから消したあとの表示の更新
        /// </summary>
        public void ScheduleDelete(int index)
        {
            SetList(monthlyScheduleBox1.SList);
        }

        public void CheckSchedule(bool checkWareki, bool checkHoliday, bool checkMonday)
        {
            // The flags are set before SetList so that the rebuild uses the new options.
            monthlyScheduleBox1.checkWareki = checkWareki;
            monthlyScheduleBox1.checkHoliday = checkHoliday;
            monthlyScheduleBox1.checkMonday = checkMonday;
            SetList(monthlyScheduleBox1.SList);
        }

        /// <summary>
        /// 前月・翌月。ChangeButton で左のカレンダーにも知らせる。
        /// </summary>
        private void MoveMonth(int n)
        {
            // The date comes from FocusDay, not the old dtToday. AddMonths clamps to the month's
            // end: from January 31, n = 1 gives February 28, or February 29 in a leap year.
            dtToday = monthlyScheduleBox1.FocusDay.AddMonths(n);
            ShowDate();
            monthlyScheduleBox1.ChangeButton();
        }

        private void AddButton(Panel panel, string text, DockStyle dock, int n)
        {
            Button b = new Button();
            b.Dock = dock;
            b.Width = 70;
            b.Text = text;
            b.BackColor = SystemColors.Control;
            // Each call captures its own n, so the left button always moves by -1 and the right
            // button by 1.
            b.Click += delegate { MoveMonth(n); };
            panel.Controls.Add(b);
        }

        /// <summary>
        /// Controls added later dock first. The panel docks Top before the box fills the rest, and
        /// the buttons take the left and right edges before the label fills the middle.
        /// </summary>
        private void InitializeComponent()
        {
            Panel panel = new Panel();
            this.label_month = new Label();
            this.monthlyScheduleBox1 = new MonthlyScheduleBox();
            this.SuspendLayout();
            this.label_month.Dock = DockStyle.Fill;
            this.label_month.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Bold);
            this.label_month.ForeColor = Color.White;
            this.label_month.Text = DateTime.Today.ToString("yyyy年MM月");
            this.label_month.TextAlign = ContentAlignment.MiddleCenter;
            panel.Controls.Add(this.label_month);
            AddButton(panel, "◀ 前月", DockStyle.Left, -1);
            AddButton(panel, "翌月 ▶", DockStyle.Right, 1);
            panel.Dock = DockStyle.Top;
            panel.Height = 24;
            this.monthlyScheduleBox1.Dock = DockStyle.Fill;
            this.Controls.Add(this.monthlyScheduleBox1);
            this.Controls.Add(panel);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MonthlySchedule";
            this.Size = new Size(699, 477);
            this.ResumeLayout(false);
        }
    }
}
