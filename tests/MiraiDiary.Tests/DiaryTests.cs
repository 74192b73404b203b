/*
 * NUnit tests that drive MainForm the way a user would. Start optionally calls TestSetup.User,
 * shows the main window, and keeps its DiaryControl and DiaryForm. Get, Call and Click reach
 * private fields and handlers by reflection. Run answers each modal dialog from a WinForms timer,
 * because that timer still ticks inside the dialog's own message loop. Tests check the screen or
 * the files after switching days, restarting or printing, and TearDown closes the main form
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    /// <summary>
    /// The diary's jobs as a user runs them from the main window. Dialogs are answered by a timer
    /// while they are shown (Run); a button's click is its private handler.
    /// </summary>
    [TestFixture]
    public class DiaryTests
    {
        static readonly DateTime Day = new DateTime(2024, 5, 12);   // a Sunday; 3-6 May are holidays
        /// <summary>
        /// These flags let Get and Call reach private and public instance members of the object's
        /// own type.
        /// </summary>
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        MainForm f;
        DiaryControl dc;
        DiaryForm df;

        /// <summary>
        /// If the field does not exist, GetField returns null and GetValue then throws a
        /// NullReferenceException.
        /// </summary>
        internal static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, All).GetValue(o); }
        internal static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, All).Invoke(o, args); }
        /// <summary>
        /// Calls a handler with a null sender and EventArgs.Empty, which fits the (object,
        /// EventArgs) signature.
        /// </summary>
        internal static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
        static void Text(object o, string field, string text) { Get<Control>(o, field).Text = text; }

        /// <summary>Runs open and answers each modal dialog it shows with the next step.</summary>
        internal static void Run(Action open, params Action<Form>[] steps)
        {
            int i = 0;
            Form last = null;
            Exception err = null;
            // A Windows Forms Timer ticks on the UI thread, so it fires while open() is blocked
            // inside a dialog's ShowDialog.
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                // The dialog on top is the last entry in OpenForms.
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                // Each dialog gets exactly one step. Ticks are ignored for a dialog already
                // answered, for a non-modal top form such as the main window, and once the steps
                // run out.
                if (top == last || !top.Modal || i == steps.Length) return;
                last = top;
                // A failing step is stored and its dialog closed, so open() returns instead of
                // hanging. The error is rethrown afterwards.
                try { steps[i++](top); }
                catch (Exception e) { err = e; top.Close(); }
            };
            t.Start();
            try { open(); }
            finally { t.Dispose(); }
            if (err != null) throw new Exception("in a dialog", err);
            // If fewer dialogs appeared than there are steps, the test fails here.
            Assert.AreEqual(steps.Length, i, "dialogs shown");
        }

        /// <summary>Presses a button by its text (Mono's file dialog).</summary>
        static void Press(Control c, string text)
        {
            // Searches all nested containers and presses every button whose text matches.
            foreach (Control k in c.Controls)
                if (k is Button && k.Text == text) ((Button)k).PerformClick();
                else Press(k, text);
        }

        /// <summary>Types a path into Mono's file dialog and opens it.</summary>
        internal static void Pick(Form d, string path)
        {
            // The editable (DropDown) combo box in the file dialog is the path box.
            foreach (Control k in d.Controls)
                if (k is ComboBox && ((ComboBox)k).DropDownStyle == ComboBoxStyle.DropDown) k.Text = path;
            Press(d, "Open");
        }

        /// <summary>Clicks a button as the mouse does: it takes the focus first.</summary>
        static void Push(Button b) { b.Focus(); Application.DoEvents(); b.PerformClick(); Application.DoEvents(); }

        /// <summary>
        /// When fresh is true, TestSetup.User runs first. When toDay is false, the window stays on
        /// the day it opened with, today, instead of Day.
        /// </summary>
        void Start(string user, bool fresh, bool toDay = true)
        {
            if (fresh) TestSetup.User(user);
            f = new MainForm();
            f.Show();
            Application.DoEvents();
            dc = f.diaryControl;
            // SearchAllD returns the DiaryForm that the Title, Body and Category helpers read.
            df = dc.SearchAllD();
            if (toDay) dc.Change_SelectDay(Day);
        }

        /// <summary>Goes to a day of the month as a click in the day list does (the entry loses the focus).</summary>
        void Go(int day) { dc.DiaryList.Focus(); Application.DoEvents(); dc.DiaryList.Items[day - 1].Selected = true; Application.DoEvents(); }

        /// <summary>
        /// The title gets the focus before its text is set, and the body text is pasted into the
        /// editor.
        /// </summary>
        void Write(string title, string body) { Title.Focus(); Title.Text = title; Body.EditBox.PasteString(body); }

        /// <summary>Searches in the open SearchDiary and gives the days of the hits.</summary>
        static string Find(Form d, string word)
        {
            // For example, hits on the 12th and 20th give "2024/5/12 2024/5/20 ", with a trailing
            // space after each day.
            Text(d, "combo_searchstr", word);
            ((SearchDiary)d).button_sarchstart_Click(null, EventArgs.Empty);
            string hits = "";
            foreach (ListViewItem it in Get<ListView>(d, "listView1").Items) hits += it.SubItems[1].Text + " ";
            return hits;
        }

        TextBox Title { get { return Get<TextBox>(df, "text_diarytitle"); } }
        GEditBox Body { get { return Get<GEditBox>(df, "richDiary"); } }
        ComboBox Category { get { return Get<ComboBox>(df, "text_diarykeyword"); } }
        /// <summary>
        /// Diaryroot with backslashes changed to the local separator.
        /// </summary>
        string Dir { get { return FileIO.Diaryroot.Replace('\\', Path.DirectorySeparatorChar); } }

        [TearDown]
        public void TearDown() { if (f != null) f.Close(); f = null; }

        [Test]
        public void AnEntryIsKeptAcrossDaysAndARestart()
        {
            Start("diary1", true, false);   // today's entry, the one the program starts on
            // Another day of the same month: the 1st, or the 2nd when today is the 1st.
            int today = DateTime.Today.Day, other = today == 1 ? 2 : 1;
            // An entry is stored as yyyyMMdd.dif plus yyyyMMdd.mef.
            string file = Path.Combine(Dir, DateTime.Today.ToString("yyyyMMdd"));
            Write("Picnic", "");
            // The time is cleared first, so the HH:mm check proves GettimeNow filled it in.
            Text(df, "text_diarytime", "");
            Click(df, "GettimeNow_Click");
            string time = Get<TextBox>(df, "text_diarytime").Text;
            StringAssert.IsMatch("^\\d\\d:\\d\\d$", time);
            Body.EditBox.SetFontStyle(new StyleDataInfo("Sans", 14, FontStyle.Bold, Color.Red));
            Body.EditBox.PasteString("公園へ行った\n晴れ");
            // The emoji dialog is answered with icon number 3.
            Run(delegate { Click(dc, "toolStrip_d_Emoji_Click"); }, d => { ((GIcon)d).num = 3; d.DialogResult = DialogResult.OK; });
            string png = Path.Combine(Path.GetTempPath(), "diary1.png");
            new Bitmap(40, 30).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            Run(delegate { Click(dc, "toolStrip_d_Image_Click"); }, d => Pick(d, png));
            // Pass 0 leaves the day and comes back. Pass 1 closes and reopens the main window
            // without fresh setup. Both must show the same entry.
            for (int restart = 0; restart < 2; restart++)
            {
                // The other day's empty title shows that a different entry was really loaded.
                if (restart == 0) { Go(other); Assert.AreEqual("", Title.Text); Go(today); }
                else { f.Close(); Start("diary1", false, false); }
                Assert.IsTrue(File.Exists(file + ".dif") && File.Exists(file + ".mef"));
                Assert.AreEqual("Picnic", Title.Text);
                Assert.AreEqual(time, Get<TextBox>(df, "text_diarytime").Text);
                Assert.AreEqual("公園へ行った\n晴れ", Body.GetText());
                int emoji = 0;
                // Counts Emoji keys across all logical lines. Exactly one must remain.
                foreach (LogicaLineInfo line in Get<List<LogicaLineInfo>>(Body.EditBox, "LogLines"))
                    emoji += line.CharacterCode.FindAll(k => k.Type == KeyDataItem.KeyDataType.Emoji).Count;
                Assert.AreEqual(1, emoji);
                Assert.IsTrue(Get<List<StyleDataInfo>>(Body.EditBox, "Styles").Exists(s => s.FonyStyle == FontStyle.Bold && s.FontSize == 14));
                Assert.IsTrue(Body.GetImage());
            }
        }

        [Test]
        public void TheBoldButtonTurnsSelectedTextBoldInTheDefaultFace()
        {
            Start("diary10", true);
            Body.EditBox.PasteString("ab");
            Body.SelectAll();
            Get<CheckBox>(Body, "checkBox_bold").Checked = true;
            // The bold check box keeps the default face ＭＳ 明朝.
            Assert.AreEqual("ＭＳ 明朝", Get<ComboBox>(Body, "combo_fontname").Text);
            List<StyleDataInfo> styles;
            foreach (KeyDataItem k in GEditTests.Saved(Body.EditBox, out styles)[0].CharacterCode)
                Assert.AreEqual(FontStyle.Bold, styles[k.StyleIndex].FonyStyle);
        }

        [Test]
        public void TheCalendarMovesTheDayAndMarksEntriesSundaysAndHolidays()
        {
            Start("diary2", true);
            Write("Walk", "");
            MonthlyCalendar cal = Get<MonthlyCalendar>(dc, "monthlyCalendar1");
            string[] buttons = { "button_nextDay", "button_prevDay", "button_nextMonth", "button_prevMonth", "button_nextYear", "button_prevYear" };
            // The expected day after each button, in order: 13 May, 12 May, 12 June, 12 May, 12
            // May 2025, then 12 May 2024.
            DateTime[] days = { Day.AddDays(1), Day, Day.AddMonths(1), Day, Day.AddYears(1), Day };
            for (int i = 0; i < buttons.Length; i++)
            {
                Push(Get<Button>(cal, buttons[i]));
                Assert.AreEqual(days[i], dc.selectDay, buttons[i]);
                Assert.AreEqual(days[i].ToString("yyyy年MMMMd日 (ddd)"), Get<Label>(df, "label_DiaryDate").Text);
                // The list row index is the day of the month minus one.
                Assert.AreEqual(days[i].Day - 1, dc.DiaryList.SelectedIndices[0]);
            }
            Assert.AreEqual("Walk", dc.DiaryList.Items[11].SubItems[1].Text);
            Assert.Greater(dc.DiaryList.Columns[1].Width, 80, "the title column is wide enough to read");
            Assert.IsTrue(cal.Ivent(Day));
            Assert.IsFalse(cal.Ivent(Day.AddDays(1)));
            // Row 11 is Sunday the 12th and is red. Row 10 is Saturday the 11th and is blue.
            Assert.AreEqual(Color.Red, dc.DiaryList.Items[11].ForeColor);
            Assert.AreEqual(Color.Blue, dc.DiaryList.Items[10].ForeColor);
            Assert.IsTrue(cal.holiday.IsHoliday(new DateTime(2024, 5, 6)));
            Push(Get<Button>(cal, "button_today"));
            Assert.AreEqual(DateTime.Today, dc.selectDay);
        }

        [Test]
        public void TheWeatherSlotsKeepTheChosenIcon()
        {
            Start("diary3", true);
            // the third tab (顔), second icon: GIcon2 puts them 3 pixels apart
            Run(delegate { Click(df, "pictureBox1_Click"); }, d => Call(d, "tab_MouseClick", ((TabControl)d.Controls[0]).TabPages[2], new MouseEventArgs(MouseButtons.Left, 1, 40, 5, 0)));
            // The pictureBox3 dialog is closed without a choice, so that slot stays empty.
            Run(delegate { Click(df, "pictureBox3_Click"); }, d => d.Close());
            Go(13);
            // Leaving the day and coming back reloads the saved entry.
            Go(12);
            Assert.IsNotNull(Get<PictureBox>(df, "pictureBox1").Image);
            Assert.IsNull(Get<PictureBox>(df, "pictureBox3").Image);
        }

        [Test]
        public void CategoriesAreAddedRenamedAndDeletedAndTheEntryKeepsItsCategory()
        {
            Start("diary4", true, false);   // a new user's first day
            Run(delegate { Push(Get<Button>(df, "btn_keyword")); }, d =>
            {
                ListBox list = Get<ListBox>(d, "listBox1");
                CollectionAssert.AreEqual(new string[] { "日記" }, list.Items);
                foreach (string name in new string[] { "仕事", "趣味", "消す" }) { Text(d, "text_Name", name); Click(d, "btn_Add_Click"); }
                // Index 2 is 趣味, renamed to 旅行. Index 3, 消す, is deleted next.
                list.SelectedIndex = 2;
                Text(d, "text_Name", "旅行");
                Click(d, "btn_Rename_Click");
                list.SelectedIndex = 3;
                Click(d, "btn_Delete_Click");
                Click(d, "btn_OK_Click");
            });
            dc.Change_SelectDay(Day);
            CollectionAssert.AreEqual(new string[] { "日記", "仕事", "旅行" }, Category.Items);
            // Chosen categories 2 and then 0 must each survive a day switch.
            foreach (int chosen in new int[] { 2, 0 })
            {
                Category.Focus();
                Category.SelectedIndex = chosen;
                Go(13);
                Go(12);
                Assert.AreEqual(Category.Items[chosen], Category.Text);
                f.SaveAllData();   // 保存, then back to 日記
            }
            // 日記 gets one index, whether the entry (loadDiary) or the list (ListRenew) makes it
            File.Delete(Path.Combine(Dir, "category.list"));
            df.categoryList.Clear();
            Call(df, "loadDiary");
            // With no list file, loadDiary recreates 日記. ListRenew must keep the same index for
            // it.
            string index = df.categoryList[0].categoryIndex;
            df.ListRenew();
            Assert.AreEqual(index, df.categoryList[0].categoryIndex);
        }

        [Test]
        public void ANumberIsNamedEnteredAndGraphed()
        {
            Start("diary5", true);
            // The first press asks for a name and unit, then the value. Later presses ask only for
            // the value.
            Run(delegate { Push(Get<Button>(df, "button1")); },
                d => { Text(d, "text_Name", "体重"); Text(d, "combo_unit", "kg"); Click(d, "btn_OK_Click"); },
                d => { Assert.AreEqual("体重", Get<Label>(d, "label_Name").Text); Text(d, "text_Number", "60.5"); Click(d, "btn_OK_Click"); });
            Go(11);
            // The 11th gets 61.
            Run(delegate { Push(Get<Button>(df, "button1")); }, d => { Text(d, "text_Number", "61"); Click(d, "btn_OK_Click"); });
            Go(12);
            Assert.AreEqual("体重:60.5kg", Get<TextBox>(df, "text_diarynumber1").Text);
            double[] data = null;
            Run(delegate { Push(Get<Button>(df, "btn_graf1")); }, d => { data = Get<double[]>(d, "data"); Assert.AreEqual("12", ((GrafForm)d).TickStr[30]); d.Close(); });
            Assert.AreEqual(31, data.Length);
            // The 31 values end on Day. [30] is the 12th (60.5), [29] is the 11th (61), and [28]
            // is the 10th, which has no value.
            Assert.AreEqual(new double[] { 16777215, 61, 60.5 }, new double[] { data[28], data[29], data[30] });
        }

        [Test]
        public void TheMonthListShowsTheMonthsEntriesAndGoesBackToEditing()
        {
            Start("diary6", true);
            Write("Picnic", "公園へ行った\n晴れ");
            Go(20);
            Write("Rain", "傘");
            ToolStripButton view = Get<ToolStripButton>(dc, "toolStrip_d_View");
            view.PerformClick();
            DiaryViewForm dv = Get<DiaryViewForm>(dc, "dView");
            Assert.IsTrue(dv.Visible && !df.Visible);
            Get<ComboBox>(dv, "comboBox1").SelectedIndex = 2;   // 今月
            // One row per day of May.
            Assert.AreEqual(31, dv.DiaryList.Count);
            Assert.AreEqual("Picnic", dv.DiaryList[11].Diary_title);
            // MainString returns the first line of the body.
            Assert.AreEqual("公園へ行った", Call(dv, "MainString", dv.DiaryList[11]));
            Assert.AreEqual("Rain", dv.DiaryList[19].Diary_title);
            // A second press switches back to the editor.
            view.PerformClick();
            Assert.IsTrue(df.Visible && !dv.Visible);
            Assert.AreEqual("Rain", Title.Text);
        }

        [Test]
        public void SearchFindsTitlesBodiesAndCategoriesAndOpensTheDay()
        {
            Start("diary7", true);
            Write("Picnic", "公園へ行った rain");
            Go(20);
            Write("Rain", "傘を忘れた");
            Run(delegate { Push(Get<Button>(df, "btn_keyword")); }, d => { Text(d, "text_Name", "旅行"); Click(d, "btn_Add_Click"); Click(d, "btn_OK_Click"); });
            Category.Focus();
            Category.SelectedIndex = 1;
            f.SaveAllData();
            Run(df.SearchDiary, d =>
            {
                // 傘 and the category 旅行 both belong to the 20th, which was the open day when the
                // category was chosen.
                Assert.AreEqual("2024/5/20 ", Find(d, "傘"));
                Assert.AreEqual("2024/5/20 ", Find(d, "旅行"));
                // "Pic" matches only the title on the 12th.
                Assert.AreEqual("2024/5/12 ", Find(d, "Pic"));
                Get<CheckBox>(d, "check_LowUp").Checked = false;   // any case: the title "Rain" too
                Assert.AreEqual("2024/5/12 2024/5/20 ", Find(d, "rain"));
                // Double-clicking the first hit, the 12th, opens that day, as checked below.
                Get<ListView>(d, "listView1").Items[0].Selected = true;
                Click(d, "listView1_DoubleClick");
                d.Close();
            });
            Assert.AreEqual(Day, dc.selectDay);
            Assert.AreEqual("Picnic", Title.Text);
        }

        [Test]
        public void SearchSkipsAnUnreadableBodyAndFindsNothingForAWordNowhere()
        {
            Start("diary7b", true);
            Write("Picnic", "公園へ行った");
            f.SaveAllData();
            DiaryStruct broken = new DiaryStruct();
            broken.Diary_date = Day.AddDays(-1);
            // A .dif dated the 11th paired with a junk .mef. The search must skip it and still
            // find the 12th.
            FileIO.SaveToBinaryFile(broken, Path.Combine(Dir, "20240511.dif"));
            File.WriteAllText(Path.Combine(Dir, "20240511.mef"), "not an entry");
            Run(df.SearchDiary, d =>
            {
                Assert.AreEqual("2024/5/12 ", Find(d, "公園"));
                foreach (string c in new string[] { "check_LowUp", "check_NaWi", "check_HiraKata" }) Get<CheckBox>(d, c).Checked = false;
                string hits = null;
                // With no hits, a message box appears. A nested Run closes it.
                Run(delegate { hits = Find(d, "zzz"); }, m => m.Close());   // 検索結果がありません。
                Assert.AreEqual("", hits);
                d.Close();
            });
        }

        /// <summary>The text of a printed PDF with its word boxes; each of its pages prints at the first page's size (its smallest word is as high).</summary>
        internal static string Printed(string file, int pages)
        {
            // pdftotext -bbox lists each word with yMin and yMax, page by page.
            var text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-bbox \"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = Encoding.UTF8 });
            string printed = text.StandardOutput.ReadToEnd();
            // For each page, the smallest word height (yMax minus yMin).
            double[] least = printed.Split(new string[] { "<page" }, StringSplitOptions.None).Skip(1).Select(page => System.Text.RegularExpressions.Regex.Matches(page, "yMin=\"([0-9.]+)\" xMax=\"[0-9.]+\" yMax=\"([0-9.]+)\"")
                .Cast<System.Text.RegularExpressions.Match>().Min(w => double.Parse(w.Groups[2].Value) - double.Parse(w.Groups[1].Value))).ToArray();
            // The page count must match, and every page's smallest height must equal the first
            // page's within 0.01.
            Assert.AreEqual(pages, least.Length, file);
            foreach (double h in least) Assert.AreEqual(least[0], h, 0.01, file);
            return printed;
        }

        [Test]
        public void AnEntryAndTheMonthListArePrintedToThePdfPrinter()
        {
            Start("diary8", true);
            foreach (int day in new int[] { 10, 11, 21, 22 }) { Go(day); Write("Day" + day, "公園へ行った"); }
            // Adds 90 extra lines so the entry runs to three pages.
            Go(10); Body.EditBox.PasteString(string.Concat(Enumerable.Range(1, 90).Select(n => "\nline" + n).ToArray()));   // three pages, as the month list
            // The PDF printer writes into ~/PDF. The files there before the test are counted so
            // only new ones are read.
            string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            int before = Directory.Exists(pdf) ? Directory.GetFiles(pdf).Length : 0;
            // the documents behind the print dialogs: after Mono's PrintDialog later fixtures get no active form
            Get<System.Drawing.Printing.PrintDocument>(df, "printDocument1").Print();
            Get<ToolStripButton>(dc, "toolStrip_d_View").PerformClick();
            Get<ComboBox>(Get<DiaryViewForm>(dc, "dView"), "comboBox1").SelectedIndex = 2;   // 今月
            Get<System.Drawing.Printing.PrintDocument>(Get<DiaryViewForm>(dc, "dView"), "printDocument1").Print();
            // Waits up to 100 × 200 ms, about 20 seconds, for two new files.
            for (int i = 0; i < 100 && (!Directory.Exists(pdf) || Directory.GetFiles(pdf).Length < before + 2); i++)
                System.Threading.Thread.Sleep(200);
            Assert.GreaterOrEqual(Directory.GetFiles(pdf).Length, before + 2);
            System.Threading.Thread.Sleep(1000);
            string printed = "";
            // New files in write order, skipping the first before files.
            foreach (FileInfo p in new DirectoryInfo(pdf).GetFiles().OrderBy(x => x.LastWriteTime).Skip(before))
                printed += Printed(p.FullName, 3);
            foreach (int day in new int[] { 10, 11, 21, 22 }) StringAssert.Contains("Day" + day, printed);   // every entry of the month list
        }

        [Test]
        public void ImportPutsAShiftJisTextFileIntoTheDaysBody()
        {
            Start("diary9", true);
            string txt = Path.Combine(Path.GetTempPath(), "diary9.txt");
            // Written in Shift_JIS with CRLF line ends. The body must come back with plain \n.
            File.WriteAllText(txt, "今日は晴れ\r\n散歩した\r\n", Encoding.GetEncoding("Shift_JIS"));
            Run(delegate { Click(f, "FileMenu_Inport_Click"); }, d => Pick(d, txt));
            Go(13);
            Go(12);
            Assert.AreEqual("今日は晴れ\n散歩した\n", Body.GetText());
        }
    }
}
