/*
 * Loads the holiday table and checks five kinds of holiday by name: a fixed date, an equinox, a
 * Monday holiday, a substitute holiday and a day between two holidays. It also checks that an
 * ordinary day is rejected by both IsHoliday and GetHolidayName.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class HolidayTests
    {
        [Test]
        public void HolidayIniGivesRealHolidays()
        {
            // Holiday reads Holiday.ini from the current directory it sees when constructed.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Holiday).Assembly.Location));
            // Holidaytable is called before any lookup, and each lookup below depends on it.
            Holiday h = new Holiday();
            h.Holidaytable();

            Assert.AreEqual("元日", Name(h, 2024, 1, 1));
            Assert.AreEqual("秋分の日", Name(h, 2012, 9, 22));
            Assert.AreEqual("成人の日", Name(h, 2024, 1, 8));
            Assert.AreEqual("振り替え休日", Name(h, 2020, 2, 24));
            Assert.AreEqual("国民の休日", Name(h, 2019, 4, 30));
            Assert.IsFalse(h.IsHoliday(new DateTime(2019, 12, 23)));
            string none = "";
            Assert.IsFalse(h.GetHolidayName(new DateTime(2019, 12, 23), ref none));
        }

        /// <summary>
        /// Asserts the day is a holiday first, so that a failure message shows the date as
        /// yyyy-MM-dd; the name then comes back through the ref argument.
        /// </summary>
        static string Name(Holiday h, int y, int m, int d)
        {
            DateTime dt = new DateTime(y, m, d);
            string name = "";
            Assert.IsTrue(h.IsHoliday(dt), dt.ToString("yyyy-MM-dd"));
            Assert.IsTrue(h.GetHolidayName(dt, ref name));
            return name;
        }
    }
}
