/*
 * Starts the application. It sets the working folder to the executable's folder, turns on visual
 * styles and builds MainForm. The message loop runs only when that form has a user.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MiraiDiary
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Holiday.ini・Wareki.ini は実行ファイルと同じフォルダから読む
            Directory.SetCurrentDirectory(Application.StartupPath);
            Application.EnableVisualStyles();
            // This must run before any window is created, so it comes before new MainForm().
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            // With no user, Main returns and no window is shown.
            if (form.user != null)
            {
                Application.Run(form);
            }
        }
    }
}
