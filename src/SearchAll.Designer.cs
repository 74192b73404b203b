namespace MiraiDiary
{
	partial class SearchAll
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.HitlistView = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.button_sarchcancel = new System.Windows.Forms.Button();
			this.check_HiraKata = new System.Windows.Forms.CheckBox();
			this.button_sarchstart = new System.Windows.Forms.Button();
			this.check_NaWi = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.check_fordiary = new System.Windows.Forms.CheckBox();
			this.check_LowUp = new System.Windows.Forms.CheckBox();
			this.sarchrulegroup = new System.Windows.Forms.GroupBox();
			this.gEdit1 = new GEdit();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.check_formemo = new System.Windows.Forms.CheckBox();
			this.check_forschedule = new System.Windows.Forms.CheckBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.sarchrulegroup.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// HitlistView
			// 
			this.HitlistView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.HitlistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4});
			this.HitlistView.FullRowSelect = true;
			this.HitlistView.HideSelection = false;
			this.HitlistView.Location = new System.Drawing.Point(16, 299);
			this.HitlistView.MultiSelect = false;
			this.HitlistView.Name = "HitlistView";
			this.HitlistView.Size = new System.Drawing.Size(314, 232);
			this.HitlistView.TabIndex = 22;
			this.HitlistView.UseCompatibleStateImageBehavior = false;
			this.HitlistView.View = System.Windows.Forms.View.Details;
			this.HitlistView.SelectedIndexChanged += new System.EventHandler(this.HitlistView_SelectedIndexChanged);
			this.HitlistView.DoubleClick += new System.EventHandler(this.HitlistView_DoubleClick);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "アイテム";
			this.columnHeader2.Width = 58;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "タイトル";
			this.columnHeader3.Width = 125;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "日付";
			this.columnHeader4.Width = 126;
			// 
			// button_sarchcancel
			// 
			this.button_sarchcancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_sarchcancel.Location = new System.Drawing.Point(250, 561);
			this.button_sarchcancel.Name = "button_sarchcancel";
			this.button_sarchcancel.Size = new System.Drawing.Size(75, 23);
			this.button_sarchcancel.TabIndex = 20;
			this.button_sarchcancel.Text = "閉じる";
			this.button_sarchcancel.UseVisualStyleBackColor = true;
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
			// button_sarchstart
			// 
			this.button_sarchstart.Location = new System.Drawing.Point(250, 255);
			this.button_sarchstart.Name = "button_sarchstart";
			this.button_sarchstart.Size = new System.Drawing.Size(78, 23);
			this.button_sarchstart.TabIndex = 19;
			this.button_sarchstart.Text = "検索";
			this.button_sarchstart.UseVisualStyleBackColor = true;
			this.button_sarchstart.Click += new System.EventHandler(this.button_sarchstart_Click);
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
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 15;
			this.label1.Text = "検索文字列";
			// 
			// check_fordiary
			// 
			this.check_fordiary.AutoSize = true;
			this.check_fordiary.Checked = true;
			this.check_fordiary.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_fordiary.Location = new System.Drawing.Point(22, 29);
			this.check_fordiary.Name = "check_fordiary";
			this.check_fordiary.Size = new System.Drawing.Size(48, 16);
			this.check_fordiary.TabIndex = 5;
			this.check_fordiary.Text = "日記";
			this.check_fordiary.UseVisualStyleBackColor = true;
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
			// sarchrulegroup
			// 
			this.sarchrulegroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sarchrulegroup.Controls.Add(this.gEdit1);
			this.sarchrulegroup.Controls.Add(this.check_HiraKata);
			this.sarchrulegroup.Controls.Add(this.check_LowUp);
			this.sarchrulegroup.Controls.Add(this.check_NaWi);
			this.sarchrulegroup.Location = new System.Drawing.Point(16, 145);
			this.sarchrulegroup.Name = "sarchrulegroup";
			this.sarchrulegroup.Size = new System.Drawing.Size(314, 92);
			this.sarchrulegroup.TabIndex = 18;
			this.sarchrulegroup.TabStop = false;
			this.sarchrulegroup.Text = "検索条件";
			// 
			// gEdit1
			// 
			this.gEdit1.AllowDrop = true;
			this.gEdit1.AutoSize = true;
			this.gEdit1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gEdit1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.gEdit1.Location = new System.Drawing.Point(234, 12);
			this.gEdit1.Name = "gEdit1";
			this.gEdit1.Size = new System.Drawing.Size(74, 92);
			this.gEdit1.TabIndex = 6;
			this.gEdit1.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = "sarchitemgroup";
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.check_formemo);
			this.groupBox1.Controls.Add(this.check_forschedule);
			this.groupBox1.Controls.Add(this.check_fordiary);
			this.groupBox1.Location = new System.Drawing.Point(15, 66);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(316, 68);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "対象アイテム";
			// 
			// check_formemo
			// 
			this.check_formemo.AutoSize = true;
			this.check_formemo.Checked = true;
			this.check_formemo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_formemo.Location = new System.Drawing.Point(231, 29);
			this.check_formemo.Name = "check_formemo";
			this.check_formemo.Size = new System.Drawing.Size(41, 16);
			this.check_formemo.TabIndex = 7;
			this.check_formemo.Text = "メモ";
			this.check_formemo.UseVisualStyleBackColor = true;
			// 
			// check_forschedule
			// 
			this.check_forschedule.AutoSize = true;
			this.check_forschedule.Checked = true;
			this.check_forschedule.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_forschedule.Location = new System.Drawing.Point(107, 29);
			this.check_forschedule.Name = "check_forschedule";
			this.check_forschedule.Size = new System.Drawing.Size(80, 16);
			this.check_forschedule.TabIndex = 6;
			this.check_forschedule.Text = "スケジュール";
			this.check_forschedule.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(15, 31);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(316, 19);
			this.textBox1.TabIndex = 23;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
			// 
			// SearchAll
			// 
			this.AcceptButton = this.button_sarchstart;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.button_sarchcancel;
			this.ClientSize = new System.Drawing.Size(346, 618);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.HitlistView);
			this.Controls.Add(this.button_sarchcancel);
			this.Controls.Add(this.button_sarchstart);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.sarchrulegroup);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchAll";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "全体検索";
			this.Load += new System.EventHandler(this.SearchAll_Load);
			this.sarchrulegroup.ResumeLayout(false);
			this.sarchrulegroup.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ListView HitlistView;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button button_sarchcancel;
		private GEdit gEdit1;
		private System.Windows.Forms.CheckBox check_HiraKata;
		private System.Windows.Forms.Button button_sarchstart;
		private System.Windows.Forms.CheckBox check_NaWi;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox check_fordiary;
		private System.Windows.Forms.CheckBox check_LowUp;
		private System.Windows.Forms.GroupBox sarchrulegroup;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox check_forschedule;
		private System.Windows.Forms.CheckBox check_formemo;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.HelpProvider helpProvider1;
	}
}
