/*
 * Tests MemoControl against a temporary memo tree for user taro that SetUp builds. MyMemo holds
 * memo a1, folder 仕事 holds w1, its subfolder 会議 holds k1, and ごみ箱 holds t1. Open shows the real
 * main form and switches to the memo view, then points MiraiRootFolder and the account at the
 * temporary directory. TearDown closes the form and deletes the whole tree.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class MemoControlTests
    {
        private string dir, root;

        /// <summary>
        /// Writes one memoIndex.obj per folder with one row per name. The title is the name in
        /// upper case, and idxFile is the name itself.
        /// </summary>
        private static void Index(string folder, params string[] files)
        {
            IndexList list = new IndexList();
            foreach (string f in files) list.AddIndexItems(new IndexItem(0, f.ToUpper(), DateTime.Now, "", f, null));
            FileIO.SaveToBinaryFile(list, Path.Combine(folder, "memoIndex.obj"));
        }

        // MyMemo [a1] { 仕事 [w1] { 会議 [k1] }, ごみ箱 [t1] }
        [SetUp]
        public void SetUp()
        {
            // A new GUID-named directory for each test, so runs do not share files.
            dir = Path.Combine(Path.GetTempPath(), "memocontrol" + Guid.NewGuid().ToString("N"));
            root = Path.Combine(dir, "taro", "MyMemo");
            Directory.CreateDirectory(Path.Combine(root, "仕事", "会議"));
            Directory.CreateDirectory(Path.Combine(root, "ごみ箱"));
            Index(root, "a1");
            Index(Path.Combine(root, "仕事"), "w1");
            Index(Path.Combine(root, "仕事", "会議"), "k1");
            Index(Path.Combine(root, "ごみ箱"), "t1");
            File.WriteAllText(Path.Combine(root, "a1.mef"), "x");
            // Folder.list names the subfolders of MyMemo and of 仕事; neither list names ごみ箱.
            FileIO.SaveToBinaryFile(new FolderList().AddFolderList("仕事", 0), Path.Combine(root, "Folder.list"));
            FileIO.SaveToBinaryFile(new FolderList().AddFolderList("会議", 0), Path.Combine(root, "仕事", "Folder.list"));
        }

        [TearDown]
        public void TearDown()
        {
            main.Close();
            Directory.Delete(dir, true);
        }

        private MainForm main;

        // the memo view of the program, shown, then pointed at this test's folder
        private MemoControl Open()
        {
            TestSetup.User("memo");
            main = new MainForm();
            main.Show();
            main.toolStripMemo_Click();
            System.Windows.Forms.Application.DoEvents();
            MemoControl mc = main.memoControl;
            mc.MiraiRootFolder = dir;
            // The account names user taro, whose MyMemo folder is the one SetUp built under dir.
            mc.SetAccount(new DIARY_USER { user = "taro" });
            return mc;
        }

        /// <summary>
        /// The folder label and a colon, then the file name (sub-item 4) of each row, with * on
        /// selected rows. For example: "会議: k1*".
        /// </summary>
        private static string Shown(MemoControl mc)
        {
            string s = mc.memoForm.label_FolderName.Text + ":";
            foreach (System.Windows.Forms.ListViewItem it in mc.memoForm.IndexListView.Items) s += " " + it.SubItems[4].Text + (it.Selected ? "*" : "");
            return s;
        }

        [Test]
        public void SelectSearchItemOpensTheItemsFolderAndSelectsIt()
        {
            MemoControl mc = Open();
            // Only the file name k1 is given; the control has to open 会議, the folder that holds
            // it, and select its row.
            mc.SelectSearchItem(new IndexItem(0, "", DateTime.Now, "", "k1", null));
            Assert.AreEqual("会議: k1*", Shown(mc));
            // Showing an empty list clears the rows but leaves the folder label as it was.
            mc.memoForm.DisplayListView(new IndexList());   // a list with no hits
            Assert.AreEqual("会議:", Shown(mc));
        }

        [Test]
        public void SearchMemoListAddsTheSubfoldersButNotTheTrash()
        {
            // Searching from root yields w1 then k1 from the listed folders. t1 in ごみ箱 is not
            // added, and neither is a1 from root's own index.
            IndexList list = Open().SearchMemoList(new IndexList(), root);
            Assert.AreEqual(2, list.NumbeofItem());
            Assert.AreEqual("w1", list.SelectIndexitems(0).idxFile);
            Assert.AreEqual("k1", list.SelectIndexitems(1).idxFile);
        }
    }
}
