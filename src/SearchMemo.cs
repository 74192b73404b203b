/*
 * Runs a memo search dialog. The caller fills selectIndexList, SelectFolderFullPath and mForm. The
 * search button copies the selected index entries into seachList, can widen that list through
 * mForm.SearchSubMemo, and then runs SearchList to build HitList. SearchList checks each entry's
 * title, memo body and keyword against the search string, trying extra spellings for each rule the
 * user left unchecked, and WordinString does the substring test. Hits are listed in HitlistView in
 * HitList order, and a double click passes the chosen entry back to mForm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualBasic;

namespace MiraiDiary
{
	public class SearchMemo : System.Windows.Forms.Form
	{
        /// <summary>
        /// Root folder searched recursively for .mef body files; it must be set before a body
        /// search, since it goes straight to Directory.GetFiles.
        /// </summary>
        public string		SelectFolderFullPath;
		/// <summary>
		/// Entries chosen by the caller; each search copies them into seachList, and this list is
		/// only read here.
		/// </summary>
		public IndexList selectIndexList = new IndexList();
		/// <summary>
		/// Working list for the current search, cleared and rebuilt on every click, and replaced by
		/// the list mForm.SearchSubMemo returns when subfolders are included.
		/// </summary>
		public IndexList seachList = new IndexList();
		/// <summary>
		/// Result of the last search; its order must match the rows of HitlistView, because the
		/// double-click handler indexes it by the selected row number.
		/// </summary>
		public IndexList HitList = new IndexList();
		/// <summary>
		/// Owning memo window; it must be assigned before a subfolder search or a double click,
		/// since both call it.
		/// </summary>
		public MemoForm mForm;

		/// <summary>
		/// Every non-empty search string is appended here on each click.
		/// </summary>
		private System.Collections.Generic.List<string> strList =
			new System.Collections.Generic.List<string>();

		private System.ComponentModel.IContainer components;

        public SearchMemo()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.check_foritem = new System.Windows.Forms.CheckBox();
			this.check_formemo = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkforkeyword = new System.Windows.Forms.CheckBox();
			this.sarchrulegroup = new System.Windows.Forms.GroupBox();
			this.check_SubFolder = new System.Windows.Forms.CheckBox();
			this.gEdit1 = new MiraiDiary.GEdit();
			this.check_HiraKata = new System.Windows.Forms.CheckBox();
			this.check_LowUp = new System.Windows.Forms.CheckBox();
			this.check_NaWi = new System.Windows.Forms.CheckBox();
			this.button_sarchstart = new System.Windows.Forms.Button();
			this.button_sarchcancel = new System.Windows.Forms.Button();
			this.text_searchFolder = new System.Windows.Forms.TextBox();
			this.HitlistView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.combo_searchstr = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.sarchrulegroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "検索文字列";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "対象フォルダ";
			// 
			// check_foritem
			// 
			this.check_foritem.AutoSize = true;
			this.check_foritem.Checked = true;
			this.check_foritem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_foritem.Location = new System.Drawing.Point(16, 18);
			this.check_foritem.Name = "check_foritem";
			this.check_foritem.Size = new System.Drawing.Size(59, 16);
			this.check_foritem.TabIndex = 4;
			this.check_foritem.Text = "タイトル";
			this.check_foritem.UseVisualStyleBackColor = true;
			// 
			// check_formemo
			// 
			this.check_formemo.AutoSize = true;
			this.check_formemo.Checked = true;
			this.check_formemo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_formemo.Location = new System.Drawing.Point(16, 39);
			this.check_formemo.Name = "check_formemo";
			this.check_formemo.Size = new System.Drawing.Size(65, 16);
			this.check_formemo.TabIndex = 5;
			this.check_formemo.Text = "メモ本文";
			this.check_formemo.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = "sarchitemgroup";
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.checkforkeyword);
			this.groupBox1.Controls.Add(this.check_foritem);
			this.groupBox1.Controls.Add(this.check_formemo);
			this.groupBox1.Location = new System.Drawing.Point(12, 89);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(318, 61);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "対象アイテム";
			// 
			// checkforkeyword
			// 
			this.checkforkeyword.AutoSize = true;
			this.checkforkeyword.Checked = true;
			this.checkforkeyword.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkforkeyword.Location = new System.Drawing.Point(145, 17);
			this.checkforkeyword.Name = "checkforkeyword";
			this.checkforkeyword.Size = new System.Drawing.Size(72, 16);
			this.checkforkeyword.TabIndex = 6;
			this.checkforkeyword.Text = "キーワード";
			this.checkforkeyword.UseVisualStyleBackColor = true;
			// 
			// sarchrulegroup
			// 
			this.sarchrulegroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.sarchrulegroup.Controls.Add(this.check_SubFolder);
			this.sarchrulegroup.Controls.Add(this.gEdit1);
			this.sarchrulegroup.Controls.Add(this.check_HiraKata);
			this.sarchrulegroup.Controls.Add(this.check_LowUp);
			this.sarchrulegroup.Controls.Add(this.check_NaWi);
			this.sarchrulegroup.Location = new System.Drawing.Point(12, 156);
			this.sarchrulegroup.Name = "sarchrulegroup";
			this.sarchrulegroup.Size = new System.Drawing.Size(318, 104);
			this.sarchrulegroup.TabIndex = 7;
			this.sarchrulegroup.TabStop = false;
			this.sarchrulegroup.Text = "検索条件";
			// 
			// check_SubFolder
			// 
			this.check_SubFolder.AutoSize = true;
			this.check_SubFolder.Checked = true;
			this.check_SubFolder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_SubFolder.Location = new System.Drawing.Point(16, 80);
			this.check_SubFolder.Name = "check_SubFolder";
			this.check_SubFolder.Size = new System.Drawing.Size(140, 16);
			this.check_SubFolder.TabIndex = 7;
			this.check_SubFolder.Text = "サブフォルダまで検索する";
			this.check_SubFolder.UseVisualStyleBackColor = true;
			// 
			// gEdit1
			// 
			this.gEdit1.AllowDrop = true;
			this.gEdit1.AutoSize = true;
			this.gEdit1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gEdit1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.gEdit1.Location = new System.Drawing.Point(178, -28);
			this.gEdit1.Name = "gEdit1";
			this.gEdit1.Size = new System.Drawing.Size(126, 108);
			this.gEdit1.TabIndex = 6;
			this.gEdit1.Visible = false;
			// 
			// check_HiraKata
			// 
			this.check_HiraKata.AutoSize = true;
			this.check_HiraKata.Checked = true;
			this.check_HiraKata.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_HiraKata.Location = new System.Drawing.Point(16, 58);
			this.check_HiraKata.Name = "check_HiraKata";
			this.check_HiraKata.Size = new System.Drawing.Size(158, 16);
			this.check_HiraKata.TabIndex = 6;
			this.check_HiraKata.Text = "ひらがなとカタカナを区別する";
			this.check_HiraKata.UseVisualStyleBackColor = true;
			// 
			// check_LowUp
			// 
			this.check_LowUp.AutoSize = true;
			this.check_LowUp.Checked = true;
			this.check_LowUp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_LowUp.Location = new System.Drawing.Point(16, 18);
			this.check_LowUp.Name = "check_LowUp";
			this.check_LowUp.Size = new System.Drawing.Size(156, 16);
			this.check_LowUp.TabIndex = 4;
			this.check_LowUp.Text = "大文字と小文字を区別する";
			this.check_LowUp.UseVisualStyleBackColor = true;
			// 
			// check_NaWi
			// 
			this.check_NaWi.Checked = true;
			this.check_NaWi.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_NaWi.Location = new System.Drawing.Point(16, 38);
			this.check_NaWi.Name = "check_NaWi";
			this.check_NaWi.Size = new System.Drawing.Size(132, 16);
			this.check_NaWi.TabIndex = 5;
			this.check_NaWi.Text = "全角と半角を区別する";
			this.check_NaWi.UseVisualStyleBackColor = true;
			// 
			// button_sarchstart
			// 
			this.button_sarchstart.Location = new System.Drawing.Point(241, 275);
			this.button_sarchstart.Name = "button_sarchstart";
			this.button_sarchstart.Size = new System.Drawing.Size(75, 23);
			this.button_sarchstart.TabIndex = 8;
			this.button_sarchstart.Text = "検索";
			this.button_sarchstart.UseVisualStyleBackColor = true;
			this.button_sarchstart.Click += new System.EventHandler(this.button_sarchstart_Click);
			// 
			// button_sarchcancel
			// 
			this.button_sarchcancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_sarchcancel.Location = new System.Drawing.Point(222, 534);
			this.button_sarchcancel.Name = "button_sarchcancel";
			this.button_sarchcancel.Size = new System.Drawing.Size(75, 23);
			this.button_sarchcancel.TabIndex = 9;
			this.button_sarchcancel.Text = "閉じる";
			this.button_sarchcancel.UseVisualStyleBackColor = true;
			this.button_sarchcancel.Click += new System.EventHandler(this.button_sarchcancel_Click);
			// 
			// text_searchFolder
			// 
			this.text_searchFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.text_searchFolder.Location = new System.Drawing.Point(12, 63);
			this.text_searchFolder.Name = "text_searchFolder";
			this.text_searchFolder.ReadOnly = true;
			this.text_searchFolder.Size = new System.Drawing.Size(319, 19);
			this.text_searchFolder.TabIndex = 10;
			// 
			// HitlistView
			// 
			this.HitlistView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.HitlistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
			this.HitlistView.FullRowSelect = true;
			this.HitlistView.HideSelection = false;
			this.HitlistView.Location = new System.Drawing.Point(12, 315);
			this.HitlistView.MultiSelect = false;
			this.HitlistView.Name = "HitlistView";
			this.HitlistView.Size = new System.Drawing.Size(318, 201);
			this.HitlistView.TabIndex = 13;
			this.HitlistView.UseCompatibleStateImageBehavior = false;
			this.HitlistView.View = System.Windows.Forms.View.Details;
			this.HitlistView.DoubleClick += new System.EventHandler(this.HitlistView_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 31;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "タイトル";
			this.columnHeader2.Width = 135;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "日時";
			this.columnHeader3.Width = 148;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
			// 
			// combo_searchstr
			// 
			this.combo_searchstr.Location = new System.Drawing.Point(12, 22);
			this.combo_searchstr.Name = "combo_searchstr";
			this.combo_searchstr.Size = new System.Drawing.Size(318, 19);
			this.combo_searchstr.TabIndex = 14;
			// 
			// SearchMemo
			// 
			this.AcceptButton = this.button_sarchstart;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_sarchcancel;
			this.ClientSize = new System.Drawing.Size(347, 572);
			this.Controls.Add(this.combo_searchstr);
			this.Controls.Add(this.HitlistView);
			this.Controls.Add(this.text_searchFolder);
			this.Controls.Add(this.button_sarchcancel);
			this.Controls.Add(this.button_sarchstart);
			this.Controls.Add(this.sarchrulegroup);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchMemo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "メモ検索";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.sarchrulegroup.ResumeLayout(false);
			this.sarchrulegroup.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox check_foritem;
		private System.Windows.Forms.CheckBox check_formemo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox sarchrulegroup;
		private System.Windows.Forms.CheckBox check_LowUp;
		private System.Windows.Forms.CheckBox check_NaWi;
		private System.Windows.Forms.CheckBox check_HiraKata;
		private System.Windows.Forms.Button button_sarchstart;
		private System.Windows.Forms.Button button_sarchcancel;
		public System.Windows.Forms.TextBox text_searchFolder;
		private System.Windows.Forms.ListView HitlistView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Invisible editor used only as a loader: each memo body is read into it so that its plain
		/// text can be searched.
		/// </summary>
		private MiraiDiary.GEdit gEdit1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.CheckBox checkforkeyword;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.TextBox combo_searchstr;
		private System.Windows.Forms.CheckBox check_SubFolder;

		//指定のバイナリファイルからオブジェクトを読み込む.
		public static Object LoadFromBinaryFile(string path)
		{
			System.IO.FileStream fs = new System.IO.FileStream(
				path, System.IO.FileMode.Open,
				System.IO.FileAccess.Read);
			BinaryFormatter bf = new BinaryFormatter();

			// The stream is opened before the using block but disposed by it, so the file closes
			// whether Deserialize returns or throws.
			using( fs )
				return bf.Deserialize(fs);
		}

		//念のために
		private void checkBox2_CheckedChanged(
			object sender, EventArgs e)
		{
		}

		//閉じるボタンの処理
		private void button_sarchcancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		//検索開始ボタンの処理
		private void button_sarchstart_Click(object sender, System.EventArgs e)
		{
			// Old results are cleared before the input is checked, so an empty search string also
			// leaves the list empty.
			this.HitlistView.Items.Clear();

			string  searchstr = null;
			bool	LowUp = true;
			bool	NarWid = true;
			bool	HiraKata = true;

			//検索文字列
			searchstr = this.combo_searchstr.Text;
			// Turns the list back on after a previous search with no hits disabled it.
			this.HitlistView.Enabled = true;

			//検索文字列が無ければ抜ける
			if( searchstr.Length==0 )
			{
				MessageBox.Show("検索文字列を入力してください。");
				return;
			}
			strList.Add( searchstr );

			//対象アイテム
			bool	foritem, formemo, forkeyword;

			//チェック項目を取得
			foritem = check_foritem.Checked;
			formemo = check_formemo.Checked;
			forkeyword = checkforkeyword.Checked;

			LowUp = check_LowUp.Checked;
			NarWid = check_NaWi.Checked;
			HiraKata = check_HiraKata.Checked;

			seachList.Clear();

			//選択インデックスリストから
			//検索対象リストを作る
			for(int i=0; i<selectIndexList.NumbeofItem(); i++)
			{
				// Copying entry by entry means the later subfolder expansion works on this copy
				// and not on selectIndexList.
				seachList.AddIndexItems(
					selectIndexList.SelectIndexitems( i ));
			}

			//サブフォルダーまで検索条件が指定されていれば、
			//サブフォルダーのリストまで含める
			if( check_SubFolder.Checked )
			{
				seachList = mForm.SearchSubMemo( seachList );
			}


			//HitList を作る

			//検索中のメッセージ表示
			WaitMessage	waithForm = new WaitMessage("検索中です。\nしばらくおまちください");
			waithForm.Show();
			// Refresh paints the wait message at once, because the search below runs on the UI
			// thread and nothing repaints until it ends.
			waithForm.Refresh();
			
			if( searchstr != null )
				HitList = SearchList( searchstr,
					LowUp, NarWid, HiraKata,
					foritem, formemo, forkeyword );
			else
				return;

			waithForm.Close();
			waithForm.Dispose();


			//ヒットしませんでした。
			if( HitList == null )
			{
				// SearchList returns null only when title, body and keyword are all unchecked.
				MessageBox.Show("検索結果がありません。");
				this.HitlistView.Enabled = false;
				return;
			}

			//アイテムがなかったら"検索結果がありません。"
			if( HitList.NumbeofItem() == 0 )
			{
				MessageBox.Show("検索結果がありません。");
				this.HitlistView.Enabled = false;
				return;
			}

			//検索結果の表示
			if( HitList.NumbeofItem() !=0 )
			{
				int	NumberofItem = HitList.NumbeofItem();
				for( int i=0; i<NumberofItem; i++ )
				{
					IndexItem idxItem;
					idxItem = HitList.SelectIndexitems(i);

					if( idxItem == null )
						return;

					ListViewItem newItem = new ListViewItem();
					// The flag keeps the icon number in its last two digits, e.g. a flag of 203
					// gives image 3.
					newItem.ImageIndex = idxItem.idxFlag % 100;
					newItem.SubItems.Add( idxItem.idxTitle );
					newItem.SubItems.Add( idxItem.idxDate.ToString( "yyyy年MM月dd日(ddd) HH:mm:ss" ) );
					// The file name is a fourth sub item with no column header, so the view does
					// not show it.
					newItem.SubItems.Add( idxItem.idxFile );

					this.HitlistView.Items.Add( newItem );
				}

				//検索の結果、該当なしの場合
				if( NumberofItem == 0 )
				{
					MessageBox.Show("検索結果がありません。");
					this.HitlistView.Enabled = false;
				}

				this.HitlistView.Invalidate();
			}
		}

		//実際に検索をおこなうプロシージャ 
		//検索する文字列
		//文字列チェック(オプション)
		//検索の対象
		private IndexList SearchList( string seachStr,
			bool nLowUp, bool nNarWid, bool nHiraKata,
			bool foritem, bool formemo, bool forkeyword )
		{
			// This local HitList hides the field; the caller stores the returned list in the
			// field.
			IndexList HitList = new IndexList();

			int memonumber = seachList.NumbeofItem();
			for( int i=0 ; i<memonumber ; i++ )
			{
				IndexItem indexItem = seachList.SelectIndexitems(i);

				//対象アイテムがチェックされていなかったら
				if( !foritem && !formemo && !forkeyword )
				{
					// The check sits inside the loop, so with an empty seachList the method
					// returns an empty list, not null.
					return null;
				}

				//タイトルのなかから
				if( foritem )
				{
					//区別する 
					if( WordinString( indexItem.idxTitle, seachStr ))
					{
						// Each continue ends the entry after its first hit, so an entry that
						// matches in both title and body is added once.
						HitList.AddIndexItems( indexItem );
						continue;
						//見つかった場合、
					}

					//区別しない場合
					if( !nLowUp )
					{
						// Both sides are folded, first to lower case and then to upper case, so
						// case differences alone do not block a match.
						if( WordinString( indexItem.idxTitle.ToLower(), seachStr.ToLower() ))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
						else if( WordinString( indexItem.idxTitle.ToUpper(), seachStr.ToUpper() ))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
					}

					//全角半角区別
					if( !nNarWid )
					{
						// Only the search string is converted, never the title: searching "ABC"
						// also tries "ＡＢＣ", which finds a title written in full-width letters.
						if( WordinString( indexItem.idxTitle, Strings.StrConv( seachStr , VbStrConv.Narrow , 0)))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
						else if( WordinString( indexItem.idxTitle, Strings.StrConv( seachStr , VbStrConv.Wide , 0)))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
					}

					//ひらがなカタカナ区別
					if( !nHiraKata )
					{
						// As with width, only the search string is turned into katakana and then
						// into hiragana and compared with the unchanged title.
						if( WordinString( indexItem.idxTitle, Strings.StrConv( seachStr, VbStrConv.Katakana, 0) ) )
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
						else if( WordinString( indexItem.idxTitle, Strings.StrConv( seachStr , VbStrConv.Hiragana , 0)))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
					}
				}
				
				//本文のなかから
				if( formemo )
				{
					//メモファイルのパス
					string tmpStr;
					//サブフォルダのメモの本文はそのフォルダにある
					string[] mefFiles = Directory.GetFiles( SelectFolderFullPath,
						indexItem.idxFile+".mef", SearchOption.AllDirectories );
					// The first match under any subfolder is used; when none is found, File.Exists
					// fails and the body check is skipped for this entry.
					tmpStr = ( mefFiles.Length > 0 ) ? mefFiles[0] : "";
					if( System.IO.File.Exists( tmpStr ) )
					{
						//インデックスに対応するファイル名.mef
						//というファイルをひらく
						//いったんgEdit1に読み込む.
						System.IO.FileStream fsmef = null;
						try{
							fsmef = new FileStream( tmpStr,
								FileMode.Open , FileAccess.Read );
							BinaryFormatter formatter = new BinaryFormatter();
							gEdit1.LoadFile( fsmef,
								formatter );
							//MEF形式ファイルからgEdit1へ読み込み
						}
						catch
						{
							//ファイルが開けなかった場合、本文は空として続ける
							gEdit1.Clear();
						}
						finally
						{
							// Closed in finally so that the file is released even when LoadFile
							// throws.
							if( fsmef != null )
								fsmef.Close();
						}

						// After a failed load, Clear leaves the text empty, so the body gives no
						// hit.
						string	contentStr = gEdit1.GetText();

						//区別する 
						if( WordinString( contentStr, seachStr ))
						{
							HitList.AddIndexItems( indexItem );
							continue;
							//見つかった場合、
						}

						//区別しない場合
						if( !nLowUp )
						{
							if( WordinString( contentStr.ToLower(), seachStr.ToLower() ))
							{
								HitList.AddIndexItems( indexItem );
								continue;
							}
							else if( WordinString( contentStr.ToUpper(), seachStr.ToUpper() ))
							{
								HitList.AddIndexItems( indexItem );
								continue;
							}
						}

						//全角半角区別
						if( !nNarWid )
						{
							if( WordinString( contentStr, Strings.StrConv( seachStr , VbStrConv.Narrow , 0)))
							{
								HitList.AddIndexItems( indexItem );
								continue;
							}
							else if( WordinString( contentStr, Strings.StrConv( seachStr , VbStrConv.Wide , 0)))
							{
								HitList.AddIndexItems( indexItem );
								continue;
							}
						}

						//ひらがなカタカナ区別
						if( !nHiraKata )
						{
							if( WordinString( contentStr, Strings.StrConv( seachStr , VbStrConv.Katakana , 0)))
							{
								HitList.AddIndexItems( indexItem );
								continue;
							}
							else if( WordinString( contentStr, Strings.StrConv( seachStr , VbStrConv.Hiragana , 0)))
							{
								HitList.AddIndexItems( indexItem );
								continue;
							}
						}
					}

				}
				
				//キーワードのなかから
				if( forkeyword && indexItem.idxKeyword != null )
				{
					//区別する 
					if( WordinString( indexItem.idxKeyword, seachStr ))
					{
						HitList.AddIndexItems( indexItem );
						continue;
						//見つかった場合、
					}

					//区別しない場合
					if( !nLowUp )
					{
						// The keyword section runs only when the entry has a keyword, because the
						// calls below would fail on null.
						if( WordinString( indexItem.idxKeyword.ToLower(), seachStr.ToLower() ))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
						else if( WordinString( indexItem.idxKeyword.ToUpper(), seachStr.ToUpper() ))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
					}

					//全角半角区別
					if( !nNarWid )
					{
						if( WordinString( indexItem.idxKeyword, Strings.StrConv( seachStr , VbStrConv.Narrow , 0)))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
						else if( WordinString( indexItem.idxKeyword, Strings.StrConv( seachStr , VbStrConv.Wide , 0)))
						{
							HitList.AddIndexItems( indexItem );
							continue;
						}
					}

					//ひらがなカタカナ区別
					if( !nHiraKata )
					{
						if( WordinString( indexItem.idxKeyword, Strings.StrConv( seachStr , VbStrConv.Katakana , 0)))
						{
							// No continue is needed here because keywords are the last section,
							// and else-if still adds the entry at most once.
							HitList.AddIndexItems( indexItem );
						}
						else if( WordinString( indexItem.idxKeyword, Strings.StrConv( seachStr , VbStrConv.Hiragana , 0)))
						{
							HitList.AddIndexItems( indexItem );
						}
					}

				}
			}

			return HitList;
		}

		//target中にword文字列を含んでいれば、真.
		private bool WordinString( string targetstr, string word )
		{
			// An empty word never matches, though IndexOf would report it found at position 0.
			if( word=="" )
				return false;

			//含んでいれば、
			if( targetstr.IndexOf( word ) >= 0 )
			{
				// IndexOf(string) compares with the current culture's rules, not ordinal.
				return true;
			}

			return false;
		}

		//ダブルクリック
		private void HitlistView_DoubleClick(object sender, System.EventArgs e)
		{
			//クリックされたアイテムを取得
			IndexItem tmpIndex = HitList.SelectIndexitems( HitlistView.SelectedIndices[0]);

			//memoFormに送る
			mForm.SelectSearchItem( tmpIndex );

			// Every row of the memo window whose fifth sub item equals the entry's file name is
			// selected; rows selected before are not cleared.
			foreach( ListViewItem lvitem in mForm.IndexListView.Items )
			{
				if( lvitem.SubItems[ 4 ].Text == tmpIndex.idxFile )
				{
					lvitem.Selected = true;
				}
			}
		}
	}
}
