/*
 * A month-calendar control that wraps a MonthlyCalendarBox grid with seven navigation buttons and
 * a year-month label. Each navigation method first moves dtToday by a day, month or year, or
 * resets it to the current date. It then passes dtToday to Change_calenderDay, which checks the
 * year range, switches the grid's month when needed, records FocusDay, notifies the attached diary
 * or schedule control and repaints. FocusDay is shared with the grid in both directions: a mouse
 * click copies the grid's value in, and each paint pushes this control's value out. diarycontrol
 * and sCont must be assigned before Load runs, since Load hands them to the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    public class MonthlyCalendar : UserControl
    {
        /// <summary>
        /// Despite its name, this holds the date navigation moves from, not a fixed today. Every
        /// navigation method changes it, and Change_calenderDay sets it back to FocusDay.
        /// </summary>
        public DateTime dtToday = DateTime.Today;
        /// <summary>
        /// The selected day. Change_calenderDay compares against it to detect a month change before
        /// overwriting it.
        /// </summary>
        public DateTime FocusDay = DateTime.Today;
        public Holiday holiday = new Holiday();
        
        public MonthlyCalendar()
        {
            this.InitializeComponent();
            this.monthlyCalendarBox1.Year = this.dtToday.Year;
            this.monthlyCalendarBox1.Month = this.dtToday.Month;
            // Replaces the design-time label text with the current year and month, so January 2009
            // shows as 2009年01月.
            this.label_month.Text = this.dtToday.ToString("yyyy年MM月");
            // Gives the grid a back-reference to this control.
            this.monthlyCalendarBox1.mCalender = this;
        }

        void MonthlyCalendar_Load(object sender, EventArgs e)
        {
            this.holiday.Holidaytable();
            // These references are copied only here, so a diarycontrol or sCont assigned after
            // Load never reaches the grid.
            this.monthlyCalendarBox1.Scont = this.sCont;
            this.monthlyCalendarBox1.Dcont = this.diarycontrol;
        }

        public void button_prevMonth_Click(object sender, EventArgs e)
        {
            // AddMonths clamps the day to the end of a shorter month, so Mar 31 becomes Feb 28 or
            // 29, and that clamped day becomes the new FocusDay.
            this.dtToday = this.dtToday.AddMonths(-1);

            this.Change_calenderDay(this.dtToday);
            this.Select(true, true);
        }

        public void button_nextMonth_Click(object sender, EventArgs e)
        {
            this.dtToday = this.dtToday.AddMonths(1);

            this.Change_calenderDay(this.dtToday);
            this.Select(true, true);
        }

        /// <summary>
        /// Pulls the day clicked in the grid into FocusDay. Unlike Change_calenderDay, this does
        /// not notify the diary or schedule control.
        /// </summary>
        public void MonthlyCalendar_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.FocusDay != this.monthlyCalendarBox1.FocusDay)
            {
                this.FocusDay = this.monthlyCalendarBox1.FocusDay;
            }
        }

        /// <summary>
        /// Each paint pushes FocusDay to the grid and invalidates it, so the grid redraws whenever
        /// this control does.
        /// </summary>
        void MonthlyCalendar_Paint(object sender, PaintEventArgs e)
        {
            if (this.monthlyCalendarBox1.FocusDay != this.FocusDay)
            {
                this.monthlyCalendarBox1.FocusDay = this.FocusDay;
            }
            this.monthlyCalendarBox1.Invalidate();
        }

        public void Change_calenderDay(DateTime date)
        {
            // Years below 100 or above 4000 are rejected with a message, and the method changes
            // nothing else.
            if (date.Year > 4000 || 100 > date.Year)
            {
                MessageBox.Show("表示の範囲を越えています。");
                return;
            }

            // The check uses FocusDay rather than dtToday because callers have already moved
            // dtToday to date. For example, FocusDay 2008-12-31 plus nextDay gives 2009-01-01, so
            // the grid switches to 2009/1 and the label shows 2009年01月.
            if (this.FocusDay.Month != date.Month || this.FocusDay.Year != date.Year)
            {
                dtToday = date;
                this.monthlyCalendarBox1.Year = dtToday.Year;
                this.monthlyCalendarBox1.Month = dtToday.Month;
                this.monthlyCalendarBox1.Invalidate();

                this.label_month.Text = dtToday.ToString("yyyy年MM月");
            }

            this.FocusDay = date;

            // Only one control is told; diarycontrol takes precedence when both are set.
            if (this.diarycontrol != null)
                this.diarycontrol.Change_SelectDay(this.FocusDay);
            else if (this.schedulecontrol != null)
                this.schedulecontrol.Change_SelectDay(this.FocusDay);

            this.monthlyCalendarBox1.FocusDay = this.FocusDay;

            // Keeps dtToday equal to the selected day so the next relative move starts from it.
            dtToday = this.FocusDay;
            this.monthlyCalendarBox1.Invalidate();
        }

        void button_today_Click(object sender, EventArgs e)
        {
            this.Today();
            this.Select(true, true);
        }

        /// <summary>
        /// Jumps to the current date through the same path as the other moves, so the attached
        /// control is notified too.
        /// </summary>
        public void Today()
        {
            dtToday = DateTime.Today;
            this.Change_calenderDay(this.dtToday);
        }

        void button_prevDay_Click(object sender, EventArgs e)
        {
            this.prevDay();
            this.Select(true, true);
        }

        public void prevDay()
        {
            dtToday = dtToday.AddDays(-1);
            this.Change_calenderDay(this.dtToday);
        }

        void button_nextDay_Click(object sender, EventArgs e)
        {
            this.nextDay();
            this.Select(true, true);
        }

        public void nextDay()
        {
            dtToday = dtToday.AddDays(1);
            this.Change_calenderDay(this.dtToday);
        }

        void button_prevYear_Click(object sender, EventArgs e)
        {
            this.prevYear();
            this.Select(true, true);
        }

        public void prevYear()
        {
            // AddYears turns Feb 29 into Feb 28 when the target year is not a leap year.
            dtToday = dtToday.AddYears(-1);

            this.Change_calenderDay(this.dtToday);
        }

        void button_nextYear_Click(object sender, EventArgs e)
        {
            this.nextYear();
            this.Select(true, true);
        }

        public void nextYear()
        {
            dtToday = dtToday.AddYears(1);

            this.Change_calenderDay(this.dtToday);
        }

        void monthlyCalendarBox1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Invalidating this control triggers MonthlyCalendar_Paint, which in turn invalidates the
        /// grid.
        /// </summary>
        private void monthlyCalendarBox1_SizeChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Returns whether date has an entry in the active source: the diary when SelectControl is
        /// 1, the schedule when it is 2. Any other value, or an unset control, gives false.
        /// </summary>
        public bool Ivent(DateTime date)
        {
            if (this.SelectControl == 1 && this.diarycontrol != null)
                return this.diarycontrol.DiaryofDay(date);
            else if (this.SelectControl == 2 && this.schedulecontrol != null)
                return this.schedulecontrol.ScheduleofDay(date);

            return false;
        }

        public DiaryControl diarycontrol;

        public ScheduleControl schedulecontrol;

        /// <summary>
        /// Selects which source Ivent asks. The value 0 matches neither branch, so Ivent returns
        /// false.
        /// </summary>
        public int SelectControl = 0;

        /// <summary>
        /// Separate from schedulecontrol: only this one is handed to the grid in Load, while
        /// schedulecontrol receives day changes.
        /// </summary>
        public ScheduleControl sCont;

        /// <summary>
        /// Applies one of thirteen palettes, indexes 0 to 12. back goes to the buttons and this
        /// control, toolback to the month label, and calenderback to the grid's nBackColor. Any
        /// other index leaves all three white.
        /// </summary>
        public void ChangeColor(int index)
        {
            Color back = Color.White;
            Color toolback = Color.White;
            Color calenderback = Color.White;

            switch (index)
            {
                case 0:
                    back = Color.FromArgb(236, 233, 216);
                    toolback = Color.FromArgb(172, 168, 153);
                    calenderback = Color.FromArgb(255, 255, 255);
                    break;

                case 1:
                    back = Color.FromArgb(153, 204, 102);
                    toolback = Color.FromArgb(255, 255, 153);
                    calenderback = Color.FromArgb(204, 255, 204);
                    break;

                case 2:
                    back = Color.FromArgb(153, 255, 255);
                    toolback = Color.FromArgb(102, 153, 255);
                    calenderback = Color.FromArgb(153, 204, 255);
                    break;

                case 3:
                    back = Color.FromArgb(204, 153, 0);
                    toolback = Color.FromArgb(102, 102, 51);
                    calenderback = Color.FromArgb(153, 153, 0);
                    break;

                case 4:
                    back = Color.FromArgb(153, 102, 102);
                    toolback = Color.FromArgb(204, 102, 102);
                    calenderback = Color.FromArgb(204, 204, 204);
                    break;

                case 5:
                    back = Color.FromArgb(179, 0, 0);
                    toolback = Color.FromArgb(255, 191, 191);
                    calenderback = Color.FromArgb(255, 191, 191);
                    break;

                case 6:
                    back = Color.FromArgb(128, 159, 255);
                    toolback = Color.FromArgb(128, 159, 255);
                    calenderback = Color.FromArgb(191, 207, 255);
                    break;

                case 7:
                    back = Color.FromArgb(255, 255, 0);
                    toolback = Color.FromArgb(255, 255, 128);
                    calenderback = Color.FromArgb(255, 255, 128);
                    break;

                case 8:
                    back = Color.FromArgb(0, 204, 0);
                    toolback = Color.FromArgb(128, 255, 128);
                    calenderback = Color.FromArgb(128, 255, 128);
                    break;

                case 9:
                    back = Color.FromArgb(102, 0, 153);
                    toolback = Color.FromArgb(213, 128, 255);
                    calenderback = Color.FromArgb(213, 128, 255);
                    break;

                case 10:
                    back = Color.FromArgb(172, 191, 190);
                    toolback = Color.FromArgb(230, 255, 254);
                    calenderback = Color.FromArgb(255, 230, 230);
                    break;

                case 11:
                    back = Color.FromArgb(255, 247, 230);
                    toolback = Color.FromArgb(255, 217, 128);
                    calenderback = Color.FromArgb(255, 236, 191);
                    break;

                case 12:
                    back = Color.FromArgb(179, 179, 0);
                    toolback = Color.FromArgb(234, 191, 255);
                    calenderback = Color.FromArgb(255, 255, 191);
                    break;
            }

            this.button_nextDay.BackColor = back;
            this.button_nextMonth.BackColor = back;
            this.button_nextYear.BackColor = back;
            this.button_prevDay.BackColor = back;
            this.button_prevMonth.BackColor = back;
            this.button_prevYear.BackColor = back;
            this.button_today.BackColor = back;
            // The today button's foreground also takes back, the same color as its background.
            this.button_today.ForeColor = back;
            this.label_month.BackColor = toolback;
            this.BackColor = back;
            this.monthlyCalendarBox1.nBackColor = calenderback;
            // The grid is invalidated so it redraws with its new background.
            this.monthlyCalendarBox1.Invalidate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_month;
        private System.Windows.Forms.Button button_nextMonth;
        private System.Windows.Forms.Button button_prevMonth;
        private MonthlyCalendarBox monthlyCalendarBox1;
        private System.Windows.Forms.Button button_prevYear;
        private System.Windows.Forms.Button button_nextYear;
        private System.Windows.Forms.Button button_prevDay;
        private System.Windows.Forms.Button button_nextDay;
        private System.Windows.Forms.Button button_today;

        /// <summary>
        /// Lays out seven 27-pixel buttons in one row at the top: prevYear, prevMonth, prevDay,
        /// today, nextDay, nextMonth and nextYear from the left. The month label sits below at y 28
        /// and the grid starts at y 48. The grid is anchored on all sides, so it stretches with the
        /// control within its 150 to 250 pixel width limits.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_month = new System.Windows.Forms.Label();
            this.button_nextMonth = new System.Windows.Forms.Button();
            this.button_prevMonth = new System.Windows.Forms.Button();
            this.button_prevYear = new System.Windows.Forms.Button();
            this.button_nextYear = new System.Windows.Forms.Button();
            this.button_prevDay = new System.Windows.Forms.Button();
            this.button_nextDay = new System.Windows.Forms.Button();
            this.button_today = new System.Windows.Forms.Button();
            this.monthlyCalendarBox1 = new MiraiDiary.MonthlyCalendarBox();
            this.SuspendLayout();
            // 
            // label_month
            // 
            this.label_month.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_month.BackColor = System.Drawing.Color.White;
            this.label_month.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_month.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_month.Location = new System.Drawing.Point(1, 28);
            this.label_month.Name = "label_month";
            this.label_month.Size = new System.Drawing.Size(196, 20);
            this.label_month.TabIndex = 1;
            this.label_month.Text = "2008年12月";
            this.label_month.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_nextMonth
            // 
            this.button_nextMonth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_nextMonth.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button_nextMonth.FlatAppearance.BorderSize = 0;
            this.button_nextMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_nextMonth.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_nextMonth.Location = new System.Drawing.Point(141, 0);
            this.button_nextMonth.Name = "button_nextMonth";
            this.button_nextMonth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_nextMonth.Margin = new System.Windows.Forms.Padding(0);
            this.button_nextMonth.Size = new System.Drawing.Size(27, 27);
            this.button_nextMonth.TabIndex = 7;
            this.button_nextMonth.UseVisualStyleBackColor = false;
            this.button_nextMonth.Click += new System.EventHandler(this.button_nextMonth_Click);
            this.button_nextMonth.Image = MiraiDiary.Properties.Resources.toolCalender_aMonth;
            // 
            // button_prevMonth
            // 
            this.button_prevMonth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_prevMonth.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button_prevMonth.FlatAppearance.BorderSize = 0;
            this.button_prevMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_prevMonth.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_prevMonth.Location = new System.Drawing.Point(33, 0);
            this.button_prevMonth.Name = "button_prevMonth";
            this.button_prevMonth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_prevMonth.Margin = new System.Windows.Forms.Padding(0);
            this.button_prevMonth.Size = new System.Drawing.Size(27, 27);
            this.button_prevMonth.TabIndex = 3;
            this.button_prevMonth.UseVisualStyleBackColor = false;
            this.button_prevMonth.Click += new System.EventHandler(this.button_prevMonth_Click);
            this.button_prevMonth.Image = Properties.Resources.toolCalender_bMonth;
            // 
            // button_prevYear
            // 
            this.button_prevYear.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_prevYear.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button_prevYear.FlatAppearance.BorderSize = 0;
            this.button_prevYear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_prevYear.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_prevYear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_prevYear.Location = new System.Drawing.Point(6, 0);
            this.button_prevYear.Name = "button_prevYear";
            this.button_prevYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_prevYear.Margin = new System.Windows.Forms.Padding(0);
            this.button_prevYear.Size = new System.Drawing.Size(27, 27);
            this.button_prevYear.TabIndex = 2;
            this.button_prevYear.UseVisualStyleBackColor = false;
            this.button_prevYear.Click += new System.EventHandler(this.button_prevYear_Click);
            this.button_prevYear.Image = Properties.Resources.toolCalender_bYear;
            // 
            // button_nextYear
            // 
            this.button_nextYear.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_nextYear.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button_nextYear.FlatAppearance.BorderSize = 0;
            this.button_nextYear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_nextYear.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_nextYear.Location = new System.Drawing.Point(168, 0);
            this.button_nextYear.Name = "button_nextYear";
            this.button_nextYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_nextYear.Margin = new System.Windows.Forms.Padding(0);
            this.button_nextYear.Size = new System.Drawing.Size(27, 27);
            this.button_nextYear.TabIndex = 8;
            this.button_nextYear.UseVisualStyleBackColor = false;
            this.button_nextYear.Click += new System.EventHandler(this.button_nextYear_Click);
            this.button_nextYear.Image = Properties.Resources.toolCalender_aYear;
            // 
            // button_prevDay
            // 
            this.button_prevDay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_prevDay.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button_prevDay.FlatAppearance.BorderSize = 0;
            this.button_prevDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_prevDay.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_prevDay.Location = new System.Drawing.Point(60, 0);
            this.button_prevDay.Name = "button_prevDay";
            this.button_prevDay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_prevDay.Margin = new System.Windows.Forms.Padding(0);
            this.button_prevDay.Size = new System.Drawing.Size(27, 27);
            this.button_prevDay.TabIndex = 4;
            this.button_prevDay.UseVisualStyleBackColor = false;
            this.button_prevDay.Click += new System.EventHandler(this.button_prevDay_Click);
            this.button_prevDay.Image = Properties.Resources.toolCalender_bDay;
            // 
            // button_nextDay
            // 
            this.button_nextDay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_nextDay.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button_nextDay.FlatAppearance.BorderSize = 0;
            this.button_nextDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_nextDay.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_nextDay.Location = new System.Drawing.Point(114, 0);
            this.button_nextDay.Name = "button_nextDay";
            this.button_nextDay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_nextDay.Margin = new System.Windows.Forms.Padding(0);
            this.button_nextDay.Size = new System.Drawing.Size(27, 27);
            this.button_nextDay.TabIndex = 6;
            this.button_nextDay.UseVisualStyleBackColor = false;
            this.button_nextDay.Click += new System.EventHandler(this.button_nextDay_Click);
            this.button_nextDay.Image = Properties.Resources.toolCalender_aDay;
            // 
            // button_today
            // 
            this.button_today.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button_today.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button_today.CausesValidation = false;
            this.button_today.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button_today.FlatAppearance.BorderSize = 0;
            this.button_today.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.button_today.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.button_today.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_today.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_today.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_today.Location = new System.Drawing.Point(87, 0);
            this.button_today.Name = "button_today";
            this.button_today.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_today.Margin = new System.Windows.Forms.Padding(0);
            this.button_today.Size = new System.Drawing.Size(27, 27);
            this.button_today.TabIndex = 5;
            this.button_today.UseVisualStyleBackColor = false;
            this.button_today.Click += new System.EventHandler(this.button_today_Click);
            this.button_today.Image = Properties.Resources.toolCalender_Today;
            // 
            // monthlyCalendarBox1
            // 
            this.monthlyCalendarBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.monthlyCalendarBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.monthlyCalendarBox1.Location = new System.Drawing.Point(1, 48);
            this.monthlyCalendarBox1.Margin = new System.Windows.Forms.Padding(0);
            this.monthlyCalendarBox1.MaximumSize = new System.Drawing.Size(250, 1000);
            this.monthlyCalendarBox1.MinimumSize = new System.Drawing.Size(150, 0);
            this.monthlyCalendarBox1.Name = "monthlyCalendarBox1";
            this.monthlyCalendarBox1.Size = new System.Drawing.Size(199, 139);
            this.monthlyCalendarBox1.TabIndex = 0;
            this.monthlyCalendarBox1.Load += new System.EventHandler(this.monthlyCalendarBox1_Load);
            this.monthlyCalendarBox1.SizeChanged += new System.EventHandler(this.monthlyCalendarBox1_SizeChanged);
            // 
            // MonthlyCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.button_today);
            this.Controls.Add(this.button_nextDay);
            this.Controls.Add(this.button_prevDay);
            this.Controls.Add(this.button_nextYear);
            this.Controls.Add(this.button_prevYear);
            this.Controls.Add(this.monthlyCalendarBox1);
            this.Controls.Add(this.label_month);
            this.Controls.Add(this.button_nextMonth);
            this.Controls.Add(this.button_prevMonth);
            this.DoubleBuffered = true;
            this.Name = "MonthlyCalendar";
            this.Size = new System.Drawing.Size(200, 187);
            this.Load += new System.EventHandler(this.MonthlyCalendar_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MonthlyCalendar_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MonthlyCalendar_MouseClick);
            this.ResumeLayout(false);
        }
    }
}
