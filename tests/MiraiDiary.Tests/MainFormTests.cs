using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class MainFormTests
    {
        [Test]
        public void StartsOnTheDiaryAndSwitchesTheThreeViews()
        {
            TestSetup.User("main");
            MainForm f = new MainForm();
            Assert.AreEqual("main", f.user.user);
            f.Show();
            Application.DoEvents();
            Assert.IsTrue(f.diaryControl.Visible);
            f.toolStripSchedule_Click();
            Assert.IsTrue(f.scheduleControl.Visible);
            Assert.IsFalse(f.diaryControl.Visible);
            f.toolStripMemo_Click();
            Assert.IsTrue(f.memoControl.Visible);
            Assert.IsFalse(f.scheduleControl.Visible);
            f.toolStripDiary_Click();
            Assert.IsTrue(f.diaryControl.Visible);
            f.Close();
            Assert.IsTrue(Directory.Exists(Path.Combine(TestSetup.Dir, "main" + Path.DirectorySeparatorChar + "MySchedule")));
        }
    }
}
