/*
 * Wraps the Windows Input Method Manager (imm32) so a window can get its own input context, place
 * the IME composition window at a point in a chosen font, and read or switch whether the IME is
 * open. Each method except CreateContext fetches the window's context with ImmGetContext, returns
 * early when it is zero, and releases it in a finally block so the handle goes back even if a call
 * throws.
 */
namespace MiraiDiary {
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	internal class GIme {
    /// <summary>
    /// Style flags for COMPOSITIONFORM.dwStyle; the methods below use only CFS_POINT, which tells
    /// the IME to place composition text at ptCurrentPos.
    /// </summary>
    public const int CFS_DEFAULT = 0x0000;
    public const int CFS_RECT = 0x0001;
    public const int CFS_POINT = 0x0002;
    public const int CFS_FORCE_POSITION = 0x0020;
    public const int CFS_CANDIDATEPOS = 0x0040;
    public const int CFS_EXCLUDE = 0x0080;

    // Win32
    [DllImport("imm32.dll")]
    static extern IntPtr ImmCreateContext();

    [DllImport("Imm32.dll")]
    public static extern bool ImmAssociateContextEx(IntPtr hWnd, IntPtr hIMC, ImmAssociateContextExFlags dwFlags);

    /// <summary>
    /// Flags for ImmAssociateContextEx; CreateContext passes 0 rather than any of these.
    /// </summary>
    public enum ImmAssociateContextExFlags : uint
    {
        IACE_CHILDREN = 0x0001,
        IACE_DEFAULT = 0x0010,
        IACE_IGNORENOCONTEXT = 0x0020
    }

    [DllImport("imm32.dll")]
    public static extern IntPtr ImmGetContext(IntPtr hWnd);

    [DllImport("Imm32.dll")]
    public static extern bool ImmGetOpenStatus(IntPtr hIMC);

    [DllImport("Imm32.dll")]
    public static extern void ImmSetOpenStatus(IntPtr hIMC, bool bOn);

    /// <summary>
    /// Sequential layout keeps the fields in the order Win32 expects when the struct is passed by
    /// out or ref.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COMPOSITIONFORM {
        public uint dwStyle;
        public POINTAPI ptCurrentPos;
        public RECT rcArea;
    }

    public struct POINTAPI {
        public int x, y;
    }

    public struct RECT {
        public int Left, Top, Right, Bottom;
    }

    [DllImport("imm32.dll")]
    public static extern bool ImmGetCompositionWindow(IntPtr hIMC, out COMPOSITIONFORM lpCompForm);

    [DllImport("imm32.dll")]
    public static extern bool ImmSetCompositionWindow(IntPtr hIMC, ref COMPOSITIONFORM lpCompForm);

    [DllImport("Imm32.dll", CharSet = CharSet.Auto)]
    public static extern bool ImmSetCompositionFont(IntPtr hIMC, [In, MarshalAs(UnmanagedType.LPStruct)] LOGFONT lplf);

    /// <summary>
    /// Declared as a class so it can marshal as a pointer to the struct; Font.ToLogFont fills its
    /// fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class LOGFONT {
        public const int LF_FACESIZE = 32;
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        /// <summary>
        /// Marshalled as a fixed 32-character buffer, so longer face names are cut to fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
        public string lfFaceName;
    }

    [DllImport("Imm32.dll", CharSet = CharSet.Auto)]
    public static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

    IntPtr immHandle;

    /// <summary>
    /// Creates a fresh context and binds it to hWnd, keeping the handle in immHandle.
    /// </summary>
    public void CreateContext(IntPtr hWnd) {
      immHandle = GIme.ImmCreateContext();
      // No flag: hIMC itself is associated with hWnd (IACE_DEFAULT would ignore it).
      GIme.ImmAssociateContextEx(hWnd, immHandle, 0);
    }

    /// <summary>
    /// Moves the composition window to pos, in client coordinates of hWnd, and applies the font
    /// when one is given.
    /// </summary>
    public void SetImeWindow(IntPtr hWnd, Point pos, Font font) {
      IntPtr hImc = GIme.ImmGetContext(hWnd);
      if (hImc == IntPtr.Zero)
        return;

      try {
        GIme.COMPOSITIONFORM cf = new GIme.COMPOSITIONFORM();

        // The current form is read first so the other fields keep the IME's values; only the style
        // and the point are replaced.
        GIme.ImmGetCompositionWindow(hImc, out cf);
        cf.dwStyle = CFS_POINT;
        cf.ptCurrentPos.x = pos.X;
        cf.ptCurrentPos.y = pos.Y;
        GIme.ImmSetCompositionWindow(hImc, ref cf);

        // A null font leaves the composition font unchanged.
        if (font != null) {
          GIme.LOGFONT lf = new GIme.LOGFONT();
          font.ToLogFont(lf);
          GIme.ImmSetCompositionFont(hImc, lf);
        }
      }
      finally {
        GIme.ImmReleaseContext(hWnd, hImc);
      }
    }

    /// <summary>
    /// Same steps as the three-argument overload, then also opens or closes the IME as bImeOpen
    /// says.
    /// </summary>
    public void SetImeWindow(IntPtr hWnd, Point pos, Font font, bool bImeOpen) {
      IntPtr hImc = GIme.ImmGetContext(hWnd);
      if (hImc == IntPtr.Zero)
        return;

      try {
        GIme.COMPOSITIONFORM cf = new GIme.COMPOSITIONFORM();

        GIme.ImmGetCompositionWindow(hImc, out cf);
        cf.dwStyle = CFS_POINT;
        cf.ptCurrentPos.x = pos.X;
        cf.ptCurrentPos.y = pos.Y;
        GIme.ImmSetCompositionWindow(hImc, ref cf);

        if (font != null) {
          GIme.LOGFONT lf = new GIme.LOGFONT();
          font.ToLogFont(lf);
          GIme.ImmSetCompositionFont(hImc, lf);
        }

        GIme.ImmSetOpenStatus(hImc, bImeOpen);
      }
      finally {
        GIme.ImmReleaseContext(hWnd, hImc);
      }
    }

    public bool GetImeStatus(IntPtr hWnd) {
      // Stays false when the window has no context, so callers cannot tell that case from a closed
      // IME.
      bool bOpend = false;
      IntPtr hImc = GIme.ImmGetContext(hWnd);
      if (hImc != IntPtr.Zero) {
        try {
          bOpend = GIme.ImmGetOpenStatus(hImc);
        }
        finally {
          GIme.ImmReleaseContext(hWnd, hImc);
        }
      }
      return bOpend;
    }

    public void SetImeStatus(IntPtr hWnd, bool bOpen) {
      IntPtr hImc = GIme.ImmGetContext(hWnd);
      if (hImc != IntPtr.Zero) {
        try {
          // Only calls ImmSetOpenStatus when the status differs from bOpen.
          if (GIme.ImmGetOpenStatus(hImc) != bOpen)
            GIme.ImmSetOpenStatus(hImc, bOpen);
        }
        finally {
          GIme.ImmReleaseContext(hWnd, hImc);
        }
      }
    }
  }
}
