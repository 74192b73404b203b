/*
 * Theme colours 0 to 12. DiarySetting lists the names in this order, so a combo index equals the
 * value.
 */
namespace MiraiDiary
{
    /// <summary>
    /// テーマ色（DiaryForm.ChangeColor / MemoForm.ChangeColor の番号）
    /// </summary>
    public enum Colors
    {
        黒 = 0,
        桜ﾋﾟﾝｸ = 1,
        空色 = 2,
        利休 = 3,
        二藍 = 4,
        赤 = 5,
        青 = 6,
        黄 = 7,
        緑 = 8,
        紫 = 9,
        国防色 = 10,
        幌色 = 11,
        黄色 = 12,
    }
}
