/*
 * Shows memo folders as a tree on the left and the selected folder's memos in an embedded MemoForm
 * on the right. Each tree node maps to a directory under FileIO.root through its FullPath, and its
 * Tag lazily caches that folder's IndexList. curNode marks the folder MemoForm is showing, and
 * OpenMemoFolder saves the open memo before switching. The tree is built once MemoForm has loaded
 * and again on each account change, with the trash node added by hand after the saved folders.
 * Folder edits rewrite the parent's Folder.list, and moving a memo updates the target index and
 * carries the .mef body file along.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MiraiDiary.Properties;

namespace MiraiDiary
{
    /// <summary>
    /// メモ画面（左にフォルダのツリー、右にメモの一覧と本文）
    /// フォルダは MyMemo 以下のディレクトリで、各フォルダの Folder.list がサブフォルダの並び、
    /// memoIndex.obj がメモの一覧、&lt;idxFile&gt;.mef が本文。ごみ箱は MyMemo\ごみ箱。
    /// </summary>
    public class MemoControl : UserControl
    {
        static char sc = Path.DirectorySeparatorChar;
        public MemoForm memoForm = new MemoForm();
        /// <summary>
        /// Reads saved folder lists into tree nodes; its rootFolder is set from FileIO.root on each
        /// tree build.
        /// </summary>
        private FolderTree folderTree = new FolderTree();
        /// <summary>
        /// Created in LoadTree; it is left out of folder lists and searches and cannot be renamed
        /// or deleted.
        /// </summary>
        private TreeNode trashNode;
        // 右に開いているフォルダ（Tag にそのフォルダの IndexList を持つ）
        private TreeNode curNode;
        public string AccountName = null;
        public MainForm pMain;
        public string MiraiRootFolder = null;
        /// <summary>
        /// Passed to and returned by the settings dialog, then applied to MemoForm.
        /// </summary>
        private Orientation memoOrientation = Orientation.Vertical;

        public MemoControl()
        {
            InitializeComponent();
            // Gives MemoForm a back-reference to this control.
            memoForm.mForm1 = this;
            memoForm.Dock = DockStyle.Fill;
            splitContainer1.Panel2.Controls.Add(memoForm);
            // 本文は MemoForm が編集欄を置いてから読む（それまでの読込みは失敗する）
            memoForm.Load += delegate { LoadTree(); };
        }

        /// <summary>
        /// ユーザが替わったらそのユーザのフォルダとメモを読み直す。色は毎回。
        /// </summary>
        public void SetAccount(DIARY_USER Account)
        {
            // The tree and keywords are reloaded only when the account name changes; FileIO's
            // static account fields are set first so its paths refer to the new user.
            if (AccountName != Account.user)
            {
                AccountName = Account.user;
                FileIO.MiraiRootFolder = MiraiRootFolder;
                FileIO.AccountName = Account.user;
                FileIO.SetAccount(Account.user);
                memoForm.keylist = FileIO.LoadMemoKeyword();
                // Before MemoForm is created, the Load handler builds the tree instead.
                if (memoForm.Created) LoadTree();
            }
            memoForm.ChangeColor(Account.color);
        }

        private void MemoControl_Load(object sender, EventArgs e)
        {
            // Applies the main form's default style and ruled lines when this control loads, which
            // needs pMain set beforehand.
            memoForm.SetStyleData(pMain.DefFont);
            memoForm.SetKeiStyle(pMain.DefKeisen);
        }

        //--------------------------------
        // フォルダのツリーを作る
        //--------------------------------
        private void LoadTree()
        {
            // Cleared so OpenMemoFolder below does not save the previous memo into the rebuilt
            // tree.
            curNode = null;
            FileIO.FolderIOCheck();
            folderTree.rootFolder = FileIO.root;
            treeView1.Nodes.Clear();
            // The root text is the first segment of every node's FullPath, so the tree lives in a
            // MyMemo directory under FileIO.root; the node joins the TreeView before any path is
            // built because FullPath needs the node to belong to a TreeView.
            TreeNode root = new TreeNode("MyMemo", 0, 1);
            treeView1.Nodes.Add(root);
            OpenFolders(root);
            // Appended after the saved folders are loaded, and its directory is created if
            // missing.
            trashNode = new TreeNode("ごみ箱", 10, 10);
            root.Nodes.Add(trashNode);
            Directory.CreateDirectory(NodePath(trashNode));
            root.Expand();
            OpenMemoFolder(root);
            // Selecting the root raises AfterSelect, but curNode is already the root, so the
            // folder is not reopened.
            treeView1.SelectedNode = root;
        }

        private void OpenFolders(TreeNode tn)
        {
            // Children are visited only when folderTree.OpenFolder returns non-null for this node.
            if (folderTree.OpenFolder(tn) != null)
            {
                foreach (TreeNode n in tn.Nodes)
                {
                    OpenFolders(n);
                }
            }
        }

        /// <summary>
        /// Example: a node 仕事 under the root gives FileIO.root + sc + "MyMemo\仕事", the FullPath
        /// part using the TreeView's path separator.
        /// </summary>
        private string NodePath(TreeNode tn)
        {
            return FileIO.root + sc + tn.FullPath;
        }

        private string MefPath(TreeNode tn, IndexItem item)
        {
            return NodePath(tn) + sc + item.idxFile + ".mef";
        }

        /// <summary>
        /// Loads a folder's index on first use and keeps it in the node's Tag; a null load result
        /// becomes an empty IndexList, so callers never get null.
        /// </summary>
        private IndexList LoadIndex(TreeNode tn)
        {
            if (!(tn.Tag is IndexList))
            {
                tn.Tag = MemoForm.LoadFromBinaryFile(NodePath(tn) + sc + memoForm.indexFilename) ?? new IndexList();
            }
            return (IndexList)tn.Tag;
        }

        /// <summary>
        /// Rewrites tn's Folder.list from its current child nodes in tree order, leaving out the
        /// trash.
        /// </summary>
        private void SaveFolderList(TreeNode tn)
        {
            FolderList list = new FolderList();
            foreach (TreeNode n in tn.Nodes)
            {
                if (n != trashNode) list.AddFolderList(n.Text, 0);
            }
            list.SaveFolderList(list, NodePath(tn) + sc + "Folder.list");
        }

        //--------------------------------
        // フォルダのメモを一覧に出す
        //--------------------------------
        private void OpenMemoFolder(TreeNode tn)
        {
            // Skipped on the first open after a tree build, when no folder was showing yet.
            if (curNode != null) memoForm.SaveMemo();
            curNode = tn;
            memoForm.indexFullPath = NodePath(tn);
            memoForm.selectFolder = tn.Text;
            memoForm.MemoList = LoadIndex(tn);
            memoForm.DisplayListView();
        }

        // メモを別のフォルダへ移す（一覧からは呼び出し側が外してある）
        private void MoveMemo(IndexItem item, TreeNode tn)
        {
            // Appends the item to the target folder's index and saves it at once. The body moves
            // only if it exists in the open folder, since the source is always curNode. Any
            // same-named body in the target is deleted first because File.Move fails on an
            // existing destination.
            IndexList list = LoadIndex(tn);
            list.AddIndexItems(item);
            FileIO.SaveToBinaryFile(list, NodePath(tn) + sc + memoForm.indexFilename);
            if (File.Exists(MefPath(curNode, item)))
            {
                File.Delete(MefPath(tn, item));
                File.Move(MefPath(curNode, item), MefPath(tn, item));
            }
        }

        /// <summary>
        /// ごみ箱へ移す。ごみ箱の中のメモは本文ごと消す。
        /// </summary>
        public bool ToTrash(IndexItem item)
        {
            // Inside the trash only the body file is deleted; elsewhere the memo goes to the trash
            // through MoveMemo, and the result is true either way.
            if (curNode == trashNode)
            {
                File.Delete(MefPath(curNode, item));
            }
            else
            {
                MoveMemo(item, trashNode);
            }
            return true;
        }

        public void IndexListtoTag(IndexList list)
        {
            // Replaces the open folder's cached index so later LoadIndex calls return this list.
            if (curNode != null) curNode.Tag = list;
        }

        public void MemoMask(bool del, bool up, bool down)
        {
            toolStrip_m_Delete.Enabled = del;
        }

        // 編集メニューはメモのツールバーに合わせる（DiaryControl.MaskMenu と同じ）
        public void MaskMenu()
        {
            pMain.EditMenu_Undo.Enabled = toolStrip_m_Undo.Enabled;
            pMain.EditMenu_Redo.Enabled = toolStrip_m_Redo.Enabled;
            pMain.EditMenu_Copy.Enabled = toolStrip_m_Copy.Enabled;
            pMain.EditMenu_Cut.Enabled = toolStrip_m_Cut.Enabled;
            pMain.EditMenu_Paste.Enabled = toolStrip_m_Paste.Enabled;
            // Delete follows the Cut button's state.
            pMain.EditMenu_Delete.Enabled = toolStrip_m_Cut.Enabled;
        }

        // 検索するフォルダ（path）のサブフォルダ（ごみ箱を除く）のメモを加える
        public IndexList SearchMemoList(IndexList list, string path)
        {
            AddSubMemo(treeView1.Nodes, list, path, false);
            return list;
        }

        /// <summary>
        /// sub turns true below the node whose path equals path and stays true down that branch, so
        /// that node's descendants are added but not the node itself: for path MyMemo\A with A\B
        /// and A\B\C, the items of B and C are added. The trash and anything under it are skipped.
        /// </summary>
        private void AddSubMemo(TreeNodeCollection nodes, IndexList list, string path, bool sub)
        {
            foreach (TreeNode n in nodes)
            {
                if (n == trashNode) continue;
                if (sub) list.items.AddRange(LoadIndex(n).items);
                AddSubMemo(n.Nodes, list, path, sub || NodePath(n) == path);
            }
        }

        public void SelectSearchItem(IndexItem item)
        {
            FindItem(treeView1.Nodes, item);
        }

        /// <summary>
        /// Depth-first search by idxFile across all folders, loading each index as needed. The row
        /// is chosen by the item's position i, which relies on the list view showing the index in
        /// its own order; false means no match, and nothing is selected.
        /// </summary>
        private bool FindItem(TreeNodeCollection nodes, IndexItem item)
        {
            foreach (TreeNode n in nodes)
            {
                IndexList list = LoadIndex(n);
                for (int i = 0; i < list.NumbeofItem(); i++)
                {
                    if (list.SelectIndexitems(i).idxFile == item.idxFile)
                    {
                        // Setting SelectedNode opens n through AfterSelect when the selection
                        // changes; the check avoids opening it a second time.
                        treeView1.SelectedNode = n;
                        if (curNode != n) OpenMemoFolder(n);
                        memoForm.IndexListView.Items[i].Selected = true;
                        memoForm.IndexListView.EnsureVisible(i);
                        return true;
                    }
                }
                if (FindItem(n.Nodes, item)) return true;
            }
            return false;
        }

        public void SaveMemo()
        {
            // Nothing to save before the tree has been built.
            if (curNode != null) memoForm.SaveMemo();
        }

        //=====================================
        // 設定　画面呼び出し
        //=====================================
        public void Setting()
        {
            MemoSetteing mSetting = new MemoSetteing();
            mSetting.diaryUser = pMain.user;
            mSetting.keyList = memoForm.keylist;
            mSetting.defFont = pMain.DefFont;
            mSetting.KeiStyle = memoForm.GetKeiStyle();
            mSetting.memoOrientation = memoOrientation;
            mSetting.StartPosition = FormStartPosition.CenterParent;
            // Pending edits are saved before the dialog opens. On OK, style and font go through
            // pMain so the diary view also gets the ruled-line style.
            pMain.SaveAllData();
            if (mSetting.ShowDialog() == DialogResult.OK)
            {
                memoForm.keylist = mSetting.keyList;
                pMain.changeKeiStyle(mSetting.KeiStyle);
                pMain.changeFont(mSetting.defFont);
                memoOrientation = mSetting.memoOrientation;
                memoForm.MemoOrientation(memoOrientation);
            }
            mSetting.Dispose();
        }

        //--------------------------------
        // フォルダのツリーの操作
        //--------------------------------
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reselecting the open folder does not reopen it, which would save and reload its
            // memo.
            if (e.Node != curNode) OpenMemoFolder(e.Node);
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click also selects the node, so the context menu commands act on the node
            // that was clicked.
            if (e.Button == MouseButtons.Right) treeView1.SelectedNode = e.Node;
        }

        private void NewFolder_Click(object sender, EventArgs e)
        {
            TreeNode sel = treeView1.SelectedNode;
            if (sel == null) return;
            // 選んだフォルダの隣に作る（MyMemo ならその中、ごみ箱の隣）
            if (sel.Parent == null) sel = trashNode;
            string name = "新しいフォルダ", root = FileIO.root;
            // CreateFolder takes name and root by reference; on success the parent's Folder.list
            // is rewritten from its children.
            if (FolderTree.CreateFolder(sel, ref name, ref root)) SaveFolderList(sel.Parent);
        }

        // 選んだフォルダの中に作る
        private void NewSubFolder_Click(object sender, EventArgs e)
        {
            TreeNode sel = treeView1.SelectedNode;
            // The trash takes no subfolders.
            if (sel == trashNode) return;
            string name = "新しいフォルダ", root = FileIO.root;
            if (FolderTree.CreateSubFolder(sel, ref name, ref root)) SaveFolderList(sel);
        }

        private void DeleteFolder_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeView1.SelectedNode;
            // The root and the trash cannot be deleted.
            if (tn == null || tn.Parent == null || tn == trashNode) return;
            if (MessageBox.Show("フォルダ「" + tn.Text + "」を中のメモごと削除しますか？", "日記帳",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            TreeNode p = tn.Parent;
            // The parent is opened before deletion so the shown folder is neither the deleted one
            // nor inside it; p's Folder.list is then rewritten from its remaining children.
            treeView1.SelectedNode = p;
            if (curNode != p) OpenMemoFolder(p);
            FolderTree.DeleteFolder(tn);
            SaveFolderList(p);
        }

        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = e.Node.Parent == null || e.Node == trashNode;
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit is cancelled or left unchanged.
            if (e.Label == null) return;
            TreeNode tn = e.Node;
            string path = NodePath(tn.Parent) + sc + e.Label;
            // An empty name, or one that already exists beside the folder, is refused and the old
            // text stays.
            if (e.Label.Length == 0 || Directory.Exists(path))
            {
                e.CancelEdit = true;
                return;
            }
            // Writes the open memo while its folder still has the old path.
            memoForm.SaveMemo();
            Directory.Move(NodePath(tn), path);
            // Text is set here because the TreeView applies the new label only after this handler,
            // and NodePath and SaveFolderList need the new name now.
            tn.Text = e.Label;
            SaveFolderList(tn.Parent);
            // 開いているフォルダのパスが変わったので開き直す
            TreeNode cur = curNode;
            // Cleared so OpenMemoFolder does not save again and recomputes MemoForm's path from
            // the renamed node.
            curNode = null;
            OpenMemoFolder(cur);
        }

        // 一覧からドラッグしたメモをフォルダへ移す
        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            // Also wired to DragEnter, so only an IndexItem gets the move effect.
            e.Effect = e.Data.GetDataPresent(typeof(IndexItem)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            // Drop coordinates are in screen space and are converted to tree coordinates before
            // finding the node.
            TreeNode tn = treeView1.GetNodeAt(treeView1.PointToClient(new Point(e.X, e.Y)));
            // Ignored over empty space, on the open folder, or when the dragged object is not the
            // same object as memoForm.MemoIndexItem.
            if (tn == null || tn == curNode || e.Data.GetData(typeof(IndexItem)) != memoForm.MemoIndexItem) return;
            // The memo is first taken out of the open folder's index; a null result moves nothing.
            IndexItem item = memoForm.DeleteMemo(memoForm.indexFullPath + sc + memoForm.indexFilename);
            if (item != null) MoveMemo(item, tn);
        }

        private SplitContainer splitContainer1;
        private TreeView treeView1;
        private ImageList imageList1;
        private ToolStrip toolStrip1;
        public ToolStripButton toolStrip_m_Undo;
        public ToolStripButton toolStrip_m_Redo;
        public ToolStripButton toolStrip_m_Copy;
        public ToolStripButton toolStrip_m_Cut;
        public ToolStripButton toolStrip_m_Paste;
        public ToolStripButton toolStrip_m_Emoji;
        public ToolStripButton toolStrip_m_Image;
        private ToolStripButton toolStrip_m_Delete;

        /// <summary>
        /// Fixed-size button 50 high. Its width is the larger of the image width (60 without an
        /// image) and the text width plus 8: text 40 wide with a 32-wide image gives 48, and with
        /// no image gives 60.
        /// </summary>
        private ToolStripButton Button(string text, Image image, EventHandler click)
        {
            ToolStripButton b = new ToolStripButton(text, image, click);
            b.AutoSize = false;
            b.Size = new Size(Math.Max(image == null ? 60 : image.Width, TextRenderer.MeasureText(text, toolStrip1.Font).Width + 8), 50);
            b.ImageAlign = b.TextAlign = ContentAlignment.BottomCenter;
            b.ImageScaling = ToolStripItemImageScaling.None;
            b.ImageTransparentColor = Color.Magenta;
            b.TextImageRelation = TextImageRelation.ImageAboveText;
            toolStrip1.Items.Add(b);
            return b;
        }

        /// <summary>
        /// Button reads toolStrip1.Font, so the strip and its font are set before the first button.
        /// The memo button has no handler because this is the memo view; emoji and image start
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Size = new Size(1016, 56);
            this.toolStrip1.Font = new Font("MS UI Gothic", 9F);
            Button("日記", Resources.toolDiary_3, delegate { pMain.toolStripDiary_Click(); });
            Button("スケジュール", Resources.toolSchedule_1, delegate { pMain.toolStripSchedule_Click(); });
            Button("メモ", Resources.toolMemo_1, null);
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            Button("新規メモ", null, delegate { memoForm.CreateMemo(); });
            this.toolStrip_m_Delete = Button("メモ削除", null, delegate { memoForm.DeleteMemo(); });
            Button("メモ検索", Resources.toolSearch_1, delegate { memoForm.Search(); });
            Button("印刷", null, delegate { memoForm.MemoFilePrint(); });
            Button("設定", Resources.toolSetting_1, delegate { Setting(); });
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            this.toolStrip_m_Undo = Button("元に戻す", Resources.toolUndo_1, delegate { memoForm.Undo(); });
            this.toolStrip_m_Redo = Button("やり直す", Resources.toolRedo_1, delegate { memoForm.Redo(); });
            this.toolStrip_m_Copy = Button("コピー", Resources.toolCopy_1, delegate { memoForm.Copy(); });
            this.toolStrip_m_Cut = Button("切り取り", Resources.toolCut_1, delegate { memoForm.Cut(); });
            this.toolStrip_m_Paste = Button("貼り付け", Resources.toolPaste_1, delegate { memoForm.Paste(); });
            this.toolStrip_m_Emoji = Button("絵文字", Resources.toolEmoji_1, delegate { memoForm.Emoji(); });
            this.toolStrip_m_Image = Button("画像", Resources.toolImage_1, delegate { memoForm.Image(); });
            this.toolStrip_m_Emoji.Enabled = this.toolStrip_m_Image.Enabled = false;
            // 
            // imageList1（フォルダ 0・1、ごみ箱 10。絵は空白）
            // 
            this.imageList1 = new ImageList();
            for (int i = 0; i < 11; i++)
            {
                this.imageList1.Images.Add(new Bitmap(16, 16));
            }
            // 
            // treeView1
            // 
            this.treeView1 = new TreeView();
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.LabelEdit = true;
            this.treeView1.AllowDrop = true;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.ContextMenuStrip = new ContextMenuStrip();
            this.treeView1.ContextMenuStrip.Items.Add("新しいフォルダ", null, NewFolder_Click);
            this.treeView1.ContextMenuStrip.Items.Add("新しいサブフォルダ", null, NewSubFolder_Click);
            this.treeView1.ContextMenuStrip.Items.Add("フォルダの削除", null, DeleteFolder_Click);
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.BeforeLabelEdit += new NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            this.treeView1.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.DragEnter += new DragEventHandler(this.treeView1_DragOver);
            this.treeView1.DragOver += new DragEventHandler(this.treeView1_DragOver);
            this.treeView1.DragDrop += new DragEventHandler(this.treeView1_DragDrop);
            // 
            // splitContainer1
            // 
            this.splitContainer1 = new SplitContainer();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Size = new Size(1016, 569);
            this.splitContainer1.SplitterDistance = 180;
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // MemoControl
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Size = new Size(1016, 625);
            this.Load += new EventHandler(this.MemoControl_Load);
        }
    }
}
