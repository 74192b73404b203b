/*
 * Searches diaries, schedules and memos for one string and lists all hits in a single list view.
 * The search button reads three option checkboxes, runs one search per checked item type and
 * stores each result in a public hit list. ViewHitList then writes those lists as rows in the
 * fixed order diary, schedule, memo. Diaries and memos are read from binary files under
 * FileIO.root, while schedules come only from ScheduleSeachList, which the caller fills
 * beforehand. Selecting a row maps its position back into the matching hit list by subtracting the
 * counts of the lists above it, then asks pMain and the form fields to show that entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualBasic;

namespace MiraiDiary
{
	public partial class SearchAll : Form
	{	
		/// <summary>
		/// Platform path separator, used for the account folder and the memo paths.
		/// </summary>
		private char sc = Path.DirectorySeparatorChar;

		/// <summary>
		/// Hit lists from the last search, cleared or replaced on every search. The selection
		/// handler indexes them by row position, so their order must match the rows ViewHitList
		/// adds.
		/// </summary>
		public List<DiaryStruct> diary_HitList = new List<DiaryStruct>();
		public IndexList memo_HitList = new IndexList();
		public List<ScheduleItem> schedule_HitList = new List<ScheduleItem>();

		/// <summary>
		/// Source for SearchSchedule, which reads schedules only from here and never from disk, so
		/// this list must be filled before the search button is used.
		/// </summary>
		public List<ScheduleItem> ScheduleSeachList = new List<ScheduleItem>();
		public IndexList ScheduleMemoList = new IndexList();
		private string root;

		/// <summary>
		/// The selection handler drives whichever instances these public fields hold at the moment
		/// a row is picked.
		/// </summary>
		public DiaryForm diaryform = new DiaryForm();
		public ScheduleForm scheduleform = new ScheduleForm();
		public MemoForm memoform = new MemoForm();

		/// <summary>
		/// Set by the caller. Account and MiraiRootFolder are read in Load. pMain is called by the
		/// selection handler without a null check.
		/// </summary>
		public string Account;
		public MainForm pMain;
		public string MiraiRootFolder;

		public SearchAll()
		{
			InitializeComponent();
		}

		private void SearchAll_Load(object sender, System.EventArgs e)
		{

			root = MiraiRootFolder + sc + Account;
		}


		/// <summary>
		/// Runs a new search from the text box. Old rows and hit lists are cleared first, so a type
		/// left unchecked shows no hits rather than stale ones.
		/// </summary>
		private void button_sarchstart_Click(object sender, System.EventArgs e)
		{
			// Each checkbox means "distinguish". When one is off, the searches also try converted
			// forms of the string, so an unchecked box widens the match.
			bool LowUp = check_LowUp.Checked;
			bool narWid = check_NaWi.Checked;
			bool HiraKata = check_HiraKata.Checked;

			HitlistView.Items.Clear();

			if (diary_HitList != null)
			{
				diary_HitList.Clear();
			}
			schedule_HitList.Clear();
			if (memo_HitList != null)
			{
				memo_HitList.Clear();
			}
			// Re-enabled because a previous search with no hits disables the list.
			HitlistView.Enabled = true;


			// An empty string is refused here. WordinString would also treat it as matching
			// nothing.
			if (textBox1.Text.Length == 0)
			{
				MessageBox.Show("検索文字列を入力してください。");
				return;
			}
			// The searches run on this UI thread and block message handling until they finish, so
			// the wait window is shown and repainted by hand first. The using block disposes it
			// afterwards.
			using (WaitMessage wait = new WaitMessage("検索中です。\nしばらくおまちください"))
			{
				wait.Show();
				wait.Refresh();

				if (check_fordiary.Checked)
					diary_HitList = SearchDiary(textBox1.Text, LowUp, narWid, HiraKata);

				if (check_forschedule.Checked)
					schedule_HitList = SearchSchedule(textBox1.Text, LowUp, narWid, HiraKata);

				// SearchMemo returns null when the memo folder does not exist, so memo_HitList may
				// be null from here on.
				if (check_formemo.Checked)
					memo_HitList = SearchMemo(textBox1.Text, LowUp, narWid, HiraKata);

				if (diary_HitList != null || schedule_HitList != null || memo_HitList != null)
					ViewHitList();
			}

			// Null and empty count alike as no hits. The list view is then disabled until the next
			// search.
			if ((diary_HitList == null || diary_HitList.Count == 0) && (schedule_HitList == null || schedule_HitList.Count == 0) && (memo_HitList == null || memo_HitList.items.Count == 0))
			{
				MessageBox.Show("検索結果がありません。");
				HitlistView.Enabled = false;
			}
		}



		/// <summary>
		/// The first column holds the type name, and rows go diary, schedule, memo.
		/// HitlistView_SelectedIndexChanged relies on both to find the entry for a row. Dates are
		/// shown as yyyy/MM/dd.
		/// </summary>
		private void ViewHitList()
		{
			HitlistView.Items.Clear();
			if (diary_HitList != null)
			{
				foreach (DiaryStruct str in diary_HitList)
				{
					ListViewItem item = new ListViewItem();
					item.SubItems[0].Text = "日記";
					item.SubItems.Add(str.Diary_title);
					item.SubItems.Add(str.Diary_date.ToString("yyyy/MM/dd"));

					HitlistView.Items.Add(item);
				}
			}
			if (schedule_HitList != null)
			{
				foreach (ScheduleItem str in schedule_HitList)
				{
					ListViewItem item = new ListViewItem();
					item.SubItems[0].Text = "スケジュール";
					item.SubItems.Add(str.Title);
					item.SubItems.Add(str.StartDate.ToString("yyyy/MM/dd"));

					HitlistView.Items.Add(item);
				}
			}
			if (memo_HitList != null)
			{
				for (int i = 0; i < memo_HitList.NumbeofItem(); i++)
				{
					ListViewItem item = new ListViewItem();
					item.SubItems[0].Text = "メモ";
					item.SubItems.Add(memo_HitList.SelectIndexitems(i).idxTitle);
					item.SubItems.Add(memo_HitList.SelectIndexitems(i).idxDate.ToString("yyyy/MM/dd"));

					HitlistView.Items.Add(item);
				}
			}

		}



		/// <summary>
		/// Loads every .dif file in the MyDiary folder as a diary header, then tests each entry
		/// against its title, then its body file, then its category name. It stops at the first
		/// match, so an entry is added at most once. Exceptions from reading or deserializing a
		/// .dif file are not caught here.
		/// </summary>
		private List<DiaryStruct> SearchDiary(string seachStr, bool nLowUp, bool nNarWid, bool nHiraKata)
		{
			List<DiaryStruct> DiaryList = new List<DiaryStruct>();

			string filter = "*.dif";
			{
				foreach (string sFile in System.IO.Directory.GetFiles(FileIO.root + "\\MyDiary", filter))
				{
					DiaryList.Add((DiaryStruct)LoadFromBinaryFile(sFile));
				}
			}
			List<DiaryStruct> hit = new List<DiaryStruct>();
			List<categoryItem> categories = FileIO.LoadCategory();
			int n = DiaryList.Count;

			for (int i = 0; i < n; i++)
			{
				DiaryStruct dh = DiaryList[i];
				// An exact match on the title adds the entry and skips the body and category
				// tests, which sit in the else branch.
				if (WordinString(dh.Diary_title, seachStr))
				{
					hit.Add(dh);
				}
				else
				{
					// Case is ignored by lowering, then upper-casing, both sides. For a title
					// Report and search report, the exact test fails and the lowered test finds
					// it. Entries whose Diary_flg is 100 skip every relaxed test and can only
					// match exactly.
					if (!nLowUp)
					{
						if (dh.Diary_flg != 100)
							if (WordinString(dh.Diary_title?.ToLower(), seachStr.ToLower()))
							{
								hit.Add(dh);
								continue;
							}
						if (dh.Diary_flg != 100)
							if (WordinString(dh.Diary_title?.ToUpper(), seachStr.ToUpper()))
							{
								hit.Add(dh);
								continue;
							}
					}
					// Width and kana folding convert only the search string with StrConv to
					// narrow, wide, katakana or hiragana. The title is not converted, so a title
					// that mixes forms can still miss.
					if (!nNarWid)
					{
						if (dh.Diary_flg != 100)
							if (WordinString(dh.Diary_title, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
							{
								hit.Add(dh);
								continue;
							}
						if (dh.Diary_flg != 100)
							if (WordinString(dh.Diary_title, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
							{
								hit.Add(dh);
								continue;
							}
					}
					if (!nHiraKata)
					{
						if (dh.Diary_flg != 100)
							if (WordinString(dh.Diary_title, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
							{
								hit.Add(dh);
								continue;
							}
						if (dh.Diary_flg != 100)
							if (WordinString(dh.Diary_title, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
							{
								hit.Add(dh);
								continue;
							}
					}



					// The body file name is the entry date as a four-digit year, two-digit month
					// and two-digit day, followed by .mef. If the file is missing, the body tests
					// are skipped and the search goes on to the category.
					string diaryFile = FileIO.root + @"\MyDiary\" + dh.Diary_date.Year.ToString("0000") + dh.Diary_date.Month.ToString("00") + dh.Diary_date.Day.ToString("00") + ".mef";

					if (File.Exists(diaryFile))
					{
						string str;
						FileStream fs = null;
						// If the body fails to load, the continue in the catch skips this entry
						// entirely, including the category test.
						try
						{
							fs = new FileStream(diaryFile, FileMode.Open, FileAccess.Read);
							BinaryFormatter bf = new BinaryFormatter();
							// The body is loaded into the hidden gEdit1 control and read back as
							// plain text with GetText. The same control is reused for every entry.
							gEdit1.LoadFile(fs, bf);
						}
						catch (Exception)
						{
							// 本文が読み込めなければこの日記の本文はあきらめて次へ
							continue;
						}
						finally
						{
							// Runs before the continue in the catch takes effect, so a failed load
							// still closes the file.
							if (fs != null)
								fs.Close();
						}

						str = gEdit1.GetText();
						if (WordinString(str, seachStr))
						{
							hit.Add(dh);
							continue;
						}
						else
						{
							// The same relaxed tests as for the title follow, with the same
							// Diary_flg rule.
							if (!nLowUp)
							{
								if (dh.Diary_flg != 100)
									if (WordinString(str?.ToLower(), seachStr.ToLower()))
									{
										hit.Add(dh);
										continue;
									}
								if (dh.Diary_flg != 100)
									if (WordinString(str?.ToUpper(), seachStr.ToUpper()))
									{
										hit.Add(dh);
										continue;
									}
							}
						}
						if (!nNarWid)
						{
							if (dh.Diary_flg != 100)
								if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
								{
									hit.Add(dh);
									continue;
								}
							if (dh.Diary_flg != 100)
								if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
								{
									hit.Add(dh);
									continue;
								}
						}
						if (!nHiraKata)
						{
							if (dh.Diary_flg != 100)
								if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
								{
									hit.Add(dh);
									continue;
								}
							if (dh.Diary_flg != 100)
								if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
								{
									hit.Add(dh);
									continue;
								}
						}
					}
					// Diary_keyword はカテゴリの番号なので、その名前で探す
					dh.Diary_keyword = categories.Find(c => c.categoryIndex == dh.Diary_keyword)?.categoryName;
					// Diary_keyword was just replaced with the name of the category whose
					// categoryIndex equals it, or null when no category matches. A null name skips
					// these tests, and unlike the title and body tests they do not check
					// Diary_flg.
					if (dh.Diary_keyword != null)
						if (WordinString(dh.Diary_keyword, seachStr))
						{
							hit.Add(dh);
							continue;
						}
						else
						{
							if (!nLowUp)
							{
								if (WordinString(dh.Diary_keyword?.ToLower(), seachStr.ToLower()))
								{
									hit.Add(dh);
									continue;
								}
								if (WordinString(dh.Diary_keyword?.ToUpper(), seachStr.ToUpper()))
								{
									hit.Add(dh);
									continue;
								}
							}
							if (!nNarWid)
							{
								if (WordinString(dh.Diary_keyword, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
								{
									hit.Add(dh);
									continue;
								}
								if (WordinString(dh.Diary_keyword, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
								{
									hit.Add(dh);
									continue;
								}
							}
							if (!nHiraKata)
							{
								if (WordinString(dh.Diary_keyword, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
								{
									hit.Add(dh);
									continue;
								}
								if (WordinString(dh.Diary_keyword, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
								{
									hit.Add(dh);
									continue;
								}
							}
						}
					continue;
				}
			}
			return hit;
		}




		/// <summary>
		/// Tests each item against Title, then Memo, then Place, moving to the next field only when
		/// every enabled test on the previous one fails, so an item is added at most once. There is
		/// no flag rule and no file reading here.
		/// </summary>
		private List<ScheduleItem> SearchSchedule(string seachStr, bool nLowUp, bool nNarWid, bool nHiraKata)
		{
			List<ScheduleItem> hit = new List<ScheduleItem>();
			List<ScheduleItem> tmpList = ScheduleSeachList;
			for (int i = 0, n = tmpList.Count; i < n; i++)
			{
				ScheduleItem si = tmpList[i];
				// With the schedule box off, the method returns null rather than a partial list.
				// The click handler only calls it while the box is checked.
				if (!check_forschedule.Checked)
					return null;
				if (WordinString(si.Title, seachStr))
				{
					hit.Add(si);
				}
				else
				{
					if (!nLowUp)
					{
						if (WordinString(si.Title?.ToLower(), seachStr.ToLower()))
						{
							hit.Add(si);
							continue;
						}
						if (WordinString(si.Title?.ToUpper(), seachStr.ToUpper()))
						{
							hit.Add(si);
							continue;
						}
					}
					if (!nNarWid)
					{
						if (WordinString(si.Title, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
						{
							hit.Add(si);
							continue;
						}
						if (WordinString(si.Title, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
						{
							hit.Add(si);
							continue;
						}
					}
					if (!nHiraKata)
					{
						if (WordinString(si.Title, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
						{
							hit.Add(si);
							continue;
						}
						if (WordinString(si.Title, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
						{
							hit.Add(si);
							continue;
						}
					}
					if (WordinString(si.Memo, seachStr))
					{
						hit.Add(si);
					}
					else
					{
						if (!nLowUp)
						{
							if (WordinString(si.Memo?.ToLower(), seachStr.ToLower()))
							{
								hit.Add(si);
								continue;
							}
							if (WordinString(si.Memo?.ToUpper(), seachStr.ToUpper()))
							{
								hit.Add(si);
								continue;
							}
						}
						if (!nNarWid)
						{
							if (WordinString(si.Memo, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
							{
								hit.Add(si);
								continue;
							}
							if (WordinString(si.Memo, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
							{
								hit.Add(si);
								continue;
							}
						}
						if (!nHiraKata)
						{
							if (WordinString(si.Memo, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
							{
								hit.Add(si);
								continue;
							}
							if (WordinString(si.Memo, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
							{
								hit.Add(si);
								continue;
							}
						}

						if (WordinString(si.Place, seachStr))
						{
							hit.Add(si);
						}
						else
						{
							if (!nLowUp)
							{
								if (WordinString(si.Place?.ToLower(), seachStr.ToLower()))
								{
									hit.Add(si);
									continue;
								}
								if (WordinString(si.Place?.ToUpper(), seachStr.ToUpper()))
								{
									hit.Add(si);
									continue;
								}
							}
							if (!nNarWid)
							{
								if (WordinString(si.Place, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
								{
									hit.Add(si);
									continue;
								}
								if (WordinString(si.Place, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
								{
									hit.Add(si);
									continue;
								}
							}
							if (!nHiraKata)
							{
								if (WordinString(si.Place, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
								{
									hit.Add(si);
									continue;
								}
								if (WordinString(si.Place, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
								{
									hit.Add(si);
									continue;
								}
							}
						}
					}
				}
			}
			return hit;
		}

		/// <summary>
		/// Substring test used by every search. An empty word or a null target never matches.
		/// IndexOf(string) compares using the current culture, not ordinally.
		/// </summary>
		private bool WordinString(string targetstr, string word)
		{
			if (word == "")
				return false;
			if (targetstr != null)
			{
				if (targetstr.IndexOf(word) >= 0)
					return true;
				else
					return false;
			}
			return false;
		}

		/// <summary>
		/// Deserializes one object from a file. It returns null when the file is missing, and read
		/// or format errors propagate to the caller.
		/// </summary>
		public static object LoadFromBinaryFile(string path)
		{
			if (!File.Exists(path)) return null;

			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				BinaryFormatter bf = new BinaryFormatter();

				return bf.Deserialize(fs);
			}
		}

		/// <summary>
		/// Merges the IndexList from every .obj file in the MyMemo folder, skipping files that load
		/// as null, then tests each item's title and then its body file. Returns null, not an empty
		/// list, when the folder does not exist.
		/// </summary>
		private IndexList SearchMemo(string seachStr, bool nLowUp, bool nNarWid, bool nHiraKata)
		{
			IndexList il = new IndexList();

			if (Directory.Exists(FileIO.root + sc + "MyMemo"))
			{
				string[] files = Directory.GetFiles(FileIO.root + sc + "MyMemo" + sc, "*.obj");

				foreach (string sFile in files)
				{
					IndexList il2;
					il2 = (IndexList)LoadFromBinaryFile(sFile);

					if (il2 != null)
					{
						for (int j = 0; j < il2.NumbeofItem(); j++)
							il.AddIndexItems(il2.SelectIndexitems(j));
					}
				}
			}
			else
				return null;

			IndexList tmp_il = new IndexList();

			{
				for (int n = il.NumbeofItem(), i = 0; i < n; i++)
				{
					IndexItem ii = il.SelectIndexitems(i);
					if (WordinString(ii.idxTitle, seachStr))
					{
						// Every item added to the result has its idxFlag raised by 100 first. An
						// item with flag 0, for example, is added carrying 100.
						ii.idxFlag = ii.idxFlag + 100;
						tmp_il.AddIndexItems(ii);
					}
					else
					{
						// Relaxed tests run only for items whose idxFlag is not 100, mirroring the
						// Diary_flg rule in SearchDiary. Exact matches ignore the flag.
						if (!nLowUp)
						{
							if (ii.idxFlag != 100)
								if (WordinString(ii.idxTitle?.ToLower(), seachStr.ToLower()))
								{
									ii.idxFlag = ii.idxFlag + 100;
									tmp_il.AddIndexItems(ii);
									continue;
								}
							if (ii.idxFlag != 100)
								if (WordinString(ii.idxTitle?.ToUpper(), seachStr.ToUpper()))
								{
									ii.idxFlag = ii.idxFlag + 100;
									tmp_il.AddIndexItems(ii);
									continue;
								}
						}
						if (!nNarWid)
						{
							if (ii.idxFlag != 100)
								if (WordinString(ii.idxTitle, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
								{
									ii.idxFlag = ii.idxFlag + 100;
									tmp_il.AddIndexItems(ii);
									continue;
								}
							if (ii.idxFlag != 100)
								if (WordinString(ii.idxTitle, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
								{
									ii.idxFlag = ii.idxFlag + 100;
									tmp_il.AddIndexItems(ii);
									continue;
								}
						}
						if (!nHiraKata)
						{
							if (ii.idxFlag != 100)
								if (WordinString(ii.idxTitle, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
								{
									ii.idxFlag = ii.idxFlag + 100;
									tmp_il.AddIndexItems(ii);
									continue;
								}
							if (ii.idxFlag != 100)
								if (WordinString(ii.idxTitle, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
								{
									ii.idxFlag = ii.idxFlag + 100;
									tmp_il.AddIndexItems(ii);
									continue;
								}
						}


						// The body file is idxFile plus .mef in the memo folder. A missing file
						// means the item is not added unless its title already matched.
						string memoFile = FileIO.root + sc + "MyMemo" + sc + ii.idxFile + ".mef";

						if (File.Exists(memoFile))
						{
							string str;
							FileStream fs = null;
							// A load failure skips this item's body, and finally closes the stream
							// either way.
							try
							{
								fs = new FileStream(memoFile, FileMode.Open, FileAccess.Read);
								BinaryFormatter bf = new BinaryFormatter();
								gEdit1.LoadFile(fs, bf);
							}
							catch (Exception)
							{
								// 本文が読み込めなければこのメモの本文はあきらめて次へ
								continue;
							}
							finally
							{
								if (fs != null)
									fs.Close();
							}
							str = gEdit1.GetText();
							if (WordinString(str, seachStr))
							{
								ii.idxFlag = ii.idxFlag + 100;
								tmp_il.AddIndexItems(ii);
							}
							else
							{
								if (!nLowUp)
								{
									if (ii.idxFlag != 100)
										if (WordinString(str?.ToLower(), seachStr.ToLower()))
										{
											ii.idxFlag = ii.idxFlag + 100;
											tmp_il.AddIndexItems(ii);
											continue;
										}
									if (ii.idxFlag != 100)
										if (WordinString(str?.ToUpper(), seachStr.ToUpper()))
										{
											ii.idxFlag = ii.idxFlag + 100;
											tmp_il.AddIndexItems(ii);
											continue;
										}
								}
								if (!nNarWid)
								{
									if (ii.idxFlag != 100)
										if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Narrow, 0)))
										{
											ii.idxFlag = ii.idxFlag + 100;
											tmp_il.AddIndexItems(ii);
											continue;
										}
									if (ii.idxFlag != 100)
										if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Wide, 0)))
										{
											ii.idxFlag = ii.idxFlag + 100;
											tmp_il.AddIndexItems(ii);
											continue;
										}
								}
								// The hiragana test is an else-if on the katakana test, so an item
								// is added by one of them, never by both.
								if (!nHiraKata)
									if (ii.idxFlag != 100)
										if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Katakana, 0)))
										{
											ii.idxFlag = ii.idxFlag + 100;
											tmp_il.AddIndexItems(ii);
										}
										else if (WordinString(str, Strings.StrConv(seachStr, VbStrConv.Hiragana, 0)))
										{
											ii.idxFlag = ii.idxFlag + 100;
											tmp_il.AddIndexItems(ii);
										}
							}
						}
						continue;
					}
				}
			}

			return tmp_il;

		}

		/// <summary>
		/// Double-click has no effect here; selecting a row is what opens the entry.
		/// </summary>
		private void HitlistView_DoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Maps the selected row to its hit list by type name and position. With 2 diary and 3
		/// schedule hits, the sixth row (index 5) is memo index 5 - (2 + 3) = 0. Any exception is
		/// caught and dropped, and steps already taken, such as switching the main view, stay done.
		/// </summary>
		private void HitlistView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int index = 0;
				// SelectedIndexChanged also fires when a row is deselected and nothing remains
				// selected; that case is ignored.
				if (HitlistView.SelectedItems.Count == 0)
				{
					return;
				}
				if (HitlistView.SelectedItems[0].Text == "日記")
				{
					// The main window switches to the diary view before the diary form is moved to
					// the hit's date through DiaryFound.
					pMain.toolStripDiary_Click();
					index = HitlistView.SelectedIndices[0];
					if (diary_HitList != null)
					{
						diaryform.DiaryDate = diary_HitList[index].Diary_date;
						diaryform.DiaryFound();
					}
				}
				else if (HitlistView.SelectedItems[0].Text == "スケジュール")
				{
					pMain.toolStripSchedule_Click();
					index = HitlistView.SelectedIndices[0] - diary_HitList.Count;
					if (schedule_HitList != null)
					{
						// Both the selected day and the schedule day are set to the item's
						// StartDate.
						scheduleform.Change_SelectDay(schedule_HitList[index].StartDate);
						scheduleform.Change_ScheduleDay(schedule_HitList[index].StartDate);
					}
				}
				else if (HitlistView.SelectedItems[0].Text == "メモ")
				{
					pMain.toolStripMemo_Click();
					index = HitlistView.SelectedIndices[0] - (diary_HitList.Count + schedule_HitList.Count);
					IndexItem ii = memo_HitList.SelectIndexitems(index);
					memoform.SelectSearchItem(ii);

					// Selected is set on every row of the memo form's IndexListView whose second
					// column equals the hit's title, so rows sharing that title are all affected.
					if(memo_HitList!=null)
						foreach (ListViewItem lvitem in memoform.IndexListView.Items)
						{
							if (lvitem.SubItems[1].Text == ii.idxTitle)
							{
								lvitem.Selected = true;
							}
						}
				}
			}
			catch
			{
			}
		}
	}
}
