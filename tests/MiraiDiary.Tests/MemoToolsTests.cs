/*
 * Drives the memo view of the main window through its dialogs, buttons and handlers to check that
 * keywords, search and memo settings take effect and survive a restart. Each test picks a fresh
 * user with TestSetup.User, then Start opens the window, switches to the memo view and keeps the
 * memo control and form. Controls and private handlers are reached through Editor.Field and
 * Editor.Call. In Editor.Dialog the first callback answers the dialog and the second opens it.
 * TearDown closes whichever window Start opened last.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    /// <summary>
    /// The memo view's keywords, search, printing, import and settings, run from the main window.
    /// A dialog is answered while it is shown (Editor.Dialog); a button is pressed by PerformClick.
    /// </summary>
    [TestFixture]
    public class MemoToolsTests
    {
        /// <summary>
        /// The window under test; a test may close it and call Start again to get a new window that
        /// reloads the user's stored data.
        /// </summary>
        MainForm main;
        MemoControl mc;
        MemoForm mf;

        /// <summary>
        /// The memo control and form are read only after the memo view is switched on and pending
        /// messages have run.
        /// </summary>
        void Start()
        {
            main = new MainForm();
            main.Show();
            main.toolStripMemo_Click();
            Application.DoEvents();
            mc = main.memoControl;
            mf = mc.memoForm;
        }

        [TearDown]
        public void TearDown() { if (main != null) main.Close(); main = null; }

        /// <summary>
        /// Reads a control or object by field name, so dialogs can be filled without public
        /// accessors.
        /// </summary>
        static T F<T>(object o, string name) { return Editor.Field<T>(o, name); }
        /// <summary>
        /// PerformClick runs the button's Click handler as a user's press would.
        /// </summary>
        static void Press(object o, string button) { F<Button>(o, button).PerformClick(); }
        /// <summary>
        /// Fetched anew on each use, so it follows the editor of whatever memo is current.
        /// </summary>
        GEditBox Body { get { return F<GEditBox>(mf, "richMemo"); } }

        /// <summary>
        /// The title goes both into the title box and straight into the new memo's index entry; an
        /// empty body pastes nothing.
        /// </summary>
        void NewMemo(string title, string body)
        {
            mf.CreateMemo();
            F<TextBox>(mf, "MemoTitleText").Text = title;
            mf.MemoIndexItem.idxTitle = title;
            Body.EditBox.PasteString(body);
        }

        /// <summary>
        /// Deleting a keyword from the settings list must not strip it from a memo that already
        /// uses it.
        /// </summary>
        [Test]
        public void AKeywordIsSetAndTheDeletedOneStaysDeletedAfterARestart()
        {
            TestSetup.User("memokey");
            Start();
            NewMemo("shopping", "");
            Editor.Dialog<KeywordDialog>(d =>
            {
                F<TextBox>(d, "text_Keyword").Text = "food";
                Press(d, "btn_OK");
            }, () => Editor.Call(mf, "btn_keyword_Click", null, EventArgs.Empty));
            // The settings dialog opens KeyWordAdd from inside its own handler, so the second
            // dialog is answered while the first is still shown.
            Editor.Dialog<MemoSetteing>(s =>
            {
                Editor.Dialog<KeyWordAdd>(a =>
                {
                    F<TextBox>(a, "text_Keyword").Text = "work";
                    Press(a, "btn_OK");
                }, () => Press(s, "btn_addkeyword"));
                // Index 0 holds the keyword given first through the memo's dialog, ahead of "work"
                // added here.
                F<ListView>(s, "listView2").Items[0].Selected = true;   // food
                Press(s, "btn_delkeyword");
                Press(s, "btn_OK");
            }, () => mc.Setting());
            // Closing and starting again checks what was stored, not what the open forms hold.
            main.Close();

            Start();
            Assert.AreEqual("food", F<TextBox>(mf, "text_diarykeyword").Text);
            string[] keys = null;
            Editor.Dialog<KeywordDialog>(d =>
            {
                keys = F<ListBox>(d, "listBox1").Items.Cast<string>().ToArray();
                // Closed without OK, so the memo's keyword is left as it is.
                d.Close();
            }, () => Editor.Call(mf, "btn_keyword_Click", null, EventArgs.Empty));
            CollectionAssert.AreEqual(new[] { "work" }, keys);
        }

        /// <summary>Searches in the open SearchMemo and gives the titles of the hits.</summary>
        static string Find(SearchMemo d, string word, bool sub)
        {
            F<TextBox>(d, "combo_searchstr").Text = word;
            F<CheckBox>(d, "check_SubFolder").Checked = sub;
            Editor.Call(d, "button_sarchstart_Click", null, EventArgs.Empty);
            // Hits are joined in list order with repeats kept; two hits titled "recipe" give
            // "recipe recipe".
            return string.Join(" ", F<ListView>(d, "HitlistView").Items.Cast<ListViewItem>().Select(it => it.SubItems[1].Text));
        }

        /// <summary>
        /// Case-sensitive search skips the keyword "Milk" but matches the body "milk and apples".
        /// Unticking check_LowUp adds the first recipe through its keyword, which still counts
        /// after its body file is spoiled.
        /// </summary>
        [Test]
        public void TitleKeywordAndBodyAreFoundWithAndWithoutSubfoldersAndAHitOpens()
        {
            TestSetup.User("memofind");
            string root = Path.Combine(TestSetup.Dir, "memofind", "MyMemo");
            Directory.CreateDirectory(Path.Combine(root, "仕事"));
            // The folder list is written before Start, so the tree shows 仕事 as the first child of
            // the root node.
            FileIO.SaveToBinaryFile(new FolderList().AddFolderList("仕事", 0), Path.Combine(root, "Folder.list"));
            Start();
            // two memos of one title in the subfolder, written and left; then one in MyMemo, still being written
            TreeView tree = F<TreeView>(mc, "treeView1");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            NewMemo("recipe", "");
            mf.MemoIndexItem.idxKeyword = "Milk";
            string first = mf.MemoIndexItem.idxFile;
            NewMemo("recipe", "milk and apples");
            tree.SelectedNode = tree.Nodes[0];
            NewMemo("shopping", "buy milk");
            mf.MemoIndexItem.idxKeyword = "food";

            Editor.Dialog<SearchMemo>(d =>
            {
                try
                {
                    Assert.AreEqual("shopping recipe", Find(d, "milk", true));
                    Assert.AreEqual("shopping", Find(d, "milk", false));
                    Assert.AreEqual("shopping", Find(d, "food", true));
                    Assert.AreEqual("recipe recipe", Find(d, "recipe", true));
                    Assert.AreEqual(1, mf.MemoList.NumbeofItem());   // the folder's own list is left whole
                    F<ListView>(d, "HitlistView").Items[0].Selected = true;
                    // The last search was "recipe", so row 0 is the first recipe in 仕事; opening it
                    // switches the view to that folder.
                    Editor.Call(d, "HitlistView_DoubleClick", null, EventArgs.Empty);
                    Assert.AreEqual("shopping recipe", Find(d, "milk", true));   // again, with 仕事 now open
                    F<CheckBox>(d, "check_LowUp").Checked = false;
                    Assert.AreEqual("shopping recipe recipe", Find(d, "milk", true));   // any case
                    File.WriteAllText(Path.Combine(root, "仕事", first + ".mef"), "x");
                    Assert.AreEqual("shopping recipe recipe", Find(d, "milk", true));   // an unreadable body is passed over
                }
                finally { d.Close(); }
            }, () => mf.Search());
            Assert.AreEqual("仕事", mf.label_FolderName.Text);
            Assert.AreEqual(0, mf.IndexListView.SelectedIndices[0]);   // the first hit, not the last of its title
            mc.SaveMemo();
            // After saving, MyMemo's stored index has the one shopping memo, so the subfolder hits
            // and the switch to 仕事 added nothing to it.
            Assert.AreEqual(1, ((IndexList)MemoForm.LoadFromBinaryFile(Path.Combine(root, "memoIndex.obj"))).NumbeofItem());
        }

        [Test]
        public void RuledLinesFontAndOrientationOfTheMemoSettingsReachTheMemoEditor()
        {
            TestSetup.User("memoset");
            Start();
            string face = System.Drawing.FontFamily.GenericSansSerif.Name;
            Editor.Dialog<MemoSetteing>(s =>
            {
                // Expected values: width index 3 gives a ruled-line width of 4, and pattern index
                // 4 gives DashStyle.Solid.
                F<ComboBox>(s, "comboBox_width").SelectedIndex = 3;
                F<ComboBox>(s, "comboBox_Pattern").SelectedIndex = 4;   // Solid
                ComboBox name = F<ComboBox>(s, "combo_fontname");
                // FindStringExact returns -1 when the face is missing, which would leave no font
                // selected.
                name.SelectedIndex = name.FindStringExact(face);
                ComboBox size = F<ComboBox>(s, "combo_fontsize");
                size.SelectedIndex = size.FindStringExact("20");
                // Calling OnClick toggles the check box as a click would, rather than setting
                // Checked directly.
                Editor.Call(F<CheckBox>(s, "checkBox_bold"), "OnClick", EventArgs.Empty);
                F<CheckBox>(s, "checkBox_horizontal").Checked = true;
                Press(s, "btn_OK");
            }, () => mc.Setting());
            KeisenStyle kei = mf.GetKeiStyle();
            Assert.AreEqual(4, kei.Width);
            Assert.AreEqual(DashStyle.Solid, kei.Style);
            Assert.AreEqual(Orientation.Horizontal, F<SplitContainer>(mf, "splitContainer1").Orientation);   // the list above the memo
            // The memo is made after the settings are saved, so its editor takes the new default
            // font, and the editor's toolbar shows the same font and bold.
            NewMemo("big", "");
            Assert.AreEqual(face, Body.DefFont.Name);
            Assert.AreEqual(20, Body.DefFont.Size);
            Assert.AreEqual(face, F<ComboBox>(Body, "combo_fontname").Text);
            Assert.IsTrue(F<CheckBox>(Body, "checkBox_bold").Checked);
        }
    }
}
