/*
 * A serializable value type, so assignments copy the name, the unit and the number.
 */
using System;

namespace MiraiDiary
{
    /// <summary>
    /// 数値項目（名前・単位・値）。値 16777215 は「値なし」
    /// </summary>
    [Serializable]
    public struct Numberstruct
    {
        public string num_Name;
        public string num_Unit;
        public double num_Number;
    }
}
