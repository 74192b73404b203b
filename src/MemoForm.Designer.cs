using System;

namespace MiraiDiary
{
    partial class MemoForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox MemoTitleText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TimeText;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button TimeNowBtn;
        private System.Windows.Forms.DateTimePicker DateText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem strip_CreateMemo;
        private System.Windows.Forms.ToolStripMenuItem strip_DeleteMemo;
        private System.Windows.Forms.ToolStripMenuItem strip_MovebeforeMemo;
        private System.Windows.Forms.ToolStripMenuItem strip_MoveNextMemo;
        private System.Windows.Forms.ImageList imageList2;
        public System.Windows.Forms.Label label_FolderName;
        private System.Windows.Forms.ToolStripMenuItem strip_SearchMemo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btn_keyword;
        private System.Windows.Forms.TextBox text_diarykeyword;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ColumnHeader IndexCol_flg;
        private System.Windows.Forms.ColumnHeader IndexCol_title;
        private System.Windows.Forms.ColumnHeader IndexCol_date;
        public MiraiDiary.SortListView IndexListView;
        private System.Windows.Forms.ImageList imageList3;

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemoForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.IndexListView = new MiraiDiary.SortListView();
            this.IndexCol_flg = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.IndexCol_title = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.IndexCol_date = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label_FolderName = new System.Windows.Forms.Label();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.btn_keyword = new System.Windows.Forms.Button();
            this.text_diarykeyword = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DateText = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.MemoTitleText = new System.Windows.Forms.TextBox();
            this.TimeNowBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TimeText = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.strip_CreateMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.strip_DeleteMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.strip_MovebeforeMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.strip_MoveNextMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.strip_SearchMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Black;
            this.splitContainer1.Panel1.Controls.Add(this.IndexListView);
            this.splitContainer1.Panel1.Controls.Add(this.label_FolderName);
            this.helpProvider1.SetShowHelp(this.splitContainer1.Panel1, ((bool)(resources.GetObject("splitContainer1.Panel1.ShowHelp"))));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.helpProvider1.SetShowHelp(this.splitContainer1.Panel2, ((bool)(resources.GetObject("splitContainer1.Panel2.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
            // 
            // IndexListView
            // 
            this.IndexListView.AllowDrop = true;
            this.IndexListView.ColumnMode = new MiraiDiary.ComparerMode[] {
        MiraiDiary.ComparerMode.Integer,
        MiraiDiary.ComparerMode.String,
        MiraiDiary.ComparerMode.DateTime};
            this.IndexListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.IndexCol_flg,
            this.IndexCol_title,
            this.IndexCol_date});
            resources.ApplyResources(this.IndexListView, "IndexListView");
            this.IndexListView.FullRowSelect = true;
            this.IndexListView.GridLines = true;
            this.IndexListView.HideSelection = false;
            this.IndexListView.MultiSelect = false;
            this.IndexListView.Name = "IndexListView";
            this.helpProvider1.SetShowHelp(this.IndexListView, ((bool)(resources.GetObject("IndexListView.ShowHelp"))));
            this.IndexListView.SmallImageList = this.imageList1;
            this.IndexListView.UseCompatibleStateImageBehavior = false;
            this.IndexListView.View = System.Windows.Forms.View.Details;
            this.IndexListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.IndexListView_DrawColumnHeader);
            this.IndexListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.IndexListView_MouseClick);
            this.IndexListView.SelectedIndexChanged += new System.EventHandler(this.IndexListView_SelectedIndexChanged);
            this.IndexListView.SizeChanged += new System.EventHandler(this.IndexListView_SizeChanged);
            this.IndexListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IndexListView_MouseUp);
            this.IndexListView.Leave += new System.EventHandler(this.IndexListView_Leave);
            this.IndexListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.IndexListView_DragDrop);
            this.IndexListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.IndexListView_ColumnClick);
            this.IndexListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IndexListView_MouseDown);
            this.IndexListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.IndexListView_DragEnter);
            this.IndexListView.DragLeave += new System.EventHandler(this.IndexListView_DragLeave);
            this.IndexListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IndexListView_KeyDown);
            this.IndexListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.IndexListView_ItemDrag);
            this.IndexListView.DragOver += new System.Windows.Forms.DragEventHandler(this.IndexListView_DragOver);
            // 
            // IndexCol_flg
            // 
            resources.ApplyResources(this.IndexCol_flg, "IndexCol_flg");
            // 
            // IndexCol_title
            // 
            resources.ApplyResources(this.IndexCol_title, "IndexCol_title");
            // 
            // IndexCol_date
            // 
            resources.ApplyResources(this.IndexCol_date, "IndexCol_date");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "brank.bmp");
            this.imageList1.Images.SetKeyName(1, "001.gif");
            this.imageList1.Images.SetKeyName(2, "002.gif");
            this.imageList1.Images.SetKeyName(3, "003.gif");
            this.imageList1.Images.SetKeyName(4, "004.gif");
            this.imageList1.Images.SetKeyName(5, "005.gif");
            this.imageList1.Images.SetKeyName(6, "mf_001.gif");
            this.imageList1.Images.SetKeyName(7, "mf_002.gif");
            this.imageList1.Images.SetKeyName(8, "mf_003.gif");
            this.imageList1.Images.SetKeyName(9, "mf_004.gif");
            this.imageList1.Images.SetKeyName(10, "mf_005.gif");
            this.imageList1.Images.SetKeyName(11, "mf_006.gif");
            this.imageList1.Images.SetKeyName(12, "mf_007.gif");
            this.imageList1.Images.SetKeyName(13, "mf_008.gif");
            this.imageList1.Images.SetKeyName(14, "mf_009.gif");
            this.imageList1.Images.SetKeyName(15, "mf_010.gif");
            this.imageList1.Images.SetKeyName(16, "mf_011.gif");
            this.imageList1.Images.SetKeyName(17, "mf_012.gif");
            this.imageList1.Images.SetKeyName(18, "mf_013.gif");
            this.imageList1.Images.SetKeyName(19, "mf_014.gif");
            this.imageList1.Images.SetKeyName(20, "mf_015.gif");
            this.imageList1.Images.SetKeyName(21, "mf_016.gif");
            this.imageList1.Images.SetKeyName(22, "mf_017.gif");
            this.imageList1.Images.SetKeyName(23, "mf_018.gif");
            this.imageList1.Images.SetKeyName(24, "mf_019.gif");
            this.imageList1.Images.SetKeyName(25, "mf_020.gif");
            this.imageList1.Images.SetKeyName(26, "mf_021.gif");
            this.imageList1.Images.SetKeyName(27, "mf_022.gif");
            this.imageList1.Images.SetKeyName(28, "mf_023.gif");
            this.imageList1.Images.SetKeyName(29, "mf_024.gif");
            this.imageList1.Images.SetKeyName(30, "mf_025.gif");
            this.imageList1.Images.SetKeyName(31, "mf_026.gif");
            this.imageList1.Images.SetKeyName(32, "mf_027.gif");
            this.imageList1.Images.SetKeyName(33, "mf_028.gif");
            this.imageList1.Images.SetKeyName(34, "mf_029.gif");
            this.imageList1.Images.SetKeyName(35, "mf_030.gif");
            this.imageList1.Images.SetKeyName(36, "mf_031.gif");
            this.imageList1.Images.SetKeyName(37, "mf_032.gif");
            this.imageList1.Images.SetKeyName(38, "mf_033.gif");
            this.imageList1.Images.SetKeyName(39, "mf_034.gif");
            this.imageList1.Images.SetKeyName(40, "mf_035.gif");
            this.imageList1.Images.SetKeyName(41, "mf_036.gif");
            // 
            // label_FolderName
            // 
            this.label_FolderName.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label_FolderName, "label_FolderName");
            this.label_FolderName.ForeColor = System.Drawing.Color.White;
            this.label_FolderName.ImageList = this.imageList3;
            this.label_FolderName.Name = "label_FolderName";
            this.helpProvider1.SetShowHelp(this.label_FolderName, ((bool)(resources.GetObject("label_FolderName.ShowHelp"))));
            // 
            // imageList3
            // 
            this.imageList3.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList3, "imageList3");
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btn_keyword);
            this.panel4.Controls.Add(this.text_diarykeyword);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider1.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseDown);
            // 
            // btn_keyword
            // 
            resources.ApplyResources(this.btn_keyword, "btn_keyword");
            this.btn_keyword.Name = "btn_keyword";
            this.helpProvider1.SetShowHelp(this.btn_keyword, ((bool)(resources.GetObject("btn_keyword.ShowHelp"))));
            this.btn_keyword.UseVisualStyleBackColor = true;
            this.btn_keyword.Click += new System.EventHandler(this.btn_keyword_Click);
            // 
            // text_diarykeyword
            // 
            resources.ApplyResources(this.text_diarykeyword, "text_diarykeyword");
            this.text_diarykeyword.BackColor = System.Drawing.Color.White;
            this.text_diarykeyword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.text_diarykeyword.Name = "text_diarykeyword";
            this.text_diarykeyword.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.text_diarykeyword, ((bool)(resources.GetObject("text_diarykeyword.ShowHelp"))));
            this.text_diarykeyword.TextChanged += new System.EventHandler(this.text_diarykeyword_TextChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Name = "panel2";
            this.helpProvider1.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.DateText);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.MemoTitleText);
            this.panel1.Controls.Add(this.TimeNowBtn);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TimeText);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // DateText
            // 
            resources.ApplyResources(this.DateText, "DateText");
            this.DateText.CalendarTitleBackColor = System.Drawing.Color.Black;
            this.DateText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DateText.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateText.Name = "DateText";
            this.helpProvider1.SetShowHelp(this.DateText, ((bool)(resources.GetObject("DateText.ShowHelp"))));
            this.DateText.ValueChanged += new System.EventHandler(this.DateText_ValueChanged);
            this.DateText.CloseUp += new System.EventHandler(this.DateText_CloseUp);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // MemoTitleText
            // 
            resources.ApplyResources(this.MemoTitleText, "MemoTitleText");
            this.MemoTitleText.Name = "MemoTitleText";
            this.helpProvider1.SetShowHelp(this.MemoTitleText, ((bool)(resources.GetObject("MemoTitleText.ShowHelp"))));
            this.MemoTitleText.TextChanged += new System.EventHandler(this.MemoTitleText_TextChanged);
            // 
            // TimeNowBtn
            // 
            resources.ApplyResources(this.TimeNowBtn, "TimeNowBtn");
            this.TimeNowBtn.Name = "TimeNowBtn";
            this.helpProvider1.SetShowHelp(this.TimeNowBtn, ((bool)(resources.GetObject("TimeNowBtn.ShowHelp"))));
            this.TimeNowBtn.UseVisualStyleBackColor = true;
            this.TimeNowBtn.Click += new System.EventHandler(this.TimeNowBtn_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // TimeText
            // 
            this.TimeText.BackColor = System.Drawing.Color.White;
            this.TimeText.Cursor = System.Windows.Forms.Cursors.No;
            resources.ApplyResources(this.TimeText, "TimeText");
            this.TimeText.Name = "TimeText";
            this.TimeText.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.TimeText, ((bool)(resources.GetObject("TimeText.ShowHelp"))));
            this.TimeText.TextChanged += new System.EventHandler(this.TimeText_TextChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.strip_CreateMemo,
            this.strip_DeleteMemo,
            this.strip_MovebeforeMemo,
            this.strip_MoveNextMemo,
            this.strip_SearchMemo});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.helpProvider1.SetShowHelp(this.contextMenuStrip1, ((bool)(resources.GetObject("contextMenuStrip1.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // strip_CreateMemo
            // 
            this.strip_CreateMemo.Name = "strip_CreateMemo";
            resources.ApplyResources(this.strip_CreateMemo, "strip_CreateMemo");
            this.strip_CreateMemo.Click += new System.EventHandler(this.strip_CreateMemo_Click);
            // 
            // strip_DeleteMemo
            // 
            this.strip_DeleteMemo.Name = "strip_DeleteMemo";
            resources.ApplyResources(this.strip_DeleteMemo, "strip_DeleteMemo");
            this.strip_DeleteMemo.Click += new System.EventHandler(this.strip_DeleteMemo_Click);
            // 
            // strip_MovebeforeMemo
            // 
            this.strip_MovebeforeMemo.Name = "strip_MovebeforeMemo";
            resources.ApplyResources(this.strip_MovebeforeMemo, "strip_MovebeforeMemo");
            this.strip_MovebeforeMemo.Click += new System.EventHandler(this.strip_MovebeforeMemo_Click);
            // 
            // strip_MoveNextMemo
            // 
            this.strip_MoveNextMemo.Name = "strip_MoveNextMemo";
            resources.ApplyResources(this.strip_MoveNextMemo, "strip_MoveNextMemo");
            this.strip_MoveNextMemo.Click += new System.EventHandler(this.strip_MoveNextMemo_Click);
            // 
            // strip_SearchMemo
            // 
            this.strip_SearchMemo.Name = "strip_SearchMemo";
            resources.ApplyResources(this.strip_SearchMemo, "strip_SearchMemo");
            this.strip_SearchMemo.Click += new System.EventHandler(this.strip_SearchMemo_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "b_folb1.ico");
            this.imageList2.Images.SetKeyName(1, "b_folb2.ico");
            this.imageList2.Images.SetKeyName(2, "b_folb3.ico");
            this.imageList2.Images.SetKeyName(3, "b_folb4.ico");
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.helpProvider1.SetShowHelp(this.contextMenuStrip2, ((bool)(resources.GetObject("contextMenuStrip2.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.フラグ3ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            this.pageSetupDialog1.EnableMetric = true;
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.helpProvider1.SetShowHelp(this.printPreviewDialog1, ((bool)(resources.GetObject("printPreviewDialog1.ShowHelp"))));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // MemoForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "MemoForm";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.MemoForm_Load);
            this.Leave += new System.EventHandler(this.MemoForm_Leave);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
