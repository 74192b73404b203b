/*
 * Runs memo jobs through the real main window as a user would. Open sets up a new user and shows
 * the memo view; Restart closes the program and starts it again, so a test can check what was
 * saved. Typing goes through the editor's OnKeyPress, list menus through a right mouse-up followed
 * by the named menu item, and message boxes are answered with their accept button. Most tests end
 * by restarting and comparing titles, order, flags, bodies or files on disk with what was done
 * before.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    /// <summary>The memo jobs as a user runs them from the main window.</summary>
    [TestFixture]
    public class MemoJobsTests
    {
        /// <summary>
        /// Closed by Restart before it is replaced, and by TearDown at the end.
        /// </summary>
        private MainForm main;
        private string root;

        [TearDown]
        public void TearDown()
        {
            main.Close();
        }

        // a new user's memo view; Restart closes the program and starts it again
        private MemoForm Open(string user)
        {
            TestSetup.User(user);
            // The user's MyMemo folder on disk, used to check files after saves.
            root = Path.Combine(TestSetup.Dir, user, "MyMemo");
            return Restart();
        }

        private MemoForm Restart()
        {
            // The previous form is closed before a new one reads the user's files.
            if (main != null) main.Close();
            main = new MainForm();
            main.Show();
            main.toolStripMemo_Click();
            Application.DoEvents();
            return main.memoControl.memoForm;
        }

        private static T Field<T>(object o, string name)
        {
            return Editor.Field<T>(o, name);
        }

        private static GEdit Body(MemoForm mf)
        {
            return Field<GEditBox>(mf, "richMemo").EditBox;
        }

        private static void Type(GEdit edit, string s)
        {
            edit.Select();
            // Each character is sent as a key press after the editor gets focus, so the text takes
            // the keyboard path rather than PasteString.
            foreach (char c in s) Editor.Call(edit, "OnKeyPress", new KeyPressEventArgs(c));
        }

        private static void NewMemo(MemoForm mf, string title)
        {
            mf.CreateMemo();
            TextBox text = Field<TextBox>(mf, "MemoTitleText");
            text.Select();
            text.Text = title;
        }

        private static string Titles(MemoForm mf)
        {
            // The title column of each row, with * on selected rows, joined by spaces. For
            // example: "shopping* other".
            return string.Join(" ", mf.IndexListView.Items.Cast<ListViewItem>().Select(it => it.SubItems[1].Text + (it.Selected ? "*" : "")));
        }

        // an item of the list's right-click menu
        private static void Menu(MemoForm mf, string item)
        {
            // A right mouse-up at (100, 30) on the list comes before the click on the named menu
            // item.
            Editor.Call(mf.IndexListView, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 100, 30, 0));
            Field<ToolStripMenuItem>(mf, item).PerformClick();
        }

        // answers the message box that the action opens
        private static void Yes(Action act)
        {
            Editor.Dialog<Form>(f => ((Button)f.AcceptButton).PerformClick(), act);
        }

        private static string Picture()
        {
            // A blank 60x40 PNG under a GUID name in the temp folder. It is deleted once inserted,
            // so the memo must hold its own copy.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            new Bitmap(60, 40).Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        [Test]
        public void AMemoWithTitleDateTimeStyledBodyAndPictureIsThereAfterSelectingAnotherAndARestart()
        {
            MemoForm mf = Open("memojob1");
            NewMemo(mf, "shopping");
            Field<Button>(mf, "TimeNowBtn").PerformClick();
            // The time the now button set is kept, so the saved date can be checked as the picked
            // date plus this time.
            TimeSpan time = TimeSpan.Parse(Field<TextBox>(mf, "TimeText").Text);
            Field<DateTimePicker>(mf, "DateText").Value = new DateTime(2026, 12, 22);
            GEdit edit = Body(mf);
            Type(edit, "buy ");
            // The style changes between the two words, so "buy " stays plain and "milk" is bold
            // red.
            edit.SetFontStyle(new StyleDataInfo("ＭＳ 明朝", 16, FontStyle.Bold, Color.Red));
            Type(edit, "milk");
            mf.IndexListView.Select();
            // the picture comes from the toolbar's 画像 while the list has the focus
            string pic = Picture();
            Editor.Dialog<Form>(f =>
            {
                // The editable combo box of the image dialog takes the path, and its accept button
                // inserts the picture.
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = pic;
                ((Button)f.AcceptButton).PerformClick();
            }, main.memoControl.toolStrip_m_Image.PerformClick);
            File.Delete(pic);
            NewMemo(mf, "other");
            // Writing "other" and then selecting row 0 again reopens shopping, which must still
            // have its picture.
            mf.IndexListView.Items[0].Selected = true;
            Assert.IsTrue(Field<GEditBox>(mf, "richMemo").GetImage());

            mf = Restart();
            IndexItem item = mf.MemoList.SelectIndexitems(0);
            Assert.AreEqual("shopping* other", Titles(mf));
            // The saved date is 2026-12-22 plus the time from the now button.
            Assert.AreEqual(new DateTime(2026, 12, 22) + time, item.idxDate);
            Assert.IsTrue(File.Exists(Path.Combine(root, "memoIndex.obj")));
            Assert.IsTrue(File.Exists(Path.Combine(root, item.idxFile + ".mef")));
            edit = Body(mf);
            Assert.AreEqual("buy milk", edit.GetText());
            List<StyleDataInfo> styles = Field<List<StyleDataInfo>>(edit, "Styles");
            // Character 4 of the first logical line is the m of milk; its style index points into
            // Styles and must be Bold.
            Assert.AreEqual(FontStyle.Bold, styles[Field<List<LogicaLineInfo>>(edit, "LogLines")[0].CharacterCode[4].StyleIndex].FonyStyle);
            Assert.IsTrue(Field<GEditBox>(mf, "richMemo").GetImage());
            // the folder removed behind the program: the saves of the list and of the memo say they failed
            Directory.Delete(root, true);
            // Two message boxes come up, one for each failed save, and each is answered in turn.
            DiaryTests.Run(main.memoControl.SaveMemo, f => ((Button)f.AcceptButton).PerformClick(), f => ((Button)f.AcceptButton).PerformClick());
            // The folder is recreated before TearDown closes the form.
            Directory.CreateDirectory(root);
        }

        [Test]
        public void FoldersAreCreatedRenamedFilledAndDeletedAndTheTreeComesBack()
        {
            MemoForm mf = Open("memojob2");
            TreeView tree = Field<TreeView>(main.memoControl, "treeView1");
            ToolStripItemCollection menu = tree.ContextMenuStrip.Items;
            TreeNode top = tree.Nodes[0];
            // 新しいフォルダ on MyMemo, renamed as the user types
            menu[0].PerformClick();
            TreeNode work = top.LastNode;
            Assert.IsTrue(work.IsEditing);
            // The new name goes into the tree's edit box, and EndEdit(false) commits it.
            Field<TextBox>(tree, "edit_text_box").Text = "work";
            work.EndEdit(false);
            // two more under the same name: the second one is numbered and is the one edited
            menu[0].PerformClick();
            top.LastNode.EndEdit(false);
            menu[0].PerformClick();
            // With 新しいフォルダ already taken, the next folder gets 0 appended and is the one opened
            // for editing.
            Assert.AreEqual("新しいフォルダ0", top.LastNode.Text);
            Assert.IsTrue(top.LastNode.IsEditing);
            top.LastNode.EndEdit(false);
            // a memo dragged from MyMemo onto work, another written in work
            NewMemo(mf, "moved");
            Point p = tree.PointToScreen(new Point(work.Bounds.X + 5, work.Bounds.Y + 5));
            // The drop point is on work's node in screen coordinates, and the data is the current
            // memo's IndexItem; the memo moves into work.
            Editor.Call(tree, "OnDragDrop", new DragEventArgs(new DataObject(mf.MemoIndexItem), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
            // Selecting work shows its list, so "written" is created there.
            tree.SelectedNode = work;
            NewMemo(mf, "written");
            // the first 新しいフォルダ is deleted
            tree.SelectedNode = top.Nodes.Cast<TreeNode>().First(n => n.Text == "新しいフォルダ");
            // menu[2] deletes the selected folder; Yes accepts the confirmation box.
            Yes(menu[2].PerformClick);
            Assert.IsFalse(Directory.Exists(Path.Combine(root, "新しいフォルダ")));
            // the saved folder list, emptied, holds no folder
            FolderList list = (FolderList)FileIO.LoadFromBinaryFile(Path.Combine(root, "Folder.list"));
            list.DeleteFolders();
            Assert.AreEqual(0, list.NumbeofItem());

            Restart();
            tree = Field<TreeView>(main.memoControl, "treeView1");
            // After the restart, MyMemo shows work, 新しいフォルダ0 and ごみ箱, and work holds moved
            // (selected) and written.
            Assert.AreEqual("work 新しいフォルダ0 ごみ箱", string.Join(" ", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            Assert.AreEqual("moved* written", Titles(main.memoControl.memoForm));
        }

        [Test]
        public void ASubfolderIsMadeInTheSelectedFolderTakesAMemoAndComesBack()
        {
            MemoForm mf = Open("memojob2b");
            TreeView tree = Field<TreeView>(main.memoControl, "treeView1");
            ToolStripItemCollection menu = tree.ContextMenuStrip.Items;
            menu[0].PerformClick();
            TreeNode work = tree.Nodes[0].LastNode;
            work.EndEdit(false);
            // 新しいサブフォルダ on it, renamed as the user types
            tree.SelectedNode = work;
            menu[1].PerformClick();
            // The subfolder is added under the selected node and opened for editing.
            Assert.IsTrue(work.LastNode.IsEditing);
            Field<TextBox>(tree, "edit_text_box").Text = "sub";
            work.LastNode.EndEdit(false);
            // MyMemo is selected again so the memo is written there and can then be dragged onto
            // sub.
            tree.SelectedNode = tree.Nodes[0];
            NewMemo(mf, "moved");
            Point p = tree.PointToScreen(new Point(work.LastNode.Bounds.X + 5, work.LastNode.Bounds.Y + 5));
            Editor.Call(tree, "OnDragDrop", new DragEventArgs(new DataObject(mf.MemoIndexItem), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));

            Restart();
            tree = Field<TreeView>(main.memoControl, "treeView1");
            // sub is the first child of the first child of MyMemo.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
            Assert.AreEqual("sub", tree.SelectedNode.Text);
            Assert.AreEqual("moved*", Titles(main.memoControl.memoForm));
        }

        [Test]
        public void TrashTakesAMemoWithItsBodyFromTheDeleteKeyAndTheMenuAndDeletesItThere()
        {
            MemoForm mf = Open("memojob3");
            NewMemo(mf, "t1");
            Type(Body(mf), "abc");
            NewMemo(mf, "t2");
            // t1's file name is kept to check where its .mef file ends up.
            string t1 = mf.MemoList.SelectIndexitems(0).idxFile;
            mf.IndexListView.Items[0].Selected = true;
            mf.IndexListView.Select();
            // The Delete key on the list sends t1 to the trash once the box is accepted. The menu
            // then trashes the next row with no box being answered.
            Yes(() => Editor.Call(mf.IndexListView, "OnKeyDown", new KeyEventArgs(Keys.Delete)));
            mf.IndexListView.Items[0].Selected = true;
            Menu(mf, "strip_DeleteMemo");
            Assert.AreEqual("", Titles(mf));

            TreeView tree = Field<TreeView>(main.memoControl, "treeView1");
            // ごみ箱 is the last child of MyMemo.
            tree.SelectedNode = tree.Nodes[0].LastNode;
            Assert.AreEqual("ごみ箱", mf.label_FolderName.Text);
            Assert.AreEqual("t1* t2", Titles(mf));
            // The trashed memo keeps its body, and its .mef file is gone from MyMemo.
            Assert.AreEqual("abc", Body(mf).GetText());
            Assert.IsFalse(File.Exists(Path.Combine(root, t1 + ".mef")));
            // deleted there, by the menu
            Menu(mf, "strip_DeleteMemo");
            tree.SelectedNode = tree.Nodes[0];
            // Deleting in the trash removes t1's file there and leaves one memo in the trash
            // index.
            Assert.IsFalse(File.Exists(Path.Combine(root, "ごみ箱", t1 + ".mef")));
            Assert.AreEqual(1, ((IndexList)FileIO.LoadFromBinaryFile(Path.Combine(root, "ごみ箱", "memoIndex.obj"))).NumbeofItem());
        }

        // each row opens its own memo
        private static void AssertInStep(MemoForm mf)
        {
            // Selecting each row must open a memo whose title matches that row's title column.
            for (int i = 0; i < mf.IndexListView.Items.Count; i++)
            {
                mf.IndexListView.Items[i].Selected = true;
                Assert.AreEqual(mf.IndexListView.Items[i].SubItems[1].Text, Field<TextBox>(mf, "MemoTitleText").Text);
            }
        }

        [Test]
        public void FlagsMovesDragAndSortKeepTheListAndTheOpenMemoInStep()
        {
            MemoForm mf = Open("memojob4");
            foreach (string t in new[] { "a", "b", "c" }) NewMemo(mf, t);
            // a flag for b from the icon column
            mf.IndexListView.Items[1].Selected = true;
            Rectangle row = mf.IndexListView.Items[1].Bounds;
            // A click at x 5 in the icon column opens a GIcon picker. The click at (8 + 66 + 5,
            // 13) = (79, 13) in the picker sets flag 3.
            Editor.Dialog<GIcon>(f => Editor.Call(f, "OnMouseClick", Editor.Left(8 + 3 * 22 + 5, 13)),
                () => Editor.Call(mf.IndexListView, "OnMouseClick", Editor.Left(5, row.Y + 5)));
            Assert.AreEqual(3, mf.MemoList.SelectIndexitems(1).idxFlag);
            // sorted by the flag column, b goes last
            Editor.Call(mf.IndexListView, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.AreEqual("b", mf.IndexListView.Items[2].SubItems[1].Text);
            AssertInStep(mf);
            // b up twice and down twice by the menu, then dragged onto the first row
            Menu(mf, "strip_MovebeforeMemo");
            Menu(mf, "strip_MovebeforeMemo");
            Assert.AreEqual("b*", Titles(mf).Split(' ')[0]);
            Menu(mf, "strip_MoveNextMemo");
            Menu(mf, "strip_MoveNextMemo");
            Assert.AreEqual("b*", Titles(mf).Split(' ')[2]);
            // Dropping on row 0's area moves b back to the top.
            Point p = mf.IndexListView.PointToScreen(new Point(30, mf.IndexListView.Items[0].Bounds.Y + 5));
            Editor.Call(mf.IndexListView, "OnDragDrop", new DragEventArgs(new DataObject(mf.MemoIndexItem), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
            Assert.AreEqual("b*", Titles(mf).Split(' ')[0]);
            AssertInStep(mf);

            // The row order, without the selection marks, and b's flag 3 must both survive the
            // restart.
            string order = Titles(mf).Replace("*", "");
            mf = Restart();
            Assert.AreEqual(order, Titles(mf).Replace("*", ""));
            Assert.AreEqual(3, mf.MemoList.SelectIndexitems(0).idxFlag);
        }

        [Test]
        public void TypingIsKeptWhenTheMenuMovesTheMemoOrAnotherIsRightClicked()
        {
            MemoForm mf = Open("memojob4b");
            NewMemo(mf, "a");
            NewMemo(mf, "b");
            Type(Body(mf), "up");
            Menu(mf, "strip_MovebeforeMemo");
            Type(Body(mf), "down");
            Menu(mf, "strip_MoveNextMemo");
            Assert.AreEqual("a b*", Titles(mf));
            // "downup" shows that text typed before each move is kept, and that the later typing
            // lands in front of it.
            Assert.AreEqual("downup", Body(mf).GetText());
            // typing in b, then a right-click on a (Mono's selects a before the menu) and its 削除
            Type(Body(mf), "kept");
            Editor.Call(mf.IndexListView, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 100, 10, 0));
            // a is deleted while "kept" typed in b stays in b, which is then the only row.
            mf.IndexListView.Items[0].Selected = true;
            Menu(mf, "strip_DeleteMemo");
            mf.IndexListView.Items[0].Selected = true;
            Assert.AreEqual("keptdownup", Body(mf).GetText());
            mf = Restart();
            mf.IndexListView.Items[0].Selected = true;
            // After the restart, only b is left, with its full body, and only one .mef file is on
            // disk.
            Assert.AreEqual("b* keptdownup 1", Titles(mf) + " " + Body(mf).GetText() + " " + Directory.GetFiles(root, "*.mef").Length);
        }
    }
}
