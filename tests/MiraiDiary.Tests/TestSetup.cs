using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    /// <summary>
    /// Runs the tests from the folder that holds the program, as Program.Main does. ScheduleForm
    /// looks for the ini files beside the running exe, which is nunit-console here, so they are
    /// put there too.
    /// </summary>
    [SetUpFixture]
    public class TestSetup
    {
        public static string Dir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);

        [SetUp]
        public void SetUp()
        {
            Directory.SetCurrentDirectory(Dir);
            foreach (string ini in new string[] { "Holiday.ini", "Wareki.ini" })
            {
                string to = Path.Combine(Application.StartupPath, ini);
                if (!File.Exists(to)) File.Copy(Path.Combine(Dir, ini), to);
            }
        }

        /// <summary>A user of the program's own list, as the user dialog would leave it.</summary>
        public static DIARY_USER User(string name)
        {
            DIARY_USER u = new DIARY_USER();
            u.user = name;
            string root = Path.Combine(Dir, name);
            if (Directory.Exists(root)) Directory.Delete(root, true);
            System.Collections.Generic.List<DIARY_USER> list = new System.Collections.Generic.List<DIARY_USER>();
            list.Add(u);
            FileIO.SaveToBinaryFile(list, Path.Combine(Dir, "user.list"));
            return u;
        }
    }
}
