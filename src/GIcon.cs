/*
 * A modal picker that paints an image list as a grid and highlights the cell under the mouse.
 * Clicking a cell closes the dialog with OK, and num holds that cell's index. Layout depends on
 * Icons, Cols and Cell, so the constructor sets them before InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 	イメージリストの画像を並べて１つ選ぶダイアログ
    /// </summary>
    public class GIcon : Form
    {
        /// <summary>
        /// 	選んだ画像の番号（選ばなかった時は -1）
        /// </summary>
        public int num = -1;
        private ImageList Icons;
        private int Cols;
        private int Hot = -1;
        private Size Cell;
        private Button btn_Cancel;

        public GIcon(ImageList list, int cols)
        {
            Icons = list;
            Cols = cols;
            Cell = new Size(list.ImageSize.Width + 6, list.ImageSize.Height + 6);
            InitializeComponent();
        }

        private Rectangle CellRect(int i)
        {
            // Cells are the image size plus 6, laid out from (8, 8). With 32-pixel images and 6
            // columns, index 8 gives (84, 46, 38, 38).
            return new Rectangle(8 + i % Cols * Cell.Width, 8 + i / Cols * Cell.Height, Cell.Width, Cell.Height);
        }

        private int HitTest(Point pt)
        {
            for (int i = 0; i < Icons.Images.Count; i++)
            {
                if (CellRect(i).Contains(pt)) return i;
            }
            return -1;
        }

        private void GIcon_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < Icons.Images.Count; i++)
            {
                Rectangle rc = CellRect(i);
                e.Graphics.FillRectangle(i == Hot ? SystemBrushes.Highlight : Brushes.White, rc);
                e.Graphics.DrawRectangle(Pens.LightGray, rc);
                Icons.Draw(e.Graphics, rc.X + 3, rc.Y + 3, i);
            }
        }

        private void GIcon_MouseMove(object sender, MouseEventArgs e)
        {
            int i = HitTest(e.Location);
            if (i != Hot)
            {
                Hot = i;
                Invalidate();
            }
        }

        private void GIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // A click outside every cell sets num back to -1 and keeps the dialog open.
            num = HitTest(e.Location);
            if (num != -1)
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// rows rounds up, so 13 images in 6 columns gives 3. The extra height of 47 covers 8
        /// above, an 8 gap, the 23-pixel button and 8 below. A width of 91 fits the 75-pixel button
        /// with margins.
        /// </summary>
        private void InitializeComponent()
        {
            int rows = (Icons.Images.Count + Cols - 1) / Cols;
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(Math.Max(8 + Cols * Cell.Width - 75, 8), 16 + rows * Cell.Height);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // GIcon
            // 
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(Math.Max(16 + Cols * Cell.Width, 91), 47 + rows * Cell.Height);
            this.Controls.Add(this.btn_Cancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GIcon";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "アイコンの選択";
            this.Paint += new PaintEventHandler(this.GIcon_Paint);
            this.MouseMove += new MouseEventHandler(this.GIcon_MouseMove);
            this.MouseClick += new MouseEventHandler(this.GIcon_MouseClick);
            this.ResumeLayout(false);
        }
    }
}
