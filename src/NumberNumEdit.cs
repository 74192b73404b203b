/*
 * Dialog that edits the number of one Numberstruct. Load copies its name, unit and value into the
 * controls, and OK writes the parsed value back into TodayNum and closes the dialog. Because
 * TodayNum is a struct field, the caller must read the result back from this form after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// その日の数値を入力する。空にして OK なら 16777215（値なし）を返す。
    /// </summary>
    public class NumberNumEdit : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_Unit;
        private System.Windows.Forms.TextBox text_Number;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        public DiaryForm diaryform;
        public Numberstruct TodayNum;

        public NumberNumEdit()
        {
            InitializeComponent();
        }

        private void NumberNumEdit_Load(object sender, EventArgs e)
        {
            label_Name.Text = TodayNum.num_Name;
            label_Unit.Text = TodayNum.num_Unit;
            text_Number.Text = TodayNum.num_Number.ToString();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Empty text leaves 16777215 (no value). "12.5" stores 12.5. "abc" shows the message,
            // and the dialog stays open.
            double d = 16777215;
            if (text_Number.Text.Length != 0 && !double.TryParse(text_Number.Text, out d))
            {
                MessageBox.Show("数値を入力してください");
                return;
            }
            TodayNum.num_Number = d;
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.label_Name = new System.Windows.Forms.Label();
            this.label_Unit = new System.Windows.Forms.Label();
            this.text_Number = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.Location = new System.Drawing.Point(10, 19);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(70, 19);
            this.label_Name.TabIndex = 2;
            this.label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // text_Number
            // 
            this.text_Number.Location = new System.Drawing.Point(86, 19);
            this.text_Number.Name = "text_Number";
            this.text_Number.Size = new System.Drawing.Size(70, 19);
            this.text_Number.TabIndex = 0;
            this.text_Number.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_Unit
            // 
            this.label_Unit.AutoSize = true;
            this.label_Unit.Location = new System.Drawing.Point(162, 22);
            this.label_Unit.Name = "label_Unit";
            this.label_Unit.TabIndex = 3;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(23, 60);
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
            this.btn_Cancel.Location = new System.Drawing.Point(104, 60);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // NumberNumEdit
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(210, 95);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.text_Number);
            this.Controls.Add(this.label_Unit);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumberNumEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数値の入力";
            this.Load += new System.EventHandler(this.NumberNumEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
