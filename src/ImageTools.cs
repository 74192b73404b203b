/*
 * Locks a Bitmap's whole area for reading and writing in 32bpp ARGB from construction until
 * Dispose, and hands out raw pointers to its pixels. Dispose unlocks it and a second Dispose does
 * nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace MiraiDiary
{
    /// <summary>
    /// ビットマップの画素を 32bpp ARGB (B,G,R,A の順) で直接読み書きする
    /// </summary>
    public unsafe class ImageTools : IDisposable
    {
        private Bitmap bmp;
        private BitmapData data;
        private byte* scan0;
        private int stride;

        public ImageTools(Bitmap bitmap)
        {
            bmp = bitmap;
            data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            scan0 = (byte*)data.Scan0;
            stride = data.Stride;
        }

        /// <summary>
        /// The address is scan0 + stride*y + 4*x; with stride 400, pixel (3,2) lies 812 bytes in.
        /// There is no bounds check, so x and y must lie inside the bitmap.
        /// </summary>
        public byte* this[int x, int y]
        {
            get { return scan0 + stride * y + x * 4; }
        }

        public void Dispose()
        {
            if (data != null)
            {
                bmp.UnlockBits(data);
                data = null;
            }
        }
    }
}
