/*
 * Lists the keywords of dKeylist, copies a clicked one into the text box, and on OK returns the
 * text in keywordstr. The caller sets dKeylist and keywordstr before showing, since Load reads
 * them once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// メモのキーワードを一覧から選ぶか入力する。新しく入力したものは OK で dKeylist に加わる。
    /// </summary>
    public class KeywordDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.TextBox text_Keyword;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        public string keywordstr;
        public KeywordList dKeylist = new KeywordList();

        public KeywordDialog()
        {
            InitializeComponent();
        }

        private void KeywordDialog_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < dKeylist.count(); i++)
                listBox1.Items.Add(dKeylist.item(i));
            text_Keyword.Text = keywordstr;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex >= 0)
                text_Keyword.Text = listBox1.SelectedItem.ToString();
        }

        /// <summary>
        /// Double-clicking the list also runs this, after the first click has already copied the
        /// item into the text box.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            keywordstr = text_Keyword.Text;
            // Only non-empty text not already in the list box is added, so a keyword picked from
            // the list is not stored twice.
            if (keywordstr.Length != 0 && !listBox1.Items.Contains(keywordstr))
                dKeylist.addKeyword(keywordstr);
            this.DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.text_Keyword = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // text_Keyword
            // 
            this.text_Keyword.Location = new System.Drawing.Point(12, 12);
            this.text_Keyword.Name = "text_Keyword";
            this.text_Keyword.Size = new System.Drawing.Size(186, 19);
            this.text_Keyword.TabIndex = 0;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(12, 38);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(186, 136);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.DoubleClick += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(42, 184);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(123, 184);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // KeywordDialog
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(210, 219);
            this.Controls.Add(this.text_Keyword);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeywordDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "キーワード";
            this.Load += new System.EventHandler(this.KeywordDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
