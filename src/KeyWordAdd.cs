/*
 * Asks for one keyword; OK stores non-empty text in straddkey and closes, Cancel closes and leaves
 * straddkey unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 新しいキーワードを入力する。OK なら straddkey に入る。
    /// </summary>
    public class KeyWordAdd : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox text_Keyword;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        public string straddkey;

        public KeyWordAdd()
        {
            InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Only an empty string is refused, so text of spaces is accepted; Enter also reaches
            // here through AcceptButton.
            if (text_Keyword.Text.Length == 0)
            {
                MessageBox.Show("キーワードを入力してください");
                return;
            }
            straddkey = text_Keyword.Text;
            this.DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.text_Keyword = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // text_Keyword
            // 
            this.text_Keyword.Location = new System.Drawing.Point(12, 15);
            this.text_Keyword.Name = "text_Keyword";
            this.text_Keyword.Size = new System.Drawing.Size(186, 19);
            this.text_Keyword.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(42, 48);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(123, 48);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // KeyWordAdd
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(210, 83);
            this.Controls.Add(this.text_Keyword);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeyWordAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "キーワードの追加";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
