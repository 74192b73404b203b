/*
 * Modal settings dialog for memos: it edits a keyword list, a ruled-line style (width, dash
 * pattern, color), a default font and whether the memo list sits above the body text. The caller
 * fills the public fields keyList, KeiStyle, defFont and memoOrientation before showing the form,
 * and MemoSetteing_Load copies them into the controls. Event handlers then write each change
 * straight back into those fields: keyList and KeiStyle are changed in place and defFont is
 * replaced. memoOrientation is written only when OK is clicked; the other fields keep their edits
 * whichever button closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drawing = System.Drawing;
using Drawing2D = System.Drawing.Drawing2D;

namespace MiraiDiary {
    public class MemoSetteing : System.Windows.Forms.Form {
       /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btn_delkeyword;
        private System.Windows.Forms.Button btn_addkeyword;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button_color;
        private System.Windows.Forms.ComboBox comboBox_Pattern;
        private System.Windows.Forms.ComboBox comboBox_width;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.CheckBox checkBox_strikeout;
        private System.Windows.Forms.CheckBox checkBox_underline;
        private System.Windows.Forms.CheckBox checkBox_italic;
        private System.Windows.Forms.CheckBox checkBox_bold;
        private System.Windows.Forms.Button button_fontColor;
        private System.Windows.Forms.ComboBox combo_fontsize;
        private System.Windows.Forms.ComboBox combo_fontname;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox checkBox_horizontal;

        /// <summary>
        /// Load lists these keywords in order; the add and delete handlers change this list and
        /// listView2 at the same index so the two stay aligned.
        /// </summary>
        public KeywordList keyList = new KeywordList();
        /// <summary>
        /// Load reads its width, style and color into the controls, the handlers change them in
        /// place, and both owner-draw combo boxes draw their previews with its color.
        /// </summary>
        public KeisenStyle KeiStyle = new KeisenStyle(1);

        // 初期化リスト

        public StyleDataInfo defFont = new StyleDataInfo();

        /// <summary>
        /// Read only by panel2_Paint, where its image value selects which icon gets a red outline.
        /// </summary>
        public DIARY_USER diaryUser;

        // メモの一覧と本文の並び（Vertical は左右、Horizontal は上下）
        public Orientation memoOrientation = Orientation.Vertical;

        /// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiraiDiary.MemoSetteing));
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btn_delkeyword = new System.Windows.Forms.Button();
            this.btn_addkeyword = new System.Windows.Forms.Button();
            this.listView2 = new System.Windows.Forms.ListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button_color = new System.Windows.Forms.Button();
            this.comboBox_Pattern = new System.Windows.Forms.ComboBox();
            this.comboBox_width = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.checkBox_strikeout = new System.Windows.Forms.CheckBox();
            this.checkBox_underline = new System.Windows.Forms.CheckBox();
            this.checkBox_italic = new System.Windows.Forms.CheckBox();
            this.checkBox_bold = new System.Windows.Forms.CheckBox();
            this.button_fontColor = new System.Windows.Forms.Button();
            this.combo_fontsize = new System.Windows.Forms.ComboBox();
            this.combo_fontname = new System.Windows.Forms.ComboBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(323, 270);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 10;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(242, 270);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 9;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(390, 243);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btn_delkeyword);
            this.tabPage3.Controls.Add(this.btn_addkeyword);
            this.tabPage3.Controls.Add(this.listView2);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(382, 218);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "キーワード";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btn_delkeyword
            // 
            this.btn_delkeyword.Location = new System.Drawing.Point(206, 59);
            this.btn_delkeyword.Name = "btn_delkeyword";
            this.btn_delkeyword.Size = new System.Drawing.Size(99, 23);
            this.btn_delkeyword.TabIndex = 10;
            this.btn_delkeyword.Text = "キーワードの削除";
            this.btn_delkeyword.UseVisualStyleBackColor = true;
            this.btn_delkeyword.Click += new System.EventHandler(this.btn_delkeyword_Click);
            // 
            // btn_addkeyword
            // 
            this.btn_addkeyword.Location = new System.Drawing.Point(206, 30);
            this.btn_addkeyword.Name = "btn_addkeyword";
            this.btn_addkeyword.Size = new System.Drawing.Size(99, 23);
            this.btn_addkeyword.TabIndex = 9;
            this.btn_addkeyword.Text = "キーワードの追加";
            this.btn_addkeyword.UseVisualStyleBackColor = true;
            this.btn_addkeyword.Click += new System.EventHandler(this.btn_addkeyword_Click);
            // 
            // listView2
            // 
            this.listView2.Location = new System.Drawing.Point(6, 21);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(193, 180);
            this.listView2.TabIndex = 8;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.List;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button_color);
            this.tabPage2.Controls.Add(this.comboBox_Pattern);
            this.tabPage2.Controls.Add(this.comboBox_width);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(382, 218);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "罫線";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button_color
            // 
            this.button_color.BackColor = System.Drawing.Color.LightGray;
            this.button_color.Location = new System.Drawing.Point(93, 59);
            this.button_color.Name = "button_color";
            this.button_color.Size = new System.Drawing.Size(121, 23);
            this.button_color.TabIndex = 14;
            this.button_color.UseVisualStyleBackColor = false;
            this.button_color.Click += new System.EventHandler(this.button_color_Click);
            // 
            // comboBox_Pattern
            // 
            this.comboBox_Pattern.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Pattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Pattern.FormattingEnabled = true;
            this.comboBox_Pattern.Location = new System.Drawing.Point(93, 95);
            this.comboBox_Pattern.Name = "comboBox_Pattern";
            this.comboBox_Pattern.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Pattern.TabIndex = 12;
            this.comboBox_Pattern.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_Pattern_DrawItem);
            this.comboBox_Pattern.SelectedIndexChanged += new System.EventHandler(this.comboBox_Pattern_SelectedIndexChanged);
            // 
            // comboBox_width
            // 
            this.comboBox_width.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_width.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_width.FormattingEnabled = true;
            this.comboBox_width.Location = new System.Drawing.Point(93, 26);
            this.comboBox_width.Name = "comboBox_width";
            this.comboBox_width.Size = new System.Drawing.Size(121, 20);
            this.comboBox_width.TabIndex = 13;
            this.comboBox_width.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_width_DrawItem);
            this.comboBox_width.SelectedIndexChanged += new System.EventHandler(this.comboBox_width_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "パターン";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "色";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "太さ";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.checkBox_strikeout);
            this.tabPage4.Controls.Add(this.checkBox_underline);
            this.tabPage4.Controls.Add(this.checkBox_italic);
            this.tabPage4.Controls.Add(this.checkBox_bold);
            this.tabPage4.Controls.Add(this.button_fontColor);
            this.tabPage4.Controls.Add(this.combo_fontsize);
            this.tabPage4.Controls.Add(this.combo_fontname);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(382, 218);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "フォント";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // checkBox_strikeout
            // 
            this.checkBox_strikeout.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_strikeout.Location = new System.Drawing.Point(141, 151);
            this.checkBox_strikeout.Name = "checkBox_strikeout";
            this.checkBox_strikeout.Size = new System.Drawing.Size(121, 26);
            this.checkBox_strikeout.TabIndex = 36;
            this.checkBox_strikeout.Text = "取り消し線";
            this.checkBox_strikeout.UseVisualStyleBackColor = true;
            this.checkBox_strikeout.Click += new System.EventHandler(this.font_changed);
            // 
            // checkBox_underline
            // 
            this.checkBox_underline.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_underline.Location = new System.Drawing.Point(141, 126);
            this.checkBox_underline.Name = "checkBox_underline";
            this.checkBox_underline.Size = new System.Drawing.Size(84, 26);
            this.checkBox_underline.TabIndex = 35;
            this.checkBox_underline.Text = "下線";
            this.checkBox_underline.UseVisualStyleBackColor = true;
            this.checkBox_underline.Click += new System.EventHandler(this.font_changed);
            // 
            // checkBox_italic
            // 
            this.checkBox_italic.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_italic.Location = new System.Drawing.Point(53, 151);
            this.checkBox_italic.Name = "checkBox_italic";
            this.checkBox_italic.Size = new System.Drawing.Size(70, 26);
            this.checkBox_italic.TabIndex = 34;
            this.checkBox_italic.Text = "斜体";
            this.checkBox_italic.UseVisualStyleBackColor = true;
            this.checkBox_italic.Click += new System.EventHandler(this.font_changed);
            // 
            // checkBox_bold
            // 
            this.checkBox_bold.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_bold.Location = new System.Drawing.Point(53, 126);
            this.checkBox_bold.Name = "checkBox_bold";
            this.checkBox_bold.Size = new System.Drawing.Size(70, 26);
            this.checkBox_bold.TabIndex = 33;
            this.checkBox_bold.Text = "太字";
            this.checkBox_bold.UseVisualStyleBackColor = true;
            this.checkBox_bold.Click += new System.EventHandler(this.font_changed);
            // 
            // button_fontColor
            // 
            this.button_fontColor.BackColor = System.Drawing.Color.LightGray;
            this.button_fontColor.Location = new System.Drawing.Point(56, 85);
            this.button_fontColor.Name = "button_fontColor";
            this.button_fontColor.Size = new System.Drawing.Size(121, 23);
            this.button_fontColor.TabIndex = 32;
            this.button_fontColor.UseVisualStyleBackColor = false;
            this.button_fontColor.Click += new System.EventHandler(this.button_Fontcolor_Click);
            // 
            // combo_fontsize
            // 
            this.combo_fontsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fontsize.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.combo_fontsize.FormattingEnabled = true;
            this.combo_fontsize.Items.AddRange(new object[] {
            "6",
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.combo_fontsize.Location = new System.Drawing.Point(56, 58);
            this.combo_fontsize.Margin = new System.Windows.Forms.Padding(4);
            this.combo_fontsize.MaximumSize = new System.Drawing.Size(62, 0);
            this.combo_fontsize.MinimumSize = new System.Drawing.Size(62, 0);
            this.combo_fontsize.Name = "combo_fontsize";
            this.combo_fontsize.Size = new System.Drawing.Size(62, 20);
            this.combo_fontsize.TabIndex = 31;
            this.combo_fontsize.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_width_DrawItem);
            this.combo_fontsize.SelectedIndexChanged += new System.EventHandler(this.font_changed);
            // 
            // combo_fontname
            // 
            this.combo_fontname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fontname.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.combo_fontname.FormattingEnabled = true;
            this.combo_fontname.ItemHeight = 16;
            this.combo_fontname.Location = new System.Drawing.Point(56, 26);
            this.combo_fontname.Margin = new System.Windows.Forms.Padding(4);
            this.combo_fontname.Name = "combo_fontname";
            this.combo_fontname.Size = new System.Drawing.Size(158, 24);
            this.combo_fontname.TabIndex = 30;
            this.combo_fontname.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combo_fontname_DrawItem);
            this.combo_fontname.SelectedIndexChanged += new System.EventHandler(this.font_changed);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "UA_001.gif");
            this.imageList1.Images.SetKeyName(1, "UA_002.gif");
            this.imageList1.Images.SetKeyName(2, "UA_003.gif");
            this.imageList1.Images.SetKeyName(3, "UA_004.gif");
            this.imageList1.Images.SetKeyName(4, "UA_005.gif");
            this.imageList1.Images.SetKeyName(5, "UA_006.gif");
            this.imageList1.Images.SetKeyName(6, "UA_007.gif");
            this.imageList1.Images.SetKeyName(7, "UA_008.gif");
            this.imageList1.Images.SetKeyName(8, "UA_009.gif");
            this.imageList1.Images.SetKeyName(9, "UA_010.gif");
            this.imageList1.Images.SetKeyName(10, "UA_011.gif");
            this.imageList1.Images.SetKeyName(11, "UA_012.gif");
            this.imageList1.Images.SetKeyName(12, "UA_013.gif");
            this.imageList1.Images.SetKeyName(13, "UA_014.gif");
            this.imageList1.Images.SetKeyName(14, "UA_015.gif");
            this.imageList1.Images.SetKeyName(15, "UA_016.gif");
            this.imageList1.Images.SetKeyName(16, "UA_017.gif");
            this.imageList1.Images.SetKeyName(17, "UA_018.gif");
            this.imageList1.Images.SetKeyName(18, "UA_019.gif");
            this.imageList1.Images.SetKeyName(19, "UA_020.gif");
            this.imageList1.Images.SetKeyName(20, "UA_021.bmp");
            this.imageList1.Images.SetKeyName(21, "UA_022.bmp");
            this.imageList1.Images.SetKeyName(22, "UA_023.bmp");
            this.imageList1.Images.SetKeyName(23, "UA_024.bmp");
            this.imageList1.Images.SetKeyName(24, "UA_025.bmp");
            this.imageList1.Images.SetKeyName(25, "UA_026.bmp");
            this.imageList1.Images.SetKeyName(26, "UA_027.bmp");
            this.imageList1.Images.SetKeyName(27, "UA_028.bmp");
            this.imageList1.Images.SetKeyName(28, "UA_029.bmp");
            this.imageList1.Images.SetKeyName(29, "UA_030.bmp");
            this.imageList1.Images.SetKeyName(30, "UA_031.bmp");
            this.imageList1.Images.SetKeyName(31, "UA_032.bmp");
            this.imageList1.Images.SetKeyName(32, "UA_033.bmp");
            this.imageList1.Images.SetKeyName(33, "UA_034.bmp");
            this.imageList1.Images.SetKeyName(34, "UA_035.bmp");
            this.imageList1.Images.SetKeyName(35, "UA_036.bmp");
            // 
            // MemoSetteing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 306);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.tabControl1);
            this.checkBox_horizontal = new System.Windows.Forms.CheckBox();
            this.checkBox_horizontal.Location = new System.Drawing.Point(16, 270);
            this.checkBox_horizontal.Size = new System.Drawing.Size(200, 23);
            this.checkBox_horizontal.Text = "メモの一覧を本文の上に表示";
            this.Controls.Add(this.checkBox_horizontal);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(422, 340);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(422, 340);
            this.Name = "MemoSetteing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "メモの設定";
            this.Load += new System.EventHandler(this.MemoSetteing_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

        /// <summary>
        /// Position here equals item position in comboBox_Pattern: Load adds the items in this
        /// order, and DrawItem and SelectedIndexChanged map an index back through this table, so
        /// all five entries must match the loop bound in Load.
        /// </summary>
        private Drawing2D.DashStyle[] StyleTables = {
                                                        Drawing2D.DashStyle.Dash,
                                                        Drawing2D.DashStyle.DashDot,
                                                        Drawing2D.DashStyle.DashDotDot,
                                                        Drawing2D.DashStyle.Dot,
                                                        Drawing2D.DashStyle.Solid
                                                    };

        /// <summary>
        /// Giving btn_Cancel a DialogResult lets it close the modal dialog with Cancel without a
        /// click handler, while OK goes through btn_OK_Click.
        /// </summary>
        public MemoSetteing() {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();
            // InitializeComponent 呼び出しの後に、初期化を追加
            this.btn_Cancel.DialogResult = DialogResult.Cancel;

        }

        private void MemoSetteing_Load(object sender, System.EventArgs e) {
            // キーワード初期化
            if (this.keyList != null) {
                // Items are added in list order so that list-view index i is keyword i, which
                // btn_delkeyword_Click depends on.
                for (int i = 0; i < keyList.count(); i++) {
                    listView2.Items.Add(keyList.item( i ) );
                }
            }
            
            // 罫線初期化
            for(int i = 1; i <= 5; i++) {
                // Items are "1" to "5", so a width maps to index width - 1.
                comboBox_width.Items.Add(i.ToString());
            }
            // Width must be 1 to 5; for example, width 3 selects index 2. Setting SelectedIndex
            // raises SelectedIndexChanged, which writes the same width back.
            comboBox_width.SelectedIndex = this.KeiStyle.Width - 1;

            // Stays 0 (Dash) if KeiStyle.Style matches none of the five table entries.
            int stylenum = 0;
            for( int i = 0 ; i < 5 ; i++ ) {
                comboBox_Pattern.Items.Add(StyleTables[i].ToString());
                if (StyleTables[i] == this.KeiStyle.Style) {
                    stylenum = i;
                }
            }

            comboBox_Pattern.SelectedIndex = stylenum;

            button_color.BackColor = this.KeiStyle.Col;

            // Turning on owner draw here lets combo_fontname_DrawItem render each font name in its
            // own typeface.
            combo_fontname.DrawMode = DrawMode.OwnerDrawFixed;
            
            // Only the family names are copied out, so the collection is disposed right after the
            // loop.
            Drawing.Text.InstalledFontCollection installed = 
                new Drawing.Text.InstalledFontCollection();
            
            foreach (Drawing.FontFamily ff in installed.Families) {
                    combo_fontname.Items.Add(ff.Name);
            }
            installed.Dispose();

            // 太字
            checkBox_bold.Checked = false;
            checkBox_italic.Checked = false;
            checkBox_underline.Checked = false;
            checkBox_strikeout.Checked = false;

            // FonyStyle is a flag set and each flag is tested on its own, so Bold|Italic checks
            // both boxes.
            if ((defFont.FonyStyle & Drawing.FontStyle.Bold) != 0) {
                checkBox_bold.Checked = true;
                }

            if ((defFont.FonyStyle & Drawing.FontStyle.Italic) != 0) {
                checkBox_italic.Checked = true;
                }

            if ((defFont.FonyStyle & Drawing.FontStyle.Underline) != 0) {
                checkBox_underline.Checked = true;
                }

            if ((defFont.FonyStyle & Drawing.FontStyle.Strikeout) != 0) {
                checkBox_strikeout.Checked = true;
                }
        
            // FindString does a prefix match and returns -1 when nothing matches, which leaves no
            // selection. The SelectedIndexChanged this raises reaches font_changed, which returns
            // early because the size box is still empty.
            combo_fontname.SelectedIndex = combo_fontname.FindString(defFont.FontName);

            // Formats the size with no decimal part, e.g. 12 becomes "12", so it can be looked up
            // in the size list.
            string dtstr = defFont.FontSize.ToString("###");
            
            // Must come before the size selection below. That selection triggers font_changed,
            // which rebuilds defFont from the controls and reads the color from this button.
            this.button_fontColor.BackColor = defFont.FontColor;

            combo_fontsize.SelectedIndex = combo_fontsize.FindString(dtstr);

            // Only displays the current value; btn_OK_Click writes it back.
            checkBox_horizontal.Checked = (memoOrientation == Orientation.Horizontal);

        }
        /// <summary>
        /// キーワード設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_addkeyword_Click(object sender, System.EventArgs e) {
            // On OK the new keyword is appended to both the list and the view, so their indices
            // stay equal.
            KeyWordAdd pop = new KeyWordAdd();
            if (pop.ShowDialog() == DialogResult.OK) {
                keyList.addKeyword(pop.straddkey);
                listView2.Items.Add(pop.straddkey);
            }
        }

        private void btn_delkeyword_Click(object sender, System.EventArgs e) {
            // With no selection, nothing is removed.
            if (listView2.SelectedItems.Count < 1) {
                return;
            }
            // Only the first selected item is removed, at the same index in the view and the list.
            int index = listView2.SelectedIndices[0];
            listView2.Items[index].Remove();
            keyList.DeleteItem(index);
        }

        private void btn_OK_Click(object sender, System.EventArgs e) {
            // The orientation is committed only here, not on Cancel.
            memoOrientation = checkBox_horizontal.Checked ? Orientation.Horizontal : Orientation.Vertical;
            this.DialogResult = DialogResult.OK;
            this.Close();
            return;
        }

        /// <summary>
        /// Item i is drawn as a solid line of width i + 1 in the current ruled-line color.
        /// combo_fontsize also subscribes, but its DrawMode stays Normal, so the event is not
        /// raised for it.
        /// </summary>
        private void comboBox_width_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            if (e.Index < 0) {
                return;
            }

            Pen pen = new Pen( this.KeiStyle.Col , e.Index+1 );
            pen.DashStyle = Drawing2D.DashStyle.Solid;
            e.DrawBackground();
            // Vertical middle of the item; for example, Top 20 and Bottom 36 give 28.
            int centerY = (e.Bounds.Top + e.Bounds.Bottom) / 2;
            e.Graphics.DrawLine( pen, e.Bounds.Left,centerY , e.Bounds.Right,centerY);
            pen.Dispose();
        }

        private void comboBox_Pattern_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            if (e.Index < 0) {
                return;
            }
            // Uses the current width so that each pattern previews at the chosen thickness, with
            // the item index mapped through StyleTables.
            Pen pen = new Pen(this.KeiStyle.Col, this.KeiStyle.Width );
            pen.DashStyle = StyleTables[e.Index];
            e.DrawBackground();
            int centerY = (e.Bounds.Top + e.Bounds.Bottom) / 2;
            e.Graphics.DrawLine(pen, e.Bounds.Left, centerY, e.Bounds.Right, centerY);
            pen.Dispose();

        }

        /// <summary>
        /// The dialog opens at the current color; on OK the chained assignment updates both
        /// KeiStyle.Col and the button, and Cancel leaves both unchanged.
        /// </summary>
        private void button_color_Click(object sender, System.EventArgs e) {
            this.colorDialog1.Color = this.KeiStyle.Col;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK){
                button_color.BackColor = this.KeiStyle.Col = this.colorDialog1.Color;
            }

        }

        private void comboBox_width_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Index 0 to 4 maps to width 1 to 5.
            this.KeiStyle.Width = this.comboBox_width.SelectedIndex+1;
        }

        private void comboBox_Pattern_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.KeiStyle.Style = StyleTables[this.comboBox_Pattern.SelectedIndex];
            
        }

        /// <summary>
        /// Number of icon columns in panel2_Paint's grid.
        /// </summary>
        private int yoko = 6;

        /// <summary>
        /// Draws the imageList1 icons in a grid of yoko columns with 3-pixel gaps and outlines the
        /// one whose row-major index equals diaryUser.image.
        /// </summary>
        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            Graphics g = e.Graphics;

            Pen pen = new Pen(Color.Black, 1);

            // 基本サイズ
            int size_x = this.imageList1.Images[0].Width;
            int size_y = this.imageList1.Images[0].Height;

            // kole表示
            for (int icnt = 0; icnt < this.imageList1.Images.Count; icnt++) {
                
                Image image = this.imageList1.Images[icnt];

                // With 16-pixel icons, icnt 8 is column 2 and row 1, so x = 19 * 2 + 3 = 41 and y
                // = 19 + 3 = 22.
                int x = ( image.Width + 3) * (icnt % yoko) + 3;
                int y = ( image.Height + 3) * (icnt / yoko) + 3;

                g.DrawImage(image, x, y);

                // Integer division undoes the offset because the extra 3 is smaller than one cell;
                // 41 / 19 = 2 and 22 / 19 = 1, giving index 1 * 6 + 2 = 8, which is icnt again.
                int tategyoko_x = x / (image.Width + 3);
                int tategyoko_y = y / (image.Height + 3);

                // 選択中のアイコンを赤枠で囲む
                if( diaryUser.image ==  tategyoko_y * yoko + tategyoko_x ) {
                    // The outline's position and size come from the first image, so it lines up
                    // only when all icons share that size.
                    g.DrawRectangle(new Pen(Color.Red, 3), ( size_x + 3) * (icnt % yoko) + 3, ( size_y + 3) * (icnt / yoko) + 3, this.imageList1.Images[0].Width, this.imageList1.Images[0].Height );
                    }
                }
            }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Renders each family name in black at 9 points at the item's top-left, using the first
        /// style the family supports. Both the font and the family are disposed afterwards.
        /// </summary>
        private void combo_fontname_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            if ( e.Index < 0) {
                return;
            }
            // イベントハンドラ内
            Drawing.FontFamily ff = new Drawing.FontFamily( combo_fontname.Items[e.Index].ToString() );
            Drawing.FontStyle styles ;
            
            // Tries Regular, then Italic, Bold and Strikeout, and falls back to Underline, so a
            // family without Regular still gets a style it can build.
            if ( ff.IsStyleAvailable(Drawing.FontStyle.Regular ) ) {
                  styles = Drawing.FontStyle.Regular;

            } else if ( ff.IsStyleAvailable(Drawing.FontStyle.Italic ) ) {
                     styles = Drawing.FontStyle.Italic;

            } else if ( ff.IsStyleAvailable(Drawing.FontStyle.Bold ) ) {
                    styles = Drawing.FontStyle.Bold;

            } else if ( ff.IsStyleAvailable(Drawing.FontStyle.Strikeout ) ) {
                    styles = Drawing.FontStyle.Strikeout;

            } else {
                    styles = Drawing.FontStyle.Underline;
            }
 
            Drawing.Font font = new Drawing.Font( ff, 9, styles );

            e.DrawBackground();
            // イベントハンドラ内
            using (Drawing.SolidBrush brush = new Drawing.SolidBrush(Color.Black))
                e.Graphics.DrawString(combo_fontname.Items[e.Index].ToString(), font, brush, e.Bounds.X, e.Bounds.Y);

            font.Dispose();
            
            ff.Dispose();
        }

        /// <summary>
        /// Rebuilds defFont from the current controls each time one changes, and returns early
        /// while the name or size box is empty, as happens during Load.
        /// </summary>
        private void font_changed(object sender, System.EventArgs e) {

            if ( combo_fontname.Text.Length == 0 ||
                 combo_fontsize.Text.Length == 0 ) {
                   return;
                   }

            Drawing.FontFamily ff = new Drawing.FontFamily( combo_fontname.Text );
            
            // Every size item is a whole number, so int.Parse accepts any selected size.
            int fontsize = int.Parse( combo_fontsize.Text );
            Drawing.FontStyle styles ;
            
            if ( ff.IsStyleAvailable(Drawing.FontStyle.Regular ) ) {
                  styles = Drawing.FontStyle.Regular;

            } else if ( ff.IsStyleAvailable(Drawing.FontStyle.Italic ) ) {
                     styles = Drawing.FontStyle.Italic;

            } else if ( ff.IsStyleAvailable(Drawing.FontStyle.Bold ) ) {
                    styles = Drawing.FontStyle.Bold;

            } else if ( ff.IsStyleAvailable(Drawing.FontStyle.Strikeout ) ) {
                    styles = Drawing.FontStyle.Strikeout;

            } else {
                    styles = Drawing.FontStyle.Underline;
            }
            // The family is needed only to probe its styles, so it is released before the flags
            // are combined.
            ff.Dispose();
 
            // The checked flags are ORed onto the base style; for example, Regular (0) with Bold
            // and Underline checked gives Bold|Underline.
            if (this.checkBox_bold.Checked){
                styles = styles | Drawing.FontStyle.Bold;
            }

            if (this.checkBox_italic.Checked){
                styles = styles | Drawing.FontStyle.Italic;
            }

            if (this.checkBox_underline.Checked){
                styles =  styles | Drawing.FontStyle.Underline;
            }

            if (this.checkBox_strikeout.Checked){
                styles = styles |  Drawing.FontStyle.Strikeout;
            }

            StyleDataInfo styledata =new StyleDataInfo();
            styledata.FontName = combo_fontname.Text;
            styledata.FontSize = fontsize;
            styledata.FonyStyle = styles;
            styledata.FontColor = this.button_fontColor.BackColor;

            // Replaces the reference, so the object the caller passed in is not modified.
            defFont = styledata;

        }

        /// <summary>
        /// The dialog always opens at black rather than the current font color.
        /// </summary>
        private void button_Fontcolor_Click(object sender, EventArgs e) {
            
            this.colorDialog1.Color = Color.Black;
            if ( this.colorDialog1.ShowDialog() == DialogResult.OK ){
                button_fontColor.BackColor = this.colorDialog1.Color;
                // font_changed reads the color from the button, so calling it here copies the new
                // color into defFont.
                this.font_changed( sender, e );
            }

        }
    }
}
