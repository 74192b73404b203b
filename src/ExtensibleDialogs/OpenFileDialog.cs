/*
 * Wraps the Windows Forms open dialog. The constructor converts a Win32-style filter string into
 * the pipe-separated form and adds lower-case patterns.
 */
using System;
using System.Windows.Forms;

namespace ExtensibleDialogs
{
    /// <summary>
    /// ファイルを開くダイアログ（comdlg32 が無いので Windows Forms の OpenFileDialog で表示する）
    /// </summary>
    public class OpenFileDialog
    {
        private IntPtr Owner;
        private System.Windows.Forms.OpenFileDialog Dialog = new System.Windows.Forms.OpenFileDialog();

        /// <param name="filter">Win32 形式（名前とパターンの NUL 区切りの組、NUL 2つで終わり）</param>
        public OpenFileDialog(IntPtr owner, string defExt, string fileName, string filter, string title)
        {
            Owner = owner;
            Dialog.DefaultExt = defExt;
            Dialog.FileName = fileName;
            string[] parts = filter.TrimEnd('\0').Split('\0');
            // Odd positions hold patterns. For example, "Text\0*.TXT\0\0" becomes
            // "Text|*.TXT;*.txt".
            for (int i = 1; i < parts.Length; i += 2)
            {   //Mono はパターンの大文字小文字を区別するので小文字も加える
                parts[i] += ";" + parts[i].ToLower();
            }
            Dialog.Filter = string.Join("|", parts);
            Dialog.Title = title;
        }

        public string SelectedPath
        {
            get { return Dialog.FileName; }
        }

        public bool Show()
        {
            // The owner handle is turned back into a Control so it can own the dialog.
            return Dialog.ShowDialog(Control.FromHandle(Owner)) == DialogResult.OK;
        }
    }
}
