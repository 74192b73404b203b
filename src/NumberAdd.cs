/*
 * Modal dialog that collects a name and a unit for a numeric item. A caller may preset num_name
 * and num_unit before showing it, and the Load handler copies any non-null preset into the text
 * box and combo box. OK checks the name, copies both values back into those fields and closes with
 * DialogResult.OK. Cancel or Escape closes with DialogResult.Cancel and leaves the fields
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    public class NumberAdd : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox text_Name;
        private System.Windows.Forms.ComboBox combo_unit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
        /// <summary>
        /// Caller-facing input and output: read on Load to prefill the controls, and overwritten
        /// only when OK passes the name checks.
        /// </summary>
        public string num_name;
        public string num_unit;
        private System.Windows.Forms.HelpProvider helpProvider1;

        public NumberAdd()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            btn_Cancel.DialogResult = DialogResult.Cancel;

        }


        private void btn_OK_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(text_Name.Text))
            {
                MessageBox.Show("数値名は入力してください");
                return;
            }
            // A name of 1 to 10 characters passes; the text box's MaxLength of 8 also limits what
            // can be typed.
            if (text_Name.Text.Length > 10)
            {
                MessageBox.Show("数値名は10文字以内にしてください");
                return;
            }
            num_name = text_Name.Text;
            // The combo box is editable, so the unit may be any typed text or an empty string, not
            // only a listed item; it is not checked.
            num_unit = combo_unit.Text;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK; the
            // early returns above keep the dialog open.
            this.DialogResult = DialogResult.OK;
        }
        private void NumberAdd_Load(object sender, System.EventArgs e)
        {
            if (num_name != null)
            {
                text_Name.Text = num_name;
            }
            if (num_unit != null)
            {
                combo_unit.Text = num_unit;
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
        	this.text_Name = new System.Windows.Forms.TextBox();
        	this.combo_unit = new System.Windows.Forms.ComboBox();
        	this.label1 = new System.Windows.Forms.Label();
        	this.label2 = new System.Windows.Forms.Label();
        	this.btn_Cancel = new System.Windows.Forms.Button();
        	this.btn_OK = new System.Windows.Forms.Button();
        	this.helpProvider1 = new System.Windows.Forms.HelpProvider();
        	this.SuspendLayout();
        	// 
        	// text_Name
        	// 
        	this.text_Name.Location = new System.Drawing.Point(70, 19);
        	this.text_Name.MaxLength = 8;
        	this.text_Name.Name = "text_Name";
        	this.text_Name.Size = new System.Drawing.Size(100, 19);
        	this.text_Name.TabIndex = 0;
        	// 
        	// combo_unit
        	// 
        	this.combo_unit.FormattingEnabled = true;
        	this.combo_unit.Items.AddRange(new object[] {
									"kg",
									"g",
									"円",
									"冊",
									"杯",
									"℃",
									"kcal",
									"km",
									"m",
									"回"});
        	this.combo_unit.Location = new System.Drawing.Point(70, 55);
        	this.combo_unit.Name = "combo_unit";
        	this.combo_unit.Size = new System.Drawing.Size(100, 20);
        	this.combo_unit.TabIndex = 1;
        	// 
        	// label1
        	// 
        	this.label1.AutoSize = true;
        	this.label1.Location = new System.Drawing.Point(10, 25);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(41, 12);
        	this.label1.TabIndex = 2;
        	this.label1.Text = "数値名";
        	// 
        	// label2
        	// 
        	this.label2.AutoSize = true;
        	this.label2.Location = new System.Drawing.Point(22, 58);
        	this.label2.Name = "label2";
        	this.label2.Size = new System.Drawing.Size(29, 12);
        	this.label2.TabIndex = 3;
        	this.label2.Text = "単位";
        	// 
        	// btn_Cancel
        	// 
        	this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.btn_Cancel.Location = new System.Drawing.Point(104, 114);
        	this.btn_Cancel.Name = "btn_Cancel";
        	this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
        	this.btn_Cancel.TabIndex = 9;
        	this.btn_Cancel.Text = "キャンセル";
        	this.btn_Cancel.UseVisualStyleBackColor = true;
        	// 
        	// btn_OK
        	// 
        	this.btn_OK.Location = new System.Drawing.Point(23, 114);
        	this.btn_OK.Name = "btn_OK";
        	this.btn_OK.Size = new System.Drawing.Size(75, 23);
        	this.btn_OK.TabIndex = 8;
        	this.btn_OK.Text = "OK";
        	this.btn_OK.UseVisualStyleBackColor = true;
        	this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
        	// 
        	// helpProvider1
        	// 
        	this.helpProvider1.HelpNamespace = "MiraiDiary.chm";
        	// 
        	// NumberAdd
        	// 
        	this.AcceptButton = this.btn_OK;
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.CancelButton = this.btn_Cancel;
        	this.ClientSize = new System.Drawing.Size(210, 149);
        	this.Controls.Add(this.btn_Cancel);
        	this.Controls.Add(this.btn_OK);
        	this.Controls.Add(this.label2);
        	this.Controls.Add(this.label1);
        	this.Controls.Add(this.combo_unit);
        	this.Controls.Add(this.text_Name);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "NumberAdd";
        	this.helpProvider1.SetShowHelp(this, true);
        	this.ShowIcon = false;
        	this.ShowInTaskbar = false;
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        	this.Text = "数値の設定";
        	this.Load += new System.EventHandler(this.NumberAdd_Load);
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        #endregion
    }
}
