namespace MiraiDiary
{
    public enum ComparerMode
    {
        /// <summary>
        /// Selects how list items are compared when sorted.
        /// </summary>
        String = 0,
        Integer = 1,    // 整数型
        DateTime = 2,   // DateTime 日付型
    }
}
