/*
 * Pairs a category's display name with its index string in a serializable class that has only
 * public fields.
 */
using System;

namespace MiraiDiary
{
    /// <summary>
    /// 日記のカテゴリ（名前と、日記ファイルに保存される変わらない番号）
    /// </summary>
    [Serializable]
    public class categoryItem
    {
        public string categoryName;
        public string categoryIndex;

        public categoryItem(string categoryName, string categoryIndex)
        {
            this.categoryName = categoryName;
            this.categoryIndex = categoryIndex;
        }
    }
}
