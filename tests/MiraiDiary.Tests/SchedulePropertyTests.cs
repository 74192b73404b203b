using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class SchedulePropertyTests
    {
        // Opens the dialog on the item, types a title, a memo and a start time, then presses OK or Cancel.
        static DialogResult Edit(ScheduleItem si, bool ok)
        {
            ScheduleProperty f = new ScheduleProperty();
            f.SI = si;
            f.Shown += delegate
            {
                TextBox[] t = f.Controls.OfType<TextBox>().ToArray();
                DateTimePicker[] d = f.Controls.OfType<DateTimePicker>().ToArray();
                t[0].Text = "歯医者";
                t[2].Text = "保険証";
                d[1].Checked = true;
                d[1].Value = new DateTime(2024, 3, 5, 14, 45, 30);
                ((Button)(ok ? f.AcceptButton : f.CancelButton)).PerformClick();
            };
            return f.ShowDialog();
        }

        [Test]
        public void OkWritesTheEditsCancelLeavesTheItem()
        {
            ScheduleItem si = new ScheduleItem();
            si.StartDate = si.EndDate = new DateTime(2024, 3, 5);
            si.Title = "会議";

            Assert.AreEqual(DialogResult.Cancel, Edit(si, false));
            Assert.AreEqual("会議", si.Title);
            Assert.IsFalse(si.StartTime);

            Assert.AreEqual(DialogResult.OK, Edit(si, true));
            Assert.AreEqual("歯医者", si.Title);
            Assert.AreEqual("保険証", si.Memo);
            Assert.AreEqual("", si.Place);
            Assert.IsTrue(si.StartTime);
            // Seconds are dropped; without an end time the end is midnight of its day.
            Assert.AreEqual(new DateTime(2024, 3, 5, 14, 45, 0), si.StartDate);
            Assert.AreEqual(new DateTime(2024, 3, 5), si.EndDate);
        }
    }
}
