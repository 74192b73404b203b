/*
 * Shows one tab per image list, each painted as a grid of its icons, and closes with OK when an
 * icon is clicked, leaving the chosen list and icon index in listnum and num. The constructor
 * builds the tabs and finds the largest grid any list needs, and GIcon2_Load grows the tab control
 * so each page's client area fits it. tab_Paint and tab_MouseClick share one grid formula, a cell
 * pitch of icon size plus 3 after a 3-pixel margin, so a click maps back to the icon drawn under
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 複数のイメージリストからアイコンを選ぶダイアログ。listnum がリスト、num がアイコン（選ばなければ -1）
    /// </summary>
    public class GIcon2 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btn_Cancel;
        private ImageList[] lists;
        private int yoko;
        private Size pageSize;
        public int listnum = 0;
        public int num = -1;

        private static string[] names = { "天気", "記号", "顔", "数字", "文字", "マーク", "その他" };

        public GIcon2(ImageList[] lists, int perRow)
        {
            this.lists = lists;
            this.yoko = perRow;
            InitializeComponent();

            Size page = new Size(0, 0);
            for (int i = 0; i < lists.Length; i++)
            {
                TabPage tab = new TabPage(names[i]);
                tab.BackColor = Color.White;
                // Tag holds the list index, read back by both the paint and the click handler.
                tab.Tag = i;
                tab.Paint += new PaintEventHandler(tab_Paint);
                tab.MouseClick += new MouseEventHandler(tab_MouseClick);
                tabControl1.TabPages.Add(tab);
                Size s = lists[i].ImageSize;
                // Rows round up: 25 icons with perRow 10 give 3 rows.
                int rows = (lists[i].Images.Count + yoko - 1) / yoko;
                // Width and height are maxima over all lists, so every tab fits the largest grid.
                page.Width = Math.Max(page.Width, (s.Width + 3) * yoko + 3);
                page.Height = Math.Max(page.Height, (s.Height + 3) * rows + 3);
            }
            pageSize = page;
        }

        //ページの大きさに合わせる（幅を決めてから、タブの段数の分の高さ）
        private void GIcon2_Load(object sender, EventArgs e)
        {
            tabControl1.Width += pageSize.Width - tabControl1.DisplayRectangle.Width;
            tabControl1.Height += pageSize.Height - tabControl1.DisplayRectangle.Height;
            btn_Cancel.Location = new Point(tabControl1.Right - btn_Cancel.Width, tabControl1.Bottom + 6);
            this.ClientSize = new Size(tabControl1.Right + 6, btn_Cancel.Bottom + 6);
        }

        //アイコンを yoko 個ずつ 3 ピクセル間隔で並べる
        private void tab_Paint(object sender, PaintEventArgs e)
        {
            ImageList list = lists[(int)((TabPage)sender).Tag];
            Size s = list.ImageSize;
            for (int i = 0; i < list.Images.Count; i++)
                list.Draw(e.Graphics, (s.Width + 3) * (i % yoko) + 3, (s.Height + 3) * (i / yoko) + 3, i);
        }

        private void tab_MouseClick(object sender, MouseEventArgs e)
        {
            int l = (int)((TabPage)sender).Tag;
            Size s = lists[l].ImageSize;
            // Example with 16-pixel icons and perRow 10: a click at (45,25) gives x = 42/19 = 2, y
            // = 22/19 = 1, so n = 12.
            int x = (e.X - 3) / (s.Width + 3), y = (e.Y - 3) / (s.Height + 3);
            int n = y * yoko + x;
            // Integer division truncates toward zero, so clicks at 1 or 2 pixels into the left or
            // top margin would otherwise land in column or row 0; clicks right of the last column
            // or past the last icon are ignored too.
            if (e.X < 3 || e.Y < 3 || x >= yoko || n >= lists[l].Images.Count)
                return;
            listnum = l;
            num = n;
            // Setting DialogResult closes the modal dialog; the cancel button leaves listnum and
            // num at their initial values.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.TabIndex = 0;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // GIcon2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GIcon2";
            this.ShowInTaskbar = false;
            this.Text = "アイコンの選択";
            this.Load += new System.EventHandler(this.GIcon2_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
