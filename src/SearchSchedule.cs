/*
 * Runs a text search over the schedule items held in the public seachList and shows the hits in a
 * list view. A search click reads the text box and the three distinguish boxes, clears earlier
 * results, and lets SearchList append matches to HitList. The click handler then builds one list
 * row per HitList entry in the same order. Selecting a row looks up HitList at that row's index
 * and passes the item's start date to the form held in pScheduleForm, so HitList and the rows must
 * stay aligned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
	/// <summary>
	/// SearchSchedule の概要の説明です。
	/// </summary>
	public class SearchSchedule : System.Windows.Forms.Form
    {
        /// <summary>
        /// Receives the selected hit's start date; if it is still null when a row is selected, the
        /// resulting exception is swallowed by the selection handler's catch.
        /// </summary>
        public ScheduleForm pScheduleForm = null;
        /// <summary>
        /// Items searched; nothing in this class adds to it, so it must be filled before a search
        /// is run or no hits are found.
        /// </summary>
        public List<ScheduleItem> seachList = new List<ScheduleItem>();
        /// <summary>
        /// Results of the latest search, cleared at the start of each click; entry i matches row i
        /// of listView1.
        /// </summary>
        public List<ScheduleItem> HitList = new List<ScheduleItem>();

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox sarchrulegroup;
        private System.Windows.Forms.CheckBox check_HiraKata;
        private System.Windows.Forms.CheckBox check_LowUp;
        private System.Windows.Forms.CheckBox check_NaWi;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox check_foritem;
        private System.Windows.Forms.CheckBox check_formemo;
        private System.Windows.Forms.Button button_sarchcancel;
        private System.Windows.Forms.Button button_sarchstart;
        private System.Windows.Forms.CheckBox check_forplace;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// Source of the search text, read once per search click.
        /// </summary>
        TextBox combo_searchstr;
	
		public SearchSchedule()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
            
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Fills HitList, not the returned list, with every entry in seachList whose title, memo or
        /// place contains seachStr. Each flag is true when its "distinguish" box is checked, so the
        /// extra forms of seachStr are tried only when that box is cleared. With case ignored the
        /// field text is lowered or uppered along with seachStr; the width and kana forms convert
        /// only seachStr. For example, "Abc" with case ignored also finds "ABC" and "abc".
        /// </summary>
        private List<ScheduleItem> SearchList(string seachStr, bool nLowUp, bool nNarWid, bool nHiraKata)
        {
            List<ScheduleItem> SearchedList = new List<ScheduleItem>();
            int ct = seachList.Count;
            for (int i = 0; i < ct; i++)
            {
                ScheduleItem item = seachList[i];
                // Checked again for every item, so with all three target boxes cleared the method
                // returns null on the first item, while an empty seachList returns the empty list
                // without reaching this test.
                if (check_foritem.Checked == false && check_formemo.Checked == false && check_forplace.Checked == false)
                {
                    return null;
                }
                if (check_foritem.Checked)
                {
                    // Each hit is followed by continue, so an item is added at most once even if
                    // several fields or forms match; fields are tried in the order title, memo,
                    // place.
                    if (WordinString(item.Title, seachStr))
                    {
                        HitList.Add(item);
                        continue;
                    }
                    // Example with case ignored: seachStr "abc" and Title "ABC Meeting" fail the
                    // exact test, then the lowered title "abc meeting" contains "abc" and the item
                    // is added.
                    if (!nLowUp)
                    {
                        if (WordinString(item.Title?.ToLower(), seachStr.ToLower()))
                        {
                            HitList.Add(item);
                            continue;
                        }
                        if (WordinString(item.Title?.ToUpper(), seachStr.ToUpper()))
                        {
                            HitList.Add(item);
                            continue;
                        }
                    }
                    if (!nNarWid)
                    {
                        // Example with width ignored: Title "ＡＢＣ" and seachStr "ABC" fail the
                        // exact and Narrow tests, but the Wide form "ＡＢＣ" is found in the title.
                        if (WordinString(item.Title, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Narrow, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                        if (WordinString(item.Title, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Wide, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                    }
                    if (!nHiraKata)
                    {
                        // Example with kana ignored: seachStr "すし" becomes "スシ" through Katakana
                        // and matches a title containing "スシ".
                        if (WordinString(item.Title, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Katakana, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                        if (WordinString(item.Title, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Hiragana, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                    }
                }
                // Reached only when the title tests found nothing or title search is off; the
                // tests run in the same order as for the title.
                if (check_formemo.Checked)
                {
                    if (WordinString(item.Memo, seachStr))
                    {
                        HitList.Add(item);
                        continue;
                    }
                    if (!nLowUp)
                    {
                        if (WordinString(item.Memo?.ToLower(), seachStr.ToLower()))
                        {
                            HitList.Add(item);
                            continue;
                        }
                        if (WordinString(item.Memo?.ToUpper(), seachStr.ToUpper()))
                        {
                            HitList.Add(item);
                            continue;
                        }
                    }

                    if (!nNarWid)
                    {
                        if (WordinString(item.Memo, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Narrow, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                        if (WordinString(item.Memo, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Wide, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                    }
                    if (!nHiraKata)
                    {
                        if (WordinString(item.Memo, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Katakana, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                        if (WordinString(item.Memo, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Hiragana, 0)))
                        {
                            HitList.Add(item);
                            continue;
                        }
                    }
                }
                // The else holds the same tests used for title and memo; it behaves like those
                // blocks because a hit has already left through continue.
                if (check_forplace.Checked)
                {
                    if (WordinString(item.Place, seachStr))
                    {
                        HitList.Add(item);
                        continue;
                    }
                    else
                    {
                        if (!nLowUp)
                        {
                            if (WordinString(item.Place?.ToLower(), seachStr.ToLower()))
                            {
                                HitList.Add(item);
                                continue;
                            }
                            if (WordinString(item.Place?.ToUpper(), seachStr.ToUpper()))
                            {
                                HitList.Add(item);
                                continue;
                            }
                        }
                        if (!nNarWid)
                        {
                            if (WordinString(item.Place, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Narrow, 0)))
                            {
                                HitList.Add(item);
                                continue;
                            }
                            if (WordinString(item.Place, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Wide, 0)))
                            {
                                HitList.Add(item);
                                continue;
                            }
                        }
                        if (!nHiraKata)
                        {
                            if (WordinString(item.Place, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Katakana, 0)))
                            {
                                HitList.Add(item);
                                continue;
                            }
                            if (WordinString(item.Place, Microsoft.VisualBasic.Strings.StrConv(seachStr, Microsoft.VisualBasic.VbStrConv.Hiragana, 0)))
                            {
                                HitList.Add(item);
                                continue;
                            }
                        }
                    }
                }
            }
            return(SearchedList);
        }
        /// <summary>
        /// Reports whether word occurs anywhere in targetstr; an empty word never matches, so a
        /// conversion that yields an empty string adds no hit.
        /// </summary>
        private bool WordinString(string targetstr, string word)
        {
            if (word == "")
            {
                return(false);
            }
            // String.IndexOf(string) compares using the current culture, so matches follow that
            // culture's rules rather than raw character codes.
            if (targetstr.IndexOf(word) >= 0)
            {
                return(true);
            }
            else
            {
                return(false);
            }
        }
        private void button_sarchstart_Click(object sender, System.EventArgs e)
        {


            string sarchstr = combo_searchstr.Text;
            bool lowup = true;
            bool narrwidth = true;
            bool HiraKtaka = true;
            // The defaults above are overwritten here; a checked box means the distinction is
            // kept, which SearchList reads as skipping that extra form.
            lowup = this.check_LowUp.Checked;
            narrwidth = this.check_NaWi.Checked;
            HiraKtaka = this.check_HiraKata.Checked;

            // Results are cleared before the empty-text check, so an empty search also wipes the
            // previous hits and re-enables the list.
            this.listView1.Items.Clear();
            this.HitList.Clear();
            this.listView1.Enabled = true;
            if(sarchstr.Length == 0)
            {
                MessageBox.Show("検索文字列を入力してください。");
                return;
            }
            
            // Refresh paints the message now, because the search runs on the UI thread and would
            // otherwise block painting until the handler returns.
            WaitMessage WaitM = new WaitMessage("検索中です。\nしばらくおまちください");
            WaitM.Show();
            WaitM.Refresh();
            if(sarchstr != null)
            {
                SearchList(sarchstr, lowup, narrwidth, HiraKtaka);
            }
            else
            {
                return;
            }
            // Rows are added in HitList order with columns start, end, title and place, matching
            // the four headers; the selection handler depends on this order.
            for(int j=0; j<this.HitList.Count; j++)
            {
                ListViewItem itm = new ListViewItem();
                // DateTime.ToString() uses the current culture's short date and long time pattern,
                // so the time part is shown too, for example 00:00:00 when no time was set.
                itm.Text = this.HitList[j].StartDate.ToString();
                itm.SubItems.Add(this.HitList[j].EndDate.ToString());
                itm.SubItems.Add(this.HitList[j].Title);
                itm.SubItems.Add(this.HitList[j].Place);
                this.listView1.Items.Add(itm);
            }

            // The wait message is closed only after the list is filled.
            WaitM.Close();
            WaitM.Dispose();
            // With no hits the list is disabled; the next search click enables it again.
            if (HitList.Count == 0)
            {
                MessageBox.Show("検索結果がありません。");
                listView1.Enabled = false;
            }
        }

        /// <summary>
        /// Selection changes also fire when a row is deselected; then SelectedIndices is empty,
        /// indexing it throws, and the catch ignores that, as it does any failure in the two calls.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // MultiSelect is off, so index 0 is the only selected row, and it equals the
                // HitList index.
                int SelectedIndex = listView1.SelectedIndices[0];
                // The same start date goes to both calls, in this order.
                pScheduleForm.Change_SelectDay(this.HitList[SelectedIndex].StartDate); 
                pScheduleForm.Change_ScheduleDay(HitList[SelectedIndex].StartDate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also run by Esc, since this button is the form's CancelButton.
        /// </summary>
        private void button_sarchcancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        /// <summary>
        /// All six check boxes start checked, so by default every field is searched with case,
        /// width and kana distinguished; Enter runs the search through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.sarchrulegroup = new System.Windows.Forms.GroupBox();
            this.check_HiraKata = new System.Windows.Forms.CheckBox();
            this.check_LowUp = new System.Windows.Forms.CheckBox();
            this.check_NaWi = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.check_forplace = new System.Windows.Forms.CheckBox();
            this.check_foritem = new System.Windows.Forms.CheckBox();
            this.check_formemo = new System.Windows.Forms.CheckBox();
            this.button_sarchcancel = new System.Windows.Forms.Button();
            this.button_sarchstart = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.combo_searchstr = new System.Windows.Forms.TextBox();
            this.sarchrulegroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "検索文字列";
            // 
            // sarchrulegroup
            // 
            this.sarchrulegroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sarchrulegroup.Controls.Add(this.check_HiraKata);
            this.sarchrulegroup.Controls.Add(this.check_LowUp);
            this.sarchrulegroup.Controls.Add(this.check_NaWi);
            this.sarchrulegroup.Location = new System.Drawing.Point(5, 127);
            this.sarchrulegroup.Name = "sarchrulegroup";
            this.sarchrulegroup.Size = new System.Drawing.Size(384, 80);
            this.sarchrulegroup.TabIndex = 9;
            this.sarchrulegroup.TabStop = false;
            this.sarchrulegroup.Text = "検索条件";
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
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = "sarchitemgroup";
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.check_forplace);
            this.groupBox1.Controls.Add(this.check_foritem);
            this.groupBox1.Controls.Add(this.check_formemo);
            this.groupBox1.Location = new System.Drawing.Point(5, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(384, 61);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "対象アイテム";
            // 
            // check_forplace
            // 
            this.check_forplace.AutoSize = true;
            this.check_forplace.Checked = true;
            this.check_forplace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_forplace.Location = new System.Drawing.Point(146, 18);
            this.check_forplace.Name = "check_forplace";
            this.check_forplace.Size = new System.Drawing.Size(48, 16);
            this.check_forplace.TabIndex = 6;
            this.check_forplace.Text = "場所";
            this.check_forplace.UseVisualStyleBackColor = true;
            // 
            // check_foritem
            // 
            this.check_foritem.AutoSize = true;
            this.check_foritem.Checked = true;
            this.check_foritem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_foritem.Location = new System.Drawing.Point(16, 18);
            this.check_foritem.Name = "check_foritem";
            this.check_foritem.Size = new System.Drawing.Size(48, 16);
            this.check_foritem.TabIndex = 4;
            this.check_foritem.Text = "予定";
            this.check_foritem.UseVisualStyleBackColor = true;
            // 
            // check_formemo
            // 
            this.check_formemo.AutoSize = true;
            this.check_formemo.Checked = true;
            this.check_formemo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_formemo.Location = new System.Drawing.Point(16, 39);
            this.check_formemo.Name = "check_formemo";
            this.check_formemo.Size = new System.Drawing.Size(41, 16);
            this.check_formemo.TabIndex = 5;
            this.check_formemo.Text = "メモ";
            this.check_formemo.UseVisualStyleBackColor = true;
            // 
            // button_sarchcancel
            // 
            this.button_sarchcancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_sarchcancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_sarchcancel.Location = new System.Drawing.Point(307, 508);
            this.button_sarchcancel.Name = "button_sarchcancel";
            this.button_sarchcancel.Size = new System.Drawing.Size(75, 23);
            this.button_sarchcancel.TabIndex = 11;
            this.button_sarchcancel.Text = "閉じる";
            this.button_sarchcancel.UseVisualStyleBackColor = true;
            this.button_sarchcancel.Click += new System.EventHandler(this.button_sarchcancel_Click);
            // 
            // button_sarchstart
            // 
            this.button_sarchstart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_sarchstart.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_sarchstart.Location = new System.Drawing.Point(307, 225);
            this.button_sarchstart.Name = "button_sarchstart";
            this.button_sarchstart.Size = new System.Drawing.Size(75, 23);
            this.button_sarchstart.TabIndex = 10;
            this.button_sarchstart.Text = "検索";
            this.button_sarchstart.UseVisualStyleBackColor = true;
            this.button_sarchstart.Click += new System.EventHandler(this.button_sarchstart_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(5, 263);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(384, 227);
            this.listView1.TabIndex = 12;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "開始";
            this.columnHeader1.Width = 72;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "終了";
            this.columnHeader2.Width = 79;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "件名";
            this.columnHeader3.Width = 140;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "場所";
            this.columnHeader4.Width = 88;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
            // 
            // combo_searchstr
            // 
            this.combo_searchstr.Location = new System.Drawing.Point(12, 24);
            this.combo_searchstr.Name = "combo_searchstr";
            this.combo_searchstr.Size = new System.Drawing.Size(370, 19);
            this.combo_searchstr.TabIndex = 13;
            // 
            // SearchSchedule
            // 
            this.AcceptButton = this.button_sarchstart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_sarchcancel;
            this.ClientSize = new System.Drawing.Size(408, 543);
            this.Controls.Add(this.combo_searchstr);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button_sarchcancel);
            this.Controls.Add(this.button_sarchstart);
            this.Controls.Add(this.sarchrulegroup);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchSchedule";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "予定検索";
            this.sarchrulegroup.ResumeLayout(false);
            this.sarchrulegroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
