using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;                    // for DLL import

namespace MiraiDiary
{
    // 旧暦（天保暦の規則による太陰太陽暦）・六曜・二十四節気・雑節
    public class Wareki
    {
        // Declarations
        #region constants

        private const int START_YEAR = 2001;       //設定開始西暦
        /// <summary>
        /// Solar terms are loaded for START_YEAR to START_YEAR + LEN_YEAR - 1, i.e. 2001 to 2037;
        /// old-calendar years are loaded from START_YEAR - 1, so January 2001 is covered too.
        /// </summary>
        private const int LEN_YEAR = 37;             //START_YEAR からの年数

        private const string WAREKI_INI_FILE_NAME = "Wareki.ini";

        // 六曜 ((月 + 日) % 6 で引く)
        private static readonly string[] ROKUYOU = { "大安", "赤口", "先勝", "友引", "先負", "仏滅" };
        // 二十四節気 (i 番目は (i / 2 + 1) 月)
        private static readonly string[] SEKKI = { "小寒", "大寒", "立春", "雨水", "啓蟄", "春分", "清明", "穀雨", "立夏", "小満", "芒種", "夏至",
                                                   "小暑", "大暑", "立秋", "処暑", "白露", "秋分", "寒露", "霜降", "立冬", "小雪", "大雪", "冬至" };
        // 太陽黄経 297°, 27°, 80°, 100°, 117°, 207° の雑節とその月
        private static readonly string[] ZASSETSU = { "土用入り", "土用入り", "入梅", "半夏生", "土用入り", "土用入り" };
        private static readonly int[] ZASSETSU_MONTH = { 1, 4, 6, 7, 7, 10 };

        // プロトタイプ宣言
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        static extern uint GetPrivateProfileString(
                                 string lpApplicationName, // セクション名
                                 string lpEntryName, // キー名
                                 string lpDefault, // 欲しい文字の初期値
                                 System.Text.StringBuilder lpReturnedString, // 情報が返されるバッファ
                                 uint nSize, //  バッファのサイズ
                                 string lpFileName); // .iniファイルの名前
        #endregion

        #region

        private List<DateTime> g_Start = new List<DateTime>();  // 旧暦各月の初日（最後に翌月の初日）
        private List<int> g_Month = new List<int>();            // 旧暦の 年 * 100 + 月
        // Per year from START_YEAR: the day of month of the 24 solar terms, then of the 6 ZASSETSU.
        private int[,] g_Sekki = new int[LEN_YEAR, 30];

        private string BaseFolder = System.IO.Directory.GetCurrentDirectory();
        private char SC = System.IO.Path.DirectorySeparatorChar;   // 自分の環境(Windows)に応じた区切り文字を取得

        // iniファイルから一つずつの文字列を取り出す
        private string iniLoading(int year, string ENTRY)
        {
            StringBuilder sb = new System.Text.StringBuilder(256);
            GetPrivateProfileString(year.ToString(), ENTRY, "", sb, (uint)sb.Capacity, BaseFolder + SC + WAREKI_INI_FILE_NAME);
            return sb.ToString();
        }

        // iniファイルから データを読み込む。
        // Section [year] holds old year "year": Month = "MMDD/lengths", the Gregorian day its
        // month 1 begins, then one digit per month, 1 for 30 days and 0 for 29; Leap = the month
        // followed by its leap month. From START_YEAR on, Sekki and Zassetsu hold two-digit days
        // of that Gregorian year in the order of SEKKI and ZASSETSU.
        public void WarekiTable()
        {
            g_Start.Clear();
            g_Month.Clear();
            try
            {
                DateTime d = DateTime.MinValue;
                for (int y = START_YEAR - 1; y < START_YEAR + LEN_YEAR; y++)
                {
                    var m = iniLoading(y, "Month").Split('/');
                    int leap = int.Parse("0" + iniLoading(y, "Leap"));
                    d = new DateTime(y, int.Parse(m[0].Substring(0, 2)), int.Parse(m[0].Substring(2)));
                    for (int i = 0, n = 1; i < m[1].Length; i++)
                    {
                        g_Start.Add(d);
                        g_Month.Add(y * 100 + n);
                        d = d.AddDays(m[1][i] == '1' ? 30 : 29);
                        // 閏月は同じ月番号をもう一度使う
                        if (n != leap) n++; else leap = 0;
                    }
                    if (y < START_YEAR) continue;
                    string s = iniLoading(y, "Sekki") + iniLoading(y, "Zassetsu");
                    for (int j = 0; j < 30; j++)
                    {
                        g_Sekki[y - START_YEAR, j] = int.Parse(s.Substring(j * 2, 2));
                    }
                }
                g_Start.Add(d);
            }
            catch
            {
            }
        }

        // 旧暦の年月日・六曜・節気・雑節を返す（範囲外は false）
        public bool GetKyuurekiData(DateTime dt, ref Wareki_Data wd)
        {
            dt = dt.Date;
            int i = g_Start.BinarySearch(dt);
            if (i < 0) i = ~i - 1;
            if (i < 0 || i >= g_Start.Count - 1)
            {
                return false;
            }
            wd.Year = g_Month[i] / 100;
            wd.Month = g_Month[i] % 100;
            wd.Day = (dt - g_Start[i]).Days + 1;
            wd.Rokuyou = ROKUYOU[(wd.Month + wd.Day) % 6];
            wd.Sekki = null;
            wd.Zassetsu = null;

            int y = dt.Year - START_YEAR;
            if (y < 0 || y >= LEN_YEAR || g_Sekki[y, 2] == 0)
            {
                return true;
            }
            for (int j = 0; j < 30; j++)
            {
                if (dt.Month == (j < 24 ? j / 2 + 1 : ZASSETSU_MONTH[j - 24]) && dt.Day == g_Sekki[y, j])
                {
                    if (j < 24) wd.Sekki = SEKKI[j]; else wd.Zassetsu = ZASSETSU[j - 24];
                }
            }

            // 立春からの日数で決まる雑節
            switch ((dt - new DateTime(dt.Year, 2, g_Sekki[y, 2])).Days)
            {
                case -1: wd.Zassetsu = "節分"; break;
                case 87: wd.Zassetsu = "八十八夜"; break;
                case 209: wd.Zassetsu = "二百十日"; break;
                case 219: wd.Zassetsu = "二百二十日"; break;
            }
            // 春分・秋分の彼岸入りと社日
            for (int j = 5; j < 24; j += 12)
            {
                DateTime e = new DateTime(dt.Year, j / 2 + 1, g_Sekki[y, j]);
                // 社日は春分・秋分に最も近い戊の日。前後の戊が 5 日ずつ離れているときは前の戊の日
                // (Ticks / TicksPerDay + 5) % 10 is the day's stem, 4 being 戊.
                int k = 9 - (int)(e.Ticks / TimeSpan.TicksPerDay % 10);
                if (k >= 5) k -= 10;
                if (dt == e.AddDays(-3)) wd.Zassetsu = "彼岸入り";
                if (dt == e.AddDays(k)) wd.Zassetsu = wd.Zassetsu == null ? "社日" : wd.Zassetsu + "・社日";
            }
            return true;
        }

        #endregion
    };

}
