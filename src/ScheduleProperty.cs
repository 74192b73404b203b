/*
 * Edits one ScheduleItem through the dialog's controls. On Load, SI's fields are copied into the
 * controls. OK rebuilds the start and end times with DayTime, rejects an end before the start only
 * when the banner box is checked, and only then writes every field back into SI and returns
 * DialogResult.OK. Cancel is both the CancelButton and a DialogResult.Cancel button, so it closes
 * without touching SI. SI must be assigned before the form is shown, because Load reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 予定の設定（件名・場所・開始・終了・バナー・色・内容）。OK で SI に書き込み、キャンセルでは SI に触れない。
    /// </summary>
    public class ScheduleProperty : Form
    {
        /// <summary>
        /// The caller's object is edited in place: Load reads from it and OK writes into it, so the
        /// caller sees the changes without copying anything back.
        /// </summary>
        public ScheduleItem SI;

        private TextBox text_Title;
        private TextBox text_Place;
        private TextBox text_Memo;
        private DateTimePicker date_Start;
        private DateTimePicker time_Start;
        private DateTimePicker date_End;
        private DateTimePicker time_End;
        private CheckBox check_Banner;
        private Button btn_Color;
        private Button btn_OK;
        private Button btn_Cancel;

        public ScheduleProperty()
        {
            InitializeComponent();
        }

        private void ScheduleProperty_Load(object sender, EventArgs e)
        {
            text_Title.Text = SI.Title;
            text_Place.Text = SI.Place;
            text_Memo.Text = SI.Memo;
            // Each date picker and its time picker get the same full DateTime. DayTime later takes
            // only the date from the first and only the hour and minute from the second.
            date_Start.Value = time_Start.Value = SI.StartDate;
            // The time picker's check box carries the StartTime flag, which says whether the item
            // has a time at all.
            time_Start.Checked = SI.StartTime;
            date_End.Value = time_End.Value = SI.EndDate;
            time_End.Checked = SI.EndTime;
            check_Banner.Checked = SI.Banner;
            btn_Color.BackColor = SI.sColor;
        }

        private void btn_Color_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = btn_Color.BackColor;
            // The chosen color lives only in the button's BackColor until OK copies it into
            // SI.sColor.
            if (cd.ShowDialog() == DialogResult.OK)
                btn_Color.BackColor = cd.Color;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // For example, 2024-05-12 with a checked time of 9:30 gives 2024-05-12 09:30. With the
            // time unchecked it gives 2024-05-12 00:00.
            DateTime start = DayTime(date_Start, time_Start);
            DateTime end = DayTime(date_End, time_End);
            // 終了日はバナーのときだけ使う
            if (check_Banner.Checked && end < start)
            {
                MessageBox.Show("終了は開始より後にしてください");
                // Leaving DialogResult unset keeps the dialog open with SI unchanged.
                return;
            }
            SI.Title = text_Title.Text;
            SI.Place = text_Place.Text;
            SI.Memo = text_Memo.Text;
            SI.StartDate = start;
            SI.StartTime = time_Start.Checked;
            SI.EndDate = end;
            SI.EndTime = time_End.Checked;
            SI.Banner = check_Banner.Checked;
            SI.sColor = btn_Color.BackColor;
            // Setting DialogResult closes the modal dialog, and ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }

        // 日付＋時刻（時刻のチェックがなければ 0:00）
        private static DateTime DayTime(DateTimePicker day, DateTimePicker time)
        {
            DateTime d = day.Value.Date;
            // Seconds in the time picker are dropped, so 9:30:45 gives 9:30.
            return time.Checked ? d.AddHours(time.Value.Hour).AddMinutes(time.Value.Minute) : d;
        }

        #region コントロールの配置
        private Label AddLabel(string text, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(12, y + 3);
            l.Text = text;
            this.Controls.Add(l);
            return l;
        }

        private DateTimePicker AddPicker(int x, int y, bool time)
        {
            DateTimePicker p = new DateTimePicker();
            p.Location = new Point(x, y);
            p.Width = time ? 100 : 130;
            // CustomFormat is set on both kinds of picker, but only the time pickers use it,
            // because only they have Custom format.
            p.Format = time ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
            p.CustomFormat = "H:mm";
            p.ShowUpDown = p.ShowCheckBox = time;
            return p;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddLabel("件名", 12);
            AddLabel("場所", 40);
            AddLabel("開始", 68);
            AddLabel("終了", 96);
            AddLabel("内容", 152);
            this.text_Title = new TextBox();
            this.text_Title.Location = new Point(60, 12);
            this.text_Title.Width = 280;
            this.text_Place = new TextBox();
            this.text_Place.Location = new Point(60, 40);
            this.text_Place.Width = 280;
            this.date_Start = AddPicker(60, 68, false);
            this.time_Start = AddPicker(200, 68, true);
            this.date_End = AddPicker(60, 96, false);
            this.time_End = AddPicker(200, 96, true);
            this.check_Banner = new CheckBox();
            this.check_Banner.AutoSize = true;
            this.check_Banner.Location = new Point(60, 126);
            this.check_Banner.Text = "バナー表示";
            this.btn_Color = new Button();
            this.btn_Color.Location = new Point(200, 124);
            this.btn_Color.Size = new Size(100, 23);
            this.btn_Color.Text = "色";
            this.btn_Color.ForeColor = Color.White;
            this.btn_Color.Click += new EventHandler(this.btn_Color_Click);
            this.text_Memo = new TextBox();
            this.text_Memo.Location = new Point(60, 152);
            this.text_Memo.Size = new Size(280, 100);
            this.text_Memo.Multiline = true;
            this.text_Memo.AcceptsReturn = true;
            this.text_Memo.ScrollBars = ScrollBars.Vertical;
            this.btn_OK = new Button();
            this.btn_OK.Location = new Point(184, 264);
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.Text = "OK";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel = new Button();
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(265, 264);
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.Text = "キャンセル";
            this.Controls.AddRange(new Control[] { text_Title, text_Place, date_Start, time_Start, date_End, time_End, check_Banner, btn_Color, text_Memo, btn_OK, btn_Cancel });
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(352, 299);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "予定の設定";
            this.Load += new EventHandler(this.ScheduleProperty_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
