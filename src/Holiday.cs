/*
 * Builds an in-memory table of holiday dates from an INI file in the working directory, then tells
 * whether a date is a holiday and what it is called. Holidaytable must run first. It lists the
 * file's sections, reads each section's Name key and one key per year, and stores a month and day
 * per year in g_Holiday. GetHolidayName and IsHoliday walk that table for the date's year and
 * decode the same flag bits added to the stored day. A flagged entry also makes the following day
 * count as a holiday.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;                    // for DLL import
using System.IO;

namespace MiraiDiary
{
    /// <summary>
    /// Each instance holds its own table, so lookups only see data loaded by Holidaytable on the
    /// same instance.
    /// </summary>
    public class Holiday
    {
        // Declarations
        #region constants

        private const int START_YEAR = 2001;       //設定開始西暦
        /// <summary>
        /// Covers 2001 through 2037; a row index is year minus START_YEAR, so 2001 is row 0 and
        /// 2037 is row 36.
        /// </summary>
        private const int LEN_YEAR = 37;             //START_YEAR からの年数
        /// <summary>
        /// Caps the sections kept; with more sections, g_Holiday[n] goes out of range in
        /// Holidaytable and its catch ends the load after the first 19.
        /// </summary>
        private const int HOLIDAY_NUM = 19;          //ini ファイルのセクション数

        // 振替休日
        private const int HLD_FURIKAE = 0x0100;
        // 国民の休日
        private const int HLD_KOKUMIN = 0x0200;

        /// <summary>
        /// Resolved against BaseFolder, the working directory when the instance was created.
        /// </summary>
        private const string HOLIDAY_INI_FILE_NAME = "Holiday.ini";

        private const string STR_FURIKAE = "振り替え休日";
        private const string STR_KOKUMIN = "国民の休日";
        // プロトタイプ宣言
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        static extern uint GetPrivateProfileString(
                                 string lpApplicationName, // セクション名
                                 string lpEntryName, // キー名
                                 string lpDefault, // 欲しい文字の初期値
                                 System.Text.StringBuilder lpReturnedString, // 情報が返されるバッファ
                                 uint nSize, //  バッファのサイズ
                                 string lpFileName); // .iniファイルの名前

        /// <summary>
        /// The byte-array buffer receives the whole null-separated list of section names.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        static extern private uint GetPrivateProfileStringByByteArray(
        string lpAppName,
        string lpKeyName,
        string lpDefault,
        byte[] lpReturnedString,
        uint nSize,
        string lpFileName
        );
        #endregion

        #region

        //Structure(構造体）HOLIDAY_STR
        public struct HOLIDAY_STR
        {
            public string sName; //文字列型    
            /// <summary>
            /// One row per year: column 0 is the month, column 1 the day, plus any HLD_FURIKAE or
            /// HLD_KOKUMIN flag.
            /// </summary>
            public int[,] nHoliday;                //２次元の配列

            public void Reset()
            {
                // Fresh rows start as zeros, so a year the load never reaches reads as month 0 and
                // ends the lookup loops.
                this.nHoliday = new int[LEN_YEAR, 2];
            }
        };

        /// <summary>
        /// Slots follow the file's section order, and lookups scan them in that order.
        /// </summary>
        private HOLIDAY_STR[] g_Holiday = new HOLIDAY_STR[HOLIDAY_NUM];

        //メソッドの宣言！！

        private string BaseFolder = System.IO.Directory.GetCurrentDirectory();
        private char SC = System.IO.Path.DirectorySeparatorChar;   // 自分の環境(Windows)に応じた区切り文字を取得

        // iniファイルから一つずつの文字列を取り出す
        public string iniLoading(string SECTION, string ENTRY)
        {
            // Returns the key's value, or "Nothing" when the key is absent, cut to fit 256
            // characters.
            string sData;

            //StringBuilderクラスのインスタンスを生成
            StringBuilder sb = new System.Text.StringBuilder(256);
            //iniファイルからの読み取り
            GetPrivateProfileString(SECTION, ENTRY, "Nothing", sb, (uint)sb.Capacity, BaseFolder + SC + HOLIDAY_INI_FILE_NAME);

            // 文字列に変換された値を取得
            sData = sb.ToString();

            return sData;
        }

        // iniファイルから データを読み込む。
        public void Holidaytable()
        {
            try
            {

                byte[] cBuf = new byte[1024];
                // Null section and key ask for all section names, each ended by a null byte.
                uint lSize = GetPrivateProfileStringByByteArray(null, null, "Nothing", cBuf, (uint)cBuf.Length, BaseFolder + SC + HOLIDAY_INI_FILE_NAME);
                // Dropping one more byte removes the last name's terminator, so Split yields no
                // empty name. For sections A and B the buffer is A\0B\0, lSize is 4 and sBuff is
                // "A\0B". With no sections lSize is 0, the length -1 throws, and the catch leaves
                // the table unloaded.
                string sBuff = System.Text.Encoding.Default.GetString(cBuf, 0, (int)lSize - 1);
                // A new char[1] holds '\0', so this splits on the null separators.
                var Section = sBuff.Split(new char[1]); // セクションがすべて取り出せる
                string sName = null;

                int n = 0;
                foreach (var item in Section)
                {
                    string ENTRY = "Name";
                    StringBuilder sb = new System.Text.StringBuilder(256);
                    GetPrivateProfileString(item, ENTRY, "Nothing", sb, (uint)sb.Capacity, BaseFolder + SC + HOLIDAY_INI_FILE_NAME);
                    // 文字列に変換された値を取得
                    sName = sb.ToString();
                    //祭日名の設定
                    g_Holiday[n].sName = sName;

                    string sData = null;
                    string iLoop = null;
                    int Holidayint;            //InIファイルから取ってきたstring型をint型変換
                    g_Holiday[n].Reset();
                    //祭日の入力始まり    
                    for (int i = 0; i < LEN_YEAR; i++)
                    {
                        Holidayint = i + START_YEAR;
                        iLoop = Holidayint.ToString("0000");

                        // Keys are four-digit years such as "2001".
                        sData = iniLoading(item, iLoop);
                        var hld = sData.Split(new char[] { '/' }); // 指定した文字で分割が可能 ""は月日で分割　Holidayが祭日一ヶ月だとhldは月日の組み合わせができる
                        for (int j = 0; j < 2; j++)
                        {
                            //Holidayは２０５６、０４２９といったSplit処理を行っていない文字列を持っているのでそのままg_HolidayのnHolidayに代入
                            if (hld.Count() != 1)
                            {
                                // With two or more parts, "05/06" stores month 5 and day 6.
                                g_Holiday[n].nHoliday[i, j] = int.Parse(hld[j]);
                            }
                            else
                            {
                                // A single part such as "0" fills both columns, marking that year
                                // with month 0. A missing key yields "Nothing", which int.Parse
                                // rejects, and the exception ends the whole load there.
                                g_Holiday[n].nHoliday[i, j] = int.Parse(hld[0]);
                            }
                        }

                        //------------FURIKAE----------------
                        if (hld.Count() > 2)
                        {
                            // A third part tags the day: day 6 marked 振り替え休日 becomes 6 + 0x100 =
                            // 262. Any other third part leaves the day as it is.
                            if (hld[2] == STR_FURIKAE)
                            {
                                g_Holiday[n].nHoliday[i, 1] += HLD_FURIKAE;
                            }
                            //------------KOKUMIN---------------
                            else if (hld[2] == STR_KOKUMIN)
                            {
                                g_Holiday[n].nHoliday[i, 1] += HLD_KOKUMIN;
                            }
                        }
                    }
                    n++;
                }
            }
            catch
            {
            }
        }

        //祭日の名前を返す
        public bool GetHolidayName(DateTime dt, ref string HolidayName)
        {
            int iLoop;
            int Flg = 0;  //国民の休日
            iLoop = 0;

            // Only dates from 2001 through 2037 are looked up.
            if (dt.Year < START_YEAR || dt.Year > (START_YEAR + LEN_YEAR - 1) || dt.Month < 1 || dt.Month > 12 || dt.Day < 1 || dt.Day > 31)
            {
                return false;
            }

            while (true)
            {
                if ((iLoop + 1) > HOLIDAY_NUM)
                {
                    break;
                }

                int m = g_Holiday[iLoop].nHoliday[(dt.Year - START_YEAR), 0];
                int d = g_Holiday[iLoop].nHoliday[(dt.Year - START_YEAR), 1];
                // The first section with month 0 for this year ends the search, so later sections
                // are not checked for that year.
                if (m == 0)
                {
                    break;
                }

                Flg = 0;
                // Day 262 / 0x100 is 1, so Flg becomes HLD_FURIKAE and d becomes 6. A kokumin day
                // such as 515 gives 2 here, so it fails this test and matches the next one.
                if (d / HLD_FURIKAE == 1)
                {
                    Flg = HLD_FURIKAE;
                    d -= HLD_FURIKAE;
                }
                else if (d / HLD_KOKUMIN == 1)
                {
                    Flg = HLD_KOKUMIN;
                    d -= HLD_KOKUMIN;
                }
                if (dt.Month == m &&
                    dt.Day == d)
                {
                     // An exact month and day match reports the section's Name value.
                     HolidayName = g_Holiday[iLoop].sName;
                    return true;
                }
                // 振替休日入力ミスに配慮し、祭日と国民の休日で同じ利用法を余儀なくされた。
                else if (dt.Month == m &&
                   dt.Day == d + 1)
                {
                    // The day after a flagged entry, in the same month only, gets the flag's
                    // label. With 262 stored for May, May 7 returns 振り替え休日. When Flg is 0, the
                    // scan moves on to the next section.
                    switch (Flg)
                   {
                        case HLD_FURIKAE:
                            HolidayName = STR_FURIKAE;
                            return true;
                            
                        case HLD_KOKUMIN:
                            HolidayName = STR_KOKUMIN;
                            return true;

                    }
                }
                iLoop++;
            }

            // Reaching the end without a match returns false and leaves HolidayName unchanged,
            // as IsHoliday does in the same case.
            return false;
        }
         //祭日かそれ以外かを判定する
        public bool IsHoliday(DateTime dt)
        {
            int iLoop;
            int Flg = 0;  //国民の休日
            iLoop = 0;

            // Uses the same range check and scan as GetHolidayName but only reports whether a
            // match exists.
            if(dt.Year < START_YEAR || dt.Year > (START_YEAR + LEN_YEAR - 1) || dt.Month < 1 || dt.Month > 12 || dt.Day < 1 || dt.Day > 31)
            {
                return false;
            }

            while (true)
            {
                if ((iLoop + 1) > HOLIDAY_NUM)
                {
                    break;
                }

                int m = g_Holiday[iLoop].nHoliday[(dt.Year - START_YEAR), 0];
                int d = g_Holiday[iLoop].nHoliday[(dt.Year - START_YEAR), 1];
                if (m == 0)
                {
                    break;
                }

                Flg = 0;
                if (d / HLD_FURIKAE == 1)
                {
                    Flg = HLD_FURIKAE;
                    d -= HLD_FURIKAE;
                }
                else if (d / HLD_KOKUMIN == 1)
                {
                    Flg = HLD_KOKUMIN;
                    d -= HLD_KOKUMIN;
                }
                 if( dt.Month == m &&
                    dt.Day == d)
				    {
                        return true;
                    }
                 // 振替休日入力ミスに配慮し、祭日と国民の休日で同じ利用法を余儀なくされた。
                 else if( dt.Month == m &&
                    dt.Day == d+1)
				 {
                    // Either flag makes the following day a holiday. When Flg is 0, the scan moves
                    // on to the next section.
                    switch (Flg)
                    {
                        case HLD_FURIKAE:
                             return true;

                        case HLD_KOKUMIN:
                             return true;
                    }
                 }
                 iLoop++;
            }

            // Reached when no section matches or a month-0 entry ended the scan.
            return false;
        }

        #endregion
    };

}
