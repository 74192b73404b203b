/*
 * FolderItem pairs a folder name with an icon number, and FolderList keeps them in order, read by
 * position or by name. The rename, icon-change and reorder methods build a new FolderList rather
 * than editing entries in place. The rename and icon-change methods also empty the list they are
 * called on, so callers must keep the returned list. Saving is passed on to FileIO.
 */
using MiraiDiary;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiraiDiary
{
    [Serializable]
    public class FolderItem
    {
        public string foldername;
        public int foldericon;

        public FolderItem(string Foldername, int Foldericon)
        {
            foldername = Foldername;
            foldericon = Foldericon;
        }
    }
    [Serializable]
    public class FolderList
    {

        private List<FolderItem> folders;

        public FolderList()
        {
            this.folders = new List<FolderItem>();
        }

        /// <summary>
        /// Both overloads return this, so calls can be chained, as in AddFolderList("a",
        /// 1).AddFolderList("b", 2).
        /// </summary>
        public FolderList AddFolderList(FolderItem str)
        {
            this.folders.Add(str);
            return this;
        }

        public FolderList AddFolderList(string str, int icon)
        {
            this.folders.Add(new FolderItem(str, icon));
            return this;
        }

        /// <summary>
        /// The empty catch means an out-of-range index, such as 5 on a three-entry list, leaves the
        /// list unchanged instead of throwing.
        /// </summary>
        public void DeleteFolder(int num)
        {
            try
            {
                folders.RemoveAt(num);
            }
            catch { }
        }

        /// <summary>
        /// Empties the list: counts are 0 and no lookup meets an empty entry.
        /// </summary>
        public void DeleteFolders()
        {
            this.folders.Clear();
        }

        /// <summary>
        /// Every entry whose name equals beforeStr is copied under changeStr with its icon kept.
        /// The others are copied as they are. Then this list is cleared, so only the returned list
        /// still holds the folders.
        /// </summary>
        public FolderList CopyFolderNeme(string changeStr, string beforeStr)
        {
            FolderList Fl = new FolderList();
            int count = this.folders.Count;
            for (int i = 0; i < count; i++)
            {
                string str = this.folders[i].foldername;
                int ico = this.folders[i].foldericon;
                if (str == beforeStr)
                {
                    Fl.AddFolderList(new FolderItem(changeStr, ico));
                }
                else
                {
                    Fl.AddFolderList(new FolderItem(str, ico));
                }
            }
            this.folders.Clear();
            return Fl;
        }

        /// <summary>
        /// This works like CopyFolderNeme but on icons: every entry with beforeicon gets
        /// changeicon. This list is also emptied afterwards.
        /// </summary>
        public FolderList CopyFolderIcon(int changeicon, int beforeicon)
        {
            FolderList Fl = new FolderList();
            int count = this.folders.Count;
            for (int i = 0; i < count; i++)
            {
                string folder = this.folders[i].foldername;
                int icon = this.folders[i].foldericon;
                if (icon == beforeicon)
                {
                    Fl.AddFolderList(new FolderItem(folder, changeicon));
                }
                else
                {
                    Fl.AddFolderList(new FolderItem(folder, icon));
                }
            }
            this.folders.Clear();
            return Fl;
        }


        /// <summary>
        /// The count comes from walking the list. A null list gives 0.
        /// </summary>
        public int NumbeofItem()
        {
            int counts = 0;
            if (folders == null)
            {

            }
            else
            {
                foreach (FolderItem s in folders)
                {
                    counts++;
                }
            }

            return counts;
        }
        /// <summary>
        /// The object that is written is the argument, not this instance.
        /// </summary>
        public void SaveFolderList(object obj, string path)
        {
            FileIO.SaveToBinaryFile(obj, path);
        }

        /// <summary>
        /// A position past the end gives null.
        /// </summary>
        public string SelectFolderList(int num)
        {
            int i = 0;
            foreach (FolderItem f in folders)
            {
                if (i == num)
                {
                    return f.foldername;
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// A name that is not found gives 0, the same result as a match on the first entry.
        /// </summary>
        public int FolderNum(string str)
        {
            int i = 0;
            foreach (FolderItem f in folders)
            {
                if (f.foldername == str)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }

        /// <summary>
        /// A position past the end gives 0, which cannot be told apart from a real icon 0.
        /// </summary>
        public int SelectIconFolderList(int num)
        {
            int i = 0;
            foreach (FolderItem f in folders)
            {
                if (i == num)
                {
                    return f.foldericon;
                }
                i++;
            }
            return 0;
        }

        public void DisplayTreeView(FolderList fList, TreeNode tNode)
        {
        }
        /// <summary>
        /// A new item is placed at index num and later entries move down one place, with ff holding
        /// the entry that was pushed along. For [A,B,C] and num 1 the result is [A,X,B,C]. If num
        /// is past the end, fan stays 0 and the final add appends the new item. This list itself is
        /// not changed.
        /// </summary>
        public FolderList ChangeFolderOrder(int num, string str, int ico)
        {
            FolderList fl = new FolderList();
            int count = 0;
            int fan = 0;
            FolderItem ff = new FolderItem(str, ico);
            foreach (FolderItem f in this.folders)
            {
                //変更位置まで回る
                if (count == num)
                {
                    fl.AddFolderList(new FolderItem(str, ico));
                    fan++;
                    ff = f;

                }
                else if (fan != 0)
                {
                    fl.AddFolderList(ff);
                    ff = f;


                }
                else
                {
                    fl.AddFolderList(f);


                }

                count++;
            }
            fl.AddFolderList(ff);
            return fl;
        }
    }

}
