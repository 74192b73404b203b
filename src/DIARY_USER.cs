/*
 * Serializable user record. DiarySetting reads color and image and writes them back only on OK.
 */
using System;

namespace MiraiDiary
{
    /// <summary>
    /// ユーザ（アカウント名＝フォルダ名、テーマ色 0-12、アイコン 0-35）
    /// </summary>
    [Serializable]
    public class DIARY_USER
    {
        public string user;
        public int color;
        public int image;
    }
}
