/*
 * Hosts the diary, schedule and memo views in one window and routes the shared menu to whichever
 * view is showing. The constructor reads the saved user list and takes its first entry, or asks
 * for a user if the list is empty. It then gives each view the form, the root folder and the
 * account before docking them. ShowView keeps one view visible and saves all views on every switch
 * after the first. Menu handlers dispatch on activeView, and choosing a user or closing the form
 * goes through SetLastUser, which moves that user to the front of the list and writes the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace MiraiDiary
{
    /// <summary>
    /// メイン画面（日記・スケジュール・メモを切り替えて表示する）
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Name of the file under MiraiRootFolder that holds the serialized user list; the
        /// constructor reads it and SetLastUser rewrites it.
        /// </summary>
        private const string USER_LIST_FILE_NAME = "user.list";
        private char sc = Path.DirectorySeparatorChar;

        /// <summary>
        /// Default text style handed to the memo view; changeFont replaces it and the memo view
        /// reads it when it loads.
        /// </summary>
        public StyleDataInfo DefFont = new StyleDataInfo();
        public KeisenStyle DefKeisen = new KeisenStyle(1);
        public DIARY_USER user;
        /// <summary>
        /// The application folder without its trailing separator, so appending sc and a name gives
        /// a single separator, as in MiraiRootFolder + sc + "user.list".
        /// </summary>
        public string MiraiRootFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        // 先頭が最後に使ったユーザ
        private List<DIARY_USER> userList = new List<DIARY_USER>();

        public DiaryControl diaryControl;
        public ScheduleControl scheduleControl;
        public MemoControl memoControl;
        /// <summary>
        /// The view currently shown; it is null until the constructor's first ShowView, which is
        /// how ShowView knows to skip saving on that call.
        /// </summary>
        private Control activeView;

        private MenuStrip menuStrip1;
        public ToolStripMenuItem FileMenu_Inport;
        public ToolStripMenuItem EditMenu_Undo;
        public ToolStripMenuItem EditMenu_Redo;
        public ToolStripMenuItem EditMenu_Copy;
        public ToolStripMenuItem EditMenu_Cut;
        public ToolStripMenuItem EditMenu_Paste;
        public ToolStripMenuItem EditMenu_Delete;
        private ToolStripMenuItem EditMenu;

        public MainForm()
        {
            InitializeComponent();
            // A null result leaves userList as the empty list it was created with, so the user is
            // asked.
            object list = FileIO.LoadFromBinaryFile(MiraiRootFolder + sc + USER_LIST_FILE_NAME);
            if (list != null)
            {
                userList = (List<DIARY_USER>)list;
            }
            if (userList.Count > 0)
            {
                user = userList[0];
            }
            else
            {
                // On cancel the constructor returns before any view is created, so diaryControl
                // stays null and MainForm_FormClosing skips saving.
                user = AskUser();
                if (user == null)
                {
                    return;
                }
            }
            // 各画面はロード前に pMain・ルートフォルダ・アカウントを設定する
            diaryControl = new DiaryControl();
            diaryControl.pMain = this;
            diaryControl.MiraiRootFolder = MiraiRootFolder;
            diaryControl.SetAccount(user);
            scheduleControl = new ScheduleControl();
            scheduleControl.pMain = this;
            scheduleControl.MiraiRootFolder = MiraiRootFolder;
            scheduleControl.SetAccount(user);
            memoControl = new MemoControl();
            memoControl.pMain = this;
            memoControl.MiraiRootFolder = MiraiRootFolder;
            memoControl.SetAccount(user);
            // Each view fills the client area and starts hidden; BringToFront lets the menu strip
            // take its place first in docking, so the fill uses only the space below the menu.
            foreach (Control c in new Control[] { diaryControl, scheduleControl, memoControl })
            {
                c.Dock = DockStyle.Fill;
                c.Visible = false;
                this.Controls.Add(c);
                c.BringToFront();
            }
            // Diary is the first view shown; activeView is still null here, so nothing is saved.
            ShowView(diaryControl);
        }

        //---------------------------------
        // ユーザの選択・追加
        //---------------------------------
        private DIARY_USER AskUser()
        {
            UserDialog dlg = new UserDialog();
            dlg.userList = userList;
            dlg.StartPosition = FormStartPosition.CenterScreen;
            // Any result other than OK, including closing the dialog, yields null and leaves the
            // list untouched.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            SetLastUser(dlg.selectUser);
            return dlg.selectUser;
        }

        /// <summary>
        /// Moves u to the front and writes the whole list: with [A, B, C], SetLastUser(C) gives [C,
        /// A, B]; a user not yet in the list is simply inserted at the front.
        /// </summary>
        private void SetLastUser(DIARY_USER u)
        {
            userList.Remove(u);
            userList.Insert(0, u);
            FileIO.SaveToBinaryFile(userList, MiraiRootFolder + sc + USER_LIST_FILE_NAME);
        }

        public void UserSelect(int mode)
        {
            DIARY_USER u = AskUser();
            if (u == null)
            {
                return;
            }
            // Saves under the old account before the views are pointed at the new one.
            SaveAllData();
            user = u;
            diaryControl.SetAccount(user);
            scheduleControl.SetAccount(user);
            memoControl.SetAccount(user);
        }

        /// <summary>
        /// Switches to u directly, promotes it in the saved list and passes it to all three views.
        /// </summary>
        public void changeUserSetting(DIARY_USER u)
        {
            user = u;
            SetLastUser(u);
            diaryControl.SetAccount(u);
            scheduleControl.SetAccount(u);
            memoControl.SetAccount(u);
        }

        /// <summary>
        /// Stores the new ruled-line style as the default and pushes it to the diary and memo
        /// views; the schedule view is not given it.
        /// </summary>
        public void changeKeiStyle(KeisenStyle keisen)
        {
            DefKeisen = keisen;
            diaryControl.ChangeKeiStyle(keisen);
            memoControl.memoForm.SetKeiStyle(keisen);
        }

        public void changeFont(StyleDataInfo font)
        {
            DefFont = font;
            memoControl.memoForm.SetStyleData(font);
        }

        /// <summary>
        /// Order is diary, memo, schedule; called before view switches, user changes, search, memo
        /// settings and closing.
        /// </summary>
        public void SaveAllData()
        {
            diaryControl.SaveDiary();
            memoControl.SaveMemo();
            scheduleControl.scheduleForm.SaveSchedule();
        }

        //---------------------------------
        // 画面の切り替え
        //---------------------------------
        private void ShowView(Control view)
        {
            if (activeView != null)
            {
                SaveAllData();
            }
            activeView = view;
            view.Visible = true;
            foreach (Control c in new Control[] { diaryControl, scheduleControl, memoControl })
            {
                if (c != view)
                {
                    c.Visible = false;
                }
            }
            // The menu handlers have no schedule branch for edit or import, so both menus are
            // disabled while the schedule view is shown.
            EditMenu.Enabled = view != scheduleControl;
            FileMenu_Inport.Enabled = view != scheduleControl;
            // The diary and memo views copy their toolbar buttons' enabled states into the Edit
            // menu items.
            if (view == diaryControl)
            {
                diaryControl.MaskMenu();
            }
            else if (view == memoControl)
            {
                memoControl.MaskMenu();
            }
        }

        public void toolStripDiary_Click()
        {
            ShowView(diaryControl);
        }

        public void toolStripSchedule_Click()
        {
            ShowView(scheduleControl);
        }

        public void toolStripMemo_Click()
        {
            ShowView(memoControl);
        }

        //---------------------------------
        // メニュー
        //---------------------------------
        private void FileMenu_Inport_Click(object sender, EventArgs e)
        {
            // Import does nothing in the schedule view, where the menu is also disabled.
            if (activeView == diaryControl) diaryControl.Inport();
            else if (activeView == memoControl) memoControl.memoForm.Inport();
        }

        private void FileMenu_Print_Click(object sender, EventArgs e)
        {
            // The final else covers the memo view.
            if (activeView == diaryControl) diaryControl.Print();
            else if (activeView == scheduleControl) scheduleControl.scheduleForm.Print();
            else memoControl.memoForm.MemoFilePrint();
        }

        private void FileMenu_Preview_Click(object sender, EventArgs e)
        {
            if (activeView == diaryControl) diaryControl.PrintPreviw();
            else if (activeView == scheduleControl) scheduleControl.scheduleForm.PrintPreview();
            else memoControl.memoForm.MemoFilePrintPreview();
        }

        private void FileMenu_PageSetup_Click(object sender, EventArgs e)
        {
            if (activeView == diaryControl) diaryControl.PageSet();
            else if (activeView == scheduleControl) scheduleControl.scheduleForm.PageSetup();
            else memoControl.memoForm.SetPrinter();
        }

        private void FileMenu_Save_Click(object sender, EventArgs e)
        {
            SaveAllData();
        }

        /// <summary>
        /// The Select All item is not kept in a field, so it is the one reached by the last else;
        /// in the schedule view nothing happens.
        /// </summary>
        private void EditMenu_Click(object sender, EventArgs e)
        {
            if (activeView == diaryControl)
            {
                if (sender == EditMenu_Undo) diaryControl.Undo();
                else if (sender == EditMenu_Redo) diaryControl.Redo();
                else if (sender == EditMenu_Cut) diaryControl.Cut();
                else if (sender == EditMenu_Copy) diaryControl.Copy();
                else if (sender == EditMenu_Paste) diaryControl.Paste();
                else if (sender == EditMenu_Delete) diaryControl.Delete();
                else diaryControl.SelectAll();
            }
            else if (activeView == memoControl)
            {
                MemoForm m = memoControl.memoForm;
                if (sender == EditMenu_Undo) m.Undo();
                else if (sender == EditMenu_Redo) m.Redo();
                else if (sender == EditMenu_Cut) m.Cut();
                else if (sender == EditMenu_Copy) m.Copy();
                else if (sender == EditMenu_Paste) m.Paste();
                else if (sender == EditMenu_Delete) m.Delete();
                else m.SelectAll();
            }
        }

        private void SearchMenu_Click(object sender, EventArgs e)
        {
            // Writes pending edits first, then hands the dialog the views and their search lists;
            // the dialog is disposed once it closes.
            SaveAllData();
            SearchAll search = new SearchAll();
            search.pMain = this;
            search.Account = user.user;
            search.MiraiRootFolder = MiraiRootFolder;
            search.diaryform = diaryControl.SearchAllD();
            search.scheduleform = scheduleControl.scheduleForm;
            search.memoform = memoControl.memoForm;
            search.ScheduleSeachList = scheduleControl.scheduleForm.SearchAll();
            search.StartPosition = FormStartPosition.CenterParent;
            search.ShowDialog(this);
            search.Dispose();
        }

        private void TodayMenu_Click(object sender, EventArgs e)
        {
            // In the memo view this does nothing.
            if (activeView == diaryControl) diaryControl.TodayDiary();
            else if (activeView == scheduleControl) scheduleControl.Today();
        }

        private void SettingMenu_Click(object sender, EventArgs e)
        {
            // Every view except memo, schedule included, opens the diary's settings.
            if (activeView == memoControl) memoControl.Setting();
            else diaryControl.toolStripSetting_Click(sender, e);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // diaryControl is null only when the startup user prompt was cancelled; otherwise data
            // is saved and the current user becomes first in the saved list for the next start.
            if (diaryControl != null)
            {
                SaveAllData();
                SetLastUser(user);
            }
        }

        /// <summary>
        /// Adds a clickable item to parent's drop-down and returns it so callers can keep it or set
        /// shortcut keys on it.
        /// </summary>
        private ToolStripMenuItem MenuItem(ToolStripMenuItem parent, string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
            parent.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// Builds the File, Edit and Tool menus; the Edit items share EditMenu_Click, which tells
        /// them apart by sender.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("ファイル(&F)");
            this.FileMenu_Inport = MenuItem(file, "インポート(&I)...", FileMenu_Inport_Click);
            file.DropDownItems.Add(new ToolStripSeparator());
            MenuItem(file, "印刷(&P)...", FileMenu_Print_Click).ShortcutKeys = Keys.Control | Keys.P;
            MenuItem(file, "印刷プレビュー(&V)", FileMenu_Preview_Click);
            MenuItem(file, "ページ設定(&U)...", FileMenu_PageSetup_Click);
            file.DropDownItems.Add(new ToolStripSeparator());
            MenuItem(file, "保存(&S)", FileMenu_Save_Click).ShortcutKeys = Keys.Control | Keys.S;
            MenuItem(file, "終了(&X)", delegate { this.Close(); });
            this.EditMenu = new ToolStripMenuItem("編集(&E)");
            this.EditMenu_Undo = MenuItem(EditMenu, "元に戻す(&U)", EditMenu_Click);
            this.EditMenu_Redo = MenuItem(EditMenu, "やり直し(&R)", EditMenu_Click);
            EditMenu.DropDownItems.Add(new ToolStripSeparator());
            this.EditMenu_Cut = MenuItem(EditMenu, "切り取り(&T)", EditMenu_Click);
            this.EditMenu_Copy = MenuItem(EditMenu, "コピー(&C)", EditMenu_Click);
            this.EditMenu_Paste = MenuItem(EditMenu, "貼り付け(&P)", EditMenu_Click);
            this.EditMenu_Delete = MenuItem(EditMenu, "削除(&D)", EditMenu_Click);
            EditMenu.DropDownItems.Add(new ToolStripSeparator());
            MenuItem(EditMenu, "すべて選択(&A)", EditMenu_Click);
            ToolStripMenuItem tool = new ToolStripMenuItem("ツール(&T)");
            MenuItem(tool, "全体検索(&F)...", SearchMenu_Click);
            MenuItem(tool, "今日(&D)", TodayMenu_Click);
            tool.DropDownItems.Add(new ToolStripSeparator());
            MenuItem(tool, "設定(&O)...", SettingMenu_Click);
            MenuItem(tool, "ユーザーの選択(&U)...", delegate { UserSelect(0); });
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { file, EditMenu, tool });
            this.MainMenuStrip = this.menuStrip1;
            this.Controls.Add(this.menuStrip1);
            this.ClientSize = new System.Drawing.Size(1016, 649);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "日記帳";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        }
    }
}
