/*
 * Draws one month as a weekday header and a 6×7 grid of dates starting on the Sunday on or before
 * the 1st, and turns clicks into a date. The parent MonthlyCalendar must be set before painting;
 * it supplies holidays and days with events, and is told of each clicked day.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// MonthlyCalendar の中の月の升目（曜日の見出し＋6週×7日）。升目の取り方は MonthlyScheduleBox と同じ。
    /// </summary>
    public class MonthlyCalendarBox : UserControl
    {
        public int Year = DateTime.Today.Year;
        public int Month = DateTime.Today.Month;
        public DateTime FocusDay = DateTime.Today;
        public MonthlyCalendar mCalender;
        public ScheduleControl Scont;
        public DiaryControl Dcont;
        public Color nBackColor = Color.White;

        const int TitleHeigth = 18;
        static string[] WeekDayName = new string[] { "日", "月", "火", "水", "木", "金", "土" };

        public MonthlyCalendarBox()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Paint += new PaintEventHandler(this.MonthlyCalendarBox_Paint);
            this.MouseClick += new MouseEventHandler(this.MonthlyCalendarBox_MouseClick);
        }

        // 左上の升目の日付（日曜始まり）
        private DateTime TopDate()
        {
            // The 1st minus its weekday number: a month starting on Wednesday (3) begins the grid
            // three days earlier.
            DateTime date = new DateTime(Year, Month, 1);
            return date.AddDays(-(int)date.DayOfWeek);
        }

        private void MonthlyCalendarBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(nBackColor);
            // Three pixels are kept for margins, and the header strip is taken from the height
            // before it is divided into six rows.
            int w = (this.Width - 3) / 7;       // セル幅
            int h = (this.Height - 3 - TitleHeigth) / 6;        // セル高さ
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // 予定・日記のある日は太字＋下線
            Font ivent_font = new Font(this.Font, FontStyle.Bold | FontStyle.Underline);

            // 0..6 は曜日の見出し、7..48 が日付
            DateTime dt = TopDate();
            for (int i = 0; i < 49; i++)
            {
                // Date rows start at y 20, just below the 2-pixel margin and 18-pixel header; i =
                // 8 is column 1 of the first date row.
                Rectangle r = new Rectangle(2 + i % 7 * w, 20 + (i / 7 - 1) * h, w, h);
                Color col = Color.Black;
                if (i % 7 == 0)
                    col = Color.Red;        // 日曜日
                else if (i % 7 == 6)
                    col = Color.Blue;       // 土曜日
                if (i < 7)
                {
                    r.Y = 2;
                    r.Height = TitleHeigth;
                    g.DrawString(WeekDayName[i], this.Font, new SolidBrush(col), r, sf);
                    continue;
                }
                // Days outside the month are grey, overriding weekend colours; holidays inside the
                // month are red.
                if (dt.Month != Month)
                    col = Color.Gray;
                else if (mCalender.holiday.IsHoliday(dt))
                    col = Color.Red;        // 祝日
                if (dt == FocusDay.Date)
                    g.FillRectangle(Brushes.Orange, r);
                g.DrawString(dt.Day.ToString(), mCalender.Ivent(dt) ? ivent_font : this.Font, new SolidBrush(col), r, sf);
                dt = dt.AddDays(1);
            }
        }

        /// <summary>
        /// クリックした日を FocusDay にしてカレンダーに知らせる。前後の月の灰色の日ならその月へ移る。
        /// </summary>
        private void MonthlyCalendarBox_MouseClick(object sender, MouseEventArgs e)
        {
            int w = (this.Width - 3) / 7;
            int h = (this.Height - 3 - TitleHeigth) / 6;
            if (2 <= e.X && e.X < (2 + 7 * w) && 20 <= e.Y && e.Y < (20 + 6 * h))
            {
                // Row is (y − 20) / h and column is (x − 2) / w: with h 30, a click at y 55 is row
                // 1, so 7 days plus the column are added to TopDate.
                FocusDay = TopDate().AddDays((e.Y - 2 - TitleHeigth) / h * 7 + (e.X - 2) / w);
                mCalender.Change_calenderDay(FocusDay);
            }
        }
    }
}
