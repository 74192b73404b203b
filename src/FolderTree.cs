/*
 * Keeps folders on disk in step with a WinForms TreeView, where a node's FullPath, appended to a
 * root path, names its directory. The create methods first make a uniquely named directory, then
 * add the matching node and start label editing. They hand the final name and the parent directory
 * back through ref parameters. The delete methods remove the directory recursively and then detach
 * the node. OpenFolder rebuilds a node's children from a serialized FolderList stored as
 * Folder.list in that node's directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary; 
using System.Security.Cryptography; 
using Microsoft.VisualBasic.FileIO;


namespace MiraiDiary
{
    /// <summary>
    /// TreeView表示のためのクラス
    /// </summary>
    public class FolderTree
    {
        public String root;
        public String rootFolder;
        /// <summary>
        /// Trash node, using image index 10 for both its normal and selected states.
        /// </summary>
        private TreeNode trashTN = new TreeNode("ごみ箱",10,10);



        public static void DisplayTreeView()
        {
        }

        /// <summary>
        /// Folderを削除する
        /// </summary>
        public static void DeleteFolder(TreeNode tn){
            if (tn == null)
            {
                return;
            }
            // Top-level nodes have no parent and are left in place, so the tree's roots cannot be
            // deleted here.
            if (tn.Parent == null)
            {
                return;
            }
            string name = tn.Text;
            // The node's FullPath joins the labels of the node and its ancestors with the
            // TreeView's path separator, so the labels must match the directory names under
            // FileIO.root.
            string folderPath = FileIO.root + Path.DirectorySeparatorChar + tn.FullPath;
            Directory.Delete(folderPath, true);
            tn.Remove();
        }

        /// <summary>
        /// Deletes the given directory d rather than a path derived from the node, so d and tn need
        /// not refer to the same folder.
        /// </summary>
        public static void DeleteFolder(TreeNode tn, string d)
        {
            string name = tn.Text;
            Directory.Delete(d, true);
            tn.Remove();

        }


        /// <summary>
        /// Folderを作成
        /// </summary>
        public static bool CreateFolder(TreeNode tn, ref string folderName, ref string FullPath)
        {
            if (tn == null) {
                return false;
            }
            // The new folder becomes a sibling of tn, so tn needs a parent to hold it.
            if (tn.Parent == null)
            {
                return false;
            }
            string LastFolder = FullPath;
            LastFolder += Path.DirectorySeparatorChar; 
            // LastFolder is the parent's directory ending in a separator, so a folder name can be
            // appended directly.
            LastFolder += tn.Parent.FullPath+Path.DirectorySeparatorChar;
            //既に存在するか調べる
            if (Directory.Exists(LastFolder + folderName))
            {
                //フォルダ名がダブらないように数値を付加する
                for (int i = 0; true; i++)
                {
                    // Tries folderName plus 0, 1, 2 and so on; for example, if "New" and "New0"
                    // exist, "New1" is created and folderName becomes "New1".
                    String newFolderName = folderName + i.ToString();
                    if (!Directory.Exists(LastFolder+newFolderName))
                    {
                        Directory.CreateDirectory(LastFolder + newFolderName);
                        // Nodes added in this branch get no NodeInfo tag, unlike nodes added in
                        // the branch below.
                        tn = tn.Parent.Nodes.Add(newFolderName);
						folderName = newFolderName;
						break ;
                    }
                }
            }
            else
            {
                Directory.CreateDirectory(LastFolder + folderName);
                // The timestamp string starts with fractional seconds and is stored as the node's
                // indexlist.
                string Identity = System.DateTime.Now.ToString("ffffyyyyMMddmmssHH");
                TreeNode newTn = new TreeNode(folderName);; 
                NodeInfo ninfo = new NodeInfo();
                ninfo.name = newTn.Text;
                ninfo.indexlist = Identity;
                newTn.Tag = ninfo;
                tn.Parent.Nodes.Add(newTn);
                tn = newTn;
            }

            // On return, folderName holds the name actually used and FullPath holds the parent
            // directory.
            tn.BeginEdit();
            FullPath = LastFolder;
            return true;
        }


        public static bool CreateSubFolder(TreeNode tn, ref string folderName, ref string FullPath)
        {
            if (tn == null)
            {
                return false;
            }

            // Unlike CreateFolder, the new folder goes inside tn, so tn may be a top-level node.
            string newFolderPath = FullPath + Path.DirectorySeparatorChar + tn.FullPath + Path.DirectorySeparatorChar;
            //フォルダ名がダブらないように数値を付加する
            string name = folderName;
            // Checks the unchanged name first, then name0, name1 and so on, always building from
            // the original name.
            for (int i = 0; Directory.Exists(newFolderPath + folderName); i++)
            {
                folderName = name + i.ToString();
            }
            Directory.CreateDirectory(newFolderPath + folderName);
            tn.Nodes.Add(folderName).BeginEdit();
            FullPath = newFolderPath;
            return true;
        }

        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            // Copies with overwrite enabled and then deletes the source, so the net effect is a
            // move; the temporary node passed to DeleteFolder belongs to no tree.
            FileSystem.CopyDirectory(sourceFolder, destFolder,
            true);
            DeleteFolder(new TreeNode(destFolder), sourceFolder);
        }

        public String[] OpenFolder(TreeNode tn)
        {
            String fullPath = rootFolder;
            fullPath += Path.DirectorySeparatorChar;
            fullPath += tn.FullPath;
            fullPath += Path.DirectorySeparatorChar;
            fullPath += "Folder.list";
            // Children are cleared before the file check, so a missing Folder.list leaves the node
            // empty and returns null.
            tn.Nodes.Clear();
            FolderList folders=new FolderList();

            if (File.Exists(fullPath))
            {
                folders = (FolderList)LoadFromBinaryFile(fullPath);
            }
            else
            {
                return null;
            }
            int MaxNumberFolder = folders.NumbeofItem();
            String[] Folders = new String[MaxNumberFolder];
            
            for (int j = 0; j < MaxNumberFolder; j++)
            {
                //フォルダ一覧を探す
                    String text = folders.SelectFolderList(j);
                    Folders[j] = text;
                    // Each child gets image index 0 and selected image index 1, in the order
                    // FolderList returns them.
                    tn.Nodes.Add(new TreeNode(text, 0, 1));
            }
            return Folders;
        }



        /// <summary>
        /// オブジェクトをバイナリファイルからデシリアライズして復元する
        /// </summary>
        public static Object LoadFromBinaryFile(string path)
        {
            // バイナリファイルを開く
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);

            // バイナリフォーマッタ作成
            BinaryFormatter f = new BinaryFormatter();

            // オブジェクトをデシリアライズし、読めなくてもバイナリファイルを閉じる
            object obj;
            // The using block closes the stream even when Deserialize throws; callers cast the
            // result to the type they expect.
            using (fs) obj = f.Deserialize(fs);

            return obj;
        }
    }
}
