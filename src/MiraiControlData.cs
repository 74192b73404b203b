/*
 * Serializable data model for a styled text document. StyleDataInfo holds font settings and builds
 * its Font and brush on demand. KeyDataItem is one entry in a line: a character, a line break, an
 * emoji or an image. LogicaLineInfo owns a list of these items and links to PhysicaLineInfo
 * records by index. Copy constructors deep-copy items and images so copies share no bitmaps. The
 * GDI objects and Mark are marked NonSerialized, so they come back null or zero after binary
 * deserialization.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace MiraiDiary
{
  [Serializable]
  public class StyleDataInfo
  {
    public string FontName = "ＭＳ 明朝";
    public float FontSize = 12.0f;
    public FontStyle FonyStyle;
    public Color FontColor = Color.Black;
    [NonSerialized]
    public Font DrawFont; 
    [NonSerialized]
    public SolidBrush DrawBrush;

    public StyleDataInfo() { }
    /// <summary>
    /// Copies only the four settings; DrawFont and DrawBrush stay null, so the copy must call
    /// PrepareFont to get its own drawing objects.
    /// </summary>
    public StyleDataInfo(StyleDataInfo BaseInfo)
    {
      FontName = BaseInfo.FontName;
      FontSize = BaseInfo.FontSize;
      FonyStyle = BaseInfo.FonyStyle;
      FontColor = BaseInfo.FontColor;
    }
    public StyleDataInfo(string FontName, float FontSize, FontStyle FonyStyle, Color FontColor)
    {
      this.FontName =FontName;
      this.FontSize = FontSize;
      this.FonyStyle = FonyStyle;
      this.FontColor = FontColor;
    }

    /// <summary>
    /// Each object is created only while its field is null, so later changes to FontName, FontSize,
    /// FonyStyle or FontColor have no effect on drawing until the field is set back to null.
    /// </summary>
    public void PrepareFont()
    {
      if (DrawFont == null)
      {
        DrawFont = new Font(FontName, FontSize, FonyStyle);
      }
      if (DrawBrush == null)
      {
        DrawBrush = new SolidBrush(FontColor);
      }
    }
  }

  /// <summary>
  /// 一文字の情報
  /// CRの場合は文字情報として使用されていないので注意。
  /// StyleIndexのみ変更行の情報として有効
  /// </summary>
  [Serializable]
  public class KeyDataItem
  {
    /// <summary>
    /// For CR items Code is unused; only StyleIndex carries meaning, as the line's style.
    /// </summary>
    public enum KeyDataType
    {
        none,
        Code,
        CR,
        Emoji,
        Image,
        Url
    };

    [NonSerialized]
    static public int ImageMargin = 2;

    /// <summary>
    /// 文字の種類CRの場合Codeの内容は使用されてない
    /// </summary>
    public KeyDataType Type;
    /// <summary>
    /// 文字コード
    /// </summary>
    public char Code;
    /// <summary>
    /// スタイルインデックス
    /// </summary>
    public int StyleIndex;
    /// <summary>
    /// 位置を調整するために使用
    /// </summary>
    public float CharWidth;
    /// <summary>
    /// DrawStringで出力される文字の間に空間が出来るのでその調整に使用
    /// </summary>
    public float Offset;
    [NonSerialized]
    public int Mark;

    /// <summary>
    /// 画像データ
    /// </summary>
    public GImageObj BitMap;
    /// <summary>
    /// 表示するイメージサイズ
    /// </summary>
    public Size ImageSize = new Size(0, 0);
    /// <summary>
    /// 画文字
    /// </summary>
    public Bitmap  Emoji;

    public KeyDataItem() { }

    /// <summary>
    /// BitMap and Emoji are cloned into new objects so the copy never shares image data with
    /// BaseItem; Mark is not copied and starts at 0.
    /// </summary>
    public KeyDataItem(KeyDataItem BaseItem)
    {
        Type = BaseItem.Type;
        Code = BaseItem.Code;
        StyleIndex = BaseItem.StyleIndex;
        CharWidth = BaseItem.CharWidth;
        Offset = BaseItem.Offset;
        if (BaseItem.BitMap != null)
        {
            BitMap = new GImageObj(BaseItem.BitMap);
        }
        ImageSize = BaseItem.ImageSize;
        if (BaseItem.Emoji != null)
        {
            Emoji = new Bitmap(BaseItem.Emoji);
        }
    }
    public KeyDataItem(char code, int idx)
    {
        Type = KeyDataType.Code;
        Code = code;
        StyleIndex = idx;
    }
    /// <summary>
    /// Line-break item: Code is set to NUL because the character is never drawn.
    /// </summary>
    public KeyDataItem(int idx)
    {
        Type = KeyDataType.CR;
        Code = '\x0';
        StyleIndex = idx;
    }
    /// <summary>
    /// Width reserves ImageMargin on both sides: a 16 px wide emoji gives CharWidth 2+16+2 = 20.
    /// Images are scaled by MakeBaseData with MaxWidth for both limits, and DrawSize is used
    /// instead of the raw size. StyleIndex is -1 because images carry no text style.
    /// </summary>
    public KeyDataItem(Bitmap img,int MaxWidth, bool bEmoji)
    {
        if (bEmoji)
        {
            Type = KeyDataType.Emoji;
            // The emoji bitmap is stored as given, not copied, so the caller must not dispose it.
            Emoji = img;
            ImageSize = img.Size;
            CharWidth = ImageMargin+img.Size.Width+ImageMargin;
        }
        else
        {
            Type = KeyDataType.Image;
            BitMap = new GImageObj(img);
            BitMap.MakeBaseData(MaxWidth,MaxWidth);
            ImageSize = BitMap.DrawSize;
            CharWidth = ImageMargin + BitMap.DrawSize.Width + ImageMargin;
        }
        StyleIndex = -1;
    }
    /// <summary>
    /// Unlike the Bitmap overload, img is stored without copying, so MakeBaseData changes the
    /// caller's object and both share it.
    /// </summary>
    public KeyDataItem(GImageObj img, int MaxWidth)
    {
      Type = KeyDataType.Image;
      StyleIndex = -1;
      BitMap = img;
      BitMap.MakeBaseData(MaxWidth, MaxWidth);
      ImageSize = BitMap.DrawSize;
      CharWidth = ImageMargin + BitMap.DrawSize.Width + ImageMargin;
    }
  }

  /// <summary>
  /// 物理行情報
  /// </summary>
  [Serializable]
  public class PhysicaLineInfo
  {
    /// <summary>
    /// 論理行位置
    /// </summary>
    public int LogLine;
    /// <summary>
    /// 論理行の開始位置（物理行位置で）
    /// </summary>
    public int TextOffset;
    /// <summary>
    /// 文字数
    /// </summary>
    public int TextSize;
    /// <summary>
    /// X位置
    /// </summary>
    public float TopX;
    /// <summary>
    /// Y位置
    /// </summary>
    public float TopY;
    /// <summary>
    /// 物理行の高さ
    /// </summary>
    public float Height;
    /// <summary>
    /// 物理行の幅
    /// </summary>
    public float Width;
  }
  
  /// <summary>
  /// 論理行情報
  /// </summary>
  [Serializable]
  public class LogicaLineInfo
  {
    /// <summary>
    /// 物理行位置
    /// </summary>
    public int TopPhysLine;
    public int EndPhysLine;
    /// <summary>
    /// 行の文字リスト
    /// </summary>
    public List<KeyDataItem> CharacterCode= new List<KeyDataItem>();
    /// <summary>
    /// 行のアライメント
    /// </summary>
    public HorizontalAlignment Alignment;

    public LogicaLineInfo() { }
    /// <summary>
    /// Each character item is deep-copied through the KeyDataItem copy constructor, so editing the
    /// copy's list or items leaves BaseInfo untouched.
    /// </summary>
    public LogicaLineInfo(LogicaLineInfo BaseInfo)
    {
      foreach(KeyDataItem key in BaseInfo.CharacterCode)
      {
        CharacterCode.Add(new KeyDataItem(key));
      }
      TopPhysLine = BaseInfo.TopPhysLine;
      EndPhysLine = BaseInfo.EndPhysLine;
      Alignment = BaseInfo.Alignment;
    }
  }
  
  /// <summary>
  /// Pen settings for ruled lines: width, colour and dash style.
  /// </summary>
  [Serializable]
  public struct KeisenStyle
  {
    public int Width;
    public System.Drawing.Color Col;
    public System.Drawing.Drawing2D.DashStyle Style;

    /// <summary>
    /// With only a width given, the line defaults to light gray and dashed.
    /// </summary>
    public KeisenStyle(int w)
    {
      Width = w;
      Col = System.Drawing.Color.LightGray;
      Style = System.Drawing.Drawing2D.DashStyle.Dash;
    }
    public KeisenStyle(int w, System.Drawing.Color c, System.Drawing.Drawing2D.DashStyle s)
    {
      Width = w;
      Col = c;
      Style = s;
    }
  }
}
