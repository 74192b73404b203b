/*
 * A settings dialog with four tabs that are filled from diaryUser, numList, KeiStyle and defFont
 * when the form loads. The line and font handlers update KeiStyle and defFont as soon as controls
 * change. The theme colour and icon wait in the combo and userImage until OK copies them into
 * diaryUser. Numeric item names are edited through NumberAdd in a fresh array. The owner-drawn
 * line combos paint samples in the current colour and width, so changing either repaints them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drawing2D = System.Drawing.Drawing2D;

namespace MiraiDiary
{
    /// <summary>
    /// 日記の設定（ユーザの色とアイコン、数値項目、罫線、フォント）。Load で numList を複製し、
    /// diaryUser は OK で書き込むので、キャンセルではどちらも元のまま。
    /// </summary>
    public class DiarySetting : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btn_Cancel;
        private Button btn_OK;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private ComboBox comboBox_usercolor;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private TabPage tabPage3;
        private ListView listView2;
        private Button btn_numedit;
        private TabPage tabPage2;
        private Button button_color;
        private ComboBox comboBox_Pattern;
        private ComboBox comboBox_width;
        private Label label3;
        private Label label4;
        private Label label5;
        private TabPage tabPage4;
        private CheckBox checkBox_strikeout;
        private CheckBox checkBox_underline;
        private CheckBox checkBox_italic;
        private CheckBox checkBox_bold;
        private Button button_fontColor;
        private ComboBox combo_fontsize;
        private ComboBox combo_fontname;
        private ColorDialog colorDialog1;
        private ImageList imageList1;

        public DIARY_USER diaryUser;
        public Numberstruct[] numList = new Numberstruct[3];
        public StyleDataInfo defFont = new StyleDataInfo();
        public KeisenStyle KeiStyle = new KeisenStyle(1);

        /// <summary>
        /// Icon index chosen in the panel. It is copied to diaryUser.image only on OK.
        /// </summary>
        private int userImage;
        /// <summary>
        /// Icons per row. Paint and MouseClick both use it, so the drawn grid and the hit test
        /// agree.
        /// </summary>
        private int yoko = 6;

        /// <summary>
        /// コンボの番号がこの表の番号
        /// </summary>
        private Drawing2D.DashStyle[] StyleTables = {
            Drawing2D.DashStyle.Dash, Drawing2D.DashStyle.DashDot, Drawing2D.DashStyle.DashDotDot,
            Drawing2D.DashStyle.Dot, Drawing2D.DashStyle.Solid };

        public DiarySetting()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels get AutoSize, so their given size is only a starting point. A null text keeps the
        /// existing text.
        /// </summary>
        private static void Place(Control c, int x, int y, int w, int h, string text)
        {
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            c.AutoSize = c is Label;
            if (text != null) c.Text = text;
        }

        /// <summary>
        /// Check box i gets font style bit i (Bold 1, Italic 2, Underline 4, Strikeout 8), matching
        /// the boxes array order. i/2 picks the column and i%2 the row, so underline sits at (141,
        /// 126).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiarySetting));
            this.btn_Cancel = new Button();
            this.btn_OK = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.comboBox_usercolor = new ComboBox();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tabPage3 = new TabPage();
            this.listView2 = new ListView();
            this.btn_numedit = new Button();
            this.tabPage2 = new TabPage();
            this.button_color = new Button();
            this.comboBox_Pattern = new ComboBox();
            this.comboBox_width = new ComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.tabPage4 = new TabPage();
            this.checkBox_strikeout = new CheckBox();
            this.checkBox_underline = new CheckBox();
            this.checkBox_italic = new CheckBox();
            this.checkBox_bold = new CheckBox();
            this.button_fontColor = new Button();
            this.combo_fontsize = new ComboBox();
            this.combo_fontname = new ComboBox();
            this.colorDialog1 = new ColorDialog();
            this.imageList1 = new ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel, btn_OK
            // 
            Place(this.btn_Cancel, 323, 270, 75, 23, "キャンセル");
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            Place(this.btn_OK, 242, 270, 75, 23, "OK");
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.AddRange(new Control[] { this.tabPage1, this.tabPage3, this.tabPage2, this.tabPage4 });
            Place(this.tabControl1, 12, 12, 390, 243, null);
            // 
            // tabPage1 ユーザ
            // 
            this.tabPage1.Controls.AddRange(new Control[] { this.label1, this.comboBox_usercolor, this.label2, this.panel2 });
            this.tabPage1.Text = "ユーザ";
            Place(this.label1, 30, 29, 57, 12, "テーマ色");
            this.comboBox_usercolor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_usercolor.Items.AddRange(Enum.GetNames(typeof(Colors)));
            Place(this.comboBox_usercolor, 93, 26, 121, 20, null);
            Place(this.label2, 30, 64, 57, 12, "アイコン");
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            Place(this.panel2, 93, 64, 119, 119, null);
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            this.panel2.MouseClick += new MouseEventHandler(this.panel2_MouseClick);
            // 
            // tabPage3 数値項目
            // 
            this.tabPage3.Controls.AddRange(new Control[] { this.listView2, this.btn_numedit });
            this.tabPage3.Text = "数値項目";
            this.listView2.Columns.Add("数値名", 110);
            this.listView2.Columns.Add("単位", 60);
            this.listView2.FullRowSelect = true;
            this.listView2.HideSelection = false;
            this.listView2.MultiSelect = false;
            this.listView2.View = View.Details;
            Place(this.listView2, 6, 21, 193, 180, null);
            this.listView2.DoubleClick += new EventHandler(this.btn_numedit_Click);
            Place(this.btn_numedit, 206, 30, 99, 23, "数値項目の変更");
            this.btn_numedit.Click += new EventHandler(this.btn_numedit_Click);
            // 
            // tabPage2 罫線
            // 
            this.tabPage2.Controls.AddRange(new Control[] { this.button_color, this.comboBox_Pattern, this.comboBox_width, this.label3, this.label4, this.label5 });
            this.tabPage2.Text = "罫線";
            Place(this.button_color, 93, 59, 121, 23, null);
            this.button_color.Click += new EventHandler(this.button_color_Click);
            this.comboBox_Pattern.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox_Pattern.DropDownStyle = ComboBoxStyle.DropDownList;
            Place(this.comboBox_Pattern, 93, 95, 121, 20, null);
            this.comboBox_Pattern.DrawItem += new DrawItemEventHandler(this.comboBox_Pattern_DrawItem);
            this.comboBox_Pattern.SelectedIndexChanged += new EventHandler(this.comboBox_Pattern_SelectedIndexChanged);
            this.comboBox_width.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox_width.DropDownStyle = ComboBoxStyle.DropDownList;
            Place(this.comboBox_width, 93, 26, 121, 20, null);
            this.comboBox_width.DrawItem += new DrawItemEventHandler(this.comboBox_width_DrawItem);
            this.comboBox_width.SelectedIndexChanged += new EventHandler(this.comboBox_width_SelectedIndexChanged);
            Place(this.label3, 30, 99, 50, 12, "パターン");
            Place(this.label4, 30, 64, 50, 12, "色");
            Place(this.label5, 30, 29, 50, 12, "太さ");
            // 
            // tabPage4 フォント
            // 
            this.tabPage4.Controls.AddRange(new Control[] { this.checkBox_strikeout, this.checkBox_underline, this.checkBox_italic, this.checkBox_bold, this.button_fontColor, this.combo_fontsize, this.combo_fontname });
            this.tabPage4.Text = "フォント";
            CheckBox[] boxes = { this.checkBox_bold, this.checkBox_italic, this.checkBox_underline, this.checkBox_strikeout };
            string[] names = { "太字", "斜体", "下線", "取り消し線" };
            for (int i = 0; i < 4; i++)
            {
                boxes[i].Font = new Font("MS UI Gothic", 9.75F, (FontStyle)(1 << i));
                Place(boxes[i], 53 + i / 2 * 88, 126 + i % 2 * 25, 100, 26, names[i]);
                boxes[i].Click += new EventHandler(this.font_changed);
            }
            Place(this.button_fontColor, 56, 85, 121, 23, null);
            this.button_fontColor.Click += new EventHandler(this.button_Fontcolor_Click);
            this.combo_fontsize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_fontsize.Items.AddRange(new object[] { "6", "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" });
            Place(this.combo_fontsize, 56, 58, 62, 20, null);
            this.combo_fontsize.SelectedIndexChanged += new EventHandler(this.font_changed);
            this.combo_fontname.DrawMode = DrawMode.OwnerDrawFixed;
            this.combo_fontname.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_fontname.ItemHeight = 16;
            Place(this.combo_fontname, 56, 26, 158, 24, null);
            this.combo_fontname.DrawItem += new DrawItemEventHandler(this.combo_fontname_DrawItem);
            this.combo_fontname.SelectedIndexChanged += new EventHandler(this.font_changed);
            // 
            // imageList1 ユーザのアイコン
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // DiarySetting
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(414, 306);
            this.Controls.AddRange(new Control[] { this.btn_Cancel, this.btn_OK, this.tabControl1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "日記の設定";
            this.Load += new EventHandler(this.DiarySetting_Load);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// diaryUser must be set before the form loads, and its color must be 0-12 or the combo
        /// throws. Setting SelectedIndex fires the change handlers, so loading also writes back
        /// into KeiStyle and may rebuild defFont.
        /// </summary>
        private void DiarySetting_Load(object sender, EventArgs e)
        {
            // ユーザ
            comboBox_usercolor.SelectedIndex = diaryUser.color;
            userImage = diaryUser.image;

            // 数値項目（複製を編集する）
            numList = (Numberstruct[])numList.Clone();
            for (int i = 0; i < numList.Length; i++)
                listView2.Items.Add(new ListViewItem(new string[] { numList[i].num_Name, numList[i].num_Unit }));
            // Requires numList to hold at least one element.
            listView2.Items[0].Selected = true;

            // 罫線
            for (int i = 1; i <= 5; i++)
                comboBox_width.Items.Add(i.ToString());
            // Items are "1" to "5", so the index is width minus one. A KeiStyle.Width outside 1-5
            // makes this throw.
            comboBox_width.SelectedIndex = KeiStyle.Width - 1;
            comboBox_Pattern.Items.AddRange(Array.ConvertAll(StyleTables, s => (object)s.ToString()));
            // A style missing from StyleTables gives -1, which is clamped to 0. The change handler
            // then stores Dash into KeiStyle.Style.
            comboBox_Pattern.SelectedIndex = Math.Max(0, Array.IndexOf(StyleTables, KeiStyle.Style));
            button_color.BackColor = KeiStyle.Col;

            // フォント（名前、色、大きさの順。大きさを選ぶと font_changed が defFont を作り直す）
            foreach (FontFamily ff in new System.Drawing.Text.InstalledFontCollection().Families)
                combo_fontname.Items.Add(ff.Name);
            // The boxes react only to Click, so setting Checked here does not call font_changed.
            checkBox_bold.Checked = (defFont.FonyStyle & FontStyle.Bold) != 0;
            checkBox_italic.Checked = (defFont.FonyStyle & FontStyle.Italic) != 0;
            checkBox_underline.Checked = (defFont.FonyStyle & FontStyle.Underline) != 0;
            checkBox_strikeout.Checked = (defFont.FonyStyle & FontStyle.Strikeout) != 0;
            // Selecting the name fires font_changed, which returns at once because no size is
            // selected yet.
            combo_fontname.SelectedIndex = combo_fontname.FindStringExact(defFont.FontName);
            button_fontColor.BackColor = defFont.FontColor;
            // The size is truncated before lookup, so 10.5 looks up "10". A name or size missing
            // from the lists leaves that combo at -1, and defFont stays as given.
            combo_fontsize.SelectedIndex = combo_fontsize.FindStringExact(((int)defFont.FontSize).ToString());
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // DIARY_USER is a class, so these writes change the object held in diaryUser.
            diaryUser.color = comboBox_usercolor.SelectedIndex;
            diaryUser.image = userImage;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 選んだ数値項目の名前と単位を NumberAdd で変える
        /// </summary>
        private void btn_numedit_Click(object sender, EventArgs e)
        {
            if (listView2.SelectedIndices.Count < 1)
                return;
            // Row n of listView2 corresponds to numList[n]. The row texts are updated alongside so
            // both stay in step.
            int n = listView2.SelectedIndices[0];
            NumberAdd pop = new NumberAdd();
            pop.num_name = numList[n].num_Name;
            pop.num_unit = numList[n].num_Unit;
            if (pop.ShowDialog() == DialogResult.OK)
            {
                numList[n].num_Name = pop.num_name;
                numList[n].num_Unit = pop.num_unit;
                listView2.Items[n].SubItems[0].Text = pop.num_name;
                listView2.Items[n].SubItems[1].Text = pop.num_unit;
            }
            pop.Dispose();
        }

        /// <summary>
        /// アイコンを yoko 個ずつ 3px 間隔で並べ、選択中を赤枠で囲む
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            Size sz = imageList1.ImageSize;
            for (int i = 0; i < imageList1.Images.Count; i++)
            {
                // Example with 32-pixel images: icon 7 falls in column 1, row 1 and is drawn at
                // (38, 38).
                int x = (sz.Width + 3) * (i % yoko) + 3, y = (sz.Height + 3) * (i / yoko) + 3;
                e.Graphics.DrawImage(imageList1.Images[i], x, y);
                if (i == userImage)
                    e.Graphics.DrawRectangle(new Pen(Color.Red, 3), x, y, sz.Width, sz.Height);
            }
        }

        private void panel2_MouseClick(object sender, MouseEventArgs e)
        {
            Size sz = imageList1.ImageSize;
            // Inverse of the Paint layout, where each cell spans the image plus the gap after it.
            // With 32-pixel images, X = 40 gives (40-3)/35 = column 1.
            int col = (e.X - 3) / (sz.Width + 3), i = (e.Y - 3) / (sz.Height + 3) * yoko + col;
            // Division truncates toward zero, so a click in the top or left 3px margin would map
            // to cell 0 without the e.X and e.Y checks. col < yoko rejects clicks past the last
            // column.
            if (e.X >= 3 && e.Y >= 3 && col < yoko && i < imageList1.Images.Count)
            {
                userImage = i;
                panel2.Invalidate();
            }
        }

        private void comboBox_width_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
                DrawLineItem(e, new Pen(KeiStyle.Col, e.Index + 1));
        }

        private void comboBox_Pattern_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            // The sample uses the current width, which is why a width change invalidates this
            // combo.
            Pen pen = new Pen(KeiStyle.Col, KeiStyle.Width);
            pen.DashStyle = StyleTables[e.Index];
            DrawLineItem(e, pen);
        }

        /// <summary>
        /// Disposes the pen it is given, so each caller passes a new one.
        /// </summary>
        private static void DrawLineItem(DrawItemEventArgs e, Pen pen)
        {
            e.DrawBackground();
            int y = (e.Bounds.Top + e.Bounds.Bottom) / 2;
            e.Graphics.DrawLine(pen, e.Bounds.Left, y, e.Bounds.Right, y);
            pen.Dispose();
        }

        private void button_color_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = KeiStyle.Col;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // Both combos draw their samples in KeiStyle.Col, so they are repainted.
                button_color.BackColor = KeiStyle.Col = colorDialog1.Color;
                comboBox_width.Invalidate();
                comboBox_Pattern.Invalidate();
            }
        }

        private void comboBox_width_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeiStyle.Width = comboBox_width.SelectedIndex + 1;
            comboBox_Pattern.Invalidate();
        }

        private void comboBox_Pattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeiStyle.Style = StyleTables[comboBox_Pattern.SelectedIndex];
        }

        /// <summary>
        /// Font は使えないスタイルで例外を出すので、ファミリが持つ最初のスタイルを基にする
        /// </summary>
        private static FontStyle BaseStyle(FontFamily ff)
        {
            // For example, a family with only bold faces yields Bold, and its name is then drawn
            // bold in the font list.
            foreach (FontStyle s in new FontStyle[] { FontStyle.Regular, FontStyle.Italic, FontStyle.Bold, FontStyle.Strikeout })
                if (ff.IsStyleAvailable(s))
                    return s;
            return FontStyle.Underline;
        }

        private void combo_fontname_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            string name = combo_fontname.Items[e.Index].ToString();
            e.DrawBackground();
            using (FontFamily ff = new FontFamily(name))
            using (Font font = new Font(ff, 9, BaseStyle(ff)))
                e.Graphics.DrawString(name, font, Brushes.Black, e.Bounds.X, e.Bounds.Y);
        }

        private void font_changed(object sender, EventArgs e)
        {
            // 名前と大きさの両方が要る
            if (combo_fontname.Text.Length == 0 || combo_fontsize.Text.Length == 0)
                return;
            FontStyle styles;
            using (FontFamily ff = new FontFamily(combo_fontname.Text))
                styles = BaseStyle(ff);
            // Checked styles are OR'ed onto the base. A Bold-only family with Italic checked gives
            // Bold | Italic.
            if (checkBox_bold.Checked) styles |= FontStyle.Bold;
            if (checkBox_italic.Checked) styles |= FontStyle.Italic;
            if (checkBox_underline.Checked) styles |= FontStyle.Underline;
            if (checkBox_strikeout.Checked) styles |= FontStyle.Strikeout;
            // The colour is taken from the button, which is why Load sets the button colour before
            // choosing the size. int.Parse only sees the numeric size items.
            defFont = new StyleDataInfo(combo_fontname.Text, int.Parse(combo_fontsize.Text), styles, button_fontColor.BackColor);
        }

        private void button_Fontcolor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = button_fontColor.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button_fontColor.BackColor = colorDialog1.Color;
                // Rebuilds defFont with the new colour. This does nothing until both a name and a
                // size are chosen.
                font_changed(sender, e);
            }
        }
    }
}
