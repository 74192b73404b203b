/*
 * Schedule screen that places a toolbar, a month calendar and a ScheduleForm together and passes
 * dates between them. A date picked on the calendar reaches the form through Change_SelectDay, and
 * a date picked on the form moves the calendar through Change_ScheduleDay. SetAccount reloads data
 * only when the user name changes, but it sets the colors again and jumps to today on every call.
 * The toolbar buttons forward to scheduleForm.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// スケジュール画面（左に月カレンダー、右に ScheduleForm、上にツールバー）
    /// </summary>
    public class ScheduleControl : UserControl
    {
        public ScheduleForm scheduleForm = new ScheduleForm();
        public string AccountName = null;
        public MainForm pMain;
        public string MiraiRootFolder = null;
        /// <summary>
        /// リストで予定が一つ選ばれている（ScheduleForm が設定する）
        /// </summary>
        public bool ScheduleEdit = false;

        public ScheduleControl()
        {
            // scheduleForm already exists from its field initializer when InitializeComponent
            // places it. monthlyCalendar1 exists only after this call.
            InitializeComponent();
            scheduleForm.pScheduleControl = this;
            // MonthlyCalendar は sCont を升目に渡し、schedulecontrol に日付の変更と予定の有無を聞く
            monthlyCalendar1.sCont = this;
            monthlyCalendar1.schedulecontrol = this;
            monthlyCalendar1.SelectControl = 2;
        }

        /// <summary>
        /// 別のユーザならそのユーザのスケジュールを読み込む。色と今日の日付は毎回設定する。
        /// 前のユーザの保存は MainForm が先に行う。
        /// </summary>
        public void SetAccount(DIARY_USER Account)
        {
            // On the first call AccountName is null, so data is always loaded. Calling again for
            // the same user skips the reload.
            if (this.AccountName != Account.user)
            {
                AccountName = Account.user;
                // FileIO.FolderIOCheck は MyDiary と MyMemo しか作らず、SaveSchedule はフォルダを作れない
                Directory.CreateDirectory(MiraiRootFolder + Path.DirectorySeparatorChar + AccountName + @"\MySchedule");
                // The folder and the account are set before LoadScheduleForm.
                scheduleForm.MiraiRootFolder = MiraiRootFolder;
                scheduleForm.Account = AccountName;
                scheduleForm.LoadScheduleForm();
            }
            monthlyCalendar1.ChangeColor(Account.color);
            scheduleForm.ChangeColor(Account.color);
            monthlyCalendar1.Today();
        }

        /// <summary>
        /// スケジュール側で日付が選ばれた：カレンダーを動かす
        /// </summary>
        public void Change_ScheduleDay(DateTime date)
        {
            monthlyCalendar1.Change_calenderDay(date);
        }

        /// <summary>
        /// カレンダーで日付が選ばれた：スケジュールを動かす
        /// </summary>
        public void Change_SelectDay(DateTime date)
        {
            scheduleForm.Change_SelectDay(date);
        }

        /// <summary>
        /// その日にかかる予定があるか（バナーは開始日から終了日まで、それ以外は開始日だけ）
        /// </summary>
        public bool ScheduleofDay(DateTime date)
        {
            // Time parts are ignored. For a banner running from the 3rd to the 5th, the 4th
            // matches. A non-banner item matches only on the 3rd. An empty list returns false.
            return scheduleForm.ScheduleList.Exists(s => s.StartDate.Date <= date.Date && date.Date <= (s.Banner ? s.EndDate : s.StartDate).Date);
        }

        /// <summary>
        /// 編集・削除ボタンの有効・無効
        /// </summary>
        public void ButtonMask(bool flg, int n)
        {
            toolStrip_s_Edit.Enabled = flg;
            toolStrip_s_Delete.Enabled = flg;
        }

        public void Today()
        {
            monthlyCalendar1.Today();
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private MonthlyCalendar monthlyCalendar1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStrip_s_Edit;
        private System.Windows.Forms.ToolStripButton toolStrip_s_Delete;
        private System.Windows.Forms.ToolStripButton toolStrip_s_Wareki;
        private System.Windows.Forms.ToolStripButton toolStrip_s_Holiday;
        private System.Windows.Forms.ToolStripButton toolStrip_s_Monday;

        private ToolStripButton AddButton(string text, Image image, EventHandler click)
        {
            // AutoSize is off, so the size stays at 60x50, and magenta pixels in the image are
            // drawn as transparent.
            ToolStripButton b = new ToolStripButton(text, image, click);
            b.AutoSize = false;
            b.Margin = new Padding(1);
            b.ImageScaling = ToolStripItemImageScaling.None;
            b.ImageTransparentColor = Color.Magenta;
            b.Size = new Size(60, 50);
            b.TextImageRelation = TextImageRelation.ImageAboveText;
            toolStrip1.Items.Add(b);
            return b;
        }

        private ToolStripButton AddCheck(string text, bool on)
        {
            // The handler reads all three Checked states at click time and sends the full set. The
            // fields are assigned after AddCheck returns, and the delegate reads them only when
            // clicked.
            ToolStripButton b = AddButton(text, null, delegate { scheduleForm.CheckSchedule(toolStrip_s_Wareki.Checked, toolStrip_s_Holiday.Checked, toolStrip_s_Monday.Checked); });
            b.CheckOnClick = true;
            // Setting Checked raises no Click, so nothing is sent to scheduleForm here.
            b.Checked = on;
            return b;
        }

        /// <summary>
        /// When the restyling loop runs, only the three screen buttons exist, so only they become
        /// image-only at 72x52. The later buttons keep their text at 60x50. The Diary and Memo
        /// delegates read pMain only when clicked. ButtonMask starts Edit and Delete disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.monthlyCalendar1 = new MonthlyCalendar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1（日記・スケジュール・メモは DiaryControl と同じ形）
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(1016, 56);
            AddButton("日記", MiraiDiary.Properties.Resources.toolDiary_3, delegate { pMain.toolStripDiary_Click(); });
            AddButton("スケジュール", MiraiDiary.Properties.Resources.toolSchedule_1, null);
            AddButton("メモ", MiraiDiary.Properties.Resources.toolMemo_1, delegate { pMain.toolStripMemo_Click(); });
            foreach (ToolStripItem b in this.toolStrip1.Items)
            {
                b.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                b.Margin = new Padding(0);
                b.Size = new System.Drawing.Size(72, 52);
            }
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            AddButton("追加", null, delegate { scheduleForm.AddSchedule(); });
            this.toolStrip_s_Edit = AddButton("編集", null, delegate { scheduleForm.EditSchedule(); });
            this.toolStrip_s_Delete = AddButton("削除", null, delegate { scheduleForm.DeleteSchedule(); });
            AddButton("検索", MiraiDiary.Properties.Resources.toolSearch_1, delegate { scheduleForm.SearchSchedule(); });
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            AddButton("月", null, delegate { scheduleForm.ChangeScheduleForm(0); });
            AddButton("週", null, delegate { scheduleForm.ChangeScheduleForm(1); });
            AddButton("日", null, delegate { scheduleForm.ChangeScheduleForm(2); });
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            AddButton("印刷", null, delegate { scheduleForm.Print(); });
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            // 表示選択（旧暦・六曜・節気、祝日、月曜始まり）
            this.toolStrip_s_Wareki = AddCheck("旧暦", true);
            this.toolStrip_s_Holiday = AddCheck("祝日", true);
            this.toolStrip_s_Monday = AddCheck("月曜始まり", false);
            this.toolStrip_s_Monday.Width = 84;
            ButtonMask(false, 0);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Panel1.Controls.Add(this.monthlyCalendar1);
            this.splitContainer1.Panel2.Controls.Add(this.scheduleForm);
            this.splitContainer1.Size = new System.Drawing.Size(1016, 569);
            this.splitContainer1.SplitterDistance = 193;
            // 
            // monthlyCalendar1
            // 
            this.monthlyCalendar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.monthlyCalendar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.monthlyCalendar1.Size = new System.Drawing.Size(193, 193);
            this.scheduleForm.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ScheduleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "ScheduleControl";
            this.Size = new System.Drawing.Size(1016, 625);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
