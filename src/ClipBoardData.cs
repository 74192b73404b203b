/*
 * Bundles a key item and a style record into one serializable value.
 */
using System;

namespace MiraiDiary
{
    /// <summary>日記記事編集用情報を格納する構造体</summary>
    [Serializable]
    public struct ClipBoardData
    {
        public KeyDataItem Key;
        public StyleDataInfo Style;
    }
}
