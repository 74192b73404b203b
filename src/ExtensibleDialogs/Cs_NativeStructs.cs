/*
 * Declares plain data shapes with no methods: Win32 file-dialog records, a notification header, a
 * hook callback signature, point and rectangle pairs and, in a second namespace, a date record and
 * a serializable diary entry. The field order and explicit offsets carry the meaning, because
 * native code reads these records by position.
 */
using System;
using System.Runtime.InteropServices;

namespace ExtensibleDialogs
{
    /// <summary>
    /// The fixed offsets put idFrom 4 bytes after hWndFrom, so this layout lines up with native
    /// memory only while IntPtr is 4 bytes wide.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct NMHDR
    {
        [FieldOffset(0)]
        public IntPtr hWndFrom;
        [FieldOffset(4)]
        public ushort idFrom;
        [FieldOffset(8)]
        public ushort code;
    }

    /// <summary>
    /// ipOfn at offset 12 sits just past the header, whose last field starts at 8 and is padded out
    /// to 12.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct OfNotify
    {
        [FieldOffset(0)]
        public NMHDR hdr;
        [FieldOffset(12)]
        public IntPtr ipOfn;
        [FieldOffset(16)]
        public IntPtr ipFile;
    }


    internal delegate IntPtr OfnHookProc(IntPtr hWnd, ushort msg, int wParam, int lParam);

    /// <summary>
    /// With no layout attribute the fields marshal sequentially in declared order. Reordering them
    /// shifts every later field. As with the Win32 OPENFILENAME record, lStructSize is expected to
    /// hold the marshalled size.
    /// </summary>
    internal struct OpenFileName
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        public IntPtr hInstance;
        public IntPtr lpstrFilter;
        public IntPtr lpstrCustomFilter;
        public int nMaxCustFilter;
        public int nFilterIndex;
        public IntPtr lpstrFile;
        public int nMaxFile;
        public IntPtr lpstrFileTitle;
        public int nMaxFileTitle;
        public IntPtr lpstrInitialDir;
        public IntPtr lpstrTitle;
        public int Flags;
        public short nFileOffset;
        public short nFileExtension;
        public IntPtr lpstrDefExt;
        public int lCustData;
        public OfnHookProc lpfnHook;
        public IntPtr lpTemplateName;
        public IntPtr pvReserved;
        public int dwReserved;
        public int FlagsEx;
    }

    internal struct POINT
    {
        public int X;
        public int Y;
    }
    /// <summary>
    /// Edges are stored rather than a size, so a rect with left 10 and right 60 is 50 wide.
    /// </summary>
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}

namespace MiraiDiary
{
    public struct Wareki_Data
    {
        public Int32 Year;
        public Int32 Month;
        public Int32 Day;
        public string Rokuyou;
        public string Sekki;
        public string Zassetsu;
    }

    [Serializable]
    public struct DiaryStruct
    {
        public int Diary_flg;
        public string Diary_title;
        public DateTime Diary_date;
        public string Diary_time;
        public System.Drawing.Bitmap[] Diary_weather;
        public System.Collections.Generic.List<linkstruct> Diary_link;
        public string Diary_keyword;
        public string[] Diary_number;
    }
}
