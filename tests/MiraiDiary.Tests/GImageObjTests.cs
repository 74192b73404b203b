/*
 * Checks that GImageObj's grayscale, sepia, brightness and rotation settings show up in what it
 * draws. Each test wraps one flat-coloured 8x4 bitmap, changes a setting and calls MakeBaseData
 * before reading DrawImage or DrawSize. The sepia case also round-trips the object through
 * BinaryFormatter and calls Init on the copy before reading a pixel.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class GImageObjTests
    {
        /// <summary>
        /// The bitmap is one colour (R 200, G 40, B 90), so any pixel stands for the whole image
        /// and each expected value can be worked out by hand.
        /// </summary>
        static Bitmap Colored()
        {
            Bitmap bmp = new Bitmap(8, 4);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(200, 40, 90));
            return bmp;
        }

        [Test]
        public void GrayscaleMakesEveryPixelGray()
        {
            GImageObj obj = new GImageObj(Colored());
            obj.ColorType = GImageObj.ImageColorType.grayscale;
            obj.MakeBaseData(8, 4);
            Color c = obj.DrawImage.GetPixel(3, 2);
            Assert.AreEqual(c.R, c.G);
            Assert.AreEqual(c.G, c.B);
            // The expected gray level is (200 + 40) / 2 = 120, with a tolerance of 1; this
            // expectation does not use the blue channel.
            Assert.AreEqual((200 + 40) / 2, c.R, 1);
        }

        [Test]
        public void SepiaTintsAndBrightnessLightens()
        {
            GImageObj sepia = new GImageObj(Colored());
            sepia.ColorType = GImageObj.ImageColorType.sepia;
            sepia.MakeBaseData(8, 4);
            Color s = sepia.DrawImage.GetPixel(0, 0);
            Assert.Greater(s.R, s.B);
            MemoryStream file = new MemoryStream();   // kept and read back as a diary file keeps it
            new BinaryFormatter().Serialize(file, sepia);
            file.Position = 0;
            GImageObj loaded = (GImageObj)new BinaryFormatter().Deserialize(file);
            loaded.Init();
            // The reloaded copy must draw the same sepia pixel once Init has run on it.
            Assert.AreEqual(s, loaded.DrawImage.GetPixel(0, 0));

            GImageObj bright = new GImageObj(Colored());
            bright.f_Bright = 50;
            bright.MakeBaseData(8, 4);
            // The source green is 40, so a green above 40 shows that a brightness of 50 lightened
            // the pixel.
            Assert.Greater(bright.DrawImage.GetPixel(0, 0).G, 40);
        }

        [Test]
        public void RotatingBackTurnsCounterClockwise()
        {
            GImageObj obj = new GImageObj(Colored());
            obj.RotateImage(-90);
            obj.MakeBaseData(8, 8);
            Assert.AreEqual(270, obj.Rotate);
            // A turn of -90 is stored as 270, and the quarter turn swaps the 8x4 image to 4 wide
            // by 8 high.
            Assert.AreEqual(new Size(4, 8), obj.DrawSize);
        }
    }
}
