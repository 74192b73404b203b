/*
 * Holds one diary schedule entry as public fields, marked Serializable so it can go through .NET
 * serialization. Field initialisers run for each new instance, so both dates default to today's
 * date at midnight.
 */
using System;

namespace MiraiDiary
{
    [Serializable]
    public class ScheduleItem
    {
        public ScheduleItem()
        {
        }
        public bool Banner = false;             // バナー指定
        public bool StartTime = false;          // 開始時刻指定
        public bool EndTime = false;            // 終了時刻指定
        public DateTime StartDate = DateTime.Today; //  年月日＋指定時刻
        public DateTime EndDate = DateTime.Today;	//  年月日＋指定時刻
        public int Flg;
        public string Title = "";              	//  見出し
        public string Place = "";             	//	場所
        public string Memo = "";        	    //	内容
        public System.Drawing.Color sColor = System.Drawing.Color.Black;
    }
}
