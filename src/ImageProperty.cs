/*
 * Edits framing, brightness, contrast, gamma, colour tone, rotation and trimming on a copy of
 * orgBitMap made at Load, redrawing the left box (whole image with the trim rectangle) and the
 * right box (finished result) after each change. Within this form only btn_OK_Click writes to
 * orgBitMap, through UpdateParam. The trim is held twice: Trim in pictureBase pixels for dragging,
 * and work's own trim, converted through BaseRect by GetTrim and SetTrim. Grip carries the drag
 * state from MouseDown through MouseMove to MouseUp and is -1 when idle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 	画像の編集ダイアログ：コピーを編集してプレビューし、OKで元の画像に反映する
    /// </summary>
    public class ImageProperty : Form
    {
        public GImageObj orgBitMap;
        private GImageObj work;
        private Rectangle BaseRect;
        /// <summary>
        /// Trim rectangle in pictureBase coordinates; refreshed from work only while no drag is
        /// running.
        /// </summary>
        private Rectangle Trim;
        /// <summary>
        /// -1 idle, 4 moving, 8 drawing a new range, any other value a handle reported by
        /// Utils.CheckHandle.
        /// </summary>
        private int Grip = -1;
        /// <summary>
        /// Fixed corner during a resize, or the last mouse point during a move.
        /// </summary>
        private Point Anchor;
        private PictureBox pictureBase, pictureView;
        private Button btn_Left, btn_Right, btn_OK, btn_Cancel;
        private ComboBox combo_Frame, combo_Color;
        private CheckBox check_Bokashi, check_Kage;
        private NumericUpDown num_Bright, num_Cont, num_Gamma;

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
            // Made last: setting the controls above fires Param_Changed, which returns early while
            // work is still null.
            work = new GImageObj(orgBitMap);
        }

        private void Param_Changed(object sender, EventArgs e)
        {
            if (work == null) return;
            // The enum casts rely on the combo item order in InitializeComponent matching the enum
            // values.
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
                // The formulas treat TrimRect as spanning 0 to 100 on each axis; turning right,
                // (10,20,30,40) becomes (40,10,40,30).
                work.TrimRect = new RectangleF(100 - t.Bottom, t.X, t.Height, t.Width);
                work.RotateImage(90);
            }
            else
            {
                // Turning left, (10,20,30,40) becomes (20,60,40,30).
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
            // Scaling by the larger ratio makes the longer side fill the box: 400x300 in a 186 box
            // with offset 8 gives 186x139 at (8,31).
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
            // Skipped during a drag so the rectangle being dragged is not replaced by work's
            // stored trim on each repaint.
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
            // A press off every handle, or inside an image that is not yet trimmed, starts a new
            // range instead of moving the whole image area.
            if ((Grip == -1 || Grip == 4 && Trim == BaseRect) && BaseRect.Contains(e.Location))
            {
                Grip = 8;
                // The new range starts empty at the mouse point; for Grip 8 the anchor picks
                // Trim.Left and Trim.Top, which is that same point.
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
                // Moves by the mouse delta since the last event, then clamps so the rectangle
                // keeps its size and stays inside BaseRect.
                Trim.Offset(pt.X - Anchor.X, pt.Y - Anchor.Y);
                Trim.X = Math.Max(BaseRect.Left, Math.Min(Trim.X, BaseRect.Right - Trim.Width));
                Trim.Y = Math.Max(BaseRect.Top, Math.Min(Trim.Y, BaseRect.Bottom - Trim.Height));
                Anchor = pt;
            }
            else
            {
                // Built with min and max from the anchor and the mouse, so dragging past the
                // anchor flips the rectangle instead of giving a negative size.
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
            // The pixel rectangle is converted back through BaseRect into work before the finished
            // image is rebuilt.
            work.SetTrim(BaseRect, Trim);
            work.MakeDrawImage();
            pictureBase.Invalidate();
            pictureView.Invalidate();
        }

        private T Add<T>(T c, int x, int y, int w, int h, string text) where T : Control
        {
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            // Empty text keeps the control's default text; the control is returned so the caller
            // can set more properties on it.
            if (text != "") c.Text = text;
            Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Controls are placed by hand through Add; the handlers are attached here, before Load, so
        /// their work null checks cover the events fired while Load sets the initial values.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            string[] texts = { "トリミング（ドラッグで範囲）", "仕上がり", "明るさ", "コントラスト", "ガンマ", "枠", "色調" };
            int[] xs = { 12, 226, 12, 12, 12, 232, 232 };
            int[] ys = { 10, 10, 270, 296, 322, 242, 296 };
            for (int i = 0; i < texts.Length; i++)
            {
                Add(new Label(), xs[i], ys[i], 0, 0, texts[i]).AutoSize = true;
            }
            this.pictureBase = Add(new PictureBox(), 12, 28, 202, 202, "");
            this.pictureBase.Paint += new PaintEventHandler(this.pictureBase_Paint);
            this.pictureBase.MouseDown += new MouseEventHandler(this.pictureBase_MouseDown);
            this.pictureBase.MouseMove += new MouseEventHandler(this.pictureBase_MouseMove);
            this.pictureBase.MouseUp += new MouseEventHandler(this.pictureBase_MouseUp);
            this.pictureView = Add(new PictureBox(), 226, 28, 202, 202, "");
            this.pictureView.Paint += new PaintEventHandler(this.pictureView_Paint);
            this.pictureBase.BackColor = this.pictureView.BackColor = Color.White;
            this.pictureBase.BorderStyle = this.pictureView.BorderStyle = BorderStyle.FixedSingle;
            this.btn_Left = Add(new Button(), 12, 238, 98, 23, "左に回転");
            this.btn_Left.Click += new EventHandler(this.btn_Rotate_Click);
            this.btn_Right = Add(new Button(), 116, 238, 98, 23, "右に回転");
            this.btn_Right.Click += new EventHandler(this.btn_Rotate_Click);
            this.combo_Frame = Add(new ComboBox(), 300, 239, 128, 20, "");
            this.combo_Frame.Items.AddRange(new object[] {
                "なし", "角丸", "円", "五角形", "六角形", "星", "爆発1", "爆発2", "雲", "スペード", "ハート", "ダイヤ", "クラブ"});
            this.check_Bokashi = Add(new CheckBox(), 300, 266, 64, 20, "ぼかし");
            this.check_Kage = Add(new CheckBox(), 370, 266, 58, 20, "影");
            this.num_Bright = Add(new NumericUpDown(), 92, 268, 122, 19, "");
            this.num_Cont = Add(new NumericUpDown(), 92, 294, 122, 19, "");
            this.num_Bright.Minimum = this.num_Cont.Minimum = -100;
            this.num_Gamma = Add(new NumericUpDown(), 92, 320, 122, 19, "");
            this.num_Gamma.DecimalPlaces = 1;
            this.num_Gamma.Increment = 0.1M;
            this.num_Gamma.Maximum = 5;
            this.num_Gamma.Minimum = 0.1M;
            this.combo_Color = Add(new ComboBox(), 300, 293, 128, 20, "");
            this.combo_Color.Items.AddRange(new object[] { "カラー", "グレースケール", "セピア" });
            this.combo_Frame.DropDownStyle = this.combo_Color.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_Frame.SelectedIndexChanged += new EventHandler(this.Param_Changed);
            this.combo_Color.SelectedIndexChanged += new EventHandler(this.Param_Changed);
            this.check_Bokashi.CheckedChanged += new EventHandler(this.Param_Changed);
            this.check_Kage.CheckedChanged += new EventHandler(this.Param_Changed);
            this.num_Bright.ValueChanged += new EventHandler(this.Param_Changed);
            this.num_Cont.ValueChanged += new EventHandler(this.Param_Changed);
            this.num_Gamma.ValueChanged += new EventHandler(this.Param_Changed);
            this.btn_OK = Add(new Button(), 272, 350, 75, 23, "OK");
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel = Add(new Button(), 353, 350, 75, 23, "キャンセル");
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            // 
            // ImageProperty
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(440, 385);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "画像の編集";
            this.Load += new EventHandler(this.ImageProperty_Load);
            this.ResumeLayout(false);
        }
    }
}
