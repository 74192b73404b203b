/*
 * Drives the whole MainForm through its menus and toolbar: starting and switching users, the
 * settings dialog, the edit menu, import, print and save, the search over all views, and jumping
 * to today. Start prepares a user and shows the form. WriteAll puts one word into today's diary,
 * into a schedule item and into a memo, and Shown reads all three back as "title|schedules|memos".
 * Modal dialogs are answered through DiaryTests.Run, which is given the action that opens them and
 * a callback for each dialog. TearDown closes the form, so every test builds its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    /// <summary>
    /// The main window's own jobs: users, settings, the menus and the search over all three views.
    /// Dialogs are answered as in DiaryTests.
    /// </summary>
    [TestFixture]
    public class MainFormTests
    {
        /// <summary>
        /// Set by Start, or directly by a test that must answer a dialog raised by the constructor;
        /// TearDown closes it and sets it to null.
        /// </summary>
        MainForm f;

        static T Get<T>(object o, string name) { return DiaryTests.Get<T>(o, name); }
        /// <summary>
        /// These getters look the forms up again on every access instead of keeping them. This way
        /// they follow whatever form is current after a user switch or a restart.
        /// </summary>
        DiaryForm Df { get { return f.diaryControl.SearchAllD(); } }
        MemoForm Mf { get { return f.memoControl.memoForm; } }
        TextBox Title { get { return Get<TextBox>(Df, "text_diarytitle"); } }
        GEditBox Body { get { return Get<GEditBox>(Df, "richDiary"); } }
        GEditBox MemoBody { get { return Get<GEditBox>(Mf, "richMemo"); } }

        /// <summary>
        /// When fresh is false, the user's existing files are kept, as on a restart of the program.
        /// DoEvents lets the shown form handle its pending messages before the test acts.
        /// </summary>
        void Start(string user, bool fresh = true)
        {
            if (fresh) TestSetup.User(user);
            f = new MainForm();
            f.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Searches only the items under each top-level menu, matching the exact text including the
        /// &amp; access key. Returns null when no item matches.
        /// </summary>
        ToolStripMenuItem Menu(string text)
        {
            foreach (ToolStripMenuItem top in f.MainMenuStrip.Items)
                foreach (ToolStripItem i in top.DropDownItems)
                    if (i.Text == text) return (ToolStripMenuItem)i;
            return null;
        }

        /// <summary>
        /// The day is 1-based, so day 1 selects list row 0. The list is focused and messages are
        /// pumped before and after the selection changes.
        /// </summary>
        void Go(int day) { f.diaryControl.DiaryList.Focus(); Application.DoEvents(); f.diaryControl.DiaryList.Items[day - 1].Selected = true; Application.DoEvents(); }

        /// <summary>Today's diary entry, an item in the schedule and a memo, each holding word.</summary>
        void WriteAll(string word)
        {
            f.toolStripDiary_Click();
            Title.Focus();
            Title.Text = word + " day";
            Body.EditBox.PasteString("a " + word);
            f.toolStripSchedule_Click();
            // The first TextBox of the add-schedule dialog takes the title, and its accept button
            // closes the dialog.
            DiaryTests.Run(f.scheduleControl.scheduleForm.AddSchedule, d => { d.Controls.OfType<TextBox>().First().Text = word + " party"; ((Button)d.AcceptButton).PerformClick(); });
            f.toolStripMemo_Click();
            Application.DoEvents();
            Mf.CreateMemo();
            Get<TextBox>(Mf, "MemoTitleText").Text = word + " memo";
            MemoBody.EditBox.PasteString("memo " + word);
            // Ends on the diary view, so Title and Body point at the diary again.
            f.toolStripDiary_Click();
        }

        string Shown()
        {
            // Joins the diary title, every schedule title and the title column (sub-item 1) of
            // each memo row. A user with no data gives "||".
            return Title.Text + "|" + string.Join(",", f.scheduleControl.scheduleForm.ScheduleList.Select(s => s.Title).ToArray())
                + "|" + string.Join(",", Mf.IndexListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
        }

        [TearDown]
        public void TearDown() { if (f != null) f.Close(); f = null; }

        [Test]
        public void StartsOnTheDiaryAndSwitchesTheThreeViews()
        {
            Start("main");
            Assert.AreEqual("main", f.user.user);
            Assert.IsTrue(f.diaryControl.Visible);
            f.toolStripSchedule_Click();
            Assert.IsTrue(f.scheduleControl.Visible);
            Assert.IsFalse(f.diaryControl.Visible);
            f.toolStripMemo_Click();
            Assert.IsTrue(f.memoControl.Visible);
            Assert.IsFalse(f.scheduleControl.Visible);
            f.toolStripDiary_Click();
            Assert.IsTrue(f.diaryControl.Visible);
            f.Close();
            // Closing the form leaves a MySchedule folder for the user under the test directory.
            Assert.IsTrue(Directory.Exists(Path.Combine(TestSetup.Dir, "main" + Path.DirectorySeparatorChar + "MySchedule")));
        }

        [Test]
        public void TheFirstStartMakesAUserARestartKeepsItAndUserSelectSwitchesEveryView()
        {
            // Both users and user.list are removed, so the constructor opens its new-user dialog;
            // inside Run, that dialog is answered with the name "first".
            foreach (string u in new string[] { "first", "second" })
                if (Directory.Exists(Path.Combine(TestSetup.Dir, u))) Directory.Delete(Path.Combine(TestSetup.Dir, u), true);
            File.Delete(Path.Combine(TestSetup.Dir, "user.list"));
            DiaryTests.Run(delegate { f = new MainForm(); }, d => { Get<TextBox>(d, "text_name").Text = "first"; DiaryTests.Click(d, "btn_OK_Click"); });
            f.Show();
            WriteAll("one");
            f.Close();
            // Passing false reopens the saved user. The memo view is shown first so that its list
            // is filled before Shown reads it.
            Start("first", false);
            Assert.AreEqual("first", f.user.user);
            f.toolStripMemo_Click();
            Application.DoEvents();
            Assert.AreEqual("one day|one party|one memo", Shown());
            // UserSelect opens the user dialog. Typing a new name creates "second", whose views
            // start empty. Picking a name in listBox_user switches back, and each view must show
            // only that user's data.
            DiaryTests.Run(delegate { f.UserSelect(0); }, d => { Get<TextBox>(d, "text_name").Text = "second"; DiaryTests.Click(d, "btn_OK_Click"); });
            Assert.AreEqual("second", f.user.user);
            Assert.AreEqual("||", Shown());
            WriteAll("two");
            DiaryTests.Run(delegate { f.UserSelect(0); }, d => { Get<ListBox>(d, "listBox_user").SelectedItem = "first"; DiaryTests.Click(d, "btn_OK_Click"); });
            Assert.AreEqual("one day|one party|one memo", Shown());
            DiaryTests.Run(delegate { f.UserSelect(0); }, d => { Get<ListBox>(d, "listBox_user").SelectedItem = "second"; DiaryTests.Click(d, "btn_OK_Click"); });
            Assert.AreEqual("two day|two party|two memo", Shown());
        }

        /// <summary>
        /// One background colour from each view: the diary list, the monthly schedule and the memo
        /// folder label. Comparing them shows whether the colour setting reached all three.
        /// </summary>
        Color[] Colours()
        {
            return new Color[] { f.diaryControl.DiaryList.BackColor, Get<Control>(f.scheduleControl.scheduleForm, "monthlySchedule1").BackColor, Mf.label_FolderName.BackColor };
        }

        [Test]
        public void SettingsReachTheThreeViewsAndTheEditorsAndCancelChangesNothing()
        {
            Start("setting");
            Color[] before = Colours();
            DiaryTests.Run(delegate { f.diaryControl.toolStripSetting_Click(null, EventArgs.Empty); }, d =>
            {
                Get<ComboBox>(d, "comboBox_usercolor").SelectedIndex = 6;
                // The click point works out to (3 + 38 + 5, 3 + 19 + 5) = (46, 27) in panel2. The
                // saved user is later expected to hold image 8.
                DiaryTests.Call(d, "panel2_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 3 + 19 * 2 + 5, 3 + 19 + 5, 0));
                Get<TabControl>(d, "tabControl1").SelectedIndex = 1;   // 数値項目
                Application.DoEvents();
                // The numeric-item dialog adds 体重 with unit kg, which the diary reads back after a
                // day change.
                DiaryTests.Run(delegate { DiaryTests.Click(d, "btn_numedit_Click"); }, n => { Get<TextBox>(n, "text_Name").Text = "体重"; Get<ComboBox>(n, "combo_unit").Text = "kg"; DiaryTests.Click(n, "btn_OK_Click"); });
                Get<ComboBox>(d, "comboBox_width").SelectedIndex = 3;
                ComboBox font = Get<ComboBox>(d, "combo_fontname");
                font.SelectedIndex = font.FindStringExact("DejaVu Sans");
                Get<ComboBox>(d, "combo_fontsize").SelectedItem = "16";
                DiaryTests.Click(d, "btn_OK_Click");
            });
            Color[] after = Colours();
            for (int i = 0; i < 3; i++) Assert.AreNotEqual(before[i], after[i]);
            // user.list is read back from disk to show that colour 6 and image 8 were written
            // there, not only kept in memory.
            DIARY_USER kept = ((List<DIARY_USER>)FileIO.LoadFromBinaryFile(Path.Combine(TestSetup.Dir, "user.list")))[0];
            Assert.AreEqual(new int[] { 6, 8 }, new int[] { kept.color, kept.image });
            // Selects another day of the month: day 2 when today is the 1st, otherwise day 1.
            Go(DateTime.Today.Day == 1 ? 2 : 1);   // the day change reads number.list again
            Assert.AreEqual("体重 kg", Df.CnumList[0].num_Name + " " + Df.CnumList[0].num_Unit);
            foreach (GEditBox box in new GEditBox[] { Body, MemoBody })
            {
                // comboBox_width index 3 shows up as a KeiStyle width of 4 in both the diary and
                // memo editors, along with the chosen font and size.
                Assert.AreEqual(4, box.GetKeiStyle().Width);
                Assert.AreEqual("DejaVu Sans 16", box.DefFont.Name + " " + box.DefFont.Size);
            }
            // A second pass changes colour, width and font size and then cancels; every assertion
            // after it expects the values from the first pass.
            DiaryTests.Run(delegate { f.diaryControl.toolStripSetting_Click(null, EventArgs.Empty); }, d =>
            {
                Get<ComboBox>(d, "comboBox_usercolor").SelectedIndex = 2;
                Get<ComboBox>(d, "comboBox_width").SelectedIndex = 0;
                Get<ComboBox>(d, "combo_fontsize").SelectedItem = "28";
                ((Button)d.CancelButton).PerformClick();
            });
            Assert.AreEqual(after, Colours());
            Assert.AreEqual(6, f.user.color);
            Assert.AreEqual(4, Body.GetKeiStyle().Width);
            Assert.AreEqual(16, Body.DefFont.Size);
        }

        [Test]
        public void TheEditMenuActsOnTheActiveEditorAndFollowsIt()
        {
            Start("edit");
            Body.EditBox.Select();   // as a click in the editor does
            Application.DoEvents();
            Body.EditBox.PasteString("abc");
            // Nothing is selected yet, so Copy is disabled; select-all then enables Copy, Cut and
            // Delete together.
            Assert.IsFalse(f.EditMenu_Copy.Enabled);
            Menu("すべて選択(&A)").PerformClick();
            Assert.IsTrue(f.EditMenu_Copy.Enabled && f.EditMenu_Cut.Enabled && f.EditMenu_Delete.Enabled);
            f.EditMenu_Cut.PerformClick();
            Assert.AreEqual("", Body.GetText());
            Assert.IsFalse(f.EditMenu_Copy.Enabled || f.EditMenu_Cut.Enabled);
            f.EditMenu_Undo.PerformClick();   // Cut and Delete are undone as the keys' are
            Assert.AreEqual("abc", Body.GetText());
            // Redo repeats the cut, leaving "abc" on the clipboard, so the two pastes give
            // "abcabc". Undo then removes one paste and Redo restores it.
            f.EditMenu_Redo.PerformClick();
            f.EditMenu_Paste.PerformClick();
            f.EditMenu_Paste.PerformClick();
            Assert.AreEqual("abcabc", Body.GetText());
            f.EditMenu_Undo.PerformClick();
            Assert.AreEqual("abc", Body.GetText());
            f.EditMenu_Redo.PerformClick();
            Assert.AreEqual("abcabc", Body.GetText());
            Menu("すべて選択(&A)").PerformClick();
            // Copy before Delete keeps "abcabc" on the clipboard. Delete removes the selection and
            // is undone like Cut.
            f.EditMenu_Copy.PerformClick();
            f.EditMenu_Delete.PerformClick();
            Assert.AreEqual("", Body.GetText());
            Assert.IsFalse(f.EditMenu_Delete.Enabled);
            f.EditMenu_Undo.PerformClick();
            Assert.AreEqual("abcabc", Body.GetText());

            f.toolStripMemo_Click();   // the memo editor has nothing to undo yet
            Application.DoEvents();
            Assert.IsFalse(f.EditMenu_Undo.Enabled);
            Mf.CreateMemo();
            MemoBody.EditBox.Select();
            Application.DoEvents();
            MemoBody.EditBox.PasteString("xyz");
            Assert.IsTrue(f.EditMenu_Undo.Enabled);
            Menu("すべて選択(&A)").PerformClick();
            f.EditMenu_Cut.PerformClick();
            // Cut and two pastes in the memo editor show that the menu follows whichever editor
            // was focused last.
            f.EditMenu_Paste.PerformClick();
            f.EditMenu_Paste.PerformClick();
            Assert.AreEqual("xyzxyz", MemoBody.GetText());
            f.toolStripSchedule_Click();
            // In the schedule view, the top menu that holds select-all is disabled as a whole.
            Assert.IsFalse(Menu("すべて選択(&A)").OwnerItem.Enabled);
        }

        /// <summary>Closes the preview open shows. Mono keeps its page-progress window above it, so Run would not see it.</summary>
        static void Preview(Action open)
        {
            int shown = 0;
            Timer t = new Timer { Interval = 50 };
            // Every 50 ms, a visible preview dialog whose DialogResult is still None is counted
            // and cancelled. Setting the result marks it as answered, so the same dialog is not
            // counted again.
            t.Tick += delegate { foreach (Form o in Application.OpenForms.Cast<Form>().ToArray()) if (o is PrintPreviewDialog && o.Visible && o.DialogResult == DialogResult.None) { shown++; o.DialogResult = DialogResult.Cancel; } };
            t.Start();
            try { open(); }
            finally { t.Dispose(); }
            // Each call must bring up exactly one preview.
            Assert.AreEqual(1, shown, "previews shown");
        }

        [Test]
        public void TheFileMenuImportsPrintsAndSavesAndExitSaves()
        {
            Start("file");
            f.toolStripMemo_Click();
            Application.DoEvents();
            Mf.CreateMemo();
            string txt = Path.Combine(Path.GetTempPath(), "mainfile.txt");
            // The file is Shift_JIS text with a CRLF line end; the import is expected to produce
            // "取り込み\n".
            File.WriteAllText(txt, "取り込み\r\n", Encoding.GetEncoding("Shift_JIS"));
            DiaryTests.Run(delegate { Menu("インポート(&I)...").PerformClick(); }, d => DiaryTests.Pick(d, txt));
            Assert.AreEqual("取り込み\n", MemoBody.GetText());
            string lines = string.Concat(Enumerable.Range(1, 90).Select(n => "line" + n + "\n").ToArray());
            // 90 lines are added to the memo, which is expected to print as three pages.
            MemoBody.EditBox.PasteString(lines);   // a memo of three pages

            // Printed output is looked for as files under HOME/PDF written no earlier than one
            // second before printing starts.
            string pdf = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime since = DateTime.Now.AddSeconds(-1);
            int pages = 0;
            object box = Get<object>(Get<object>(f.scheduleControl.scheduleForm, "monthlySchedule1"), "monthlyScheduleBox1");
            // Counts PrintPage only for real printing, skipping preview passes, on the print
            // documents of the diary, the monthly box and the memo.
            foreach (object o in new object[] { Df, box, Mf }) Get<System.Drawing.Printing.PrintDocument>(o, "printDocument1").PrintPage += (s, e) => { if (!((System.Drawing.Printing.PrintDocument)s).PrintController.IsPreview) pages++; };
            // For each view in turn: page setup is accepted, the preview is opened and cancelled,
            // and printing is accepted.
            foreach (Action view in new Action[] { f.toolStripDiary_Click, f.toolStripSchedule_Click, f.toolStripMemo_Click })
            {
                view();
                DiaryTests.Run(delegate { Menu("ページ設定(&U)...").PerformClick(); }, d => d.DialogResult = DialogResult.OK);
                Preview(Menu("印刷プレビュー(&V)").PerformClick);
                DiaryTests.Run(delegate { Menu("印刷(&P)...").PerformClick(); }, d => d.DialogResult = DialogResult.OK);
            }
            Assert.AreEqual(5, pages);   // a page of the diary and of the schedule, three of the memo
            Func<int> printed = () => Directory.Exists(pdf) ? Directory.GetFiles(pdf).Count(p => File.GetLastWriteTime(p) >= since) : 0;
            // Polls up to 100 times, 300 ms apart (about 30 s), until three new files exist.
            for (int i = 0; i < 100 && printed() < 3; i++) System.Threading.Thread.Sleep(300);
            Assert.GreaterOrEqual(printed(), 3);
            // Waits one more second, then hands the newest file to DiaryTests.Printed with 3.
            System.Threading.Thread.Sleep(1000);
            DiaryTests.Printed(new DirectoryInfo(pdf).GetFiles().OrderBy(p => p.LastWriteTime).Last().FullName, 3);

            // Memoroot may hold backslashes, which are turned into the platform separator before
            // the folder is listed.
            string memos = FileIO.Memoroot.Replace('\\', Path.DirectorySeparatorChar);
            Menu("保存(&S)").PerformClick();
            // Save writes exactly one .mef file, for the one memo.
            Assert.AreEqual(1, Directory.GetFiles(memos, "*.mef").Length);
            MemoBody.EditBox.PasteString("終了");
            // Exit must save as well: "終了", typed after the explicit save, has to come back after
            // the restart.
            Menu("終了(&X)").PerformClick();
            Assert.IsFalse(f.Visible);
            Start("file", false);
            f.toolStripMemo_Click();
            Application.DoEvents();
            Mf.IndexListView.Items[0].Selected = true;
            Assert.AreEqual("取り込み\n" + lines + "終了", MemoBody.GetText());
        }

        [Test]
        public void SearchAllFindsTheWordInEachViewAndOpensEachHit()
        {
            Start("search");
            WriteAll("sakura");
            // Moves to a day other than today and gives it a title with a capital S, for the
            // case-insensitive check later.
            Go(DateTime.Today.Day == 1 ? 2 : 1);
            Title.Focus();
            Title.Text = "Sakura tree";
            // The schedule is moved two months away and its view is shown, so opening a hit must
            // bring back both the right view and the right day.
            f.scheduleControl.Change_SelectDay(DateTime.Today.AddMonths(2));
            f.toolStripSchedule_Click();
            DiaryTests.Run(delegate { Menu("全体検索(&F)...").PerformClick(); }, d =>
            {
                ListView hits = Get<ListView>(d, "HitlistView");
                Get<TextBox>(d, "textBox1").Text = "sakura";
                DiaryTests.Click(d, "button_sarchstart_Click");
                // There is one hit per view, in diary, schedule, memo order. Column 0 holds the
                // category name and column 1 the title.
                Assert.AreEqual("日記 sakura day,スケジュール sakura party,メモ sakura memo",
                    string.Join(",", hits.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray()));
                hits.Items[0].Selected = true;
                Assert.IsTrue(f.diaryControl.Visible);
                Assert.AreEqual(DateTime.Today, f.diaryControl.selectDay);
                Assert.AreEqual("sakura day", Title.Text);
                hits.Items[1].Selected = true;
                Assert.IsTrue(f.scheduleControl.Visible);
                Assert.AreEqual(DateTime.Today, Get<MonthlyScheduleBox>(Get<object>(f.scheduleControl.scheduleForm, "monthlySchedule1"), "monthlyScheduleBox1").FocusDay.Date);
                hits.Items[2].Selected = true;
                Assert.IsTrue(f.memoControl.Visible);
                Assert.AreEqual("sakura memo", Get<TextBox>(Mf, "MemoTitleText").Text);
                Assert.AreEqual("memo sakura", MemoBody.GetText());
                // the diary's category (日記, kept as index "0") is matched by its name, not by the index
                Get<TextBox>(d, "textBox1").Text = "0";
                // With no hits, a message box comes up and is closed by the callback, and the hit
                // list is left empty.
                DiaryTests.Run(delegate { DiaryTests.Click(d, "button_sarchstart_Click"); }, m => m.Close());   // 検索結果がありません。
                Assert.AreEqual(0, hits.Items.Count);
                Get<TextBox>(d, "textBox1").Text = "日記";
                DiaryTests.Click(d, "button_sarchstart_Click");
                CollectionAssert.Contains(hits.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray(), "sakura day");
                // 大文字と小文字を区別しない: the title is lowered too
                Get<CheckBox>(d, "check_LowUp").Checked = false;
                Get<TextBox>(d, "textBox1").Text = "sakura";
                DiaryTests.Click(d, "button_sarchstart_Click");
                // With case ignored, "Sakura tree" is found even though the search word is lower
                // case.
                CollectionAssert.Contains(hits.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray(), "Sakura tree");
                ((Button)d.CancelButton).PerformClick();
            });
        }

        [Test]
        public void TodayTakesTheDiaryAndTheScheduleToToday()
        {
            Start("today");
            // Three months back, so both the day and the month shown differ from today.
            DateTime away = DateTime.Today.AddMonths(-3);
            f.diaryControl.Change_SelectDay(away);
            Menu("今日(&D)").PerformClick();
            Assert.AreEqual(DateTime.Today, f.diaryControl.selectDay);
            // Today's row in the diary list is selected; its row index is the day minus 1.
            Assert.AreEqual(DateTime.Today.Day, f.diaryControl.DiaryList.SelectedIndices[0] + 1);
            f.toolStripSchedule_Click();
            f.scheduleControl.Change_SelectDay(away);
            Menu("今日(&D)").PerformClick();
            Assert.AreEqual(DateTime.Today, Get<MonthlyScheduleBox>(Get<object>(f.scheduleControl.scheduleForm, "monthlySchedule1"), "monthlyScheduleBox1").FocusDay.Date);
        }
    }
}
