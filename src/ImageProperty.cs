using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 	画像の編集ダイアログ：コピーを編集してプレビューし、OKで元の画像に反映する
    /// </summary>
    public class ImageProperty : System.Windows.Forms.Form
    {
        public GImageObj orgBitMap;
        private GImageObj work;
        private Rectangle BaseRect;
        private Rectangle Trim;
        private int Grip = -1;
        private Point Anchor;
        private System.Windows.Forms.PictureBox pictureBase;
        private System.Windows.Forms.PictureBox pictureView;
        private System.Windows.Forms.Button btn_Left;
        private System.Windows.Forms.Button btn_Right;
        private System.Windows.Forms.ComboBox combo_Frame;
        private System.Windows.Forms.CheckBox check_Bokashi;
        private System.Windows.Forms.CheckBox check_Kage;
        private System.Windows.Forms.NumericUpDown num_Bright;
        private System.Windows.Forms.NumericUpDown num_Cont;
        private System.Windows.Forms.NumericUpDown num_Gamma;
        private System.Windows.Forms.ComboBox combo_Color;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;

        public ImageProperty()
        {
            InitializeComponent();
        }

        private void ImageProperty_Load(object sender, EventArgs e)
        {
            //コントロールを元の画像の設定にしてから編集用のコピーを作る
            combo_Frame.SelectedIndex = (int)orgBitMap.FrameType;
            check_Bokashi.Checked = orgBitMap.FrameBokashi;
            check_Kage.Checked = orgBitMap.FrameKage;
            num_Bright.Value = orgBitMap.f_Bright;
            num_Cont.Value = orgBitMap.f_Cont;
            num_Gamma.Value = (decimal)orgBitMap.f_Gamma;
            combo_Color.SelectedIndex = (int)orgBitMap.ColorType;
            work = new GImageObj(orgBitMap);
        }

        private void Param_Changed(object sender, EventArgs e)
        {
            if (work == null) return;
            work.FrameType = (GImageObj.ImageFrameType)combo_Frame.SelectedIndex;
            work.FrameBokashi = check_Bokashi.Checked;
            work.FrameKage = check_Kage.Checked;
            work.f_Bright = (int)num_Bright.Value;
            work.f_Cont = (int)num_Cont.Value;
            work.f_Gamma = (double)num_Gamma.Value;
            work.ColorType = (GImageObj.ImageColorType)combo_Color.SelectedIndex;
            work.MakeDrawImage();
            pictureView.Invalidate();
        }

        private void btn_Rotate_Click(object sender, EventArgs e)
        {
            //トリミング範囲も一緒に回す
            RectangleF t = work.TrimRect;
            if (sender == btn_Right)
            {
                work.TrimRect = new RectangleF(100 - t.Bottom, t.X, t.Height, t.Width);
                work.RotateImage(90);
            }
            else
            {
                work.TrimRect = new RectangleF(t.Y, 100 - t.Right, t.Height, t.Width);
                work.RotateImage(270);
            }
            work.MakeBaseData(work.BaseSize.Height, work.BaseSize.Width);
            pictureBase.Invalidate();
            pictureView.Invalidate();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            orgBitMap.UpdateParam(work);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 	画像を四方 box に収まるように拡大縮小した位置
        /// </summary>
        private static Rectangle FitRect(Size size, int box, int off)
        {
            float p = Math.Max((float)size.Width / box, (float)size.Height / box);
            int w = (int)(size.Width / p);
            int h = (int)(size.Height / p);
            return new Rectangle(off + (box - w) / 2, off + (box - h) / 2, w, h);
        }

        private void pictureBase_Paint(object sender, PaintEventArgs e)
        {
            if (work == null) return;
            BaseRect = FitRect(work.BaseSize, pictureBase.ClientSize.Width - 16, 8);
            work.DrawBase(e.Graphics, BaseRect.X, BaseRect.Y, BaseRect.Width, BaseRect.Height);
            if (Grip == -1) Trim = work.GetTrim(BaseRect);
            Utils.DrawSelectoon(e.Graphics, Trim, true);
        }

        private void pictureView_Paint(object sender, PaintEventArgs e)
        {
            if (work == null) return;
            work.Draw(e.Graphics, FitRect(work.DrawSize, pictureView.ClientSize.Width - 26, 2));   //影の分を空ける
        }

        //トリミング：角のハンドルで大きさ、中で移動、外（未トリミングなら画像上）からのドラッグで新しい範囲
        private void pictureBase_MouseDown(object sender, MouseEventArgs e)
        {
            Grip = Utils.CheckHandle(e.Location, Trim);
            if ((Grip == -1 || Grip == 4 && Trim == BaseRect) && BaseRect.Contains(e.Location))
            {
                Grip = 8;
                Trim = new Rectangle(e.Location, Size.Empty);
            }
            //動かさない側の角（移動の時は前回位置）
            Anchor = Grip == 4 ? e.Location : new Point(Grip % 3 == 0 ? Trim.Right : Trim.Left, Grip < 3 ? Trim.Bottom : Trim.Top);
        }

        private void pictureBase_MouseMove(object sender, MouseEventArgs e)
        {
            if (Grip == -1)
            {
                pictureBase.Cursor = Utils.GetCursors(Utils.CheckHandle(e.Location, Trim));
                return;
            }
            Point pt = Utils.CheckPoint(e.Location, BaseRect);
            if (Grip == 4)
            {
                Trim.Offset(pt.X - Anchor.X, pt.Y - Anchor.Y);
                Trim.X = Math.Max(BaseRect.Left, Math.Min(Trim.X, BaseRect.Right - Trim.Width));
                Trim.Y = Math.Max(BaseRect.Top, Math.Min(Trim.Y, BaseRect.Bottom - Trim.Height));
                Anchor = pt;
            }
            else
            {
                Trim = Rectangle.FromLTRB(Math.Min(pt.X, Anchor.X), Math.Min(pt.Y, Anchor.Y), Math.Max(pt.X, Anchor.X), Math.Max(pt.Y, Anchor.Y));
            }
            pictureBase.Invalidate();
        }

        private void pictureBase_MouseUp(object sender, MouseEventArgs e)
        {
            if (Grip == -1) return;
            Grip = -1;
            if (Trim.Width < 4 || Trim.Height < 4)
            {   //クリックだけならトリミング解除
                Trim = BaseRect;
            }
            work.SetTrim(BaseRect, Trim);
            work.MakeDrawImage();
            pictureBase.Invalidate();
            pictureView.Invalidate();
        }

        private void InitializeComponent()
        {
            this.pictureBase = new System.Windows.Forms.PictureBox();
            this.pictureView = new System.Windows.Forms.PictureBox();
            this.btn_Left = new System.Windows.Forms.Button();
            this.btn_Right = new System.Windows.Forms.Button();
            this.combo_Frame = new System.Windows.Forms.ComboBox();
            this.check_Bokashi = new System.Windows.Forms.CheckBox();
            this.check_Kage = new System.Windows.Forms.CheckBox();
            this.num_Bright = new System.Windows.Forms.NumericUpDown();
            this.num_Cont = new System.Windows.Forms.NumericUpDown();
            this.num_Gamma = new System.Windows.Forms.NumericUpDown();
            this.combo_Color = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // pictureBase, pictureView
            //
            this.pictureBase.BackColor = System.Drawing.Color.White;
            this.pictureBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBase.Location = new System.Drawing.Point(12, 28);
            this.pictureBase.Size = new System.Drawing.Size(202, 202);
            this.pictureBase.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBase_Paint);
            this.pictureBase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBase_MouseDown);
            this.pictureBase.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBase_MouseMove);
            this.pictureBase.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBase_MouseUp);
            this.pictureView.BackColor = System.Drawing.Color.White;
            this.pictureView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureView.Location = new System.Drawing.Point(226, 28);
            this.pictureView.Size = new System.Drawing.Size(202, 202);
            this.pictureView.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureView_Paint);
            //
            // btn_Left, btn_Right
            //
            this.btn_Left.Location = new System.Drawing.Point(12, 238);
            this.btn_Left.Size = new System.Drawing.Size(98, 23);
            this.btn_Left.Text = "左に回転";
            this.btn_Left.Click += new System.EventHandler(this.btn_Rotate_Click);
            this.btn_Right.Location = new System.Drawing.Point(116, 238);
            this.btn_Right.Size = new System.Drawing.Size(98, 23);
            this.btn_Right.Text = "右に回転";
            this.btn_Right.Click += new System.EventHandler(this.btn_Rotate_Click);
            //
            // combo_Frame, check_Bokashi, check_Kage
            //
            this.combo_Frame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Frame.Items.AddRange(new object[] {
                "なし", "角丸", "円", "五角形", "六角形", "星", "爆発1", "爆発2", "雲", "スペード", "ハート", "ダイヤ", "クラブ"});
            this.combo_Frame.Location = new System.Drawing.Point(300, 239);
            this.combo_Frame.Size = new System.Drawing.Size(128, 20);
            this.combo_Frame.SelectedIndexChanged += new System.EventHandler(this.Param_Changed);
            this.check_Bokashi.Location = new System.Drawing.Point(300, 266);
            this.check_Bokashi.Size = new System.Drawing.Size(64, 20);
            this.check_Bokashi.Text = "ぼかし";
            this.check_Bokashi.CheckedChanged += new System.EventHandler(this.Param_Changed);
            this.check_Kage.Location = new System.Drawing.Point(370, 266);
            this.check_Kage.Size = new System.Drawing.Size(58, 20);
            this.check_Kage.Text = "影";
            this.check_Kage.CheckedChanged += new System.EventHandler(this.Param_Changed);
            //
            // num_Bright, num_Cont, num_Gamma, combo_Color
            //
            this.num_Bright.Location = new System.Drawing.Point(92, 268);
            this.num_Bright.Minimum = -100;
            this.num_Bright.Size = new System.Drawing.Size(122, 19);
            this.num_Bright.ValueChanged += new System.EventHandler(this.Param_Changed);
            this.num_Cont.Location = new System.Drawing.Point(92, 294);
            this.num_Cont.Minimum = -100;
            this.num_Cont.Size = new System.Drawing.Size(122, 19);
            this.num_Cont.ValueChanged += new System.EventHandler(this.Param_Changed);
            this.num_Gamma.DecimalPlaces = 1;
            this.num_Gamma.Increment = 0.1M;
            this.num_Gamma.Location = new System.Drawing.Point(92, 320);
            this.num_Gamma.Maximum = 5;
            this.num_Gamma.Minimum = 0.1M;
            this.num_Gamma.Size = new System.Drawing.Size(122, 19);
            this.num_Gamma.ValueChanged += new System.EventHandler(this.Param_Changed);
            this.combo_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Color.Items.AddRange(new object[] { "カラー", "グレースケール", "セピア" });
            this.combo_Color.Location = new System.Drawing.Point(300, 293);
            this.combo_Color.Size = new System.Drawing.Size(128, 20);
            this.combo_Color.SelectedIndexChanged += new System.EventHandler(this.Param_Changed);
            //
            // btn_OK, btn_Cancel
            //
            this.btn_OK.Location = new System.Drawing.Point(272, 350);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.Text = "OK";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(353, 350);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.Text = "キャンセル";
            //
            // ImageProperty
            //
            string[] texts = { "トリミング（ドラッグで範囲）", "仕上がり", "明るさ", "コントラスト", "ガンマ", "枠", "色調" };
            int[] xs = { 12, 226, 12, 12, 12, 232, 232 };
            int[] ys = { 10, 10, 270, 296, 322, 242, 296 };
            for (int i = 0; i < texts.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(xs[i], ys[i]);
                label.Text = texts[i];
                this.Controls.Add(label);
            }
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(440, 385);
            this.Controls.AddRange(new Control[] { this.pictureBase, this.pictureView, this.btn_Left, this.btn_Right,
                this.combo_Frame, this.check_Bokashi, this.check_Kage, this.num_Bright, this.num_Cont, this.num_Gamma,
                this.combo_Color, this.btn_OK, this.btn_Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "画像の編集";
            this.Load += new System.EventHandler(this.ImageProperty_Load);
            this.ResumeLayout(false);
        }
    }
}
