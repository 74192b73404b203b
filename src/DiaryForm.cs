using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// Shows one day's diary: title, time, category, three numbers, four icons and the rich text
    /// body. Changes are saved when the control loses focus and changeflg is set.
    /// </summary>
    public class DiaryForm : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiaryForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.GettimeNow = new System.Windows.Forms.Button();
            this.label_DiaryDate = new System.Windows.Forms.Label();
            this.text_diarytime = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.text_diarytitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.btn_graf3 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.text_diarynumber3 = new System.Windows.Forms.TextBox();
            this.btn_graf2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.text_diarynumber2 = new System.Windows.Forms.TextBox();
            this.btn_graf1 = new System.Windows.Forms.Button();
            this.text_diarykeyword = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_keyword = new System.Windows.Forms.Button();
            this.text_diarynumber1 = new System.Windows.Forms.TextBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.panel3 = new System.Windows.Forms.Panel();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList7 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.imageList4 = new System.Windows.Forms.ImageList(this.components);
            this.imageList5 = new System.Windows.Forms.ImageList(this.components);
            this.imageList6 = new System.Windows.Forms.ImageList(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.GettimeNow);
            this.panel1.Controls.Add(this.label_DiaryDate);
            this.panel1.Controls.Add(this.text_diarytime);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(593, 50);
            this.panel1.TabIndex = 1;
            // 
            // GettimeNow
            // 
            this.GettimeNow.Location = new System.Drawing.Point(464, 15);
            this.GettimeNow.Name = "GettimeNow";
            this.GettimeNow.Size = new System.Drawing.Size(54, 25);
            this.GettimeNow.TabIndex = 2;
            this.GettimeNow.Text = "更新";
            this.GettimeNow.UseVisualStyleBackColor = true;
            this.GettimeNow.Click += new System.EventHandler(this.GettimeNow_Click);
            // 
            // label_DiaryDate
            // 
            this.label_DiaryDate.AutoSize = true;
            this.label_DiaryDate.Font = new System.Drawing.Font("HG明朝B", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_DiaryDate.ForeColor = System.Drawing.Color.White;
            this.label_DiaryDate.Location = new System.Drawing.Point(22, 14);
            this.label_DiaryDate.Name = "label_DiaryDate";
            this.label_DiaryDate.Size = new System.Drawing.Size(209, 21);
            this.label_DiaryDate.TabIndex = 0;
            this.label_DiaryDate.Text = "2008年9月8日（月)";
            // 
            // text_diarytime
            // 
            this.text_diarytime.BackColor = System.Drawing.Color.Black;
            this.text_diarytime.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.text_diarytime.ForeColor = System.Drawing.Color.White;
            this.text_diarytime.Location = new System.Drawing.Point(369, 15);
            this.text_diarytime.Name = "text_diarytime";
            this.text_diarytime.ReadOnly = true;
            this.text_diarytime.Size = new System.Drawing.Size(89, 23);
            this.text_diarytime.TabIndex = 1;
            this.text_diarytime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.text_diarytime.TextChanged += new System.EventHandler(this.text_diarytime_TextChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.pictureBox4);
            this.panel2.Controls.Add(this.pictureBox3);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.text_diarytitle);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(593, 44);
            this.panel2.TabIndex = 0;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox4.ErrorImage = null;
            this.pictureBox4.InitialImage = null;
            this.pictureBox4.Location = new System.Drawing.Point(528, 7);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(27, 28);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 3;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.ErrorImage = null;
            this.pictureBox3.InitialImage = null;
            this.pictureBox3.Location = new System.Drawing.Point(491, 7);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(27, 28);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.ErrorImage = null;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(454, 7);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(27, 28);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(417, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(27, 28);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // text_diarytitle
            // 
            this.text_diarytitle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.text_diarytitle.Location = new System.Drawing.Point(91, 11);
            this.text_diarytitle.MaximumSize = new System.Drawing.Size(285, 23);
            this.text_diarytitle.MaxLength = 30;
            this.text_diarytitle.MinimumSize = new System.Drawing.Size(4, 23);
            this.text_diarytitle.Name = "text_diarytitle";
            this.text_diarytitle.Size = new System.Drawing.Size(285, 23);
            this.text_diarytitle.TabIndex = 1;
            this.text_diarytitle.TextChanged += new System.EventHandler(this.text_diarytitle_TextChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label2.Location = new System.Drawing.Point(17, 11);
            this.label2.MaximumSize = new System.Drawing.Size(75, 21);
            this.label2.MinimumSize = new System.Drawing.Size(2, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "タイトル";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "brank2.bmp");
            this.imageList1.Images.SetKeyName(1, "weather_001.gif");
            this.imageList1.Images.SetKeyName(2, "weather_002.gif");
            this.imageList1.Images.SetKeyName(3, "weather_003.gif");
            this.imageList1.Images.SetKeyName(4, "weather_004.gif");
            this.imageList1.Images.SetKeyName(5, "weather_005.gif");
            this.imageList1.Images.SetKeyName(6, "weather_006.gif");
            this.imageList1.Images.SetKeyName(7, "weather_007.gif");
            this.imageList1.Images.SetKeyName(8, "weather_008.gif");
            this.imageList1.Images.SetKeyName(9, "weather_009.gif");
            this.imageList1.Images.SetKeyName(10, "weather_010.gif");
            this.imageList1.Images.SetKeyName(11, "weather_011.gif");
            this.imageList1.Images.SetKeyName(12, "weather_012.gif");
            this.imageList1.Images.SetKeyName(13, "weather_013.gif");
            this.imageList1.Images.SetKeyName(14, "weather_014.gif");
            this.imageList1.Images.SetKeyName(15, "weather_015.gif");
            this.imageList1.Images.SetKeyName(16, "weather_016.gif");
            this.imageList1.Images.SetKeyName(17, "weather_017.gif");
            this.imageList1.Images.SetKeyName(18, "weather_018.gif");
            this.imageList1.Images.SetKeyName(19, "weather_019.gif");
            this.imageList1.Images.SetKeyName(20, "weather_020.gif");
            this.imageList1.Images.SetKeyName(21, "weather_021.gif");
            this.imageList1.Images.SetKeyName(22, "weather_022.gif");
            this.imageList1.Images.SetKeyName(23, "weather_023.gif");
            this.imageList1.Images.SetKeyName(24, "weather_024.gif");
            this.imageList1.Images.SetKeyName(25, "weather_025.gif");
            this.imageList1.Images.SetKeyName(26, "weather_026.gif");
            this.imageList1.Images.SetKeyName(27, "weather_027.gif");
            this.imageList1.Images.SetKeyName(28, "weather_028.gif");
            this.imageList1.Images.SetKeyName(29, "weather_029.gif");
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btn_graf3);
            this.panel4.Controls.Add(this.button5);
            this.panel4.Controls.Add(this.text_diarynumber3);
            this.panel4.Controls.Add(this.btn_graf2);
            this.panel4.Controls.Add(this.button3);
            this.panel4.Controls.Add(this.text_diarynumber2);
            this.panel4.Controls.Add(this.btn_graf1);
            this.panel4.Controls.Add(this.text_diarykeyword);
            this.panel4.Controls.Add(this.button1);
            this.panel4.Controls.Add(this.btn_keyword);
            this.panel4.Controls.Add(this.text_diarynumber1);
            this.panel4.Location = new System.Drawing.Point(0, 414);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(593, 62);
            this.panel4.TabIndex = 4;
            // 
            // btn_graf3
            // 
            this.btn_graf3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_graf3.Image = global::MiraiDiary.Properties.Resources.graf;
            this.btn_graf3.Location = new System.Drawing.Point(603, 32);
            this.btn_graf3.Name = "btn_graf3";
            this.btn_graf3.Size = new System.Drawing.Size(28, 23);
            this.btn_graf3.TabIndex = 10;
            this.btn_graf3.UseVisualStyleBackColor = true;
            this.btn_graf3.Click += new System.EventHandler(this.btn_graf3_Click);
            // 
            // button5
            // 
            this.button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button5.Location = new System.Drawing.Point(432, 33);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(52, 21);
            this.button5.TabIndex = 8;
            this.button5.Text = "数値";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // text_diarynumber3
            // 
            this.text_diarynumber3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.text_diarynumber3.BackColor = System.Drawing.Color.White;
            this.text_diarynumber3.Cursor = System.Windows.Forms.Cursors.No;
            this.text_diarynumber3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.text_diarynumber3.Location = new System.Drawing.Point(486, 34);
            this.text_diarynumber3.Name = "text_diarynumber3";
            this.text_diarynumber3.ReadOnly = true;
            this.text_diarynumber3.Size = new System.Drawing.Size(120, 20);
            this.text_diarynumber3.TabIndex = 3;
            this.text_diarynumber3.TextChanged += new System.EventHandler(this.text_diarynumber3_TextChanged);
            this.text_diarynumber3.Click += new System.EventHandler(this.text_diarynumber3_Click);
            // 
            // btn_graf2
            // 
            this.btn_graf2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_graf2.Image = global::MiraiDiary.Properties.Resources.graf;
            this.btn_graf2.Location = new System.Drawing.Point(396, 32);
            this.btn_graf2.Name = "btn_graf2";
            this.btn_graf2.Size = new System.Drawing.Size(28, 23);
            this.btn_graf2.TabIndex = 7;
            this.btn_graf2.UseVisualStyleBackColor = true;
            this.btn_graf2.Click += new System.EventHandler(this.btn_graf2_Click);
            // 
            // button3
            // 
            this.button3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button3.Location = new System.Drawing.Point(219, 33);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(52, 21);
            this.button3.TabIndex = 5;
            this.button3.Text = "数値";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // text_diarynumber2
            // 
            this.text_diarynumber2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.text_diarynumber2.BackColor = System.Drawing.Color.White;
            this.text_diarynumber2.Cursor = System.Windows.Forms.Cursors.No;
            this.text_diarynumber2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.text_diarynumber2.Location = new System.Drawing.Point(274, 34);
            this.text_diarynumber2.Name = "text_diarynumber2";
            this.text_diarynumber2.ReadOnly = true;
            this.text_diarynumber2.Size = new System.Drawing.Size(120, 20);
            this.text_diarynumber2.TabIndex = 2;
            this.text_diarynumber2.TextChanged += new System.EventHandler(this.text_diarynumber2_TextChanged);
            this.text_diarynumber2.Click += new System.EventHandler(this.text_diarynumber2_Click);
            // 
            // btn_graf1
            // 
            this.btn_graf1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_graf1.Image = global::MiraiDiary.Properties.Resources.graf;
            this.btn_graf1.Location = new System.Drawing.Point(182, 33);
            this.btn_graf1.Name = "btn_graf1";
            this.btn_graf1.Size = new System.Drawing.Size(28, 23);
            this.btn_graf1.TabIndex = 4;
            this.btn_graf1.UseVisualStyleBackColor = true;
            this.btn_graf1.Click += new System.EventHandler(this.btn_graf_Click);
            // 
            // text_diarykeyword
            // 
            this.text_diarykeyword.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.text_diarykeyword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.text_diarykeyword.FormattingEnabled = true;
            this.text_diarykeyword.Location = new System.Drawing.Point(59, 7);
            this.text_diarykeyword.Name = "text_diarykeyword";
            this.text_diarykeyword.Size = new System.Drawing.Size(106, 20);
            this.text_diarykeyword.TabIndex = 0;
            this.text_diarykeyword.SelectedIndexChanged += new System.EventHandler(this.text_diarykeyword_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button1.Location = new System.Drawing.Point(4, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(52, 21);
            this.button1.TabIndex = 2;
            this.button1.Text = "数値";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_keyword
            // 
            this.btn_keyword.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_keyword.Location = new System.Drawing.Point(4, 6);
            this.btn_keyword.Name = "btn_keyword";
            this.btn_keyword.Size = new System.Drawing.Size(52, 21);
            this.btn_keyword.TabIndex = 0;
            this.btn_keyword.Text = "カテゴリ";
            this.btn_keyword.UseVisualStyleBackColor = true;
            this.btn_keyword.Click += new System.EventHandler(this.btn_keyword_Click);
            // 
            // text_diarynumber1
            // 
            this.text_diarynumber1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.text_diarynumber1.BackColor = System.Drawing.Color.White;
            this.text_diarynumber1.Cursor = System.Windows.Forms.Cursors.No;
            this.text_diarynumber1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.text_diarynumber1.Location = new System.Drawing.Point(59, 34);
            this.text_diarynumber1.MaxLength = 20;
            this.text_diarynumber1.Name = "text_diarynumber1";
            this.text_diarynumber1.ReadOnly = true;
            this.text_diarynumber1.Size = new System.Drawing.Size(120, 20);
            this.text_diarynumber1.TabIndex = 1;
            this.text_diarynumber1.TextChanged += new System.EventHandler(this.num_diarynumber_TextChanged);
            this.text_diarynumber1.Click += new System.EventHandler(this.text_diarynumber1_Click);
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
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(0, 93);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(593, 321);
            this.panel3.TabIndex = 1;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "sign_001.gif");
            this.imageList2.Images.SetKeyName(1, "sign_002.gif");
            this.imageList2.Images.SetKeyName(2, "sign_003.gif");
            this.imageList2.Images.SetKeyName(3, "sign_004.gif");
            this.imageList2.Images.SetKeyName(4, "sign_005.gif");
            this.imageList2.Images.SetKeyName(5, "sign_006.gif");
            this.imageList2.Images.SetKeyName(6, "sign_007.gif");
            this.imageList2.Images.SetKeyName(7, "sign_008.gif");
            this.imageList2.Images.SetKeyName(8, "sign_009.gif");
            this.imageList2.Images.SetKeyName(9, "sign_010.gif");
            this.imageList2.Images.SetKeyName(10, "sign_011.gif");
            this.imageList2.Images.SetKeyName(11, "sign_012.gif");
            this.imageList2.Images.SetKeyName(12, "sign_013.gif");
            this.imageList2.Images.SetKeyName(13, "sign_014.gif");
            this.imageList2.Images.SetKeyName(14, "sign_015.gif");
            this.imageList2.Images.SetKeyName(15, "sign_016.gif");
            this.imageList2.Images.SetKeyName(16, "sign_017.gif");
            this.imageList2.Images.SetKeyName(17, "sign_018.gif");
            this.imageList2.Images.SetKeyName(18, "sign_019.gif");
            this.imageList2.Images.SetKeyName(19, "sign_020.gif");
            this.imageList2.Images.SetKeyName(20, "sign_021.gif");
            // 
            // imageList7
            // 
            this.imageList7.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList7.ImageStream")));
            this.imageList7.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList7.Images.SetKeyName(0, "etc_001.gif");
            this.imageList7.Images.SetKeyName(1, "etc_002.gif");
            this.imageList7.Images.SetKeyName(2, "etc_003.gif");
            this.imageList7.Images.SetKeyName(3, "etc_004.gif");
            this.imageList7.Images.SetKeyName(4, "etc_005.gif");
            this.imageList7.Images.SetKeyName(5, "etc_006.gif");
            this.imageList7.Images.SetKeyName(6, "etc_007.gif");
            this.imageList7.Images.SetKeyName(7, "etc_008.gif");
            this.imageList7.Images.SetKeyName(8, "etc_009.gif");
            this.imageList7.Images.SetKeyName(9, "etc_010.gif");
            this.imageList7.Images.SetKeyName(10, "etc_011.gif");
            this.imageList7.Images.SetKeyName(11, "etc_012.gif");
            this.imageList7.Images.SetKeyName(12, "etc_013.gif");
            this.imageList7.Images.SetKeyName(13, "etc_014.gif");
            this.imageList7.Images.SetKeyName(14, "etc_015.gif");
            this.imageList7.Images.SetKeyName(15, "etc_016.gif");
            this.imageList7.Images.SetKeyName(16, "etc_017.gif");
            this.imageList7.Images.SetKeyName(17, "etc_018.gif");
            this.imageList7.Images.SetKeyName(18, "etc_019.gif");
            this.imageList7.Images.SetKeyName(19, "etc_020.gif");
            this.imageList7.Images.SetKeyName(20, "etc_021.gif");
            this.imageList7.Images.SetKeyName(21, "etc_022.gif");
            this.imageList7.Images.SetKeyName(22, "etc_023.gif");
            this.imageList7.Images.SetKeyName(23, "etc_024.gif");
            this.imageList7.Images.SetKeyName(24, "etc_025.gif");
            this.imageList7.Images.SetKeyName(25, "etc_026.gif");
            this.imageList7.Images.SetKeyName(26, "etc_027.gif");
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "face_001.gif");
            this.imageList3.Images.SetKeyName(1, "face_002.gif");
            this.imageList3.Images.SetKeyName(2, "face_003.gif");
            this.imageList3.Images.SetKeyName(3, "face_004.gif");
            this.imageList3.Images.SetKeyName(4, "face_005.gif");
            this.imageList3.Images.SetKeyName(5, "face_006.gif");
            this.imageList3.Images.SetKeyName(6, "face_007.gif");
            this.imageList3.Images.SetKeyName(7, "face_008.gif");
            this.imageList3.Images.SetKeyName(8, "face_009.gif");
            this.imageList3.Images.SetKeyName(9, "face_010.gif");
            this.imageList3.Images.SetKeyName(10, "face_011.gif");
            this.imageList3.Images.SetKeyName(11, "face_012.gif");
            this.imageList3.Images.SetKeyName(12, "face_013.gif");
            this.imageList3.Images.SetKeyName(13, "face_014.gif");
            this.imageList3.Images.SetKeyName(14, "face_015.gif");
            this.imageList3.Images.SetKeyName(15, "face_016.gif");
            this.imageList3.Images.SetKeyName(16, "face_017.gif");
            this.imageList3.Images.SetKeyName(17, "face_018.gif");
            this.imageList3.Images.SetKeyName(18, "face_019.gif");
            this.imageList3.Images.SetKeyName(19, "face_020.gif");
            this.imageList3.Images.SetKeyName(20, "face_021.gif");
            this.imageList3.Images.SetKeyName(21, "face_022.gif");
            this.imageList3.Images.SetKeyName(22, "face_023.gif");
            this.imageList3.Images.SetKeyName(23, "face_024.gif");
            this.imageList3.Images.SetKeyName(24, "face_025.gif");
            this.imageList3.Images.SetKeyName(25, "face_026.gif");
            this.imageList3.Images.SetKeyName(26, "face_027.gif");
            this.imageList3.Images.SetKeyName(27, "face_028.gif");
            this.imageList3.Images.SetKeyName(28, "face_029.gif");
            this.imageList3.Images.SetKeyName(29, "face_030.gif");
            this.imageList3.Images.SetKeyName(30, "face_031.gif");
            this.imageList3.Images.SetKeyName(31, "face_032.gif");
            this.imageList3.Images.SetKeyName(32, "face_033.gif");
            this.imageList3.Images.SetKeyName(33, "face_034.gif");
            this.imageList3.Images.SetKeyName(34, "face_035.gif");
            this.imageList3.Images.SetKeyName(35, "face_036.gif");
            this.imageList3.Images.SetKeyName(36, "face_037.gif");
            this.imageList3.Images.SetKeyName(37, "face_038.gif");
            this.imageList3.Images.SetKeyName(38, "face_039.gif");
            // 
            // imageList4
            // 
            this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
            this.imageList4.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList4.Images.SetKeyName(0, "number_000.gif");
            this.imageList4.Images.SetKeyName(1, "number_001.gif");
            this.imageList4.Images.SetKeyName(2, "number_002.gif");
            this.imageList4.Images.SetKeyName(3, "number_003.gif");
            this.imageList4.Images.SetKeyName(4, "number_004.gif");
            this.imageList4.Images.SetKeyName(5, "number_005.gif");
            this.imageList4.Images.SetKeyName(6, "number_006.gif");
            this.imageList4.Images.SetKeyName(7, "number_007.gif");
            this.imageList4.Images.SetKeyName(8, "number_008.gif");
            this.imageList4.Images.SetKeyName(9, "number_009.gif");
            this.imageList4.Images.SetKeyName(10, "number_010.gif");
            this.imageList4.Images.SetKeyName(11, "number_011.gif");
            this.imageList4.Images.SetKeyName(12, "number_012.gif");
            this.imageList4.Images.SetKeyName(13, "number_013.gif");
            this.imageList4.Images.SetKeyName(14, "number_014.gif");
            this.imageList4.Images.SetKeyName(15, "number_015.gif");
            this.imageList4.Images.SetKeyName(16, "number_016.gif");
            this.imageList4.Images.SetKeyName(17, "number_017.gif");
            this.imageList4.Images.SetKeyName(18, "number_018.gif");
            this.imageList4.Images.SetKeyName(19, "number_019.gif");
            this.imageList4.Images.SetKeyName(20, "number_020.gif");
            this.imageList4.Images.SetKeyName(21, "number_021.gif");
            this.imageList4.Images.SetKeyName(22, "number_022.gif");
            this.imageList4.Images.SetKeyName(23, "number_023.gif");
            this.imageList4.Images.SetKeyName(24, "number_024.gif");
            this.imageList4.Images.SetKeyName(25, "number_025.gif");
            this.imageList4.Images.SetKeyName(26, "number_026.gif");
            this.imageList4.Images.SetKeyName(27, "number_027.gif");
            this.imageList4.Images.SetKeyName(28, "number_028.gif");
            this.imageList4.Images.SetKeyName(29, "number_029.gif");
            this.imageList4.Images.SetKeyName(30, "number_030.gif");
            // 
            // imageList5
            // 
            this.imageList5.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList5.ImageStream")));
            this.imageList5.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList5.Images.SetKeyName(0, "moji_001.gif");
            this.imageList5.Images.SetKeyName(1, "moji_002.gif");
            this.imageList5.Images.SetKeyName(2, "moji_003.gif");
            this.imageList5.Images.SetKeyName(3, "moji_004.gif");
            this.imageList5.Images.SetKeyName(4, "moji_005.gif");
            this.imageList5.Images.SetKeyName(5, "moji_006.gif");
            this.imageList5.Images.SetKeyName(6, "moji_007.gif");
            this.imageList5.Images.SetKeyName(7, "moji_008.gif");
            this.imageList5.Images.SetKeyName(8, "moji_009.gif");
            this.imageList5.Images.SetKeyName(9, "moji_010.gif");
            this.imageList5.Images.SetKeyName(10, "moji_011.gif");
            this.imageList5.Images.SetKeyName(11, "moji_012.gif");
            this.imageList5.Images.SetKeyName(12, "moji_013.gif");
            this.imageList5.Images.SetKeyName(13, "moji_014.gif");
            this.imageList5.Images.SetKeyName(14, "moji_015.gif");
            this.imageList5.Images.SetKeyName(15, "moji_016.gif");
            this.imageList5.Images.SetKeyName(16, "moji_017.gif");
            this.imageList5.Images.SetKeyName(17, "moji_018.gif");
            this.imageList5.Images.SetKeyName(18, "moji_019.gif");
            this.imageList5.Images.SetKeyName(19, "moji_020.gif");
            this.imageList5.Images.SetKeyName(20, "moji_021.gif");
            this.imageList5.Images.SetKeyName(21, "moji_022.gif");
            this.imageList5.Images.SetKeyName(22, "moji_023.gif");
            this.imageList5.Images.SetKeyName(23, "moji_024.gif");
            this.imageList5.Images.SetKeyName(24, "moji_025.gif");
            this.imageList5.Images.SetKeyName(25, "moji_026.gif");
            this.imageList5.Images.SetKeyName(26, "moji_027.gif");
            this.imageList5.Images.SetKeyName(27, "moji_028.gif");
            this.imageList5.Images.SetKeyName(28, "moji_029.gif");
            this.imageList5.Images.SetKeyName(29, "moji_030.gif");
            this.imageList5.Images.SetKeyName(30, "moji_031.gif");
            this.imageList5.Images.SetKeyName(31, "moji_032.gif");
            this.imageList5.Images.SetKeyName(32, "moji_033.gif");
            this.imageList5.Images.SetKeyName(33, "moji_034.gif");
            this.imageList5.Images.SetKeyName(34, "moji_035.gif");
            this.imageList5.Images.SetKeyName(35, "moji_036.gif");
            this.imageList5.Images.SetKeyName(36, "moji_037.gif");
            this.imageList5.Images.SetKeyName(37, "moji_038.gif");
            this.imageList5.Images.SetKeyName(38, "moji_039.gif");
            this.imageList5.Images.SetKeyName(39, "moji_040.gif");
            this.imageList5.Images.SetKeyName(40, "moji_041.gif");
            this.imageList5.Images.SetKeyName(41, "moji_042.gif");
            this.imageList5.Images.SetKeyName(42, "moji_043.gif");
            this.imageList5.Images.SetKeyName(43, "moji_044.gif");
            this.imageList5.Images.SetKeyName(44, "moji_045.gif");
            this.imageList5.Images.SetKeyName(45, "moji_046.gif");
            this.imageList5.Images.SetKeyName(46, "moji_047.gif");
            this.imageList5.Images.SetKeyName(47, "moji_048.gif");
            this.imageList5.Images.SetKeyName(48, "moji_049.gif");
            this.imageList5.Images.SetKeyName(49, "moji_050.gif");
            this.imageList5.Images.SetKeyName(50, "moji_051.gif");
            this.imageList5.Images.SetKeyName(51, "moji_052.gif");
            this.imageList5.Images.SetKeyName(52, "moji_053.gif");
            this.imageList5.Images.SetKeyName(53, "moji_054.gif");
            this.imageList5.Images.SetKeyName(54, "moji_055.gif");
            this.imageList5.Images.SetKeyName(55, "moji_056.gif");
            this.imageList5.Images.SetKeyName(56, "moji_057.gif");
            this.imageList5.Images.SetKeyName(57, "moji_058.gif");
            this.imageList5.Images.SetKeyName(58, "moji_059.gif");
            this.imageList5.Images.SetKeyName(59, "moji_060.gif");
            this.imageList5.Images.SetKeyName(60, "moji_061.gif");
            this.imageList5.Images.SetKeyName(61, "moji_062.gif");
            this.imageList5.Images.SetKeyName(62, "moji_063.gif");
            this.imageList5.Images.SetKeyName(63, "moji_064.gif");
            this.imageList5.Images.SetKeyName(64, "moji_065.gif");
            this.imageList5.Images.SetKeyName(65, "moji_066.gif");
            this.imageList5.Images.SetKeyName(66, "moji_067.gif");
            this.imageList5.Images.SetKeyName(67, "moji_068.gif");
            this.imageList5.Images.SetKeyName(68, "moji_069.gif");
            this.imageList5.Images.SetKeyName(69, "moji_070.gif");
            this.imageList5.Images.SetKeyName(70, "moji_071.gif");
            this.imageList5.Images.SetKeyName(71, "moji_072.gif");
            this.imageList5.Images.SetKeyName(72, "moji_073.gif");
            this.imageList5.Images.SetKeyName(73, "moji_074.gif");
            this.imageList5.Images.SetKeyName(74, "moji_075.gif");
            this.imageList5.Images.SetKeyName(75, "moji_076.gif");
            this.imageList5.Images.SetKeyName(76, "moji_077.gif");
            this.imageList5.Images.SetKeyName(77, "moji_078.gif");
            // 
            // imageList6
            // 
            this.imageList6.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList6.ImageStream")));
            this.imageList6.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList6.Images.SetKeyName(0, "mark_001.gif");
            this.imageList6.Images.SetKeyName(1, "mark_002.gif");
            this.imageList6.Images.SetKeyName(2, "mark_003.gif");
            this.imageList6.Images.SetKeyName(3, "mark_004.gif");
            this.imageList6.Images.SetKeyName(4, "mark_005.gif");
            this.imageList6.Images.SetKeyName(5, "mark_006.gif");
            this.imageList6.Images.SetKeyName(6, "mark_007.gif");
            this.imageList6.Images.SetKeyName(7, "mark_008.gif");
            this.imageList6.Images.SetKeyName(8, "mark_009.gif");
            this.imageList6.Images.SetKeyName(9, "mark_010.gif");
            this.imageList6.Images.SetKeyName(10, "mark_011.gif");
            this.imageList6.Images.SetKeyName(11, "mark_012.gif");
            this.imageList6.Images.SetKeyName(12, "mark_013.gif");
            this.imageList6.Images.SetKeyName(13, "mark_014.gif");
            this.imageList6.Images.SetKeyName(14, "mark_015.gif");
            this.imageList6.Images.SetKeyName(15, "mark_016.gif");
            this.imageList6.Images.SetKeyName(16, "mark_017.gif");
            this.imageList6.Images.SetKeyName(17, "mark_018.gif");
            this.imageList6.Images.SetKeyName(18, "mark_019.gif");
            this.imageList6.Images.SetKeyName(19, "mark_020.gif");
            this.imageList6.Images.SetKeyName(20, "mark_021.gif");
            this.imageList6.Images.SetKeyName(21, "mark_022.gif");
            this.imageList6.Images.SetKeyName(22, "mark_023.gif");
            this.imageList6.Images.SetKeyName(23, "mark_024.gif");
            this.imageList6.Images.SetKeyName(24, "mark_025.gif");
            this.imageList6.Images.SetKeyName(25, "mark_026.gif");
            this.imageList6.Images.SetKeyName(26, "mark_027.gif");
            this.imageList6.Images.SetKeyName(27, "mark_028.gif");
            this.imageList6.Images.SetKeyName(28, "mark_029.gif");
            this.imageList6.Images.SetKeyName(29, "mark_030.gif");
            this.imageList6.Images.SetKeyName(30, "mark_031.gif");
            this.imageList6.Images.SetKeyName(31, "mark_032.gif");
            this.imageList6.Images.SetKeyName(32, "mark_033.gif");
            this.imageList6.Images.SetKeyName(33, "mark_034.gif");
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
            // 
            // DiaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.DoubleBuffered = true;
            this.Name = "DiaryForm";
            this.Size = new System.Drawing.Size(593, 476);
            this.Load += new System.EventHandler(this.DiaryForm_Load);
            this.Leave += new System.EventHandler(this.DiaryForm_Leave);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox text_diarytime;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox text_diarytitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox text_diarynumber1;
        private System.Windows.Forms.Button btn_keyword;
        private System.Windows.Forms.Button GettimeNow;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label_DiaryDate;
        private System.Windows.Forms.ComboBox text_diarykeyword;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btn_graf1;
        private System.Windows.Forms.Button btn_graf3;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TextBox text_diarynumber3;
        private System.Windows.Forms.Button btn_graf2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox text_diarynumber2;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList7;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.ImageList imageList4;
        private System.Windows.Forms.ImageList imageList5;
        private System.Windows.Forms.ImageList imageList6;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;

        /// <summary>
        /// Set this before DiaryWrite. The file name and the calendar sync are both derived from
        /// it.
        /// </summary>
        public System.DateTime DiaryDate;
        private string filename = null;
        /// <summary>
        /// This is the dirty flag. makeDiaryFile writes nothing while it is false.
        /// </summary>
        private bool changeflg = false;
        private string AccountName;
        /// <summary>
        /// Load, loadDiary and EditMask dereference this, so it must be set before the control
        /// loads.
        /// </summary>
        public DiaryControl mForm1;
        /// <summary>
        /// The page counter for the current print job. BeginPrint resets it and each PrintPage
        /// advances it.
        /// </summary>
        private int curPage;

        GEditBox richDiary = new GEditBox();

        private DiaryStruct ds = new DiaryStruct();

        /// <summary>
        /// Holds the icon copies from the last weathernum. ds.Diary_weather points at the same
        /// array after a save, and the next weathernum disposes these bitmaps.
        /// </summary>
        private System.Drawing.Bitmap[] n_weather;
        
        /// <summary>
        /// Three number slots. A slot whose num_Name is null is not registered yet.
        /// </summary>
        public Numberstruct[] CnumList = new Numberstruct[3];   //キー情報と単位情報
        public System.Collections.Generic.List<categoryItem> categoryList = new System.Collections.Generic.List<categoryItem>();
        public DiaryForm()
        {
            InitializeComponent();
            AccountName = FileIO.AccountName;
        }

        public void DiaryFound()
        {
            mForm1.Change_SelectDay(DiaryDate);


        }
        public void DiaryWrite()
        {
            //初期化
            label_DiaryDate.Text = DiaryDate.ToString("yyyy年MMMMd日 (ddd)");
            text_diarytitle.Clear();
            text_diarykeyword.Text = ""; 
            text_diarynumber1.Clear();
            text_diarynumber2.Clear();
            text_diarynumber3.Clear();
            pictureBox1.Image = null;
            pictureBox2.Image = null;
            pictureBox3.Image = null;
            pictureBox4.Image = null;
            // Hour and minute are zero-padded, e.g. 9:05 becomes "09:05". loadDiary replaces this
            // when a saved diary exists.
            text_diarytime.Text = System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00");//現在時刻の名称保存サンプル
            // Format is yyyyMMdd, e.g. 2008-09-08 becomes "20080908". It names both the diary file
            // and the body file.
            filename = DiaryDate.Year.ToString("0000") + DiaryDate.Month.ToString("00") + DiaryDate.Day.ToString("00");

            loadDiary();
        }

        private void DiaryForm_Load(object sender, System.EventArgs e)
        {
            ds = FileIO.LoadDiary(filename);
            //読込の順番を変えると未登録への処理がおかしくなる。DerieFormとDiaryControl より、Numberにリストを作った時が読み込まれ一番速いため、ここでリスト初期化する。
            CnumList = FileIO.LoadNumber();

            if (ds.Diary_title != null || ds.Diary_keyword != null || ds.Diary_link != null || ds.Diary_weather != null || ds.Diary_number != null)
            {
                //textBoxにはDiaryStructにある値を入れる
                text_diarytitle.Text = ds.Diary_title;
                text_diarytime.Text = ds.Diary_date.Hour.ToString() + ":" + ds.Diary_date.Minute.ToString();
                text_diarytime.Text = ds.Diary_time;
                // The icons are enlarged to 30x30 only when a saved diary was found.
                pictureBox1.Size = new System.Drawing.Size(30, 30);
                pictureBox2.Size = new System.Drawing.Size(30, 30);
                pictureBox3.Size = new System.Drawing.Size(30, 30);
                pictureBox4.Size = new System.Drawing.Size(30, 30);
                pictureBox1.BackColor = Color.White;
                pictureBox2.BackColor = Color.White;
                pictureBox3.BackColor = Color.White;
                pictureBox4.BackColor = Color.White;
                if (ds.Diary_number != null)
                {
                    // Only registered slots are shown, as name:value+unit.
                    if (CnumList[0].num_Name != null)
                    {
                        text_diarynumber1.Text = CnumList[0].num_Name + ":" + ds.Diary_number[0] + CnumList[0].num_Unit;
                    }
                    if (CnumList[1].num_Name != null)
                    {
                        text_diarynumber2.Text = CnumList[1].num_Name + ":" + ds.Diary_number[1] + CnumList[1].num_Unit;
                    }
                    if (CnumList[2].num_Name != null)
                    {
                        text_diarynumber3.Text = CnumList[2].num_Name + ":" + ds.Diary_number[2] + CnumList[2].num_Unit;
                    }
                }
                if (ds.Diary_weather != null)
                {

                    if (ds.Diary_weather[0] != null)
                    {
                        pictureBox1.Image = ds.Diary_weather[0];
                    }
                    if (ds.Diary_weather[1] != null)
                    {
                        pictureBox2.Image = ds.Diary_weather[1];
                    }
                    if (ds.Diary_weather[2] != null)
                    {
                        pictureBox3.Image = ds.Diary_weather[2];
                    }
                    if (ds.Diary_weather[3] != null)
                    {
                        pictureBox4.Image = ds.Diary_weather[3];
                    }
                }
            }

            // Compares the day only, ignoring the time, and moves the calendar selection only when
            // the day differs.
            if (DiaryDate.Year != mForm1.selectDay.Year || DiaryDate.Month != mForm1.selectDay.Month || DiaryDate.Day != mForm1.selectDay.Day)
            {
                mForm1.selectDateChange(DiaryDate);
            }

            // The body editor fills panel3 and is loaded after it is placed there. It gets a back
            // reference to this form.
            panel3.Controls.Clear();
            richDiary.Dock = DockStyle.Fill;
            panel3.Controls.Add(richDiary);
            FileIO.LoadDiaryRichEdit(filename, ref richDiary);//ここでdiaryに読み込ませている
            richDiary.diaryForm = this;
            // Reloads categories from file and fills the combo box. This must come after ds is
            // loaded so the day's category can be selected.
            ListRenew();
        }
        //呼び出しはdiarylistdrawitemを作ったときと、カレンダから作った時
        private void loadDiary()
        {
            pictureBox1.BackColor = Color.White;
            pictureBox2.BackColor = Color.White;
            pictureBox3.BackColor = Color.White;
            pictureBox4.BackColor = Color.White;
            ds = FileIO.LoadDiary(filename);


            //カテゴリコンボボックスはセットしたものを表示されるだけ
            text_diarykeyword.Text="日記";
            CnumList = FileIO.LoadNumber();
            FileIO.LoadDiaryRichEdit(filename, ref richDiary);//ここでdiaryに読み込ませている
            if (categoryList.Count > 0)
            {
                foreach (categoryItem e in categoryList)
                {
                    if (ds.Diary_keyword == e.categoryIndex)
                    {
                        text_diarykeyword.Text = e.categoryName;
                    }
                }
            }
            else
            {
                // An empty list always gets the default category "日記" with index "0".
                categoryList.Add(new categoryItem("日記", "0"));
                text_diarykeyword.Text = "日記";
            }
            
            if (ds.Diary_title != null || ds.Diary_keyword != null || ds.Diary_link != null)
            {
                
                //textBoxにはDiaryStructにある値を入れる数字以外は数字判別のため除く
                text_diarytitle.Text = ds.Diary_title;
                text_diarytime.Text = ds.Diary_date.Hour.ToString() + ":" + ds.Diary_date.Minute.ToString();
                text_diarytime.Text = ds.Diary_time;
                
            }

            if (ds.Diary_number != null)
            {
                // A null entry in Diary_number means that slot has no value for this day, and its
                // box stays cleared.
                if (CnumList[0].num_Name != null && ds.Diary_number[0] != null)
                {
                    text_diarynumber1.Text = CnumList[0].num_Name + ":" + ds.Diary_number[0] + CnumList[0].num_Unit;
                    
                }
                if (CnumList[1].num_Name != null && ds.Diary_number[1] != null)
                {
                    text_diarynumber2.Text = CnumList[1].num_Name + ":" + ds.Diary_number[1] + CnumList[1].num_Unit;
                }
                if (CnumList[2].num_Name != null && ds.Diary_number[2] != null)
                {
                    text_diarynumber3.Text = CnumList[2].num_Name + ":" + ds.Diary_number[2] + CnumList[2].num_Unit;
                }


            }
            if (ds.Diary_weather != null)
            {

                if (ds.Diary_weather[0] != null)
                {
                    // Cloned so each picture box owns its image apart from the bitmaps held in ds.
                    pictureBox1.Image = (System.Drawing.Image)ds.Diary_weather[0].Clone();
                }
                if (ds.Diary_weather[1] != null)
                {
                    pictureBox2.Image = (System.Drawing.Image)ds.Diary_weather[1].Clone();
                }
                if (ds.Diary_weather[2] != null)
                {
                    pictureBox3.Image = (System.Drawing.Image)ds.Diary_weather[2].Clone();
                }
                if (ds.Diary_weather[3] != null)
                {
                    pictureBox4.Image = (System.Drawing.Image)ds.Diary_weather[3].Clone();
                }
            }
            if (DiaryDate.Year != mForm1.selectDay.Year || DiaryDate.Month != mForm1.selectDay.Month || DiaryDate.Day != mForm1.selectDay.Day)
            {
                mForm1.selectDateChange(DiaryDate);
            }

            EditMask();
        }
        private void btn_keyword_Click(object sender, System.EventArgs e)
        {
                CategoryDialog categoryDialog = new CategoryDialog();
                // The dialog works on copies. Only OK replaces this list.
                categoryDialog.categoryList = this.categoryList;
                if(categoryDialog.ShowDialog() == DialogResult.OK)
                {
                    this.categoryList = categoryDialog.categoryList;
                    text_diarykeyword.Items.Clear();
                    
                    // On a DropDownList combo, setting Text selects the matching item if it
                    // exists. The day's own category overrides this below.
                    text_diarykeyword.Text="日記";
                    if (categoryList.Count > 0)
                    {
                        foreach (categoryItem item in categoryList)
                        {
                            text_diarykeyword.Items.Add(item.categoryName);
                            if (ds.Diary_keyword == item.categoryIndex)
                            {
                                text_diarykeyword.Text = item.categoryName;
                            }
                        }
                        // If neither the day's category nor "日記" is in the list, the first entry
                        // is selected. Index 0 set here, without focus, does not mark the diary
                        // changed.
                        if (text_diarykeyword.SelectedIndex < 0)
                            text_diarykeyword.SelectedIndex = 0;
                    }
                                
                    // The category list is saved at once, apart from the diary save.
                    FileIO.SaveDiarykeyword(categoryList);
                }

        }
        private void changeDiaryFile()
        {
            changeflg = true;
        }

        private void makeDiaryFile()
        {
            // Nothing is written unless a change was flagged.
            if (changeflg == false)
            {
                return;
            }

            ds.Diary_title = text_diarytitle.Text;
            ds.Diary_date = DiaryDate;
            ds.Diary_time = text_diarytime.Text;
            // If no name matches, Diary_keyword keeps its previous value.
            foreach(categoryItem item in categoryList)
            {
                if(text_diarykeyword.Text == item.categoryName)
                {
                    ds.Diary_keyword = item.categoryIndex;
                }
            }
            
            // Takes a fresh snapshot of the four icons into ds.
            weathernum();
            ds.Diary_weather = n_weather;
            
            FileIO.SaveDiaryRichEdit(filename, ref richDiary);//ここでdiaryにSAVE
            FileIO.SaveDiary(ds, filename);
            FileIO.SaveDiaryNumber(CnumList);
            // Cleared only after all three writes.
            changeflg = false;
        }


        public void text_diarytitle_TextChanged(object sender, System.EventArgs e)
        {
            changeDiaryFile();
            // The list entry is redrawn only while the user types in the title. Text set by
            // loadDiary changes the flag but does not redraw.
            if (mForm1 != null)
            {if (text_diarytitle.Focused == true)
                {
                    mForm1.DiaryListDrawItem(text_diarytitle.Text);
                }
            }
        }

        private void text_diarylink_TextChanged(object sender, System.EventArgs e)
        {
            changeDiaryFile();
        }

        private void text_diarykeyword_TextChanged(object sender, System.EventArgs e)
        {
            changeDiaryFile();
        }

        private void num_diarynumber_TextChanged(object sender, System.EventArgs e)
        {
            changeDiaryFile();
        }


        private void combo_diaryweather_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            changeDiaryFile();
        }

        private void DiaryForm_Leave(object sender, System.EventArgs e)
        {

            // Leaving the control is the save point for edits.
            makeDiaryFile();
        }

        private void GettimeNow_Click(object sender, System.EventArgs e)
        {
            text_diarytime.Text = System.DateTime.Now.Hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00");
            // ds gets the time at once as well. text_diarytime_TextChanged is empty, so changeflg
            // is left as it is.
            ds.Diary_time = text_diarytime.Text;
        }


        public void SearchDiary()
        {
            //検索ダイアログ　SearchDialog
            MiraiDiary.SearchDiary dialog = new SearchDiary();
            dialog.SelectFolderFullPath = FileIO.root;
            dialog.mDiaryForm = this;
            dialog.CategoryList = categoryList;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.ShowDialog();
        }
        public void SetPrinter()
        {
            pageSetupDialog1.ShowDialog();
        }
        public void DiaryFilePrintPreview()
        {
            //Mono のプレビューと印刷ダイアログは PrintController を差し替えたままにするので戻す
            printDocument1.PrintController = new System.Drawing.Printing.StandardPrintController();
            printPreviewDialog1.ShowDialog();
        }
        public void DiaryFilePrint()
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // Reset again here because the print dialog can also replace the controller.
                printDocument1.PrintController = new System.Drawing.Printing.StandardPrintController();
                printDocument1.Print();
            }
        }

        public void Undo()
        {
            richDiary.Undo();
        }
        public void Redo()
        {
            richDiary.Redo();
        }
        public void Copy()
        {
            richDiary.Copy();
        }
        public void Paste()
        {
            richDiary.Paste();
        }
        public void Cut()
        {
            richDiary.Cut();
        }
        public void Delete()
        {
            richDiary.Delete();
        }
        public void SelectAll()
        {
            richDiary.SelectAll();
        }
        public void Emoji()
        {
            richDiary.Emoji();
        }
        public void Image()
        {
            richDiary.Image();
        }


        public void EditMask()
        {
            // When mask is false, all five edit buttons are disabled whatever the editor state.
            if (richDiary.mask == true)
            {
                mForm1.toolStrip_d_Undo.Enabled = richDiary.UndoCheck;
                mForm1.toolStrip_d_Redo.Enabled = richDiary.RedoCheck;
                mForm1.toolStrip_d_Copy.Enabled = richDiary.SelectArea;
                mForm1.toolStrip_d_Cut.Enabled = richDiary.SelectArea;
                mForm1.toolStrip_d_Paste.Enabled = richDiary.PasteCheck;
            }
            else
            {
                mForm1.toolStrip_d_Undo.Enabled = false;
                mForm1.toolStrip_d_Redo.Enabled = false;
                mForm1.toolStrip_d_Cut.Enabled = false;
                mForm1.toolStrip_d_Copy.Enabled = false;
                mForm1.toolStrip_d_Paste.Enabled = false;

            }
            mForm1.MaskMenu();
        }
        public void SaveDiary()
        {
            // Categories and number definitions are saved every time. The body file is saved only
            // if it has text or images, and the diary struct only if something changed.
            FileIO.SaveDiarykeyword(categoryList);

            FileIO.SaveDiaryNumber(CnumList);
            if (richDiary.IsData() == true || richDiary.GetImage() == true)
            {
                richDiary.SaveFile();
            }
            makeDiaryFile();
        }


        private void weathernum()
        {
            changeflg = true;//天気が書き込まれても日記を書いたことになる
            if (n_weather != null) foreach (Bitmap b in n_weather) if (b != null) b.Dispose();   // 前回保存した分
            // Always four slots, null where the box has no image. The copies keep the picture
            // boxes' own images usable after the next dispose.
            n_weather = new System.Drawing.Bitmap[4];
            if (pictureBox1.Image != null)
            {
                n_weather[0] = new Bitmap(pictureBox1.Image);
            }
            if (pictureBox2.Image != null)
            {
                n_weather[1] = new Bitmap(pictureBox2.Image);
            }
            if (pictureBox3.Image != null)
            {
                n_weather[2] = new Bitmap(pictureBox3.Image);
            }
            if (pictureBox4.Image != null)
            {
                n_weather[3] = new Bitmap(pictureBox4.Image);
            }
        }


        private void text_diarytime_TextChanged(object sender, System.EventArgs e)
        {
        }



        public void ChangeColor(int index)
        {
            
            Color c=Color.Black,d=Color.Black;
            // c colours the title band (panel2); d colours the header, the title label and the
            // footer. An index without a case leaves both black.
            switch(index)
            {
                case 0 :
                    c = Color.FromArgb(236,233, 216);
                    d = Color.FromArgb(20, 80, 150);
                    break;
                case 1 :
                    c = Color.FromArgb(255, 153, 204);
                    d = Color.FromArgb(204, 102, 153);
                    break;
                case 2 :
                    c = Color.FromArgb(0, 102, 204);
                    d = Color.FromArgb(0, 51, 102);
                    break;
                case 3 :
                    c = Color.FromArgb(204, 153, 51);
                    d = Color.FromArgb(153, 102, 0);
                    break;
                case 4 :
                    c = Color.FromArgb(102, 102, 153);
                    d = Color.FromArgb(153, 153, 153);
                    break;
                case 5 :
                    c = Color.FromArgb(179, 0, 0);
                    d = Color.FromArgb(255, 0, 0);
                    break;
                case 6 :
                    c = Color.FromArgb(0, 51, 204);
                    d = Color.FromArgb(0, 36, 143);
                    break;
                case 7 :
                    c = Color.FromArgb(255, 255, 0);
                    d = Color.FromArgb(179, 179, 0);
                    break;
                case 8 :
                    c = Color.FromArgb(0, 204, 0);
                    d = Color.FromArgb(0, 143, 0);
                    break;
                case 9 :
                    c = Color.FromArgb(102, 0, 153);
                    d = Color.FromArgb(71, 0, 107);
                    break;
                case 10 :
                    c = Color.FromArgb(156, 173, 156);
                    d = Color.FromArgb(119, 132, 131);
                    break;
                case 11:
                    c = Color.FromArgb(191, 228, 255);
                    d = Color.FromArgb(128, 201, 255);
                    break;
                case 12:
                    c = Color.FromArgb(255, 255, 191);
                    // Case 12 reuses the dark colour of case 9.
                    d = Color.FromArgb(71, 0, 107);
                    break;


            }
            panel1.BackColor = d;
            text_diarytime.BackColor = d;
            label2.BackColor = d;
            panel2.BackColor = c;
            panel4.BackColor = d;
            richDiary.ChangeColor(index);
        }

        public void ListRenew()
        {
            // Replaces the in-memory list with the one on file.
            categoryList = FileIO.LoadCategory();
            text_diarykeyword.Items.Clear();

            if (categoryList.Count == 0)
            {
                categoryList.Add(new categoryItem("日記", "0"));
            }
            foreach (categoryItem item in categoryList)
            {
                // Combo items are added in list order, so a combo index equals a categoryList
                // index.
                text_diarykeyword.Items.Add(item.categoryName);
                if (ds.Diary_keyword == item.categoryIndex)
                {
                    text_diarykeyword.Text = item.categoryName;
                }
            }
        }

        private void text_diarykeyword_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Index 0 without focus is what programmatic refills produce, so it is not treated
                // as an edit. Index -1 throws on categoryList[-1], and the empty catch absorbs it
                // after changeflg is already set.
                if (text_diarykeyword.SelectedIndex != 0 || text_diarykeyword.Focused)
                {
                changeflg=true;
                ds.Diary_keyword = categoryList[text_diarykeyword.SelectedIndex].categoryIndex;
                }
            }
            catch
            {

            }
        }



        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Each job starts from page 0, so a preview followed by a print both begin at the
            // first page.
            curPage = 0;

        }

        //印刷
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            richDiary.printtitle=text_diarytitle.Text;
            richDiary.printdate=label_DiaryDate.Text;
            // On a printer Mono places text in points but lines in 1/100 inch; points scaled to 1/100 inch keep both together (text prints at 72% size). Mono hands each page the transform of the page before, so it is reset first.
            if (!printDocument1.PrintController.IsPreview) { e.Graphics.PageUnit = GraphicsUnit.Point; e.Graphics.ResetTransform(); e.Graphics.ScaleTransform(0.72f, 0.72f); }
            // Print returns true while pages remain after curPage.
            if (richDiary.Print(curPage, e))
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            curPage++;

        }


        public KeisenStyle GetKeiStyle()
        {
            return richDiary.GetKeiStyle();
        }
        public void SetKeiStyle(KeisenStyle KeiStyle)
        {
            richDiary.SetKeiStyle(KeiStyle);

        }
        public void SetStyleData(StyleDataInfo font)
        {
            richDiary.SetStyleData(font);

        }

        /// <summary>
        /// Refreshes the number boxes after their definitions change. A slot with no name or no
        /// value keeps its old text.
        /// </summary>
        public void SetNumberStyle()
        {
            if (ds.Diary_number != null)
            {
                if (CnumList[0].num_Name != null && ds.Diary_number[0] != null)
                {
                    text_diarynumber1.Text = CnumList[0].num_Name + ":" + ds.Diary_number[0] + CnumList[0].num_Unit;

                }
                if (CnumList[1].num_Name != null && ds.Diary_number[1] != null)
                {
                    text_diarynumber2.Text = CnumList[1].num_Name + ":" + ds.Diary_number[1] + CnumList[1].num_Unit;
                }
                if (CnumList[2].num_Name != null && ds.Diary_number[2] != null)
                {
                    text_diarynumber3.Text = CnumList[2].num_Name + ":" + ds.Diary_number[2] + CnumList[2].num_Unit;
                }

            }
        }

        private void btn_graf_Click(object sender, EventArgs e)
        {
            mForm1.Graph(CnumList[0].num_Name, CnumList[0].num_Unit);
        }

        private void btn_graf2_Click(object sender, EventArgs e)
        {
            mForm1.Graph(CnumList[1].num_Name, CnumList[1].num_Unit);
        }

        private void btn_graf3_Click(object sender, EventArgs e)
        {
            mForm1.Graph(CnumList[2].num_Name, CnumList[2].num_Unit);
        }








        /// <summary>
        /// The number boxes are read-only. Values change only through the 数値 buttons.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string s = NumberChange(0);
            if (s != null)
            {
                text_diarynumber1.Text = s;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string s = NumberChange(1);
            if (s != null)
            {
                this.text_diarynumber2.Text = s;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {

            string s = NumberChange(2);
            if (s != null)
            {
                this.text_diarynumber3.Text = s;
            }
        }

        /// <summary>
        /// Returns the new box text, "" to clear the box, or null to leave it unchanged. An
        /// unregistered slot first asks for a name and unit, and cancelling that returns null.
        /// </summary>
        private string NumberChange(int n)
        {
            bool mchk = false;
            if (CnumList[n].num_Name == null)
            {
                mchk = numAdd(n);
            }
            else
            {
                mchk = true;
            }
            if (mchk == false)
            {
                return null;
            }//null を帰して戻る

            string s = null;
            NumberNumEdit NumberNumEditDialog = new NumberNumEdit();
            NumberNumEditDialog.diaryform = this;
            //初期値送り込み
            Numberstruct IndexSet = CnumList[n];
            #region

            if (ds.Diary_number == null)
            {
                ds.Diary_number = new string[3];
            }
            if (ds.Diary_number[n] != null)
            {
                // Parsed with the current culture, the same culture ToString used when the value
                // was stored.
                IndexSet.num_Number = double.Parse(ds.Diary_number[n]);
            }
            else
            {
                IndexSet.num_Number = 0;
            }
            #endregion
            NumberNumEditDialog.TodayNum = IndexSet;
            // Saved before the dialog, so a name added by numAdd survives even if the edit is
            // cancelled.
            FileIO.SaveDiaryNumber(CnumList);
            if (NumberNumEditDialog.ShowDialog() == DialogResult.OK)
            {
                Numberstruct AlterList = NumberNumEditDialog.TodayNum;
                // The dialog returns this value to clear the day's number. The entry becomes null
                // and the box empty.
                if (AlterList.num_Number == 16777215)
                {
                    s = "";
                    AlterList = new Numberstruct();
                    ds.Diary_number[n] = null;
                }
                else
                {
                    // For example name 体重, value 60.5, unit kg gives "体重:60.5kg".
                    s = AlterList.num_Name + ":" + AlterList.num_Number.ToString() + AlterList.num_Unit;
                    Numberstruct[] Calc = new Numberstruct[3];
                    // Calc refers to the same array as CnumList, so the next line updates
                    // CnumList.
                    Calc = CnumList;
                    Calc[n] = NumberNumEditDialog.TodayNum;
                    ds.Diary_number[n] = AlterList.num_Number.ToString();
                }
                //フォームに数値の変更を知らせてやって代入もしてあげる
                mForm1.setNumber(CnumList);
            }
            
            return s;
        }

        /// <summary>
        /// Asks for a name and unit for slot n. Returns false on cancel, and the slot is then left
        /// unchanged.
        /// </summary>
        public Boolean numAdd(int n)
        {

            NumberAdd addGraph = new NumberAdd();

            if (addGraph.ShowDialog() == DialogResult.OK)
            {

                Numberstruct Set;
                Set = new Numberstruct();
                //初期値送り込み
                Set= CnumList[n];
                Set.num_Name = addGraph.num_name;
                Set.num_Unit = addGraph.num_unit;
                CnumList[n] = Set;
                return true;
            }
            return false;
        }







        /// <summary>
        /// Picks an icon from seven lists. The list order here must match the listnum cases below.
        /// changeflg is set even if the picker is cancelled.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.Focus();
            changeflg = true;
            ImageList[] n_list = new ImageList[7];
            n_list[0] = imageList1;
            n_list[1] = imageList2;
            n_list[2] = imageList3;
            n_list[3] = imageList4;
            n_list[4] = imageList5;
            n_list[5] = imageList6;
            n_list[6] = imageList7;
            MiraiDiary.GIcon2 dialog = new GIcon2(n_list, 10);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.ShowDialog();
            //close
            ImageList n_list2 = new ImageList();
            // A num of -1 means nothing was chosen, and the icon stays.
            if (dialog.num != -1)
            {
                switch (dialog.listnum)
                {
                    case 0:
                        n_list2 = imageList1;
                        break;
                    case 1:
                        n_list2 = imageList2;
                        break;
                    case 2:
                        n_list2 = imageList3;
                        break;
                    case 3:
                        n_list2 = imageList4;
                        break;
                    case 4:
                        n_list2 = imageList5;
                        break;
                    case 5:
                        n_list2 = imageList6;
                        break;
                    case 6:
                        n_list2 = imageList7;
                        break;
                }
                this.pictureBox1.BackColor = Color.White;
                this.pictureBox1.Image = n_list2.Images[dialog.num];
            }
            this.Select(true, false);
        }
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            this.Focus();
            changeflg = true;
            ImageList[] n_list = new ImageList[7];
            n_list[0] = imageList1;
            n_list[1] = imageList2;
            n_list[2] = imageList3;
            n_list[3] = imageList4;
            n_list[4] = imageList5;
            n_list[5] = imageList6;
            n_list[6] = imageList7;
            MiraiDiary.GIcon2 dialog = new GIcon2(n_list, 10);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.ShowDialog();
            //close
            ImageList n_list2 = new ImageList();
            if (dialog.num != -1)
            {
                switch (dialog.listnum)
                {
                    case 0:
                        n_list2 = imageList1;
                        break;
                    case 1:
                        n_list2 = imageList2;
                        break;
                    case 2:
                        n_list2 = imageList3;
                        break;
                    case 3:
                        n_list2 = imageList4;
                        break;
                    case 4:
                        n_list2 = imageList5;
                        break;
                    case 5:
                        n_list2 = imageList6;
                        break;
                    case 6:
                        n_list2 = imageList7;
                        break;
                }
                this.pictureBox2.BackColor = Color.White;
                this.pictureBox2.Image = n_list2.Images[dialog.num];
            }
        }
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            this.Focus();
            changeflg = true;
            ImageList[] n_list = new ImageList[7];
            n_list[0] = imageList1;
            n_list[1] = imageList2;
            n_list[2] = imageList3;
            n_list[3] = imageList4;
            n_list[4] = imageList5;
            n_list[5] = imageList6;
            n_list[6] = imageList7;
            MiraiDiary.GIcon2 dialog = new GIcon2(n_list, 10);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.ShowDialog();
            //close
            ImageList n_list2 = new ImageList();
            if (dialog.num != -1)
            {
                switch (dialog.listnum)
                {
                    case 0:
                        n_list2 = imageList1;
                        break;
                    case 1:
                        n_list2 = imageList2;
                        break;
                    case 2:
                        n_list2 = imageList3;
                        break;
                    case 3:
                        n_list2 = imageList4;
                        break;
                    case 4:
                        n_list2 = imageList5;
                        break;
                    case 5:
                        n_list2 = imageList6;
                        break;
                    case 6:
                        n_list2 = imageList7;
                        break;
                }
                this.pictureBox3.BackColor = Color.White;
                this.pictureBox3.Image = n_list2.Images[dialog.num];
            }
        }
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            this.Focus();
            changeflg = true;
            ImageList[] n_list = new ImageList[7];
            n_list[0] = imageList1;
            n_list[1] = imageList2;
            n_list[2] = imageList3;
            n_list[3] = imageList4;
            n_list[4] = imageList5;
            n_list[5] = imageList6;
            n_list[6] = imageList7;
            MiraiDiary.GIcon2 dialog = new GIcon2(n_list, 10);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.ShowDialog();
            //close
            ImageList n_list2 = new ImageList();
            if (dialog.num != -1)
            {
                switch (dialog.listnum)
                {
                    case 0:
                        n_list2 = imageList1;
                        break;
                    case 1:
                        n_list2 = imageList2;
                        break;
                    case 2:
                        n_list2 = imageList3;
                        break;
                    case 3:
                        n_list2 = imageList4;
                        break;
                    case 4:
                        n_list2 = imageList5;
                        break;
                    case 5:
                        n_list2 = imageList6;
                        break;
                    case 6:
                        n_list2 = imageList7;
                        break;
                }
                this.pictureBox4.BackColor = Color.White;
                this.pictureBox4.Image = n_list2.Images[dialog.num];
            }
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {
            // Every repaint of the body area refreshes the toolbar's enabled states.
            EditMask();

            
        
        }

        public void Inport()
        {
            richDiary.Inport();
        }

        private void text_diarynumber1_Click(object sender, EventArgs e)
        {
            this.Select(true, false);
        }

        private void text_diarynumber2_Click(object sender, EventArgs e)
        {
            this.Select(true, false);
        }

        private void text_diarynumber3_Click(object sender, EventArgs e)
        {
            this.Select(true, false);
        }

        private void text_diarynumber2_TextChanged(object sender, EventArgs e)
        {
            changeDiaryFile();
        }

        private void text_diarynumber3_TextChanged(object sender, EventArgs e)
        {
            changeDiaryFile();

        }



    }
}
