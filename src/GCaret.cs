/*
 * Draws a blinking black block caret on a control. The timer toggles Visible and invalidates the
 * caret rectangle, and the control's Paint handler fills it while it is visible and the control is
 * focused. Gaining focus restarts the blink, and losing focus stops it hidden. Position and Size
 * take effect only when Update is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 	テキストキャレット（Win32のキャレットが無いのでタイマーとコントロールへの描画で点滅させる）
    /// </summary>
    class GCaret
    {
        private Control Owner;
        private Timer BlinkTimer = new Timer();
        private bool Visible;
        private Rectangle DrawRect;
        public Size Size;
        public Point Position;

        public GCaret(Control owner)
        {
            Owner = owner;
            BlinkTimer.Interval = SystemInformation.CaretBlinkTime;
            BlinkTimer.Tick += delegate { Blink(!Visible); };
            owner.GotFocus += delegate { Update(); };
            owner.LostFocus += delegate { BlinkTimer.Stop(); Blink(false); };
            owner.Paint += Owner_Paint;
            owner.Disposed += delegate { BlinkTimer.Dispose(); };
        }

        /// <summary>
        /// 	移動後の位置に表示し直して点滅を始めからにする
        /// </summary>
        public void Update()
        {
            // Hides the caret at the old rectangle before DrawRect moves, so the old area is
            // repainted blank.
            Blink(false);
            DrawRect = new Rectangle(Position, Size);
            Blink(true);
            // Restarting the timer puts the next toggle a full blink interval after this show.
            BlinkTimer.Stop();
            BlinkTimer.Start();
        }

        private void Blink(bool show)
        {
            Visible = show;
            Owner.Invalidate(DrawRect);
        }

        private void Owner_Paint(object sender, PaintEventArgs e)
        {
            if (Visible && Owner.Focused)
            {
                e.Graphics.FillRectangle(Brushes.Black, DrawRect);
            }
        }
    }
}
