/*
 * Searches saved diary entries for a typed word and lists the matches, so that a double-click can
 * open an entry in the parent diary form. The search button clears the previous results and loads
 * every .dif file in the MyDiary folder into seachList. SearchList then checks each entry's title,
 * memo body and category, as the check boxes select, and adds each hit to the shared HitList. The
 * matches fill listView1 with a Y/M/D date column, which listView1_DoubleClick parses back into a
 * DateTime for mDiaryForm. Before the user searches, callers must set mDiaryForm, and also
 * SelectFolderFullPath and CategoryList, which the body and category searches use.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;


using System.Windows.Forms;
using Microsoft.VisualBasic;


namespace MiraiDiary
{
	public partial class SearchDiary : System.Windows.Forms.Form
	{

		/// <summary>
		/// Holds the diaries loaded from the .dif files for the current search. It is cleared and
		/// refilled on every click of the search button.
		/// </summary>
		public List<DiaryStruct> seachList = new List<DiaryStruct>();
		public DiaryStruct seachStruct = new DiaryStruct();
		/// <summary>
		/// Collects the matches. SearchList appends to this list and returns it, so it must be
		/// cleared before each search, as the search click does.
		/// </summary>
		public List<DiaryStruct> HitList = new List<DiaryStruct>();
		/// <summary>
		/// Maps category names to the index strings that a diary's Diary_keyword is compared with.
		/// Category search reads it, but nothing in this form fills it.
		/// </summary>
		public List<categoryItem> CategoryList = new List<categoryItem>();
		/// <summary>
		/// The root folder for the memo (.mef) files that the body search opens.
		/// </summary>
		public string SelectFolderFullPath;
		/// <summary>
		/// The parent form that a double-clicked result is sent to. It must be set before the list
		/// is double-clicked.
		/// </summary>
		public DiaryForm mDiaryForm;
		/// <summary>
		/// Scratch value shared across the category passes in SearchList. It holds the index of the
		/// category that matched in the current pass.
		/// </summary>
		string CategoryNum;
	
		/// <summary>
		/// Every option check box starts checked, so by default all four targets are searched and
		/// only the exact substring match is tried.
		/// </summary>
		public SearchDiary()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
            this.InitializeComponent();
		}

    /// <summary>
    /// Opens the file read-only and returns whatever BinaryFormatter deserializes from it. The
    /// using block closes the stream even when deserialization throws.
    /// </summary>
    public static object LoadFromBinaryFile(string path)
    {

        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            BinaryFormatter bf = new BinaryFormatter();
            return bf.Deserialize(fs);
        }
    }


		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Also reached by pressing Escape, because the designer makes this button the form's
		/// CancelButton.
		/// </summary>
		private void button_sarchcancel_Click(object sender, System.EventArgs e)
		{
			Close();
		
		}

		public void button_sarchstart_Click(object sender, System.EventArgs e)
		{
			// Always 1, so the guard before SearchList always passes on this path.
			int skey =1;
			string skeyStr = null;
			bool LU = true;
			bool NW = true;
			bool HK = true;

            // Resets the result state from any earlier search before checking the input. An empty
            // query therefore leaves an empty list.
            HitList.Clear();
            listView1.Items.Clear();
			seachList.Clear();
			listView1.Enabled =true;

            //検索文字列入力チェック
            skeyStr = combo_searchstr.Text;

            // An empty query is rejected here. WordinString would never match an empty word
            // anyway.
            if (skeyStr.Length == 0)
            {

                MessageBox.Show("検索文字列を入力してください。");
                return;
            }

			listView1.Items.Clear();

			string searchfileName;
			// The diary index files are read from FileIO.root, while memo bodies are read from
			// SelectFolderFullPath.
			string searchpath = FileIO.root + "\\MyDiary" ;
			searchfileName = "*.dif";


            foreach (string file in System.IO.Directory.GetFiles(searchpath,searchfileName))
            {
  
                // Each .dif file must hold a serialized DiaryStruct, or the cast throws.
                this.seachList.Add((DiaryStruct)LoadFromBinaryFile(file));
             
            }


			// A checked box means "distinguish". SearchList only tries the relaxed variants when
			// the matching flag is false.
			LU = check_LowUp.Checked;
			NW = check_NaWi.Checked;
			HK = check_HiraKata.Checked;
            
			//対象リストを得たので検索を実行


            using (WaitMessage mess = new WaitMessage("検索中です。\nしばらくおまちください"))
            {
                // Refresh paints the wait window at once, because the search that follows runs on
                // the UI thread and would block painting.
                mess.Show();
                mess.Refresh();

                if (0 < skey && skeyStr != null)
                {
                    // SearchList returns HitList itself, so this assignment keeps the same list
                    // object.
                    this.HitList = SearchList(skey, skeyStr, LU, NW, HK);
                }

                mess.Close();
                mess.Dispose();
            }

			for(int i = 0; i < HitList.Count;i++)
			{
				ListViewItem lvi = new ListViewItem();
				// The first column shows the zero-based position of the hit.
				lvi.Text = i.ToString();
				// The date is written without zero padding, so month 3 gives "3".
				// listView1_DoubleClick depends on the three '/'-separated parts of this column.
				string dateString = HitList[i].Diary_date.Year.ToString() + "/" + HitList[i].Diary_date.Month.ToString() + "/" + HitList[i].Diary_date.Day.ToString();
                lvi.SubItems.Add(dateString);
                lvi.SubItems.Add(HitList[i].Diary_title);
                listView1.Items.Add(lvi);
			}
			// With no hits, the list is disabled so that a double-click cannot reach an empty
			// selection.
			if(HitList.Count == 0)
			{
				MessageBox.Show("検索結果がありません。");
				this.listView1.Enabled =false;
			}

            this.Select(true,true);
		}

        /// <summary>
        /// Tests each loaded diary in order: title, then memo body, then category. Each target
        /// tries the exact substring first, then lower and upper case, then narrow and wide, then
        /// katakana and hiragana forms of the query, each only when its check box is clear. Every
        /// Add is followed by continue, so a diary is added at most once and later targets are
        /// skipped after a hit. The width and kana variants convert only the query, not the text
        /// searched.
        /// </summary>
        private List<DiaryStruct> SearchList(int searchfor , string seachStr,bool nLowUp,bool nNarWid,bool nHiraKata)
        {
            int iCnt = seachList.Count;
            
            

            //検索対象アイテムをループで回して検索キーワードで１アイテムづつみる

            for(int i=0;i<iCnt;i++)
            {
                DiaryStruct MyTarget;
                string MemoString;

                MyTarget = seachList[i];


                // Never true for the only caller, which passes 1.
                if(searchfor == 0)
                    return null;


                if(check_foritem.Checked )
                {
                    //全角半角英大文字小文字ひらがなカタカナの判定があっているか
                    if (WordinString(MyTarget.Diary_title, seachStr))
                    {
                        HitList.Add(MyTarget);
                        continue;
                    }
                    // Entries whose Diary_flg is 100 skip every relaxed variant and match only the
                    // exact substring.
                    if (!nLowUp && MyTarget.Diary_flg != 100)
                    {
                        // Both sides are lowered, so "Abc" finds "aBC". The upper-case pass covers
                        // characters whose lower forms differ.
                        if (WordinString(MyTarget.Diary_title?.ToLower(), seachStr.ToLower()))
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                        else if (WordinString(MyTarget.Diary_title?.ToUpper(), seachStr.ToUpper()))
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                    }
                    if (!nNarWid && MyTarget.Diary_flg != 100)
                    {

                        // StrConv with locale 0 converts the query to half-width and then to
                        // full-width, and each form is matched against the title unchanged.
                        if (WordinString(MyTarget.Diary_title, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                        else if (WordinString(MyTarget.Diary_title, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                    }
                    if (!nHiraKata && MyTarget.Diary_flg != 100)
                    {
                        if (WordinString(MyTarget.Diary_title, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                        else if (WordinString(MyTarget.Diary_title, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                    }
                }


                if(check_formemo.Checked)
                {

                    //メモは夜に日付から名前を作りいったん読み込む
                    MemoString = SelectFolderFullPath + "\\MyDiary\\" + MyTarget.Diary_date.Year.ToString("0000") + MyTarget.Diary_date.Month.ToString("00") + MyTarget.Diary_date.Day.ToString("00") + ".mef";



                    //メモファイルが読み込めなければこの日記の本文はあきらめて次へ

                    if(File.Exists(MemoString))
                    {

                        // The memo is loaded into the hidden gEdit1 control so that its plain text
                        // can be read back with GetText.
                        FileStream fs = null;
                        try
                        {
                            fs = new FileStream(MemoString, FileMode.Open, FileAccess.Read);
                            BinaryFormatter bf = new BinaryFormatter();
                            gEdit1.LoadFile(fs, bf);

                        }
                        catch
                        {
                            // If the memo cannot be loaded, the whole diary is skipped, including
                            // its category check. A missing file instead falls through to the
                            // category search.
                            continue;
                        }
                        finally
                        {
                            if (fs != null)
                            {
                                // Closes the memo stream on both the success path and the failure
                                // path.
                                fs.Close();
                            }
                        }
                        
                        string NeiyouStr;
                        NeiyouStr = gEdit1.GetText();
                        //読み込めたので

                        //タイトルとおなじようにして認識をさせる
                        if (WordinString(NeiyouStr, seachStr))
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                        // Same variant order as for the title, applied to the memo text.
                        if (!nLowUp && MyTarget.Diary_flg != 100)
                        {
                            if (WordinString(NeiyouStr?.ToLower(), seachStr.ToLower()))
                            {
                                HitList.Add(MyTarget);
                                continue;
                            }
                            else if (WordinString(NeiyouStr?.ToUpper(), seachStr.ToUpper()))
                            {
                                HitList.Add(MyTarget);
                                continue;
                            }
                        }
                        if (!nNarWid && MyTarget.Diary_flg != 100)
                        {

                            if (WordinString(NeiyouStr, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
                            {
                                HitList.Add(MyTarget);
                                continue;
                            }
                            else if (WordinString(NeiyouStr, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
                            {
                                HitList.Add(MyTarget);
                                continue;
                            }
                        }
                        if (!nHiraKata && MyTarget.Diary_flg != 100)
                        {
                            if (WordinString(NeiyouStr, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
                            {
                                HitList.Add(MyTarget);
                                continue;
                            }
                            else if (WordinString(NeiyouStr, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
                            {
                                HitList.Add(MyTarget);
                                continue;
                            }
                        }

                    }
                }


                if (this.check_forkeyword.Checked)
                {
                    //カテゴリを検索する

                    CategoryNum = null;

                    // When several category names contain the query, the last one in CategoryList
                    // wins. The result does not depend on the diary, yet it is recomputed for
                    // every diary.
                    foreach (categoryItem item in this.CategoryList)
                    {
                        if (this.WordinString(item.categoryName, seachStr))
                        {
                            this.CategoryNum = item.categoryIndex;

                        }
                    }

                    //ここからはあいまい
                    if(CategoryNum != null && MyTarget.Diary_keyword == this.CategoryNum)
                    {
                        HitList.Add(MyTarget);
                        continue;

                    }
                    // Unlike the kana pass below, the case and width passes for categories do not
                    // check Diary_flg.
                    if(!nLowUp)
                    {
                        CategoryNum = null;
                        foreach (categoryItem item in this.CategoryList)
                        {
                            // The category name is converted as well as the query, so matching
                            // here ignores case on both sides.
                            if (this.WordinString(item.categoryName?.ToLower(), seachStr.ToLower()))
                            {
                                this.CategoryNum = item.categoryIndex;
                            }
                            else if (this.WordinString(item.categoryName?.ToUpper(), seachStr.ToUpper()))
                            {
                                this.CategoryNum = item.categoryIndex;
                            }
                        }

                        if (CategoryNum != null && MyTarget.Diary_keyword == this.CategoryNum)
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                    }
                    if(!nNarWid)
                    {
                        CategoryNum = null;
                        foreach (categoryItem item in this.CategoryList)
                        {
                            // Only the query is converted to wide or narrow form. The category
                            // name is matched unchanged.
                            if (this.WordinString(item.categoryName, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
                            {
                                this.CategoryNum = item.categoryIndex;
                            }
                            else if (this.WordinString(item.categoryName, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
                            {
                                this.CategoryNum = item.categoryIndex;
                            }
                        }

                        if (CategoryNum != null && MyTarget.Diary_keyword == this.CategoryNum)
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }

                    }
                    if(!nHiraKata && MyTarget.Diary_flg != 100)
                    {

                        CategoryNum = null;
                        foreach (categoryItem item in this.CategoryList)
                        {
                            if (this.WordinString(item.categoryName, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
                            {
                                this.CategoryNum = item.categoryIndex;
                            }
                            else if (this.WordinString(item.categoryName, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
                            {
                                this.CategoryNum = item.categoryIndex;
                            }
                        }

                        if (CategoryNum != null && MyTarget.Diary_keyword == this.CategoryNum)
                        {
                            HitList.Add(MyTarget);
                            continue;
                        }
                    }

                }
                
            }

                
            
            // Returns the shared HitList, which now holds the hits added on this call.
            return HitList;


        }

        /// <summary>
        /// True when word occurs anywhere in targetstr, tested with the default string.IndexOf
        /// overload, which is culture-sensitive. A null target or an empty word gives false.
        /// </summary>
        private bool WordinString(string targetstr, string word)
        {
            if (word == "" || targetstr == null)
            {
                return false;
            }
           
            if (targetstr.IndexOf(word) >= 0)
            {
                return true;
            }
            
            return false;

        }

		private void combo_searchstr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Multi-select is off, so SelectedItems[0] is the single clicked row. Column 1 holds the
		/// date written by the search click.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			//選択したのを親Formに返す
			DateTime selectDate;
			//日記検索より選択 日記(日記本体を示すボタンの場合)
			string SelectDateStr = this.listView1.SelectedItems[0].SubItems[1].Text;

			// Expects exactly year/month/day, as in "2/3/4" giving year 2, month 3, day 4. Any
			// other format makes the parse throw.
			string[] token = SelectDateStr.Split('/');

			selectDate = new DateTime(int.Parse(token[0]),int.Parse(token[1]),int.Parse(token[2]));

			//親Formにアクセスして日付変更させる
			this.mDiaryForm.DiaryDate = selectDate;

			//表示させる
			this.mDiaryForm.DiaryFound();
		

		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}
	}
}
