/*
 * Provides Editor, the helper shared by the editor tests, and a test of the GImageList picture
 * list hosted in a GEditBox. Editor reaches non-public handlers and fields by reflection, builds
 * left-button mouse events, drops a freshly written PNG on a control, and acts on a modal dialog
 * from a WinForms timer while the code that opened it waits in ShowDialog. The list test drops an
 * unreadable file and then a good picture, edits it through the property dialog, deletes it by
 * key, and checks that Clear leaves no selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    /// <summary>Reaches the editor's handlers and drives its modal dialogs from a timer.</summary>
    static class Editor
    {
        public static object Call(object o, string name, params object[] args)
        {
            // Walks from the runtime type up the base chain, looking only at methods declared on
            // each type, and invokes the first whose name and parameter count match; protected
            // handlers on Control are found this way. A name found nowhere ends in a
            // NullReferenceException once the chain runs out.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
        }

        public static T Field<T>(object o, string name)
        {
            // Only the runtime type's own lookup is used, so private fields declared in a base
            // class are not found.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static MouseEventArgs Left(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        /// <summary>Runs open, which waits in ShowDialog, and meanwhile act on the dialog once it shows.</summary>
        public static void Dialog<T>(Action<T> act, Action open) where T : Form
        {
            // A Forms timer ticks on the UI thread, so its Tick runs inside the message loop that
            // ShowDialog pumps while open() blocks.
            using (Timer t = new Timer())
            {
                t.Interval = 50;
                t.Tick += delegate
                {
                    // Only a modal form of type T counts, so ticks wait until ShowDialog has shown
                    // it; the timer stops before act so act runs once.
                    T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Modal);
                    if (f != null) { t.Stop(); act(f); }
                };
                t.Start();
                open();
            }
        }

        /// <summary>Drops a file (a 60x40 picture) on the control as the file manager would.</summary>
        public static void DropPicture(Control c)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            Bitmap bmp = new Bitmap(60, 40);
            // A fill whose red (200) and blue (90) differ, so a grayscale effect can be seen
            // later.
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(200, 40, 90));
            bmp.Save(path, ImageFormat.Png);
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { path });
            Call(c, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // The drop handler is called synchronously, so the file is deleted only after it
            // returns.
            File.Delete(path);
        }
    }

    [TestFixture]
    public class GImageListTests
    {
        Form form;
        GImageList list;

        [SetUp]
        public void Open()
        {
            form = new Form();
            GEditBox box = new GEditBox();
            form.Controls.Add(box);
            form.Show();
            // The box only hosts the list; the tests act on the list itself.
            list = Editor.Field<GImageList>(box, "ImageList");
        }

        [TearDown]
        public void Close()
        {
            form.Dispose();
        }

        [Test]
        public void PictureFromFileIsAddedEditedAndDeleted()
        {
            string bad = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllText(bad, "damaged");   // no picture can be read from it: nothing is added
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { bad });
            Editor.Call(list, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            list.AddImage(new GImageObj(bad));   // as the editor's 画像 button does
            File.Delete(bad);
            // Neither the drop nor AddImage of the damaged file added a picture.
            Assert.IsFalse(list.GetImage());

            Editor.DropPicture(list);
            Assert.IsTrue(list.GetImage());

            // Halfway across the list and 20 pixels down, where the test expects the dropped
            // picture.
            MouseEventArgs at = Editor.Left(list.Width / 2, 20);
            Editor.Call(list, "OnMouseDown", at);
            Editor.Dialog<ImageProperty>(f =>
            {
                Editor.Field<ComboBox>(f, "combo_Color").SelectedIndex = (int)GImageObj.ImageColorType.grayscale;
                Editor.Field<Button>(f, "btn_OK").PerformClick();
            }, () => Editor.Call(list, "OnMouseDoubleClick", at));
            Color c = list.GetDropData().DrawImage.GetPixel(5, 5);
            // Grayscale makes red equal blue; the fill had 200 and 90, so equality shows the
            // effect was applied.
            Assert.AreEqual(c.R, c.B);

            Editor.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            // Delete on the selected picture removes it, leaving the list empty.
            Assert.IsFalse(list.GetImage());

            Editor.DropPicture(list);
            Editor.Call(list, "OnMouseDown", at);
            list.Clear();   // another day is shown; its pictures are not the one selected
            Assert.IsNull(list.GetDropData());
        }
    }
}
