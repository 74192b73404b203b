/*
 * Saves and reloads one account's diary data through FileIO under a new temporary root folder. It
 * writes a category list, a number definition array and one day's diary, then makes a save over
 * the category list fail. It reads everything back by the same day key, checking that the failed
 * save left the earlier category file readable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;

namespace MiraiDiary.Tests
{
    [TestFixture]
    public class FileIOTests
    {
        [Test]
        public void CategoriesNumbersAndADiaryComeBackFromTheirFiles()
        {
            // A GUID-named folder keeps this run apart from files left by earlier runs.
            FileIO.MiraiRootFolder = Path.Combine(Path.GetTempPath(), "fileio" + Guid.NewGuid().ToString("N"));
            FileIO.SetAccount("taro");
            List<categoryItem> cats = new List<categoryItem>();
            cats.Add(new categoryItem("日記", "0"));
            cats.Add(new categoryItem("旅行", "7"));
            FileIO.SaveDiarykeyword(cats);
            // Only index 1 is filled; the diary's Diary_number uses the same index for its value,
            // so the two line up.
            Numberstruct[] nums = new Numberstruct[3];
            nums[1].num_Name = "体重";
            nums[1].num_Unit = "kg";
            FileIO.SaveDiaryNumber(nums);
            DiaryStruct ds = new DiaryStruct();
            ds.Diary_title = "晴れの日";
            ds.Diary_date = new DateTime(2026, 12, 14);
            ds.Diary_keyword = "7";
            ds.Diary_number = new string[] { null, "61.5", null };
            // SaveDiary is internal: DiaryForm calls it when the day is left
            typeof(FileIO).GetMethod("SaveDiary", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { ds, "20261214" });

            // a save that fails (the object cannot be written) tells the user and keeps the file before
            DiaryTests.Run(delegate { FileIO.SaveToBinaryFile(new System.Windows.Forms.Label(), FileIO.Diaryroot + "\\category.list"); }, m => m.Close());

            Assert.AreEqual("旅行", FileIO.LoadCategory()[1].categoryName);
            Assert.AreEqual("kg", FileIO.LoadNumber()[1].num_Unit);
            DiaryStruct back = FileIO.LoadDiary("20261214");
            Assert.AreEqual("7", back.Diary_keyword);
            Assert.AreEqual("61.5", back.Diary_number[1]);
            Assert.AreEqual("晴れの日", FileIO.LoadMonthTitle("20261214"));
            // A day with no saved diary gives null rather than an empty title.
            Assert.IsNull(FileIO.LoadMonthTitle("20261215"));
            // The whole temporary root is removed, including the account's files.
            Directory.Delete(FileIO.MiraiRootFolder, true);
        }
    }
}
