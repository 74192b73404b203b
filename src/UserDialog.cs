/*
 * Picks an existing user or creates a new one. The caller fills userList before showing the
 * dialog. Load lists the user names and preselects the first. On OK, a typed name builds a new
 * DIARY_USER from the color index and icon number, and names already listed are refused. With no
 * name typed, the selected list entry is returned. The result goes into selectUser with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// ユーザの選択・新規作成（名前・色・アイコン）
    /// </summary>
    public class UserDialog : Form
    {
        /// <summary>
        /// Must be filled before the dialog is shown, since Load reads it once. Its order defines
        /// the list box indices used on OK.
        /// </summary>
        public List<DIARY_USER> userList = new List<DIARY_USER>();
        /// <summary>
        /// Stays null unless OK succeeds.
        /// </summary>
        public DIARY_USER selectUser;

        private ListBox listBox_user = new ListBox();
        private TextBox text_name = new TextBox();
        private ComboBox combo_color = new ComboBox();
        private NumericUpDown num_image = new NumericUpDown();
        private Button btn_OK = new Button();
        private Button btn_Cancel = new Button();

        public UserDialog()
        {
            Label label1 = new Label();
            label1.Text = "ユーザー";
            label1.SetBounds(12, 9, 200, 16);
            listBox_user.SetBounds(12, 28, 200, 112);
            Label label2 = new Label();
            label2.Text = "新しいユーザー名";
            label2.SetBounds(12, 150, 200, 16);
            text_name.SetBounds(12, 168, 200, 20);
            Label label3 = new Label();
            label3.Text = "色";
            label3.SetBounds(12, 198, 40, 16);
            combo_color.DropDownStyle = ComboBoxStyle.DropDownList;
            // The stored color is the combo's SelectedIndex, not the name shown.
            combo_color.Items.AddRange(Enum.GetNames(typeof(Colors)));
            combo_color.SelectedIndex = 0;
            combo_color.SetBounds(60, 195, 152, 20);
            Label label4 = new Label();
            label4.Text = "アイコン";
            label4.SetBounds(12, 226, 48, 16);
            // Icon numbers range from 0 to 35, with the default minimum of 0.
            num_image.Maximum = 35;
            num_image.SetBounds(60, 223, 60, 20);
            btn_OK.Text = "OK";
            btn_OK.SetBounds(56, 256, 75, 23);
            btn_OK.Click += new EventHandler(btn_OK_Click);
            btn_Cancel.Text = "キャンセル";
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.SetBounds(137, 256, 75, 23);
            this.Controls.AddRange(new Control[] { label1, listBox_user, label2, text_name, label3, combo_color, label4, num_image, btn_OK, btn_Cancel });
            this.AcceptButton = btn_OK;
            this.CancelButton = btn_Cancel;
            this.ClientSize = new System.Drawing.Size(226, 291);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "ユーザーの選択";
            this.Load += new EventHandler(UserDialog_Load);
        }

        private void UserDialog_Load(object sender, EventArgs e)
        {
            foreach (DIARY_USER u in userList)
            {
                // Only names are listed, and list box index i stays userList[i], which the OK
                // handler relies on.
                listBox_user.Items.Add(u.user);
            }
            if (listBox_user.Items.Count > 0)
            {
                // With this preselection, OK with an empty name returns the first user.
                listBox_user.SelectedIndex = 0;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // A name of only spaces trims to empty and falls through to the list selection.
            string name = text_name.Text.Trim();
            if (name.Length > 0)
            {
                // 名前はフォルダ名になるので重ならないこと
                if (listBox_user.Items.Contains(name))
                {
                    MessageBox.Show("このユーザー名は使えません。");
                    return;
                }
                selectUser = new DIARY_USER();
                selectUser.user = name;
                selectUser.color = combo_color.SelectedIndex;
                selectUser.image = (int)num_image.Value;
            }
            else if (listBox_user.SelectedIndex >= 0)
            {
                selectUser = userList[listBox_user.SelectedIndex];
            }
            else
            {
                // With no name and no selection, the dialog stays open.
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
