/*
 * Draws a 31-point line chart of one named numeric item, taking the values from
 * control.GetGraphData and the date labels and colours from the public TickStr and TickCol arrays,
 * which the caller fills before showing the form. Loading fills the combo with the named items and
 * selects gstr, and every selection change reloads data and Unit and repaints. The paint handler
 * picks a 1-2-5 tick step from the range of the present values, draws gridlines and labels, then
 * maps each present value into the plot rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 数値項目のグラフ。control.GetGraphData の31日分（古い順）を折れ線で描き、16777215（値なし）は
    /// 点を打たずに前後の値を結ぶ。項目はコンボで numList の名前付きの項目に切り替えられる。
    /// </summary>
    public class GrafForm : Form
    {
        private ComboBox combo_item;
        private Button btn_Close;
        public DiaryControl control;
        public Numberstruct[] numList;
        public string[] TickStr = new string[31];
        public Color[] TickCol = new Color[31];
        public string gstr;
        public string Unit;
        /// <summary>
        /// Read by index 0 to 30 in the paint loop, so it must hold 31 entries in column order.
        /// </summary>
        private double[] data;

        public GrafForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.combo_item = new ComboBox();
            this.btn_Close = new Button();
            this.SuspendLayout();
            // 
            // combo_item
            // 
            this.combo_item.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_item.Location = new Point(12, 12);
            this.combo_item.Size = new Size(150, 20);
            this.combo_item.SelectedIndexChanged += new EventHandler(this.combo_item_SelectedIndexChanged);
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Close.DialogResult = DialogResult.Cancel;
            this.btn_Close.Location = new Point(537, 10);
            this.btn_Close.Size = new Size(75, 23);
            this.btn_Close.Text = "閉じる";
            // 
            // GrafForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new Size(624, 400);
            this.Controls.Add(this.combo_item);
            this.Controls.Add(this.btn_Close);
            this.DoubleBuffered = true;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 300);
            this.ResizeRedraw = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "グラフ";
            this.Load += new EventHandler(this.GrafForm_Load);
            this.Paint += new PaintEventHandler(this.GrafForm_Paint);
            this.ResumeLayout(false);
        }

        private void GrafForm_Load(object sender, EventArgs e)
        {
            foreach (Numberstruct n in numList)
                if (n.num_Name != null)
                    combo_item.Items.Add(n.num_Name);
            // 選ぶと SelectedIndexChanged がデータを読む
            combo_item.SelectedIndex = combo_item.FindStringExact(gstr);
            // If gstr is not in the combo the index stays -1, no change event fires, and the data
            // is read here instead.
            if (data == null)
                data = control.GetGraphData(gstr);
        }

        private void combo_item_SelectedIndexChanged(object sender, EventArgs e)
        {
            gstr = combo_item.Text;
            // The unit found here is appended to the chart title in brackets.
            Unit = Array.Find(numList, n => n.num_Name == gstr).num_Unit;
            data = control.GetGraphData(gstr);
            Invalidate();
        }

        private void GrafForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Font f = this.Font;
            // The plot area leaves 60 pixels left and top for value labels and title, 20 on the
            // right and 50 at the bottom for the date labels.
            Rectangle r = new Rectangle(60, 60, ClientSize.Width - 80, ClientSize.Height - 110);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            // 値の範囲から目盛り幅（1,2,5 × 10^n）を決める
            double min = double.MaxValue, max = double.MinValue;
            foreach (double v in data)
                if (v != 16777215) { min = Math.Min(min, v); max = Math.Max(max, v); }
            // min above max means no present value was seen; the axis falls back to 0..1 and a
            // message is drawn at the end.
            bool none = min > max;
            if (none) { min = 0; max = 1; }
            double range = max - min;
            // Equal values would give the log of zero; a flat series uses its own magnitude as the
            // range, so all 50 gives range 50.
            if (range == 0) range = max != 0 ? Math.Abs(max) : 1;
            double step = Math.Pow(10, Math.Floor(Math.Log10(range / 5)));
            // Example: min 52, max 89 gives range 37, base step 10^floor(log10 7.4) = 1, and 37 >
            // 25 makes the step 5, so the axis runs 50..90 with n = 8.
            if (range / step > 25) step *= 5;
            else if (range / step > 10) step *= 2;
            double lo = Math.Floor(min / step) * step, hi = Math.Ceiling(max / step) * step;
            // A flat series sits on a step boundary (all 50 with step 10 gives lo = hi = 50), so
            // the axis widens to 40..60.
            if (hi == lo) { lo -= step; hi += step; }
            int n = (int)Math.Round((hi - lo) / step);

            // 横線と値の目盛り
            for (int i = 0; i <= n; i++)
            {
                float y = r.Bottom - (float)r.Height * i / n;
                g.DrawLine(Pens.Gainsboro, r.Left, y, r.Right, y);
                string s = (lo + step * i).ToString("0.###");
                g.DrawString(s, f, Brushes.Black, r.Left - 4 - g.MeasureString(s, f).Width, y - f.Height / 2);
            }
            g.DrawString(gstr + (Unit != null ? "（" + Unit + "）" : ""), f, Brushes.Black, 8, r.Top - 24);

            // 日付の目盛り（土曜青・日曜赤）と値の点
            float cw = r.Width / 31f;
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < 31; i++)
            {
                // Each of the 31 columns is cw wide with its point at the centre; its label gets a
                // box two columns wide centred there.
                float x = r.Left + cw * (i + 0.5f);
                g.DrawLine(Pens.WhiteSmoke, x, r.Top, x, r.Bottom);
                using (SolidBrush b = new SolidBrush(TickCol[i]))
                    g.DrawString(TickStr[i], f, b, new RectangleF(x - cw, r.Bottom + 4, cw * 2, 40), sf);
                // Values scale linearly, lo at r.Bottom and hi at r.Top; a missing value adds no
                // point, so the line joins across the gap.
                if (data[i] != 16777215)
                    pts.Add(new PointF(x, r.Bottom - (float)((data[i] - lo) / (hi - lo) * r.Height)));
            }
            g.DrawRectangle(Pens.Gray, r);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // DrawLines needs at least two points; a single value is still shown by its dot.
            if (pts.Count > 1)
                using (Pen p = new Pen(Color.RoyalBlue, 2))
                    g.DrawLines(p, pts.ToArray());
            foreach (PointF p in pts)
                g.FillEllipse(Brushes.RoyalBlue, p.X - 3, p.Y - 3, 6, 6);
            if (none)
                g.DrawString("データがありません", f, Brushes.Gray, r.Left + r.Width / 2, r.Top + r.Height / 2, sf);
        }
    }
}
