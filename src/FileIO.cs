/*
 * Builds per-account folder paths, then saves and loads diary entries, rich-text memos,
 * categories, keywords and number lists as files under them. SetAccount must run first, because
 * the other methods build their paths from the static root, Diaryroot and Memoroot it fills in.
 * Object data goes through SaveToBinaryFile and LoadFromBinaryFile with BinaryFormatter, while
 * rich-text content is read and written by the GEditBox itself. The save methods call
 * FolderIOCheck first so the MyDiary and MyMemo folders exist before writing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MiraiDiary
{
    [Serializable]
    public class FileIO
    {
        /// <summary>
        /// Base folder under which each account gets its own subfolder; it must be assigned before
        /// SetAccount is called.
        /// </summary>
        public static string MiraiRootFolder = null;
        public static string AccountName = null;
        static char sc = System.IO.Path.DirectorySeparatorChar;
        /// <summary>
        /// Account folder and its diary and memo subfolders, filled in by SetAccount and shared by
        /// every load and save.
        /// </summary>
        public static string root = null;
        public static string Diaryroot = null;
        public static string Memoroot = null;

        // Setting File path class
        public FileIO() { }

        public static void SetAccount(string Account) {
            root = MiraiRootFolder + sc + Account;
            Diaryroot = root + @"\" + @"MyDiary";
            Memoroot = root + @"\" + @"MyMemo"; ;
        }

        /// <summary>
        /// Creates the memo and diary subfolders of root when they are absent; existing folders and
        /// their files are left alone.
        /// </summary>
        public static void FolderIOCheck()
        {
            if (!Directory.Exists(root + @"\" + @"MyMemo"))
            {
                Directory.CreateDirectory(root + @"\" + @"MyMemo");
            }
            if (!Directory.Exists(root + @"\" + @"MyDiary"))
            {
                Directory.CreateDirectory(root + @"\" + @"MyDiary");
            }

        }
        public static void SaveToBinaryFile( object obj, string path)
        {
            try
            {
                // 一時ファイルに書き終えてから置き換える（失敗しても元のファイルは残る）
                using (FileStream fs = new FileStream(path + ".tmp", FileMode.Create, FileAccess.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    bf.Serialize(fs, obj);
                }
                // File.Replace needs an existing destination, so a first save moves the temporary
                // file into place instead; no backup copy is kept.
                if (File.Exists(path)) File.Replace(path + ".tmp", path, null);
                else File.Move(path + ".tmp", path);
            }
            catch
            {
                // Any exception from the write or the swap ends here, so the caller gets no signal
                // beyond the message box.
                MessageBox.Show("保存できませんでした。\n" + path);
            }
        }

        /// <summary>
        /// Returns null when the file is missing; deserialization errors are not caught here, so
        /// each caller decides how to handle them.
        /// </summary>
        public static object LoadFromBinaryFile( string path)
        {
            if(false == File.Exists(path))
            {
                return null;
            }

            // Load
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter bf = new BinaryFormatter();

                return bf.Deserialize(fs);
            }
        }

        // Diary DateTiem Save Code ( MiraiDiary )
        public static bool SaveDiary()
        {
            return true;
        }



        /// <summary>
        /// Reads only the title of a saved entry; filename comes without an extension and ".dif" is
        /// appended. A missing file returns null, and a file that fails to load or cast leaves the
        /// freshly created DiaryStruct, whose title is returned instead.
        /// </summary>
        public static string LoadMonthTitle(string filename)
        {
            filename += @".dif";
            string path = Diaryroot + Path.DirectorySeparatorChar + filename;
            DiaryStruct ds = new DiaryStruct();
            if (false == File.Exists(path))
            {
                return null;
            }
            try
            {
                ds = (DiaryStruct)LoadFromBinaryFile(path);
            }
            catch
            {
            }
            return ds.Diary_title;
        }

        public static DiaryStruct LoadDiary(string filename)
        {
            FolderIOCheck();
            // Appends ".dif" only when the name has no dot, so "entry" becomes "entry.dif" while
            // "entry.dif" is used as given.
            string[] splitedChar = filename.Split(new char[] { '.' });
            if (1 == splitedChar.Length) filename += @".dif";
            string path = Diaryroot + Path.DirectorySeparatorChar + filename;
 
            DiaryStruct ds = new DiaryStruct();
            try
            {
                ds = (DiaryStruct)LoadFromBinaryFile(path);
            }
            catch
            {
                // When loading or casting throws, the new DiaryStruct is returned with only its
                // time set to the current time of day.
                ds.Diary_time = DateTime.Now.TimeOfDay.ToString();
            }
            return ds;
        }


        public static void LoadDiaryRichEdit(string filename, ref GEditBox richmemo)
        {
            // The box keeps the bare name and the folder before the extension is added.
            richmemo.memoFilename = filename;
            richmemo.memoFullPath = Diaryroot;

            filename += @".mef";
            // Clearing first means a missing or unreadable .mef file leaves the box empty, since
            // load errors are swallowed below.
            richmemo.Clear();
            try
            {
                richmemo.LoadFile(Diaryroot + sc + filename);
            }
            catch
            {
            }
        }

        internal static void SaveDiary(DiaryStruct ds, string filename)
        {
            FolderIOCheck();
            filename += @".dif";
            string path = Diaryroot + Path.DirectorySeparatorChar + filename;
            SaveToBinaryFile(ds, path);
        }

        internal static void SaveDiaryRichEdit(string filename, ref GEditBox richmemo)
        {
            FolderIOCheck();
            filename += @".mef";
            bool isImg = richmemo.GetImage();
            bool isData = richmemo.IsData();

            // When the box reports neither data nor an image, any old .mef file is deleted instead
            // of an empty one being saved.
            if (false == isData && false == isImg)
            {
                if (true == File.Exists(FileIO.Diaryroot + sc + filename))
                {
                    File.Delete(FileIO.Diaryroot + sc + filename);
                }
                
            }
            else
            {
                richmemo.SaveFile(FileIO.Diaryroot + sc + filename);
            }
        }

        /// <summary>
        /// Categories are stored under a fixed file name in the diary folder, and memo keywords
        /// under another fixed name in the memo folder.
        /// </summary>
        public static void SaveDiarykeyword(List<categoryItem> keyword)
        {
            FolderIOCheck();
            string title = @"category.list";
            string path = Diaryroot + Path.DirectorySeparatorChar + title;
            SaveToBinaryFile(keyword, path);
        }

        public static void SaveMemokeyword(KeywordList keyword)
        {
            FolderIOCheck();
            string title =@"keyword.list";
            string path = Memoroot+ Path.DirectorySeparatorChar + title;
            SaveToBinaryFile(keyword, path);
        }

        /// <summary>
        /// Returns an empty list when no file exists; load errors propagate to the caller.
        /// </summary>
        public static List<categoryItem> LoadCategory()
        {
            string fileName = @"category.list";
            string path = Diaryroot + Path.DirectorySeparatorChar + fileName;
            List<categoryItem> categories = new List<categoryItem>();
            if (File.Exists(path))
            {
                categories = (List<categoryItem>)LoadFromBinaryFile(path);
            }
            return categories;
        }

        public static KeywordList LoadMemoKeyword()
        {
            string fileName = @"keyword.list";
            string path = Memoroot + Path.DirectorySeparatorChar + fileName;
            KeywordList kl = new KeywordList();
            if (File.Exists(path))
            {
                kl = (KeywordList)LoadFromBinaryFile(path);
            }
            return kl;
        }


        public static void SaveDiaryNumber(Numberstruct[] numList)
        {
            FolderIOCheck();
            string title = @"number.list";
            string path = Diaryroot + Path.DirectorySeparatorChar + title;
            SaveToBinaryFile(numList, path);
        }

        public static Numberstruct[] LoadNumber()
        {
            string fileName = @"number.list";
            string path = Diaryroot + Path.DirectorySeparatorChar + fileName;
            // Without a saved file the caller gets a new three-element array rather than null.
            Numberstruct[] numList = new Numberstruct[3]; ;
            if(File.Exists(path))
            {
                numList = (Numberstruct[])LoadFromBinaryFile(path);
            }

            return numList;
        }
    }
}
