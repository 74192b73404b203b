using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class SchedulePropertyTests
    {
        // Opens the dialog on the item, types a title, a memo and a start time, then presses Cancel.
        static DialogResult EditAndCancel(ScheduleItem si)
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
                ((Button)f.CancelButton).PerformClick();
            };
            return f.ShowDialog();
        }

        [Test]
        public void CancelLeavesTheItem()
        {
            ScheduleItem si = new ScheduleItem();
            si.StartDate = si.EndDate = new DateTime(2024, 3, 5);
            si.Title = "会議";

            // the OK path is taken by ScheduleTests, which adds items through this dialog
            Assert.AreEqual(DialogResult.Cancel, EditAndCancel(si));
            Assert.AreEqual("会議", si.Title);
            Assert.IsFalse(si.StartTime);
            Assert.AreEqual(new DateTime(2024, 3, 5), si.StartDate);
        }
    }
}
