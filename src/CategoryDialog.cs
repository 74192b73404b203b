/*
 * Edits a list of categories, each a name plus a string index. Load copies categoryList into
 * editList and the list box. The buttons change both at the same position, and OK makes
 * categoryList refer to editList. Cancel closes without touching categoryList, since nothing is
 * written back before OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 日記のカテゴリの追加・名前の変更・削除。写しを編集し、OK のときだけ categoryList に返す。
    /// </summary>
    public class CategoryDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.TextBox text_Name;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.Button btn_Rename;
        private System.Windows.Forms.Button btn_Delete;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        public List<categoryItem> categoryList = new List<categoryItem>();
        /// <summary>
        /// Working copy. Entry i always matches listBox1.Items[i], so each handler applies the list
        /// box's selected index directly to this list.
        /// </summary>
        private List<categoryItem> editList = new List<categoryItem>();

        public CategoryDialog()
        {
            InitializeComponent();
        }

        private void CategoryDialog_Load(object sender, EventArgs e)
        {
            foreach (categoryItem item in categoryList)
            {
                // Each item is rebuilt from its name and index, so renames change only this copy
                // until OK.
                editList.Add(new categoryItem(item.categoryName, item.categoryIndex));
                listBox1.Items.Add(item.categoryName);
            }
        }

        private bool CheckName()
        {
            if (string.IsNullOrEmpty(text_Name.Text))
            {
                MessageBox.Show("カテゴリ名を入力してください");
                return false;
            }
            // The comparison is exact and case-sensitive and includes the selected entry, so
            // renaming a category to its current name is refused as a duplicate.
            if (editList.Exists(delegate(categoryItem c) { return c.categoryName == text_Name.Text; }))
            {
                MessageBox.Show("同じ名前のカテゴリがあります");
                return false;
            }
            return true;
        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            if (!CheckName())
                return;
            //番号は日記ファイルに残るので、ほかと重ならない新しいものにする
            long n = DateTime.Now.Ticks;
            // Starts from the current tick count and steps up by one until no index string equals
            // it. For example, if "1000" is taken, "1001" is tried next.
            while (editList.Exists(delegate(categoryItem c) { return c.categoryIndex == n.ToString(); }))
                n++;
            editList.Add(new categoryItem(text_Name.Text, n.ToString()));
            listBox1.Items.Add(text_Name.Text);
            text_Name.Clear();
        }

        private void btn_Rename_Click(object sender, EventArgs e)
        {
            int i = listBox1.SelectedIndex;
            // With no selection (-1) or an invalid name nothing changes. On success only the name
            // changes and the index stays.
            if (i < 0 || !CheckName())
                return;
            editList[i].categoryName = text_Name.Text;
            listBox1.Items[i] = text_Name.Text;
        }

        private void btn_Delete_Click(object sender, EventArgs e)
        {
            int i = listBox1.SelectedIndex;
            if (i < 0)
                return;
            editList.RemoveAt(i);
            listBox1.Items.RemoveAt(i);
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex >= 0)
                text_Name.Text = editList[listBox1.SelectedIndex].categoryName;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // categoryList now refers to the edited list itself, replacing the reference that was
            // set before the dialog opened.
            categoryList = editList;
            this.DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.text_Name = new System.Windows.Forms.TextBox();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Rename = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(160, 148);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // text_Name
            // 
            this.text_Name.Location = new System.Drawing.Point(12, 168);
            this.text_Name.MaxLength = 20;
            this.text_Name.Name = "text_Name";
            this.text_Name.Size = new System.Drawing.Size(160, 19);
            this.text_Name.TabIndex = 1;
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(182, 12);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(75, 23);
            this.btn_Add.TabIndex = 2;
            this.btn_Add.Text = "追加";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Rename
            // 
            this.btn_Rename.Location = new System.Drawing.Point(182, 41);
            this.btn_Rename.Name = "btn_Rename";
            this.btn_Rename.Size = new System.Drawing.Size(75, 23);
            this.btn_Rename.TabIndex = 3;
            this.btn_Rename.Text = "名前の変更";
            this.btn_Rename.UseVisualStyleBackColor = true;
            this.btn_Rename.Click += new System.EventHandler(this.btn_Rename_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.Location = new System.Drawing.Point(182, 70);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(75, 23);
            this.btn_Delete.TabIndex = 4;
            this.btn_Delete.Text = "削除";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(101, 200);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 5;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(182, 200);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // CategoryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(269, 235);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.text_Name);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.btn_Rename);
            this.Controls.Add(this.btn_Delete);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CategoryDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "カテゴリの設定";
            this.Load += new System.EventHandler(this.CategoryDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
