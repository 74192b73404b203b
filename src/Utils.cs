/*
 * Helpers for an on-screen selection frame. The frame is drawn with optional corner handles. A
 * mouse point is hit-tested into a handle code, and that code is mapped to a cursor. CheckPoint
 * clamps points to a bounding rectangle. The handle codes follow a 3x3 grid: 0, 2, 6 and 8 are the
 * corners, 4 is the interior and -1 means no hit.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;


namespace MiraiDiary
{
    class Utils
    {
        public static void DrawSelectoon(Graphics g, Rectangle rect,bool bHandle)
        {
            Pen p = new Pen(Color.Gray, 1);
            Rectangle rect2 = rect;
            rect2.Inflate(-1, -1);
            g.DrawRectangle(p, rect2);
            // Shrinking by 1 and then growing by 2 puts this second gray outline one pixel outside
            // rect, so the white line on rect sits between two gray lines.
            rect2.Inflate(2, 2);
            g.DrawRectangle(p, rect2);
            Pen p2 = new Pen(Color.White, 1);
            g.DrawRectangle(p2, rect);
            p2.Dispose();
            if (bHandle == true)
            {
                // A 6x6 square centered on each corner. It moves to top-right, bottom-right and
                // bottom-left by changing one coordinate at a time.
                Rectangle rect3 = new Rectangle(rect.Left - 3, rect.Top - 3, 6, 6);
                g.FillRectangle(Brushes.White, rect3);
                g.DrawRectangle(p, rect3);
                rect3.X = rect.Right - 3;
                g.FillRectangle(Brushes.White, rect3);
                g.DrawRectangle(p, rect3);
                rect3.Y = rect.Bottom - 3;
                g.FillRectangle(Brushes.White, rect3);
                g.DrawRectangle(p, rect3);
                rect3.X = rect.Left - 3;
                g.FillRectangle(Brushes.White, rect3);
                g.DrawRectangle(p, rect3);
            }
            p.Dispose();

        }
        public static int CheckHandle(Point e, Rectangle MoveFrameRect)
        {
            // The corner tolerance is 3 pixels inclusive. For example, rect (10,10,100,50) and
            // point (112,58): Bottom is 60 and 57<=58<=63 gives 6; Right is 110 and 107<=112<=113
            // adds 2 for 8. Edge midpoint codes 1, 3, 5 and 7 are never produced.
            int Handle = -1;
            if (MoveFrameRect.Top - 3 <= e.Y && e.Y <= MoveFrameRect.Top + 3)
            {
                Handle = 0;
            }
            else if (MoveFrameRect.Bottom - 3 <= e.Y && e.Y <= MoveFrameRect.Bottom + 3)
            {
                Handle = 6;
            }
            if (Handle != -1)
            {
                if (MoveFrameRect.Left - 3 <= e.X && e.X <= MoveFrameRect.Left + 3)
                {
                    Handle = Handle;
                }
                else if (MoveFrameRect.Right - 3 <= e.X && e.X <= MoveFrameRect.Right + 3)
                {
                    Handle = Handle + 2;
                }
                else
                {
                    Handle = -1;
                }
            }
            // The interior test is strict, so a point exactly on a side and away from any corner
            // returns -1.
            if (Handle == -1)
            {
                if (MoveFrameRect.Left < e.X && e.X < MoveFrameRect.Right && MoveFrameRect.Top < e.Y && e.Y < MoveFrameRect.Bottom)
                {
                    Handle = 4;
                }
            }
            return Handle;
        }
        /// <summary>
        /// Like CheckHandle, but without corner handles, so only 4 or -1 is returned.
        /// </summary>
        public static int CheckMoveHandle(Point e, Rectangle MoveFrameRect)
        {
            int Handle = -1;
            if (MoveFrameRect.Left < e.X && e.X < MoveFrameRect.Right && MoveFrameRect.Top < e.Y && e.Y < MoveFrameRect.Bottom)
            {
                Handle = 4;
            }
            return Handle;
        }
        public static Point CheckPoint(Point p, Rectangle BaseFrameRect)
        {
            // Clamping includes Right and Bottom, which are one past the last pixel of the
            // rectangle.
            if (p.X < BaseFrameRect.Left)
            {
                p.X = BaseFrameRect.Left;
            }
            if (p.X > BaseFrameRect.Right)
            {
                p.X = BaseFrameRect.Right;
            }
            if (p.Y < BaseFrameRect.Top)
            {
                p.Y = BaseFrameRect.Top;
            }
            if (p.Y > BaseFrameRect.Bottom)
            {
                p.Y = BaseFrameRect.Bottom;
            }
            return p;
        }
        public static Cursor GetCursors(int Handle)
        {
            // Codes with no case, including -1, keep the default cursor.
            Cursor cs = Cursors.Default;
            switch (Handle)
            {
                case 0:
                    cs = Cursors.SizeNWSE;
                    break;
                case 2:
                    cs = Cursors.SizeNESW;
                    break;
                case 6:
                    cs = Cursors.SizeNESW;
                    break;
                case 8:
                    cs = Cursors.SizeNWSE;
                    break;
                case 4:
                    cs = Cursors.SizeAll;
                    break;
            }
            return cs;
        }
    }
}
