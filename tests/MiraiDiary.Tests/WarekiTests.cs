/*
 * Checks Wareki's conversion of Gregorian dates to the old lunisolar calendar: year, month, day
 * and leap months, rokuyou, solar terms and seasonal days. The fixture loads one Wareki once, and
 * Get wraps GetKyuurekiData so that any date that is not converted fails the test.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class WarekiTests
    {
        private Wareki wareki;

        [TestFixtureSetUp]
        public void Load()
        {
            // Wareki.ini and libwin32stub.so lie beside this assembly; Wareki reads the current directory.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Wareki).Assembly.Location));
            wareki = new Wareki();
            // ScheduleForm loads the table again on every change of user
            wareki.WarekiTable();
            // A second load must give the same results as one, and every test below runs on the
            // twice-loaded table.
            wareki.WarekiTable();
        }

        private Wareki_Data Get(int y, int m, int d)
        {
            Wareki_Data wd = new Wareki_Data();
            Assert.IsTrue(wareki.GetKyuurekiData(new DateTime(y, m, d), ref wd));
            return wd;
        }

        [Test]
        public void OldNewYearIsSensho()
        {
            // Each date is the old new year of its own Gregorian year, so the test expects month
            // 1, day 1 and 先勝.
            foreach (DateTime d in new[] { new DateTime(2001, 1, 24), new DateTime(2025, 1, 29), new DateTime(2034, 2, 19) })
            {
                Wareki_Data wd = Get(d.Year, d.Month, d.Day);
                Assert.AreEqual(new[] { d.Year, 1, 1 }, new[] { wd.Year, wd.Month, wd.Day }, d.ToString());
                Assert.AreEqual("先勝", wd.Rokuyou);
            }
            // The day before, 2025-01-28, still belongs to the lunar year that began in 2024.
            Assert.AreEqual(2024, Get(2025, 1, 28).Year);
        }

        [Test]
        public void SolarTermsAndZassetsu()
        {
            Assert.AreEqual("立春", Get(2021, 2, 3).Sekki);
            Assert.AreEqual("節分", Get(2021, 2, 2).Zassetsu);
            Assert.AreEqual("春分", Get(2024, 3, 20).Sekki);
            Assert.AreEqual("彼岸入り", Get(2024, 3, 17).Zassetsu);
            Assert.AreEqual("入梅", Get(2024, 6, 10).Zassetsu);
            // When two seasonal days fall on one date, Zassetsu joins them with "・".
            Assert.AreEqual("彼岸入り・社日", Get(2014, 3, 18).Zassetsu);
            // ?? yields null only when both Sekki and Zassetsu are null, so 2024-03-21 must carry
            // neither.
            Assert.IsNull(Get(2024, 3, 21).Sekki ?? Get(2024, 3, 21).Zassetsu);
        }

        [Test]
        public void LeapMonthRepeatsItsNumber()
        {
            // 2001: 4月 from 4/24, 閏4月 from 5/23; 2033: 閏11月 from 12/22.
            Wareki_Data wd = Get(2001, 5, 23);
            // The leap month reports Month 4 again, not 5, and its first day starts the day count
            // at 1.
            Assert.AreEqual(new object[] { 4, 1, "仏滅" }, new object[] { wd.Month, wd.Day, wd.Rokuyou });
            // 4月 runs from 4/24 to 5/22, which is 7 days in April plus 22 in May, so its last day
            // is day 29.
            Assert.AreEqual(29, Get(2001, 5, 22).Day);
            // After the leap month the count resumes at 5, and in 2033 the leap month is reported
            // as 11.
            Assert.AreEqual(new[] { 5, 11 }, new[] { Get(2001, 6, 21).Month, Get(2033, 12, 22).Month });
        }

        [Test]
        public void OutOfRange()
        {
            Wareki_Data wd = new Wareki_Data();
            // 1999 lies before the table, so the call returns false and leaves wd unfilled, with
            // its Rokuyou still null.
            Assert.IsFalse(wareki.GetKyuurekiData(new DateTime(1999, 1, 1), ref wd));
            Assert.IsNull(wd.Rokuyou);
        }
    }
}
