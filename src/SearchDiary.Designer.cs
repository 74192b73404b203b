namespace MiraiDiary
{
	partial class SearchDiary
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.check_foritem = new System.Windows.Forms.CheckBox();
			this.check_formemo = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.check_fornumber = new System.Windows.Forms.CheckBox();
			this.check_forkeyword = new System.Windows.Forms.CheckBox();
			this.sarchrulegroup = new System.Windows.Forms.GroupBox();
			this.check_HiraKata = new System.Windows.Forms.CheckBox();
			this.check_LowUp = new System.Windows.Forms.CheckBox();
			this.check_NaWi = new System.Windows.Forms.CheckBox();
			this.button_sarchstart = new System.Windows.Forms.Button();
			this.button_sarchcancel = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.combo_searchstr = new System.Windows.Forms.TextBox();
            this.gEdit1 = new MiraiDiary.GEdit();
            this.groupBox1.SuspendLayout();
            this.sarchrulegroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "検索文字列";
            // 
            // check_foritem
            // 
            this.check_foritem.AutoSize = true;
            this.check_foritem.Checked = true;
            this.check_foritem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_foritem.Location = new System.Drawing.Point(16, 24);
            this.check_foritem.Name = "check_foritem";
            this.check_foritem.Size = new System.Drawing.Size(59, 16);
            this.check_foritem.TabIndex = 4;
            this.check_foritem.Text = "タイトル";
            this.check_foritem.UseVisualStyleBackColor = true;
            // 
            // check_formemo
            // 
            this.check_formemo.AutoSize = true;
            this.check_formemo.Checked = true;
            this.check_formemo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_formemo.Location = new System.Drawing.Point(16, 45);
            this.check_formemo.Name = "check_formemo";
            this.check_formemo.Size = new System.Drawing.Size(72, 16);
            this.check_formemo.TabIndex = 5;
            this.check_formemo.Text = "日記本文";
            this.check_formemo.UseVisualStyleBackColor = true;
            this.check_formemo.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = "sarchitemgroup";
            this.groupBox1.Controls.Add(this.gEdit1);
            this.groupBox1.Controls.Add(this.check_fornumber);
            this.groupBox1.Controls.Add(this.check_forkeyword);
            this.groupBox1.Controls.Add(this.check_foritem);
            this.groupBox1.Controls.Add(this.check_formemo);
            this.groupBox1.Location = new System.Drawing.Point(12, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(282, 97);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "対象アイテム";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // check_fornumber
            // 
            this.check_fornumber.AutoSize = true;
            this.check_fornumber.Checked = true;
            this.check_fornumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_fornumber.Location = new System.Drawing.Point(132, 46);
            this.check_fornumber.Name = "check_fornumber";
            this.check_fornumber.Size = new System.Drawing.Size(48, 16);
            this.check_fornumber.TabIndex = 13;
            this.check_fornumber.Text = "数値";
            this.check_fornumber.UseVisualStyleBackColor = true;
            // 
            // check_forkeyword
            // 
            this.check_forkeyword.AutoSize = true;
            this.check_forkeyword.Checked = true;
            this.check_forkeyword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_forkeyword.Location = new System.Drawing.Point(132, 24);
            this.check_forkeyword.Name = "check_forkeyword";
            this.check_forkeyword.Size = new System.Drawing.Size(58, 16);
            this.check_forkeyword.TabIndex = 11;
            this.check_forkeyword.Text = "カテゴリ";
            this.check_forkeyword.UseVisualStyleBackColor = true;
            // 
            // sarchrulegroup
            // 
            this.sarchrulegroup.Controls.Add(this.check_HiraKata);
            this.sarchrulegroup.Controls.Add(this.check_LowUp);
            this.sarchrulegroup.Controls.Add(this.check_NaWi);
            this.sarchrulegroup.Location = new System.Drawing.Point(12, 165);
            this.sarchrulegroup.Name = "sarchrulegroup";
            this.sarchrulegroup.Size = new System.Drawing.Size(282, 80);
            this.sarchrulegroup.TabIndex = 7;
            this.sarchrulegroup.TabStop = false;
            this.sarchrulegroup.Text = "検索条件";
            // 
            // check_HiraKata
            // 
            this.check_HiraKata.AutoSize = true;
            this.check_HiraKata.Checked = true;
            this.check_HiraKata.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_HiraKata.Location = new System.Drawing.Point(16, 58);
            this.check_HiraKata.Name = "check_HiraKata";
            this.check_HiraKata.Size = new System.Drawing.Size(158, 16);
            this.check_HiraKata.TabIndex = 6;
            this.check_HiraKata.Text = "ひらがなとカタカナを区別する";
            this.check_HiraKata.UseVisualStyleBackColor = true;
            // 
            // check_LowUp
            // 
            this.check_LowUp.AutoSize = true;
            this.check_LowUp.Checked = true;
            this.check_LowUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_LowUp.Location = new System.Drawing.Point(16, 18);
            this.check_LowUp.Name = "check_LowUp";
            this.check_LowUp.Size = new System.Drawing.Size(156, 16);
            this.check_LowUp.TabIndex = 4;
            this.check_LowUp.Text = "大文字と小文字を区別する";
            this.check_LowUp.UseVisualStyleBackColor = true;
            // 
            // check_NaWi
            // 
            this.check_NaWi.Checked = true;
            this.check_NaWi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_NaWi.Location = new System.Drawing.Point(16, 38);
            this.check_NaWi.Name = "check_NaWi";
            this.check_NaWi.Size = new System.Drawing.Size(132, 16);
            this.check_NaWi.TabIndex = 5;
            this.check_NaWi.Text = "全角と半角を区別する";
            this.check_NaWi.UseVisualStyleBackColor = true;
            // 
            // button_sarchstart
            // 
            this.button_sarchstart.Location = new System.Drawing.Point(219, 251);
            this.button_sarchstart.Name = "button_sarchstart";
            this.button_sarchstart.Size = new System.Drawing.Size(75, 23);
            this.button_sarchstart.TabIndex = 8;
            this.button_sarchstart.Text = "検索";
            this.button_sarchstart.UseVisualStyleBackColor = true;
            this.button_sarchstart.Click += new System.EventHandler(this.button_sarchstart_Click);
            // 
            // button_sarchcancel
            // 
            this.button_sarchcancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_sarchcancel.Location = new System.Drawing.Point(219, 499);
            this.button_sarchcancel.Name = "button_sarchcancel";
            this.button_sarchcancel.Size = new System.Drawing.Size(75, 23);
            this.button_sarchcancel.TabIndex = 9;
            this.button_sarchcancel.Text = "閉じる";
            this.button_sarchcancel.UseVisualStyleBackColor = true;
            this.button_sarchcancel.Click += new System.EventHandler(this.button_sarchcancel_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(14, 289);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(282, 194);
            this.listView1.TabIndex = 10;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 24;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "日付";
            this.columnHeader2.Width = 92;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "タイトル";
            this.columnHeader3.Width = 152;
            // 
            // combo_searchstr
            // 
            this.combo_searchstr.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.combo_searchstr.Location = new System.Drawing.Point(9, 22);
            this.combo_searchstr.MaximumSize = new System.Drawing.Size(285, 23);
            this.combo_searchstr.MaxLength = 30;
            this.combo_searchstr.MinimumSize = new System.Drawing.Size(4, 23);
            this.combo_searchstr.Name = "combo_searchstr";
            this.combo_searchstr.Size = new System.Drawing.Size(285, 20);
            this.combo_searchstr.TabIndex = 12;
            // 
            // gEdit1
            // 
            this.gEdit1.AllowDrop = true;
            this.gEdit1.AutoSize = true;
            this.gEdit1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gEdit1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gEdit1.Location = new System.Drawing.Point(180, 66);
            this.gEdit1.Name = "gEdit1";
            this.gEdit1.Size = new System.Drawing.Size(118, 102);
            this.gEdit1.TabIndex = 14;
            this.gEdit1.Visible = false;
            // 
            // SearchDiary
            // 
            this.AcceptButton = this.button_sarchstart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_sarchcancel;
            this.ClientSize = new System.Drawing.Size(320, 545);
            this.Controls.Add(this.combo_searchstr);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button_sarchcancel);
            this.Controls.Add(this.button_sarchstart);
            this.Controls.Add(this.sarchrulegroup);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDiary";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "日記検索";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.sarchrulegroup.ResumeLayout(false);
            this.sarchrulegroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox check_foritem;
		private System.Windows.Forms.CheckBox check_formemo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox sarchrulegroup;
		private System.Windows.Forms.CheckBox check_LowUp;
		private System.Windows.Forms.CheckBox check_NaWi;
		private System.Windows.Forms.CheckBox check_HiraKata;
		private System.Windows.Forms.Button button_sarchstart;
		private System.Windows.Forms.Button button_sarchcancel;
		private System.Windows.Forms.CheckBox check_fornumber;
		private System.Windows.Forms.CheckBox check_forkeyword;
		private MiraiDiary.GEdit gEdit1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		public System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.TextBox combo_searchstr;
	}
}
