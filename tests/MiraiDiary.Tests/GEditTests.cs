/*
 * Drives a GEdit inside a GEditBox on a shown form by calling its non-public key, mouse and menu
 * handlers through reflection, as the user's input would. Results are checked with GetText or by
 * serializing the editor with SaveFile and reading back its line list and style list, which expose
 * offsets, style indexes and picture data. Modal dialogs (icon grid, picture properties) are
 * handled by Editor.Dialog while the handler that opens them waits. Each test starts from a fresh
 * form and an empty clipboard and ends with the form disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class GEditTests
    {
        Form form;
        GEditBox box;
        GEdit edit;
        /// <summary>
        /// The box's private picture list, reached by reflection; save, load and paste tests use it
        /// next to the editor.
        /// </summary>
        GImageList list;

        [SetUp]
        public void Open()
        {
            // Cleared so paste state never comes from an earlier test or from outside;
            // EmptyClipboardLeavesPasteOffAfterEachKey depends on an empty start.
            Clipboard.Clear();
            form = new Form();
            box = new GEditBox();
            form.Controls.Add(box);
            // Shown so the editor gets a window handle, which Focus, Handle and DrawToBitmap use.
            form.Show();
            edit = box.EditBox;
            list = Editor.Field<GImageList>(box, "ImageList");
        }

        [TearDown]
        public void Close()
        {
            form.Dispose();
        }

        void Type(string s)
        {
            // One OnKeyPress per character; control characters in the string (\x01 Ctrl+A, \x03
            // Ctrl+C, \x16 Ctrl+V, \x18 Ctrl+X, \x19 Ctrl+Y, \x1A Ctrl+Z) act as those shortcuts
            // do.
            foreach (char c in s) Editor.Call(edit, "OnKeyPress", new KeyPressEventArgs(c));
        }

        void Key(Keys k)
        {
            // Only OnKeyDown is raised; modifiers such as Shift or Control are or-ed into the Keys
            // value.
            Editor.Call(edit, "OnKeyDown", new KeyEventArgs(k));
        }

        Point Caret
        {
            // Reads the Position field of the editor's private Caret object, in editor pixels.
            get { return Editor.Field<Point>(Editor.Field<object>(edit, "Caret"), "Position"); }
        }

        /// <summary>The lines and styles as GEdit.SaveFile writes them.</summary>
        List<LogicaLineInfo> Saved(out List<StyleDataInfo> styles) { return Saved(edit, out styles); }

        /// <summary>
        /// Writes the editor to a temporary file and deserializes two objects in the order SaveFile
        /// writes them, the line list then the style list; each KeyDataItem.StyleIndex indexes the
        /// returned styles. Static so other fixtures can inspect an editor the same way.
        /// </summary>
        internal static List<LogicaLineInfo> Saved(GEdit edit, out List<StyleDataInfo> styles)
        {
            string path = Path.GetTempFileName();
            using (FileStream fs = new FileStream(path, FileMode.Create)) edit.SaveFile(fs, new BinaryFormatter());
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                BinaryFormatter bf = new BinaryFormatter();
                List<LogicaLineInfo> lines = (List<LogicaLineInfo>)bf.Deserialize(fs);
                styles = (List<StyleDataInfo>)bf.Deserialize(fs);
                File.Delete(path);
                return lines;
            }
        }

        /// <summary>
        /// The first item of the first saved line, used to tell whether the text starts with a
        /// character or a picture.
        /// </summary>
        KeyDataItem First()
        {
            List<StyleDataInfo> styles;
            return Saved(out styles)[0].CharacterCode[0];
        }

        [Test]
        public void TypingMovesTheCaretAndKeysAndMouseSelect()
        {
            Type("abcd");
            // After four letters the caret sits to their right, so its X is positive.
            int end = Caret.X;
            Assert.Greater(end, 0);
            // Two Left presses put the caret between b and c, where X is then inserted.
            Key(Keys.Left);
            Key(Keys.Left);
            Assert.Less(Caret.X, end);
            Type("X");
            Assert.AreEqual("abXcd", edit.GetText());

            // With the caret after X in "abXcd", Shift+Home selects "abX", so Delete leaves "cd"
            // with the caret at 0.
            Key(Keys.Shift | Keys.Home);
            Key(Keys.Delete);
            Assert.AreEqual("cd", edit.GetText());
            Assert.AreEqual(0, Caret.X);

            // w is the caret X after one letter, so dragging from x 1 to w+1 selects just "c" and
            // Delete leaves "d".
            Key(Keys.Right);
            int w = Caret.X;
            Key(Keys.Home);
            Editor.Call(edit, "OnMouseDown", Editor.Left(1, 5));
            Editor.Call(edit, "OnMouseMove", Editor.Left(w + 1, 5));
            Editor.Call(edit, "OnMouseUp", Editor.Left(w + 1, 5));
            Key(Keys.Delete);
            Assert.AreEqual("d", edit.GetText());
            Key(Keys.Back);     // at the very start there is nothing before the caret to delete
            Assert.AreEqual("d", edit.GetText());

            // at the start of a wrapped line it deletes the last letter of the line above
            edit.Clear();
            string t = "";
            // 200 letters cycling A to Z, long enough to wrap onto a second display row.
            for (int i = 0; i < 200; i++) t += (char)('A' + i % 26);
            Type(t);
            Key(Keys.Control | Keys.Home);
            // Ctrl+Home then Down puts the caret on the second display row, and Home moves it to
            // that row's start.
            Key(Keys.Down);
            List<StyleDataInfo> styles;
            // The wrap point is the first item after index 0 whose Offset is 0, where layout
            // starts a new row; Back there removes the character at wrap-1.
            int wrap = Saved(out styles)[0].CharacterCode.FindIndex(1, k => k.Offset == 0);
            Key(Keys.Home);
            Key(Keys.Back);
            Assert.AreEqual(t.Remove(wrap - 1, 1), edit.GetText());
        }

        [Test]
        public void CaretBlinksWhileTheEditorHasFocus()
        {
            Type("ab");
            edit.Focus();
            Application.DoEvents();
            // Right after focusing, the caret pixel is black; the loop then waits up to three
            // seconds for a blink to paint it white.
            Assert.AreEqual(Color.Black.ToArgb(), CaretPixel());
            DateTime end = DateTime.Now.AddSeconds(3);
            while (CaretPixel() != Color.White.ToArgb() && DateTime.Now < end)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.AreEqual(Color.White.ToArgb(), CaretPixel());
        }

        int CaretPixel()
        {
            Bitmap bmp = new Bitmap(edit.Width, edit.Height);
            edit.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            // Samples 3 pixels below the caret's position, within the drawn caret.
            return bmp.GetPixel(Caret.X, Caret.Y + 3).ToArgb();
        }

        [Test]
        public void StyleAndAlignmentApplyToTheSelection()
        {
            // \r starts a second logical line, giving "ab" and "c".
            Type("ab\rc");
            Key(Keys.Up);
            Key(Keys.Home);
            Type("\x01");      // select all from the first line: both lines take the style and alignment
            FontStyle fs = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;
            // All four style flags, size 20 and red at once, so every saved style field can be
            // checked.
            edit.SetFontStyle(new StyleDataInfo("ＭＳ ゴシック", 20, fs, Color.Red));
            edit.SetHorizontalAlignment(HorizontalAlignment.Right);

            List<StyleDataInfo> styles;
            List<LogicaLineInfo> lines = Saved(out styles);
            LogicaLineInfo line = lines[0];
            foreach (KeyDataItem k in line.CharacterCode)
            {
                Assert.AreEqual(fs, styles[k.StyleIndex].FonyStyle);
                Assert.AreEqual(20, styles[k.StyleIndex].FontSize);
                Assert.AreEqual(Color.Red.ToArgb(), styles[k.StyleIndex].FontColor.ToArgb());
            }
            Assert.AreEqual(HorizontalAlignment.Right, line.Alignment);
            Assert.AreEqual(HorizontalAlignment.Right, lines[1].Alignment);
            // With right alignment the first character starts past the middle of the editor.
            Assert.Greater(line.CharacterCode[0].Offset, edit.Width / 2);
        }

        [Test]
        public void UndoAndRedoOfTypingAndOfADeletion()
        {
            Type("ab");
            // Undo after typing two letters removes only the last, so each keypress is its own
            // undo step.
            edit.Undo();
            Assert.AreEqual("a", edit.GetText());
            edit.Redo();
            Assert.AreEqual("ab", edit.GetText());

            // Select-all then Delete empties the text; Ctrl+Z restores both letters and Ctrl+Y
            // removes them again.
            Type("\x01");
            Key(Keys.Delete);
            Assert.AreEqual("", edit.GetText());
            Type("\x1A");
            Assert.AreEqual("ab", edit.GetText());
            Type("\x19");
            Assert.AreEqual("", edit.GetText());

            // the editor's right-click menu: Cut and Delete are undone as the keys' are
            Type("ab\x01");
            // Menu handlers are invoked directly with a null sender and empty arguments.
            Editor.Call(edit, "ToolStripMenuItemCut_Click", null, EventArgs.Empty);
            Type("\x1A");
            Assert.AreEqual("ab", edit.GetText());
            Type("\x01");
            Editor.Call(edit, "ToolStripMenuItemDelete_Click", null, EventArgs.Empty);
            Type("\x1A");
            Assert.AreEqual("ab", edit.GetText());
        }

        [Test]
        public void CutCopyPasteKeepStylesAndPictures()
        {
            // A style set before typing applies to the letters typed afterwards.
            edit.SetFontStyle(new StyleDataInfo("ＭＳ 明朝", 16, FontStyle.Bold, Color.Blue));
            // Ctrl+A then Ctrl+X cuts both letters; two pastes give "abab", and the loop checks
            // that the pasted characters kept bold blue.
            Type("ab\x01\x18");
            Assert.AreEqual("", edit.GetText());
            Type("\x16\x16");
            Assert.AreEqual("abab", edit.GetText());
            List<StyleDataInfo> styles;
            foreach (KeyDataItem k in Saved(out styles)[0].CharacterCode)
            {
                Assert.AreEqual(FontStyle.Bold, styles[k.StyleIndex].FonyStyle);
                Assert.AreEqual(Color.Blue.ToArgb(), styles[k.StyleIndex].FontColor.ToArgb());
            }

            // A picture at the start: click selects it, ^C copies it, Delete removes it, ^V brings it back.
            Key(Keys.Control | Keys.Home);
            // A 60x40 picture goes in at the start of the line, so a click at (5, 10) lands on it.
            edit.SetImage(new Bitmap(60, 40), false);
            Editor.Call(edit, "OnMouseDown", Editor.Left(5, 10));
            Editor.Call(edit, "OnMouseClick", Editor.Left(5, 10));
            Editor.Call(edit, "OnMouseUp", Editor.Left(5, 10));
            Type("\x03");
            Key(Keys.Delete);
            // After Delete the first item is a character again; the paste puts the picture back in
            // front without changing the text.
            Assert.AreEqual(KeyDataItem.KeyDataType.Code, First().Type);
            Type("\x16");
            Assert.AreEqual(KeyDataItem.KeyDataType.Image, First().Type);
            Assert.AreEqual("abab", edit.GetText());
        }

        [Test]
        public void EmptyClipboardLeavesPasteOffAfterEachKey()
        {
            Type("a");
            // Typing turns undo on, while paste stays off because Open cleared the clipboard.
            Assert.IsTrue(box.UndoCheck);
            Assert.IsFalse(box.PasteCheck);
            // Ctrl+V and CopyFromClipBoard with an empty clipboard change nothing: the text stays
            // "a" and the list gets no picture.
            Type("\x16");
            list.CopyFromClipBoard();
            Assert.AreEqual("a", edit.GetText());
            Assert.IsFalse(list.GetImage());
            // After copying the selection, the next key (End) turns the box's paste flag on.
            Type("\x01\x03");
            Key(Keys.End);
            Assert.IsTrue(box.PasteCheck);
        }

        [Test]
        public void EmojiIsPickedFromTheGridOfAllIcons()
        {
            int picked = -2;
            // the last of the 240 icons: column 29, row 7 of 22-pixel cells
            Editor.Dialog<GIcon>(f =>
            {
                // x is 8 + 29*22 + 5 = 651 and y is 8 + 7*22 + 5 = 167: an offset of 8, whole
                // 22-pixel cells, then 5 pixels into the cell.
                Editor.Call(f, "OnMouseClick", Editor.Left(8 + 29 * 22 + 5, 8 + 7 * 22 + 5));
                picked = f.num;
            }, edit.Emoji);
            Assert.AreEqual(239, picked);
            // A second opening is cancelled; the editor afterwards holds one item, so cancelling
            // inserts nothing.
            Editor.Dialog<GIcon>(f => f.CancelButton.PerformClick(), edit.Emoji);

            List<StyleDataInfo> styles;
            List<KeyDataItem> keys = Saved(out styles)[0].CharacterCode;
            Assert.AreEqual(1, keys.Count);
            Assert.AreEqual(KeyDataItem.KeyDataType.Emoji, keys[0].Type);
            Assert.AreEqual(new Size(16, 16), keys[0].ImageSize);
            Bitmap shown = new Bitmap(edit.Width, edit.Height);   // the placeholder's outline shows on the white page
            edit.DrawToBitmap(shown, new Rectangle(0, 0, shown.Width, shown.Height));
            // Sampled 8 pixels right of the emoji's Offset, on the caret's row.
            Assert.AreEqual(Color.Gray.ToArgb(), shown.GetPixel((int)keys[0].Offset + 8, Caret.Y).ToArgb());
        }

        [Test]
        public void PictureFromAFileIsEditedByDoubleClick()
        {
            Editor.DropPicture(edit);
            // DropPicture drops a 60x40 PNG, which becomes the first item at that size.
            Assert.AreEqual(new Size(60, 40), First().ImageSize);

            // A click count of 2 marks the mouse-down as part of a double-click; (5, 10) lies on
            // the dropped picture.
            MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 2, 5, 10, 0);
            Editor.Call(edit, "OnMouseDown", at);
            Editor.Dialog<ImageProperty>(f =>
            {
                Editor.Field<Button>(f, "btn_Right").PerformClick();
                Editor.Field<ComboBox>(f, "combo_Color").SelectedIndex = (int)GImageObj.ImageColorType.sepia;
                f.CancelButton.PerformClick();
            }, () => Editor.Call(edit, "OnMouseDoubleClick", at));
            // Changes made in the dialog and then cancelled leave no rotation and no color effect.
            Assert.AreEqual(0, First().BitMap.Rotate);
            Assert.AreEqual(GImageObj.ImageColorType.none, First().BitMap.ColorType);

            Editor.Call(edit, "OnMouseDown", at);
            Editor.Dialog<ImageProperty>(f =>
            {
                Control pb = Editor.Field<Control>(f, "pictureBase");
                pb.Refresh();
                Rectangle r = Editor.Field<Rectangle>(f, "BaseRect");
                // Dragging from the middle of BaseRect to near its bottom-right corner changes the
                // trim, so the trimmed width ends below 60.
                Editor.Call(pb, "OnMouseDown", Editor.Left(r.X + r.Width / 2, r.Y + r.Height / 2));
                Editor.Call(pb, "OnMouseMove", Editor.Left(r.Right - 2, r.Bottom - 2));
                Editor.Call(pb, "OnMouseUp", Editor.Left(r.Right - 2, r.Bottom - 2));
                Editor.Field<Button>(f, "btn_Right").PerformClick();
                Editor.Field<ComboBox>(f, "combo_Frame").SelectedIndex = (int)GImageObj.ImageFrameType.Circle;
                Editor.Field<ComboBox>(f, "combo_Color").SelectedIndex = (int)GImageObj.ImageColorType.sepia;
                Editor.Field<Button>(f, "btn_OK").PerformClick();
            }, () => Editor.Call(edit, "OnMouseDoubleClick", at));
            KeyDataItem pic = First();
            Assert.AreEqual(90, pic.BitMap.Rotate);
            Assert.Less(pic.BitMap.TrimRect.Width, 60);
            Assert.AreEqual(GImageObj.ImageFrameType.Circle, pic.BitMap.FrameType);
            Assert.AreEqual(GImageObj.ImageColorType.sepia, pic.BitMap.ColorType);
            // Rotating the 60-wide, 40-tall picture by 90 makes it taller than wide.
            Assert.Greater(pic.ImageSize.Height, pic.ImageSize.Width);
        }

        [Test]
        public void SaveThenLoadGivesBackTextStylesAndPictures()
        {
            edit.SetFontStyle(new StyleDataInfo("ＭＳ 明朝", 18, FontStyle.Italic, Color.Green));
            Type("ab\rc");
            edit.SetImage(new Bitmap(30, 20), false);
            // One picture goes into the text and another into the image list, so both parts of the
            // stream are exercised.
            list.AddImage(new GImageObj(new Bitmap(50, 30)));
            string path = Path.GetTempFileName();
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                BinaryFormatter bf = new BinaryFormatter();
                edit.SaveFile(fs, bf);
                // The list's data follows the editor's in the same stream, and is read back in
                // that order.
                list.SaveFile(fs, bf);
            }
            edit.Clear();
            list.Clear();
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                BinaryFormatter bf = new BinaryFormatter();
                edit.LoadFile(fs, bf);
                list.LoadFile(fs, bf);
            }

            // A typed \r comes back as \n in GetText; the picture adds nothing to the text.
            Assert.AreEqual("ab\nc", edit.GetText());
            List<StyleDataInfo> styles;
            List<LogicaLineInfo> lines = Saved(out styles);
            Assert.AreEqual(FontStyle.Italic, styles[lines[1].CharacterCode[0].StyleIndex].FonyStyle);
            Assert.AreEqual(18, styles[lines[1].CharacterCode[0].StyleIndex].FontSize);
            // The picture was inserted after "c", so it is item 1 of the second line.
            Assert.AreEqual(new Size(30, 20), lines[1].CharacterCode[1].ImageSize);
            Assert.AreEqual(new Size(50, 30), Editor.Field<List<GImageObj>>(list, "bitmaps")[0].DrawSize);

            // the diary list's LoadData, into an editor that holds more lines, lays out the lines it loads
            Key(Keys.Control | Keys.End);
            Type("\rd\re");
            // LoadData replaces the four lines with the two saved ones, so typing z at the end
            // gives "ab\ncz".
            using (FileStream fs = new FileStream(path, FileMode.Open)) edit.LoadData(fs, new BinaryFormatter());
            Key(Keys.Control | Keys.End);
            Type("z");
            Assert.AreEqual("ab\ncz", edit.GetText());

            // a save that fails partway says so and keeps the file as it was
            Assert.IsTrue(box.SaveFile(path));
            Type("y");
            // Unsaved cannot be serialized, so the next save of the box fails.
            list.AddImage(new Unsaved());
            bool saved = true;
            DiaryTests.Run(delegate { saved = box.SaveFile(path); }, m => m.Close());   // 保存できませんでした。
            Assert.IsFalse(saved);
            // Loading gives back "ab\ncz" without the typed "y", so the failed save left the
            // earlier file.
            Assert.IsTrue(box.LoadFile(path));
            Assert.AreEqual("ab\ncz", edit.GetText());
            File.Delete(path);
            File.Delete(path + ".tmp");
        }

        class Unsaved : GImageObj   // not [Serializable]: saving it fails
        {
            public Unsaved() : base(new Bitmap(10, 10)) { }
        }

        [Test]
        public void Win32FilterBecomesAFormsFilterWithLowerCasePatterns()
        {
            // The Win32 filter separates names and patterns with \0 and ends with \0\0; the Forms
            // filter uses |, and each pattern list gets lower-case copies appended, so *.BMP;*.PNG
            // becomes *.BMP;*.PNG;*.bmp;*.png.
            ExtensibleDialogs.OpenFileDialog dlg = new ExtensibleDialogs.OpenFileDialog(edit.Handle, "bmp", "",
                "すべてのイメージ\0*.BMP;*.PNG\0BMPファイル\0*.BMP\0\0", "イメージファイルを開く");
            Assert.AreEqual("すべてのイメージ|*.BMP;*.PNG;*.bmp;*.png|BMPファイル|*.BMP;*.bmp",
                Editor.Field<System.Windows.Forms.OpenFileDialog>(dlg, "Dialog").Filter);
        }
    }
}
