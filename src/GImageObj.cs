/*
 * Holds one picture and the settings that turn it into what the page shows: a size cap, a rotation
 * in quarter turns, a crop kept in percent, brightness, contrast and gamma, a grayscale or sepia
 * tint, and a shaped frame with an optional soft edge and drop shadow. Data moves in three stages.
 * OrgImage is loaded and capped once, MakeBaseImage scales and rotates it into BaseImage, and
 * MakeDrawImage crops BaseImage and bakes the tone and tint tables into DrawImage. Draw then masks
 * DrawImage with a frame resource and paints it. Changes to size, rotation, crop or tone show only
 * after MakeBaseData, MakeBaseDataTrim or Init runs the later stages again.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace MiraiDiary
{
    [Serializable]
    public class GImageObj
    {
        /// <summary>
        /// Longest side, in pixels, that InitImage lets a loaded picture keep.
        /// </summary>
        [NonSerialized]
        static int MaxSize = 2048;
        /// <summary>
        /// Scaled and rotated copy of OrgImage at the display size; it is the same object as
        /// OrgImage when no scaling or rotation was needed.
        /// </summary>
        [NonSerialized]
        public Bitmap BaseImage = null;
        /// <summary>
        /// Cropped and tone-adjusted image that Draw paints; it can be the same object as
        /// BaseImage, and through it as OrgImage, when no crop or table applies.
        /// </summary>
        [NonSerialized]
        public Bitmap DrawImage = null;
        /// <summary>
        /// Source picture after the size cap; each rebuild starts from it, and it is null when
        /// loading or copying failed.
        /// </summary>
        private Bitmap OrgImage;
        /// <summary>
        /// Width of OrgImage as seen after rotation: width and height swap at 90 and 270.
        /// </summary>
        [NonSerialized]
        public int rWidth;
        [NonSerialized]
        public int rHeight;
        [NonSerialized]
        public Size DrawSize=new Size(0,0);
        /// <summary>
        /// Pixel size of the current BaseImage; Init and the copy constructor rebuild at this size.
        /// </summary>
        public Size BaseSize = new Size(0, 0);
        /// <summary>
        /// Crop in percent of BaseImage: X and Y give the top left, Width and Height the extent, so
        /// (0,0,100,100) keeps the whole image.
        /// </summary>
        public RectangleF TrimRect = new RectangleF(0, 0, 100, 100);
        /// <summary>
        /// Clockwise turn in degrees, kept by RotateImage to 0, 90, 180 or 270.
        /// </summary>
        public int Rotate = 0;
        public enum ImageFrameType:int{none=0,roundrect,Circle,Pentagon,Hexagon,Star,Bom1,Bom2,Clouds,spade,heart,Dia,club};
        /// <summary>
        /// Selects the frame and mask resources in Draw; none has no frame but still has a
        /// rectangular mask for shadow and soft edge.
        /// </summary>
        public ImageFrameType FrameType = ImageFrameType.none;
        /// <summary>
        /// When set, Draw masks the image with the shadow mask resource in place of the hard frame.
        /// </summary>
        public bool FrameBokashi = false;
        /// <summary>
        /// When set, Draw paints a dark copy of the mask beneath the image, offset 20 units right
        /// and down.
        /// </summary>
        public bool FrameKage = false;
        /// <summary>
        /// Level added to each tone entry before gamma is applied.
        /// </summary>
        public int f_Bright = 0;
        /// <summary>
        /// Contrast strength in percent around the median lightness; negative values narrow the
        /// output range, positive values stretch a narrower input range.
        /// </summary>
        public int f_Cont = 0;
        /// <summary>
        /// Gamma; 1.0 together with zero brightness and contrast means no tone table is built.
        /// </summary>
        public double f_Gamma = 1.0;
        public enum ImageColorType:int{none=0,grayscale=1,sepia=2}
        public ImageColorType ColorType = ImageColorType.none;
        /// <summary>
        /// Black has zero saturation, so the grayscale table built from it is a plain gray ramp.
        /// </summary>
        [NonSerialized]
        private static Color RGBGRAY = Color.FromArgb(0 ,0 ,0);
        /// <summary>
        /// Tint whose hue and saturation the sepia table keeps at every lightness.
        /// </summary>
        [NonSerialized]
        private static Color RGBSEPIA = Color.FromArgb(192,128,64);
        /// <summary>
        /// Tone lookup from level to level with three equal columns; null when tone settings are
        /// neutral, which lets MakeDrawImage skip pixel work.
        /// </summary>
        [NonSerialized]
        private int[,] ConvTable = null;
        /// <summary>
        /// Lightness-to-color lookup for grayscale or sepia; null when ColorType is none.
        /// </summary>
        private int[,] MonoTable = null;
        /// <summary>
        /// Pi; hue is kept in radians from 0 up to 2π throughout.
        /// </summary>
        [NonSerialized]
        private static double PAI = (float)Math.PI;

        /// <summary>
        /// Returns null when the constructor could not load or copy the picture.
        /// </summary>
        public Bitmap GetOrigin()
        {
            return OrgImage;
        }

        /// <summary>
        /// Copies the source bitmap and then all settings; if the copy fails the object stays empty
        /// and no setting is taken.
        /// </summary>
        public GImageObj(GImageObj source)
        {
            try
            {
                OrgImage = new Bitmap(source.OrgImage);
            }
            catch
            {
                OrgImage = null;
            }
            if (OrgImage != null )
            {
                UpdateParam(source);
            }
        }

        /// <summary>
        /// Takes every edit setting from source and rebuilds both images at the source's BaseSize,
        /// so the copy looks the same; tables and DrawSize are recomputed rather than copied.
        /// </summary>
        public void UpdateParam(GImageObj source)
        {
            rWidth = source.rWidth;
            rHeight = source.rHeight;
            TrimRect = source.TrimRect ;
            Rotate = source.Rotate ;
            FrameType = source.FrameType ;
            FrameBokashi = source.FrameBokashi ;
            FrameKage = source.FrameKage ;
            f_Bright = source.f_Bright ;
            f_Cont = source.f_Cont ;
            f_Gamma = source.f_Gamma;
            ColorType = source.ColorType ;

            MakeBaseImage(source.BaseSize.Width, source.BaseSize.Height );
            MakeDrawImage();
        }

        /// <summary>
        /// Loads from a file and applies the size cap; on any load error OrgImage stays null and
        /// InitImage is skipped.
        /// </summary>
        public GImageObj(string FileName)
        {
            try
            {
                OrgImage = new Bitmap(FileName);
            }
            catch
            {
                OrgImage = null;
            }
            if (OrgImage != null )
            {
                InitImage();
            }
        }

        /// <summary>
        /// Works on a new bitmap made from the one passed, so the caller keeps its own bitmap.
        /// </summary>
        public GImageObj(Bitmap Image)
        {
            try
            {
                OrgImage = new Bitmap(Image);
            }
            catch
            {
                OrgImage = null;
            }
            if (OrgImage != null)
            {
                InitImage();
            }
        }

        /// <summary>
        /// Caps the longest side at MaxSize keeping the aspect ratio, then starts with Base and
        /// Draw images equal to OrgImage and no crop. Example: 4000x3000 gives factors 1.953 and
        /// 1.465; the larger wins, so the result is 2048x1536.
        /// </summary>
        private void InitImage()
        {
            if (OrgImage.Width > MaxSize || OrgImage.Height > MaxSize)
            {
                float cx = ((float)OrgImage.Width) / MaxSize;
                float cy = ((float)OrgImage.Height) / MaxSize;
                float max = cx > cy ? cx : cy;
                int w = (int)(OrgImage.Width / max);
                int h = (int)(OrgImage.Height / max);
                // The full-size bitmap is disposed once the scaled copy exists.
                Bitmap full = OrgImage;
                OrgImage = new Bitmap(full, w, h);
                full.Dispose();
            }
            rWidth = OrgImage.Width;
            rHeight = OrgImage.Height;

            BaseImage = OrgImage;
            DrawImage = OrgImage;
            BaseSize = new Size(rWidth, rHeight);
            DrawSize = new Size(rWidth, rHeight);
            TrimRect = new RectangleF(0, 0, 100, 100);
        }

        /// <summary>
        /// Rebuilds from stored settings alone: rotated size from OrgImage and Rotate, then both
        /// images at BaseSize, since BaseImage and DrawImage are not serialized.
        /// </summary>
        public void Init()
        {
            if (Rotate == 90 || Rotate == 270)
            {
                rWidth = OrgImage.Height;
                rHeight = OrgImage.Width;
            }
            else
            {
                rWidth = OrgImage.Width;
                rHeight = OrgImage.Height;
            }
            MakeBaseImage(BaseSize.Width, BaseSize.Height);
            MakeDrawImage();
        }

        /// <summary>
        /// Widens the target by the inverse of the crop so the cropped part, not the whole base,
        /// fills the requested size. Example: width 200 with TrimRect.Width 50 asks for a 400-pixel
        /// base, whose cropped half is 200 wide.
        /// </summary>
        public void MakeBaseDataTrim(int width, int height)
        {
            width = (int)(width * 100 / TrimRect.Width);
            height = (int)(height * 100 / TrimRect.Height);
            MakeBaseData(width, height);
        }

        public void MakeBaseData(int width, int height)
        {
            MakeBaseImage(width,height);
            MakeDrawImage();
        }

        /// <summary>
        /// Fits the rotated picture inside width by height and builds BaseImage from OrgImage.
        /// Without rotation a picture already inside the box is shared, not copied; with rotation
        /// it is always rescaled, which can also enlarge it.
        /// </summary>
        private void MakeBaseImage(int width, int height)
        {
            // The sign of the box is dropped, so negative sizes still give a positive box.
            width = Math.Abs(width);
            height = Math.Abs(height);
            // rWidth and rHeight are filled in when still zero, as they are after deserialization
            // because they are not serialized.
            if (rWidth == 0 || rHeight == 0)
            {
                if (Rotate == 90 || Rotate == 270)
                {
                    rWidth = OrgImage.Height;
                    rHeight = OrgImage.Width;
                }
                else
                {
                    rWidth = OrgImage.Width;
                    rHeight = OrgImage.Height;
                }
            }

            if (rWidth > width || rHeight > height || Rotate != 0)
            {
                // Both factors compare the rotated size with the box, and the larger becomes the
                // scale. Example: 1536x2048 at Rotate 90 into 600x800 gives 2.56 both ways, so w
                // is 600 and h is 800.
                float cx = ((float)rWidth) / width;
                float cy = ((float)rHeight) / height;
                float max = cx > cy ? cx : cy;
                int w = (int)(rWidth / max);
                int h = (int)(rHeight / max);
                if (Rotate != 0)
                {
                    // OrgImage is unrotated, so it is scaled to the swapped size (800x600 in the
                    // example) and the turn then makes it 600x800.
                    if (Rotate == 90 || Rotate == 270)
                    {
                        BaseImage = new Bitmap(OrgImage, h, w);
                    }
                    else
                    {
                        BaseImage = new Bitmap(OrgImage, w, h);
                    }
                    switch (Rotate )
                    {
                        case  90:
                            BaseImage.RotateFlip (RotateFlipType.Rotate90FlipNone );
                            break;
                        case  180:
                            BaseImage.RotateFlip (RotateFlipType.Rotate180FlipNone);
                            break;
                        case 270:
                            BaseImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                    }
                }
                else
                {
                    BaseImage = new Bitmap(OrgImage, w, h);
                }
            }
            else
            {
                BaseImage = OrgImage;
            }
            // BaseSize follows the actual bitmap, which can be a pixel under the box through
            // truncation.
            BaseSize = new Size ( BaseImage.Width , BaseImage.Height);
        }

        /// <summary>
        /// Stores the crop as percentages of Base so it survives later resizing. Example: Base
        /// (10,10,200,100) and Trim (60,35,100,50) give X 25, Y 25, Width 50, Height 50.
        /// </summary>
        public void SetTrim(Rectangle Base,Rectangle Trim)
        {
            TrimRect.X = 100f * (Trim.X - Base.X) / Base.Width;
            TrimRect.Y = 100f * (Trim.Y - Base.Y)  / Base.Height ;
            TrimRect.Width = 100f * Trim.Width / Base.Width;
            TrimRect.Height = 100f * Trim.Height / Base.Height;
        }

        /// <summary>
        /// Inverse of SetTrim for a base rectangle of any size; with the example above and the same
        /// Base it returns (60,35,100,50), and results truncate toward zero.
        /// </summary>
        public Rectangle GetTrim(Rectangle Base)
        {
            Rectangle rc = new Rectangle();
            rc.X = Base.X + (int)(Base.Width * TrimRect.X / 100f);
            rc.Y = Base.Y + (int)(Base.Height * TrimRect.Y / 100f);
            rc.Width = (int)(Base.Width * TrimRect.Width / 100);
            rc.Height = (int)(Base.Height * TrimRect.Height / 100);
            return rc;
        }

        /// <summary>
        /// Crops BaseImage by TrimRect, rebuilds the tone and tint tables and writes them into a
        /// private copy. Only a Width or Height other than 100 triggers the crop.
        /// </summary>
        public void MakeDrawImage()
        {
            Bitmap p = BaseImage;
            if (TrimRect.Width != 100 || TrimRect.Height != 100)
            {
                // Example: BaseSize 800x600 and TrimRect (25,25,50,50) give a 400x300 bitmap with
                // the base drawn at (-200,-150), so base pixel (200,150) lands at the origin.
                int stx = (int)(BaseSize.Width * TrimRect.X / 100);
                int sty = (int)(BaseSize.Height * TrimRect.Y / 100);
                int edx = (int)(BaseSize.Width * TrimRect.Width / 100);
                int edy = (int)(BaseSize.Height * TrimRect.Height / 100);

                p = new Bitmap(edx, edy);
                Graphics g = Graphics.FromImage(p);
                g.DrawImage(BaseImage, new Rectangle (- stx, - sty, BaseImage.Width, BaseImage.Height));
                g.Dispose();
            }
            // Tables are built from the whole BaseImage, not the crop, so the median used for
            // contrast covers the uncropped picture.
            MakeConvertTable(BaseImage, f_Bright, f_Cont, f_Gamma);
            MakeMonoTable();
            if (ConvTable == null && MonoTable == null)
            {
                // With no table DrawImage shares p, so it must not be changed in place.
                DrawImage = p;
            }
            else
            {
                // A copy is made because MakeDrawData writes pixels in place; the crop bitmap is
                // then no longer needed, while BaseImage is kept.
                DrawImage = new Bitmap(p);
                MakeDrawData(DrawImage);
                if (p != BaseImage)
                {
                    p.Dispose();
                }
            }
            DrawSize = new Size(DrawImage.Width, DrawImage.Height);
        }

        public void DrawBase(Graphics g, int x, int y, int width, int height)
        {
            g.DrawImage(BaseImage, x, y, width, height);
        }

        public void Draw(Graphics g, int x, int y, int width, int height)
        {
            Draw(g, new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// Paints DrawImage into DrawRect: first an optional shadow, then the image with a mask
        /// byte copied into its alpha. Masks are scaled to DrawImage's pixel size and everything is
        /// stretched to DrawRect only when drawn.
        /// </summary>
        public unsafe void Draw(Graphics g, Rectangle DrawRect)
        {
            Bitmap frame = null;
            Bitmap shadow = null;
            switch (FrameType)
            {
                case ImageFrameType.none:
                    frame = null;
                    shadow = Properties.Resources.RECTA;
                    break;
                case ImageFrameType.roundrect:
                    frame = Properties.Resources.roundrect;
                    shadow = Properties.Resources.roundrectA;
                    break;
                case ImageFrameType.Circle:
                    frame = Properties.Resources.Circle;
                    shadow = Properties.Resources.CircleA;
                    break;
                case ImageFrameType.Pentagon:
                    frame = Properties.Resources.Prntagon;
                    shadow = Properties.Resources.PrntagonA;
                    break;
                case ImageFrameType.Hexagon:
                    frame = Properties.Resources.Hexagon;
                    shadow = Properties.Resources.HexagonA;
                    break;
                case ImageFrameType.Star:
                    frame = Properties.Resources.Star;
                    shadow = Properties.Resources.StarA;
                    break;
                case ImageFrameType.Bom1:
                    frame = Properties.Resources.Bom1;
                    shadow = Properties.Resources.Bom1A;
                    break;
                case ImageFrameType.Bom2:
                    frame = Properties.Resources.Bom2;
                    shadow = Properties.Resources.Bom2A;
                    break;
                case ImageFrameType.Clouds:
                    frame = Properties.Resources.Clouds;
                    shadow = Properties.Resources.Cloudsa;
                    break;
                case ImageFrameType.spade:
                    frame = Properties.Resources.spade;
                    shadow = Properties.Resources.spadea;
                    break;
                case ImageFrameType.heart:
                    frame = Properties.Resources.heart;
                    shadow = Properties.Resources.hearta;
                    break;
                case ImageFrameType.Dia:
                    frame = Properties.Resources.Dia;
                    shadow = Properties.Resources.Diaa;
                    break;
                case ImageFrameType.club:
                    frame = Properties.Resources.club;
                    shadow = Properties.Resources.cluba;
                    break;
            }
            Rectangle rc;
            rc = new Rectangle(0, 0, DrawImage.Width, DrawImage.Height);
            if (FrameKage && shadow !=null)
            {
                Bitmap tmp;
                // tmpa is the mask at image size; tmp is a 32-bit ARGB copy of it whose alpha the
                // loop below replaces.
                Bitmap tmpa=new Bitmap(shadow, DrawImage.Width, DrawImage.Height);
                tmp = new Bitmap(DrawImage.Width, DrawImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g1 = Graphics.FromImage(tmp);
                g1.DrawImage(tmpa, rc);
                g1.Dispose();
                BitmapData ba=tmp.LockBits(rc, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                byte * pixba =(byte *)(void *)ba.Scan0 ;
                int lenba=ba.Stride ;

                BitmapData bt = tmpa.LockBits(rc, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                byte* pixbt = (byte*)(void*)bt.Scan0;
                int lenbt = bt.Stride;

                // For each pixel the mask's first byte is written over tmp's alpha byte at offset
                // 3; each row starts from its own bitmap's Stride.
                for (int y = 0; y < DrawImage.Height; y++)
                {
                    byte * p = pixbt + lenbt * y;
                    byte * q = pixba + lenba * y + 3;
                    for (int x = 0; x < DrawImage.Width; x++)
                    {
                        *q =*p;
                        p += 4;q += 4;
                    }
                }
                tmpa.UnlockBits(bt);
                tmp.UnlockBits(ba);

                // The shadow sits 20 units right and down from DrawRect.
                Rectangle rcShadow = DrawRect;
                rcShadow.Offset(20, 20);
                System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
                // Color channels scaled by -0.8 with no offset clamp to zero, so the shadow paints
                // black with the mask's alpha.
                cm.Matrix00 = -0.8f; cm.Matrix11 = -0.8f; cm.Matrix22 = -0.8f;
                System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
                ia.SetColorMatrix(cm);
                g.DrawImage(tmp , rcShadow , 0, 0, DrawImage.Width, DrawImage.Height, GraphicsUnit.Pixel, ia);
                ia.Dispose();
                tmp.Dispose();
                tmpa.Dispose();
            }
            // With the soft option the shadow mask serves as the frame, so FrameType none still
            // softens a rectangle through the RECTA mask.
            Bitmap frameframe=frame;
            if (FrameBokashi)
            {
                frameframe = shadow;
            }
            Bitmap frameimage=DrawImage;
            if (frameframe != null)
            {
                // The frame is stretched to the image size and its first byte becomes the image's
                // alpha, replacing any alpha the image had; where that byte is 0 the image is
                // fully transparent.
                Bitmap tmpf = new Bitmap  (frameframe, DrawImage.Width, DrawImage.Height);
                Bitmap tmp = new Bitmap(DrawImage.Width, DrawImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g1 = Graphics.FromImage(tmp);
                g1.DrawImage(frameimage, rc);
                g1.Dispose();

                BitmapData bf = tmpf.LockBits(rc, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                byte* pixbt = (byte*)(void*)bf.Scan0;
                int lenbt = bf.Stride;

                BitmapData di = tmp.LockBits(rc, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                byte* pixdi = (byte*)(void*)di.Scan0;
                int lendi = di.Stride;
                for (int y = 0; y < DrawImage.Height ; y++)
                {
                    byte * p=pixbt + lenbt * y;
                    byte * q=pixdi + lendi * y+3;
                    for (int x = 0; x < DrawImage.Width; x++)
                    {
                        *q = *p;
                        p += 4; q += 4;
                    }
                }
                tmpf.UnlockBits (bf);
                tmp.UnlockBits(di);
                tmpf.Dispose();
                frameimage = tmp;
            }
            g.DrawImage(frameimage, DrawRect);
            // The composed bitmap and the resource bitmaps are new on each call (Resources gives a
            // new bitmap on each read); DrawImage itself stays.
            if (frameimage != DrawImage)
            {
                frameimage.Dispose();
            }
            if (frame != null)
            {
                frame.Dispose();
            }
            if (shadow != null)
            {
                shadow.Dispose();
            }
        }

        /// <summary>
        /// Builds a 256-entry tone curve: contrast pivots around the median lightness of bmp, then
        /// brightness is added and gamma applied, each step clamped to 0..255. Neutral settings
        /// leave ConvTable null.
        /// </summary>
        private void MakeConvertTable(Bitmap bmp, int f_Bright, int f_Cont, double f_Gamma)
        {
            int str, edx, width, height;
            int mid = 127;
            width = bmp.Width;
            height = bmp.Height ;

            int[] freqlist = new int[256];
            if (f_Bright == 0 && f_Cont == 0 && f_Gamma == 1.0)
            {
                if (ConvTable != null)
                {
                    ConvTable = null;
                }
                return;
            }
            ConvTable = new int[256, 3];

            // mid becomes the first lightness level at which the running count passes half the
            // pixels, capped at 254. Example: if level 90 tips the count past half, mid is 90.
            if (GetGrayHistgram(bmp, freqlist))
            {
                int half = width * height / 2;
                int total = 0;
                for (mid = 0; mid < 254; mid++)
                {
                    total += freqlist[mid];
                    if (total > half)
                    {
                        break;
                    }
                }
            }
            // Example with mid 127: f_Cont 50 maps inputs 63..191 onto 0..255, while f_Cont -50
            // maps 0..255 onto 63..191.
            if (f_Cont < 0)
            {
                str = 0;
                edx = mid * -f_Cont / 100;
                width = 255;
                height = 255 - (255 - mid) * -f_Cont / 100;
            }
            else
            {
                str = mid * f_Cont / 100;
                edx = 0;
                width = 255 - (255 - mid) * f_Cont / 100;
                height = 255;
            }
            // From here width is the input span and height the output span.
            width -= str;
            height -= edx;
            int i;
            //コントラスト
            for (i = 0; i < 256; i++)
            {
                int j = 0;
                // A zero input span, reached at f_Cont 100 with mid 127 (str 127, width 127 minus
                // 127), becomes a hard threshold at str.
                if (width != 0)
                {
                    j = edx + height * (i - str) / width;
                }
                else
                {
                    j = i < str ? 0 : 255;
                }
                if (j < 0)
                {
                    j = 0;
                }
                if (j > 255)
                {
                    j = 255;
                }
                ConvTable[i, 0] = ConvTable[i, 1] = ConvTable[i, 2] = j;
                
            }
            //明度、ガンマ
            f_Gamma = 1.0 / f_Gamma;
            // Applies exponent 1/f_Gamma to the brightness-shifted level, rounded. Example: gamma
            // 2.0 and level 64 give (64/255)^0.5 × 255 + 0.5 ≈ 128.25, so 128.
            for (i = 0; i < 256; i++)
            {
                int j = ConvTable[i, 0];
                j += f_Bright;
                j = (int)(255 * Math.Pow((double)j / 255, f_Gamma) + 0.5);
                if (j < 0)
                {
                    j = 0;
                }
                if (j > 255)
                {
                    j = 255;
                }
                ConvTable[i, 0] = ConvTable[i, 1] = ConvTable[i, 2] = j;
            }
        }

        /// <summary>
        /// Counts pixels per HSL lightness level, (max+min)/2 of the three bytes, into Hist, which
        /// must hold 256 counters; it returns true in every case.
        /// </summary>
        private unsafe bool GetGrayHistgram(Bitmap bmp, int[] Hist)
        {
            ImageTools it = new ImageTools(bmp);
            byte* c;
            for (int j = 0; j < bmp.Height; j++)
            {
                for (int i = 0; i < bmp.Width; i++)
                {
                    // Bytes are read with red at offset 2 and blue at offset 0, the same layout
                    // MakeDrawData writes.
                    c = it[i, j];
                    int r = *(c + 2);
                    int g = *(c + 1);
                    int b = *(c);
                    int min;
                    int max;
                    if (r >= g && r >= b) max = r;
                    else if (g >= b) max = g;
                    else max = b;
                    if (r < g && r < b) min = r;
                    else if (g < b) min = g;
                    else min = b;
                    int cc = (max + min) / 2;
                    Hist[cc]++;
                }
            }
            it.Dispose();
            return true;
        }

        /// <summary>
        /// Builds the tint ramp: the tint's hue and saturation are kept while lightness runs from 0
        /// to 1 over the 256 entries. Example: sepia (192,128,64) has hue π/6, saturation about
        /// 0.504 and lightness 128/255, so entry 128 gives back about (192,128,64) and other
        /// entries shade the same hue.
        /// </summary>
        private void MakeMonoTable()
        {
            Color col = RGBGRAY;
            // Grayscale keeps RGBGRAY; a type other than sepia or grayscale clears the table.
            if (ColorType == ImageColorType.sepia)
            {
                col = RGBSEPIA;
            }
            else if (ColorType != ImageColorType.grayscale)
            {
                if (MonoTable != null)
                {
                    MonoTable = null;
                }
                return;
            }
            MonoTable = new int[256, 3];
            double hue,saturation,lightness;
            RGB2HSL(((double)col.R )/255,(double)col.G/255,(double)col.B/255 , out hue,out saturation,out lightness);
            for (int i = 0; i < 256; i++)
            {
                double wr,wg,wb;
                HSL2RGB(hue, saturation, (double)i / 255, out wr, out wg, out wb);
                MonoTable[i, 0] = (int)(wr * 255  + 0.5);
                MonoTable[i, 1] = (int)(wg * 255 + 0.5);
                MonoTable[i, 2] = (int)(wb * 255  + 0.5);
            }
        }

        /// <summary>
        /// Converts 0..1 RGB to HSL with hue in radians from 0 up to 2π; gray input gives hue and
        /// saturation 0.
        /// </summary>
        private void RGB2HSL(double R, double G, double B, out double H, out double S, out double L)
        {
            double max;
            if (R >= G && R >= B) max = R;
            else if (G >= B) max = G;
            else max = B;
            double min;
            if (R < G && R < B) min = R;
            else if (G < B) min = G;
            else min = B;

            double hue = 0;
            double l = (max + min) / 2;
            double chroma;
            if (max == min)
            {
                chroma = hue = 0;
            }
            else
            {
                // Saturation divides the spread by the lightness on its side of 0.5.
                if (l <= 0.5)
                {
                    chroma = (max - min) / (max + min);
                }
                else
                {
                    chroma = (max - min) / (2 - max - min);
                }
                // Each w is how far that channel sits below the maximum as a fraction of the
                // spread, and the largest channel picks the sextant. Example: (192,128,64) gives
                // wb 1 and wg 0.5, so hue is π/3 × 0.5.
                double wr = (max - R) / (max - min);
                double wg = (max - G) / (max - min);
                double wb = (max - B) / (max - min);
                if (R == max)
                {
                    hue = PAI / 3 * (wb - wg);
                }
                else if (G == max)
                {
                    hue = PAI / 3 * (2 + wr - wb);
                }
                else if (B == max)
                {
                    hue = PAI / 3 * (4 + wg - wr);
                }
                if (hue < 0)
                {
                    hue += PAI * 2;
                }
            }
            H = hue;
            S = chroma;
            L = l;
        }

        /// <summary>
        /// Returns one channel for hue angle M: rising from M1 to M2 over the first π/3, M2 up to
        /// π, falling back to M1 by 4π/3, M1 after that. One wrap brings M into 0..2π, enough for
        /// the ±2π/3 offsets HSL2RGB passes.
        /// </summary>
        private double HSL2RGBsub(double M1, double M2, double M)
        {
            if (M < 0)
            {
                M += 2 * PAI;
            }
            else if (M > 2 * PAI)
            {
                M -= 2 * PAI;
            }
            double V;
            if (M < PAI * 1 / 3)
            {
                V = M1 + (M2 - M1) * M / (PAI / 3);
            }
            else if (M < PAI)
            {
                V = M2;
            }
            else if (M < PAI * 4 / 3)
            {
                V = M1 + (M2 - M1) * (4.0 / 3 * PAI - M) / (PAI / 3);
            }
            else
            {
                V = M1;
            }
            return V;
        }

        /// <summary>
        /// M2 and M1 are the top and bottom channel values for L and S; red, green and blue sample
        /// the hue curve a third of a turn apart.
        /// </summary>
        private void HSL2RGB(double H, double S, double L, out double R, out double G, out double B)
        {
            double M2, M1;
            if (L <= 0.5)
            {
                M2 = L * (1 + S);
            }
            else
            {
                M2 = L + S - L * S;
            }
            M1 = 2 * L - M2;
            double wr, wg, wb;
            if (S == 0)
            {
                wb = wg = wr = L;
            }
            else
            {
                wr = HSL2RGBsub(M1, M2, H + 2.0 / 3 * PAI);
                wg = HSL2RGBsub(M1, M2, H);
                wb = HSL2RGBsub(M1, M2, H - 2.0 / 3 * PAI);
            }
            R = wr; G = wg; B = wb;
        }

        /// <summary>
        /// Rewrites bmp in place through the tables. With both, each pixel is tone-mapped and then
        /// replaced by the tint color for its lightness; with one, only that one applies.
        /// ConvTable's three columns are equal, so which column a channel reads does not change its
        /// value.
        /// </summary>
        private unsafe void MakeDrawData(Bitmap bmp)
        {
            ImageTools it = new ImageTools(bmp);
            byte* c;
            if (ConvTable != null && MonoTable != null)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    for (int i = 0; i < bmp.Width; i++)
                    {
                        c = it[i, j];
                        int r = ConvTable[*c, 2];
                        int g = ConvTable[*(c + 1), 1];
                        int b = ConvTable[*(c + 2), 0];
                        int min;
                        int max;
                        if( b >= g&& b >= r) max =b;
                        else if (g >= r) max = g;
                        else max = r;
                        if (b < g && b < r) min = b;
                        else if (g < r) min = g;
                        else min = r;
                        // Lightness here matches GetGrayHistgram's (max+min)/2, and ConvTable
                        // clamps to 0..255, so cc stays within MonoTable.
                        int cc = (max + min) / 2;
                        *(c + 2) = (byte)MonoTable[cc, 0];
                        *(c + 1) = (byte)MonoTable[cc, 1];
                        *(c + 0) = (byte)MonoTable[cc, 2];
                    }
                }
            }
            else if (ConvTable != null && MonoTable == null)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    for (int i = 0; i < bmp.Width; i++)
                    {
                        c = it[i, j];
                        *(c + 2) = (byte)ConvTable[*(c + 2), 0];
                        *(c + 1) = (byte)ConvTable[*(c + 1), 1];
                        *(c + 0) = (byte)ConvTable[*(c + 0), 2];
                    }
                }
            }
            else if (ConvTable == null && MonoTable != null)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    for (int i = 0; i < bmp.Width; i++)
                    {
                        c = it[i, j];
                        int r = *c;
                        int g = *(c + 1);
                        int b = *(c + 2);
                        int min;
                        int max;
                        if (b >= g && b >= r) max = b;
                        else if (g >= r) max = g;
                        else max = r;
                        if (b < g && b < r) min = b;
                        else if (g < r) min = g;
                        else min = r;
                        int cc = (max + min) / 2;
                        *(c + 2) = (byte)MonoTable[cc, 0];
                        *(c + 1) = (byte)MonoTable[cc, 1];
                        *(c + 0) = (byte)MonoTable[cc, 2];
                    }
                }
            }
            it.Dispose();
        }

        /// <summary>
        /// Adds deg and rounds to the nearest quarter turn by adding 45 and flooring to a multiple
        /// of 90. Example: Rotate 0 with deg 100 gives 145, then 90; with deg 140 it gives 185,
        /// then 180. Only Rotate, rWidth and rHeight change; images follow on the next rebuild.
        /// </summary>
        public void RotateImage(int deg)
        {
            Rotate = (Rotate + deg + 45) % 360;
            // C# % keeps the sign of the left operand, so a negative sum leaves a negative result
            // that is lifted back here, before the division: Rotate 0 with deg -90 gives -45, then
            // 315, then 270.
            if (Rotate < 0)
            {
                Rotate += 360;
            }
            Rotate = Rotate / 90 * 90;
            if (Rotate == 90 || Rotate == 270)
            {
                rWidth = OrgImage.Height;
                rHeight = OrgImage.Width;
            }
            else
            {
                rWidth = OrgImage.Width;
                rHeight = OrgImage.Height;
            }
        }

        /// <summary>
        /// Resets the turn and the rotated size without rebuilding the images.
        /// </summary>
        public void RotateCancel()
        {
            Rotate = 0;
            rWidth = OrgImage.Width;
            rHeight = OrgImage.Height;
        }

    }
}
