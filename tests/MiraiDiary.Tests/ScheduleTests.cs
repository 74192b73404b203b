/*
 * Drives the schedule view as the main window runs it, checking adding, editing, deleting,
 * navigation, display options, search, printing and sorting. SetUp picks user "sched" and Start
 * opens the window and shows the schedule view. Start also keeps the month box, small calendar and
 * day list, read from private fields by reflection. Modal dialogs block inside the click that
 * opens them, so OnDialog first hooks Application.Idle, which the dialog's message loop keeps
 * raising, and the handler answers the dialog. Add creates every item through ScheduleProperty,
 * and each Add also moves the selected day to the item's day.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    /// <summary>The schedule jobs as the main window runs them.</summary>
    [TestFixture]
    public class ScheduleTests
    {
        /// <summary>
        /// Replaced on each Start; TearDown closes the latest one.
        /// </summary>
        MainForm f;
        ScheduleControl sc;
        ScheduleForm sf;
        MonthlyScheduleBox box;
        MonthlyCalendar cal;
        ListView list;

        /// <summary>
        /// Reads a non-public instance field of the object's own type; a wrong name makes GetField
        /// return null and the call fail.
        /// </summary>
        static object F(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Invokes a non-public handler directly; any exception it throws arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // Runs act on the next modal dialog the program opens (on every one when once is false).
        static EventHandler idle;
        /// <summary>
        /// With once true the handler unhooks itself before running act, so a dialog opened by act
        /// is not caught again by it.
        /// </summary>
        static EventHandler OnDialog(Action<Form> act, bool once = true)
        {
            EventHandler h = null;
            h = delegate
            {
                // Acts on the first open form that is both modal and visible, then stops.
                foreach (Form o in Application.OpenForms)
                    if (o.Modal && o.Visible) { if (once) Application.Idle -= h; act(o); return; }
            };
            Application.Idle += h;
            return idle = h;
        }

        /// <summary>
        /// First throws if no toolbar item has that text.
        /// </summary>
        void Tool(string text)
        {
            ((ToolStrip)F(sc, "toolStrip1")).Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        // Adds an item through the toolbar's 追加 and ScheduleProperty, on the day shown.
        ScheduleItem Add(DateTime day, string title, string place, int startHour, int endHour, int bannerDays, Color color)
        {
            // The day is selected before the toolbar's 追加 opens the dialog.
            sc.Change_SelectDay(day);
            OnDialog(d =>
            {
                // Controls are taken by position: text boxes are title, place and memo; pickers 1
                // to 3 are start time, end date and end time.
                TextBox[] t = d.Controls.OfType<TextBox>().ToArray();
                DateTimePicker[] p = d.Controls.OfType<DateTimePicker>().ToArray();
                t[0].Text = title; t[1].Text = place; t[2].Text = "memo " + title;
                // A negative hour means no time: the picker is unchecked and its hour set to 0.
                // For 14, -1 and 0 days on 2024-03-05, the start is 14:00, there is no end time
                // and no banner.
                p[1].Checked = startHour >= 0;
                p[1].Value = day.AddHours(Math.Max(startHour, 0));
                // The end date is day plus bannerDays; 2024-03-06 with 2 days and end hour 18
                // gives an end of 2024-03-08 18:00.
                p[2].Value = day.AddDays(bannerDays);
                p[3].Checked = endHour >= 0;
                p[3].Value = day.AddHours(Math.Max(endHour, 0));
                d.Controls.OfType<CheckBox>().First().Checked = bannerDays > 0;
                d.Controls.OfType<Button>().First(b => b.Text == "色").BackColor = color;
                ((Button)d.AcceptButton).PerformClick();
            });
            // The handler is hooked before the click because the dialog blocks inside it.
            Tool("追加");
            // Relies on the new item being appended to the end of ScheduleList.
            return sf.ScheduleList.Last();
        }

        // Timed banners about the week of Sunday 2024-03-03: one after it, one across it, one from its first day, one inside it.
        void WeekBars()
        {
            // The last Add selects 2024-03-07, so the week view then shows Sunday 3 to Saturday 9
            // March.
            Add(new DateTime(2024, 3, 12), "after", "", 9, -1, 1, Color.Gray);
            Add(new DateTime(2024, 2, 28), "across", "", 10, -1, 13, Color.Gray);
            Add(new DateTime(2024, 3, 3), "first", "", 8, -1, 1, Color.Gray);
            Add(new DateTime(2024, 3, 7), "inside", "", 9, 12, 1, Color.Gray);
        }

        string Rows()
        {
            // Column 3 of the day list holds the title.
            return string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray());
        }

        void Select(string title)
        {
            list.Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == title).Selected = true;
        }

        void Start()
        {
            f = new MainForm();
            f.Show();
            f.toolStripSchedule_Click();
            sc = f.scheduleControl;
            sf = sc.scheduleForm;
            box = (MonthlyScheduleBox)F(F(sf, "monthlySchedule1"), "monthlyScheduleBox1");
            cal = (MonthlyCalendar)F(sc, "monthlyCalendar1");
            list = (ListView)F(sf, "listView1");
            // View 0 is chosen before the first pump; the print test later uses views 0 to 2.
            sf.ChangeScheduleForm(0);
            Application.DoEvents();
        }

        [SetUp]
        public void SetUp()
        {
            TestSetup.User("sched");
            Start();
        }

        [TearDown]
        public void TearDown()
        {
            // Only the last registered handler is removed here; one-shot handlers that fired have
            // already unhooked themselves.
            Application.Idle -= idle;
            f.Close();
        }

        [Test]
        public void AddedItemsShowEverywhereAndSurviveRestartAndUserSwitch()
        {
            DateTime day = new DateTime(2024, 3, 5);
            ScheduleItem a = Add(day, "歯医者", "駅前", 14, -1, 0, Color.Red);
            ScheduleItem b = Add(day.AddDays(1), "旅行", "京都", 9, 18, 2, Color.Blue);
            // Item a matches its Add call: start 14:00 with a time, no end time, no banner, and
            // red.
            Assert.AreEqual(new object[] { "歯医者", "駅前", "memo 歯医者", new DateTime(2024, 3, 5, 14, 0, 0), true, false, false, Color.Red },
                new object[] { a.Title, a.Place, a.Memo, a.StartDate, a.StartTime, a.EndTime, a.Banner, a.sColor });
            Assert.AreEqual(new object[] { new DateTime(2024, 3, 8, 18, 0, 0), true, true }, new object[] { b.EndDate, b.EndTime, b.Banner });
            // The month grid holds the banner and the day's item; the small calendar marks all four days.
            Assert.Contains(b, (System.Collections.ICollection)F(box, "Sbanner"));
            Assert.IsTrue(((System.Collections.Generic.List<ScheduleItem>[])F(box, "SDate")).Any(l => l.Contains(a)));
            // Days 4 to 9: a marks the 5th and b the 6th to 8th, so only the 4th and 9th stay
            // false.
            Assert.AreEqual(new bool[] { false, true, true, true, true, false },
                Enumerable.Range(4, 6).Select(d => cal.Ivent(new DateTime(2024, 3, d))).ToArray());
            // On the 7th only the banner covers the day, so the list shows just 旅行.
            sc.Change_SelectDay(day.AddDays(2));
            box.Refresh();
            Assert.AreEqual("旅行", Rows());

            f.Close();
            Start();
            Assert.AreEqual("歯医者|旅行", string.Join("|", sf.ScheduleList.Select(s => s.Title).ToArray()));
            DIARY_USER me = f.user, other = new DIARY_USER();
            other.user = "sched2";
            // The second user's folder is removed first so that user starts with no items.
            if (Directory.Exists(Path.Combine(TestSetup.Dir, "sched2"))) Directory.Delete(Path.Combine(TestSetup.Dir, "sched2"), true);
            f.changeUserSetting(other);
            Assert.AreEqual(0, sf.ScheduleList.Count);
            f.changeUserSetting(me);
            Assert.AreEqual(2, sf.ScheduleList.Count);

            // A write that fails keeps the stored items and is told; so is a stored file that cannot be read, which no save replaces.
            int told = 0;
            EventHandler ok = OnDialog(d => { told++; d.DialogResult = DialogResult.OK; }, false);
            string dat = Path.Combine(TestSetup.Dir, "sched/MySchedule/Schedule.dat");
            sf.ScheduleList.Add(new Unsaved());
            sf.SaveSchedule();
            // Takes the failing item back out; index 2 is the one appended above.
            sf.ScheduleList.RemoveAt(2);
            Assert.AreEqual(2, ((System.Collections.Generic.List<ScheduleItem>)FileIO.LoadFromBinaryFile(dat)).Count);
            f.Close();
            // The stored file is spoiled while no window is open, so the next Start must load it
            // and report the failure.
            File.WriteAllText(dat, "broken");
            Start();
            sf.SaveSchedule();
            Application.Idle -= ok;
            // The save failure and the unreadable file give two messages, the loaded list is
            // empty, and the later save left the file as it was.
            Assert.AreEqual(new object[] { 2, 0, "broken" }, new object[] { told, sf.ScheduleList.Count, File.ReadAllText(dat) });
        }

        /// <summary>
        /// Has no members or attributes of its own; the test expects a save of a list holding it to
        /// fail.
        /// </summary>
        class Unsaved : ScheduleItem { }

        [Test]
        public void EditDeleteAndIconTouchOnlyTheChosenItem()
        {
            DateTime day = new DateTime(2024, 3, 5);
            ScheduleItem a = Add(day, "会議", "", 10, -1, 0, Color.Black);
            ScheduleItem b = Add(day, "昼食", "", 12, -1, 0, Color.Black);
            box.Refresh();
            Select("昼食");
            OnDialog(d => { d.Controls.OfType<TextBox>().First().Text = "夕食"; ((Button)d.AcceptButton).PerformClick(); });
            // Double-clicking the list opens the edit dialog for the selected row, whose first
            // text box is the title.
            Call(sf, "listView1_DoubleClick", list, EventArgs.Empty);
            Assert.AreEqual("会議|夕食", string.Join("|", sf.ScheduleList.Select(s => s.Title).ToArray()));

            box.Refresh();
            Select("夕食");
            b.Flg = 3;
            // Cancelling the dialog opened by a click on the row's icon must leave Flg at 3.
            OnDialog(d => d.DialogResult = DialogResult.Cancel);
            Call(sf, "listView1_MouseClick", list, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.AreEqual(3, b.Flg);
            Select("夕食");
            // Clicking the icon dialog's GIcon at (9, 9) picks the choice that sets Flg to 0.
            OnDialog(d => Call(d, "GIcon_MouseClick", d, new MouseEventArgs(MouseButtons.Left, 1, 9, 9, 0)));
            Call(sf, "listView1_MouseClick", list, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.AreEqual(0, b.Flg);

            Select("会議");
            // Yes confirms the delete; only the selected 会議 goes.
            OnDialog(d => d.DialogResult = DialogResult.Yes);
            Tool("削除");
            Assert.AreEqual(new ScheduleItem[] { b }, sf.ScheduleList.ToArray());
            box.Refresh();
            Assert.AreEqual("夕食", Rows());
        }

        [Test]
        public void ViewsNavigateAndFollowTheSmallCalendar()
        {
            cal.Change_calenderDay(new DateTime(2024, 3, 5));
            Assert.AreEqual(new DateTime(2024, 3, 5), box.FocusDay);
            // A click on the grid's third row, fourth column (Wednesday 2024-03-13) moves the small calendar.
            int w = (box.Width - 3) / 7, h = (box.Height - 21) / 6;
            Call(box, "MonthlyScheduleBox_MouseClick", box, new MouseEventArgs(MouseButtons.Left, 1, 2 + 3 * w + w / 2, 20 + 2 * h + h / 2, 0));
            Assert.AreEqual(new DateTime(2024, 3, 13), cal.FocusDay);
            Button next = ((Control)F(sf, "monthlySchedule1")).Controls.OfType<Panel>().First().Controls.OfType<Button>().First(b => b.Text == "翌月 ▶");
            // The next month keeps the day number, so the 13th of March becomes 13 April.
            next.PerformClick();
            Assert.AreEqual(new DateTime(2024, 4, 13), cal.FocusDay);
            Assert.AreEqual(4, box.Month);
            cal.Change_calenderDay(new DateTime(2024, 3, 13));
            box.loadList();
            Assert.AreEqual(new DateTime(2024, 3, 13), box.FocusDay);

            // The week view bars each timed banner of the week (hour slot day*25+hour, lane); a click on its Tuesday in the next month lists that day.
            WeekBars();
            Tool("週");
            // Pumping with short sleeps lets the week view lay out and paint before its lane table
            // is read.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            bool[,] wb = (bool[,])F(box, "WeekBannerUse");
            // Slot 109 is 4×25+9, Thursday 9:00 for "inside"; 8 is Sunday 8:00 for "first"; 0 and
            // 174 (6×25+24) are the week's ends, both held by "across" in lane 1.
            Assert.AreEqual(new bool[] { true, true, true, true }, new bool[] { wb[0, 1], wb[174, 1], wb[8, 2], wb[109, 2] });
            Add(new DateTime(2024, 4, 2), "翌月", "", -1, -1, 0, Color.Black);
            // The 31st is a Sunday, so the week shown runs 31 March to 6 April.
            cal.Change_calenderDay(new DateTime(2024, 3, 31));
            // The panel is split into eight columns with the days from column 1, so the centre of
            // column 3 is Tuesday 2 April.
            int cw = (box.panel1.Width - 3) / 8;
            Call(box, "panel1_MouseClick", box.panel1, new MouseEventArgs(MouseButtons.Left, 1, 3 * cw + cw / 2, 50, 0));
            Assert.AreEqual("翌月", Rows());

            // Week and day views: the hour grid keeps its width and does not repaint itself for ever.
            foreach (string view in new string[] { "週", "日" })
            {
                Tool(view);
                int paints = 0;
                // After ten paints the panel is hidden to end a repaint loop, so the test can
                // still finish and fail.
                box.panel1.Paint += delegate { if (++paints > 10) box.panel1.Visible = false; };
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                // The hour grid must stay within 20 pixels of the width of the pane that holds it.
                Assert.Greater(box.panel1.Width, box.splitContainer1.Panel2.Width - 20, view);
                Assert.Less(paints, 10, view);
            }
        }

        [Test]
        public void DayViewRepaintsTheChosenDayAfterEveryMove()
        {
            cal.Change_calenderDay(new DateTime(2024, 3, 5));
            Tool("日");
            Action pump = () => { for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); } };
            pump();
            DateTime head = DateTime.MinValue, grid = DateTime.MinValue;
            // Each paint records the day it drew, for the header and the hour grid alike.
            box.splitContainer1.Panel1.Paint += delegate { head = box.FocusDay; };
            box.panel1.Paint += delegate { grid = box.FocusDay; };
            Control calBox = (Control)F(cal, "monthlyCalendarBox1");
            Button next = ((Control)F(sf, "monthlySchedule1")).Controls.OfType<Panel>().First().Controls.OfType<Button>().First(b => b.Text == "翌月 ▶");
            // The small calendar's next-day button, a click on its 2024-03-20 (fourth row, fourth column), 翌月,
            // then an item added at 20:00 on 2024-04-22, its edit, and a search's jump to it from the 1st: the day, not the item's time.
            Action[] moves = { () => ((Button)F(cal, "button_nextDay")).PerformClick(),
                () => Call(calBox, "MonthlyCalendarBox_MouseClick", calBox, new MouseEventArgs(MouseButtons.Left, 1, 2 + 3 * ((calBox.Width - 3) / 7) + 5, 20 + 3 * ((calBox.Height - 21) / 6) + 5, 0)),
                () => next.PerformClick(),
                () => Add(new DateTime(2024, 4, 22), "Beta", "", 20, -1, 0, Color.Black),
                () => { Select("Beta"); OnDialog(d => ((Button)d.AcceptButton).PerformClick()); Call(sf, "listView1_DoubleClick", list, EventArgs.Empty); },
                () => { cal.Change_calenderDay(new DateTime(2024, 4, 1)); sf.SearchSchedule(); Form s = Application.OpenForms.OfType<SearchSchedule>().Single(); ((TextBox)F(s, "combo_searchstr")).Text = "Beta";
                    ((Button)F(s, "button_sarchstart")).PerformClick(); ((ListView)F(s, "listView1")).Items[0].Selected = true; s.Close(); } };
            // Expected days in order: the 5th plus one; 20 March at row 3, column 3; 20 April
            // after 翌月; then 22 April for the add, the edit and the search jump.
            DateTime[] days = { new DateTime(2024, 3, 6), new DateTime(2024, 3, 20), new DateTime(2024, 4, 20), new DateTime(2024, 4, 22), new DateTime(2024, 4, 22), new DateTime(2024, 4, 22) };
            for (int m = 0; m < moves.Length; m++)
            {
                // Reset before each move, so a view that does not repaint keeps MinValue and the
                // check fails.
                head = grid = DateTime.MinValue;
                moves[m]();
                pump();
                Assert.AreEqual(new DateTime[] { days[m], days[m] }, new DateTime[] { head, grid }, "move " + m);
            }
        }

        [Test]
        public void DisplayOptionsFromTheToolbar()
        {
            ScheduleItem a = Add(new DateTime(2024, 3, 4), "月曜", "", -1, -1, 0, Color.Black);
            Tool("月曜始まり");
            Tool("旧暦");
            Tool("祝日");
            // The 旧暦 and 祝日 clicks turned those displays off, so both start out on.
            Assert.AreEqual(new bool[] { true, false, false }, new bool[] { box.checkMonday, box.checkWareki, box.checkHoliday });
            // March 2024 starts on a Friday: Monday 4th is cell 7 in a Monday grid (cell 8 in a Sunday grid).
            Assert.Contains(a, ((System.Collections.Generic.List<ScheduleItem>[])F(box, "SDate"))[7]);
            Wareki_Data wd = new Wareki_Data();
            // The lunar and holiday tables still answer with their displays off: 2024-03-20 is 春分
            // and 春分の日.
            sf.wareki.GetKyuurekiData(new DateTime(2024, 3, 20), ref wd);
            string holiday = "";
            sf.holiday.GetHolidayName(new DateTime(2024, 3, 20), ref holiday);
            Assert.AreEqual(new string[] { "春分", "春分の日" }, new string[] { wd.Sekki, holiday });
        }

        [Test]
        public void SearchFindsWordsAndShowsTheHitsDay()
        {
            Add(new DateTime(2024, 5, 1), "歯医者", "駅前クリニック", 9, -1, 0, Color.Black);
            Add(new DateTime(2024, 6, 2), "散歩", "Central Park", -1, -1, 0, Color.Black);
            sf.SearchSchedule();
            // The search form is found among the open forms and the test carries on, so it does
            // not block.
            Form s = Application.OpenForms.OfType<SearchSchedule>().Single();
            ((TextBox)F(s, "combo_searchstr")).Text = "クリニック";
            ((Button)F(s, "button_sarchstart")).PerformClick();
            ListView hits = (ListView)F(s, "listView1");
            Assert.AreEqual(1, hits.Items.Count);
            // Choosing a hit moves both the month view and the small calendar to the hit's day.
            hits.Items[0].Selected = true;
            Assert.AreEqual(new DateTime(2024, 5, 1), box.FocusDay.Date);
            Assert.AreEqual(new DateTime(2024, 5, 1), cal.FocusDay.Date);
            // 大文字と小文字を区別しない: the place is lowered too
            ((CheckBox)F(s, "check_LowUp")).Checked = false;
            ((TextBox)F(s, "combo_searchstr")).Text = "central park";
            // If the case-insensitive search found nothing, its message box would be closed here
            // and the count check would catch the miss.
            EventHandler none = OnDialog(m => m.Close());   // 検索結果がありません。
            ((Button)F(s, "button_sarchstart")).PerformClick();
            Application.Idle -= none;
            Assert.AreEqual(1, hits.Items.Count);
            s.Close();
        }

        [Test]
        public void PrintsEachViewToThePrinter()
        {
            Add(new DateTime(2024, 3, 5), "会議", "", 10, 12, 1, Color.Green);
            // The week's timed banners, and a day whose nine banner lines are all taken.
            WeekBars();
            // Eight one-day banners plus 会議 and "across" crowd 5 March.
            for (int i = 0; i < 8; i++) Add(new DateTime(2024, 3, 5), "b" + i, "", -1, -1, 1, Color.Gray);
            PrintDocument doc = (PrintDocument)F(box, "printDocument1");
            // StandardPrintController prints without showing a progress window.
            doc.PrintController = new StandardPrintController();
            string pdf = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime since = DateTime.Now;
            int pages = 0;
            doc.PrintPage += delegate { pages++; };
            // The print dialog gets OK; so would an error box, which leaves a page short.
            EventHandler ok = OnDialog(d => d.DialogResult = DialogResult.OK, false);
            for (int view = 0; view < 3; view++)
            {
                sf.ChangeScheduleForm(view);
                sf.Print();
            }
            Application.Idle -= ok;
            Assert.AreEqual(3, pages);
            bool[,] wb = (bool[,])F(box, "WeekBannerUse");
            // With 会議 at slot 60 (2×25+10, Tuesday 10:00) in lane 1, "across" moves to lane 2 and
            // "first" and "inside" take lane 1.
            Assert.AreEqual(new bool[] { true, true, true, true, true }, new bool[] { wb[60, 1], wb[0, 2], wb[174, 2], wb[8, 1], wb[109, 1] });
            // Polls for up to 30 seconds (100 × 300 ms) for three files written since the start;
            // the one-second margin allows for coarse file times.
            for (int i = 0; i < 100 && !(Directory.Exists(pdf) && Directory.GetFiles(pdf).Count(p => File.GetLastWriteTime(p) >= since.AddSeconds(-1)) >= 3); i++)
                System.Threading.Thread.Sleep(300);
            Assert.GreaterOrEqual(Directory.GetFiles(pdf).Count(p => File.GetLastWriteTime(p) >= since.AddSeconds(-1)), 3);
        }

        [Test]
        public void DayListSortsByTheClickedColumn()
        {
            DateTime day = new DateTime(2024, 3, 5);
            Add(day, "b-会議", "", 9, -1, 0, Color.Black);
            Add(day, "a-朝食", "", 7, -1, 0, Color.Black);
            Add(day, "c-昼食", "", 12, -1, 0, Color.Black);
            box.Refresh();
            // Clicking the title column sorts the rows by title in ascending order.
            Call(list, "OnColumnClick", new ColumnClickEventArgs(3));
            Assert.AreEqual("a-朝食|b-会議|c-昼食", Rows());
            Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
            // A second click on column 1 reverses the order; c, b, a is the reverse of both the
            // titles and the start hours 12, 9 and 7.
            Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.AreEqual("c-昼食|b-会議|a-朝食", Rows());
        }
    }
}
