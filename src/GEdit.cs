/*
 * Implements a diary editor control that stores the document as paragraphs (LogLines) of styled
 * items, namely characters, breaks, URL-marked characters, emoji and images, and derives wrapped
 * display lines (PhysLines) from them. Edits change LogLines and then call RecalcHorizontalLayout,
 * which rebuilds PhysLines and horizontal offsets. RecalcLineInfo or RecalcLineInfoSub then
 * assigns vertical positions, re-marks URLs and, for RecalcLineInfo, resizes the control. Paint,
 * Print, hit testing and caret placement all read these derived positions, so that order must hold
 * after every change. The cursor and the selection anchor are (index within physical line,
 * physical line index) pairs, and each item's style is an index into the shared Styles list.
 * Keyboard, mouse, clipboard, drag-and-drop and image-resize handlers all feed the same insert and
 * remove helpers, while two lists hold undo and redo records that are either whole-document
 * snapshots or single-item entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using ExtensibleDialogs;

namespace MiraiDiary
{
    public partial class GEdit : UserControl
    {
        /// <summary>
        /// Style given to newly typed or pasted characters and inserted breaks. SetCaret replaces
        /// it with the style of the item beside the cursor, SetFontStyle sets it from outside, and
        /// it is appended to Styles whenever SearchSameStyle finds no equal entry.
        /// </summary>
        private StyleDataInfo CaretStyle = new StyleDataInfo();
        /// <summary>
        /// Paragraphs of the document, each holding its items in CharacterCode. The constructor and
        /// Clear leave a single empty paragraph here, and the empty-paragraph cleanup in
        /// RemoveSelectionData never removes the last one, so index 0 exists in those paths.
        /// </summary>
        private List<LogicaLineInfo> LogLines = new List<LogicaLineInfo>();
        /// <summary>
        /// Wrapped lines derived from LogLines. Each one records its paragraph (LogLine), the slice
        /// of that paragraph's items it shows (TextOffset, TextSize) and its Width, and after
        /// RecalcLineInfoSub also its TopY and Height. The list is rebuilt from scratch on every
        /// relayout, so a PhysicaLineInfo fetched before a relayout no longer belongs to it.
        /// </summary>
        private List<PhysicaLineInfo> PhysLines = new List<PhysicaLineInfo>();
        /// <summary>
        /// Shared style table that KeyDataItem.StyleIndex points into. Entries are only appended
        /// here, and an equal entry is reused first. Undo and redo of a snapshot replace the whole
        /// list together with the paragraphs, so indices and table stay consistent.
        /// </summary>
        private List<StyleDataInfo> Styles = new List<StyleDataInfo>();
        /// <summary>
        /// Caret drawn at the point MoveCaretSub computes; its height follows the caret font.
        /// </summary>
        private GCaret Caret;
        /// <summary>
        /// IME helper. A context is created when WM_IME_SETCONTEXT arrives, and SetImeWindows
        /// positions its window at the caret.
        /// </summary>
        private GIme Ime;
        /// <summary>
        /// Set on focus entry and after the image or emoji dialogs succeed, so the next
        /// SetImeWindows call restores ImeOpenStatus once and then clears the flag.
        /// </summary>
        bool ImeSetOpenStartus;
        /// <summary>
        /// IME open state read from GIme before focus moved or a modal dialog ran, for
        /// SetImeWindows to restore.
        /// </summary>
        bool ImeOpenStatus;
        /// <summary>
        /// Scrolling host panel; when set, MoveCaret scrolls it so the caret's line band stays
        /// visible.
        /// </summary>
        public Panel ParentPanel;
        /// <summary>
        /// Cursor as X = item index within the physical line and Y = physical line index. X may
        /// equal TextSize, meaning after the line's last item. SetCaret and MoveCaret clamp larger
        /// values back into range.
        /// </summary>
        private Point CurCursorPos;
        /// <summary>
        /// Selection anchor in the same coordinates. CancelSelection collapses it onto the cursor,
        /// and every range user orders the two points before walking from the earlier to the later.
        /// </summary>
        private Point OrgCursorPos;
        /// <summary>
        /// Whole-document selection, from (0,0) to the end of the last physical line; deleting it
        /// calls Clear.
        /// </summary>
        private bool SelectAll;
        /// <summary>
        /// Keyboard range, or a finished mouse range, between OrgCursorPos and CurCursorPos.
        /// </summary>
        private bool SeletArea;
        /// <summary>
        /// True while the left button is held after a text click. MouseMove extends the range, and
        /// MouseUp turns it into SeletArea when the cursor moved.
        /// </summary>
        private bool SelectMouse;
        /// <summary>
        /// An image item under the cursor is selected for resizing or moving; MoveFrameRect holds
        /// its on-screen frame.
        /// </summary>
        private bool SelectImage;
        /// <summary>
        /// Frame handle grabbed on the selected image (one of the Handle constants), or -1 when no
        /// drag is under way. While it is not -1, Paint draws MoveFrameRect instead of the image's
        /// own selection frame.
        /// </summary>
        private int MoveHandle = -1;
        /// <summary>
        /// Pointer location at the previous MouseMove of a body drag; the frame is offset by the
        /// difference each time.
        /// </summary>
        private Point PrevPos = new Point(0, 0);
        /// <summary>
        /// Image frame at the start of a drag. Resize limits and proportional heights are computed
        /// from it, so it must not change during the drag.
        /// </summary>
        private Rectangle BaseFrameRect;
        /// <summary>
        /// Frame being dragged. On mouse up its width and height become the image size.
        /// </summary>
        private Rectangle MoveFrameRect;
        /// <summary>
        /// Name of the private clipboard format under which a List&lt;ClipBoardData&gt; carrying
        /// items and their styles is stored beside plain text.
        /// </summary>
        private string ClibBoardFormat = "GEit1.0Data";
        /// <summary>
        /// Source of GImageObj drops; drag enter refuses that type while this is null.
        /// </summary>
        public GImageList ImageList;
        /// <summary>
        /// Set by LoadFile and LoadData so Paint returns at once while the lists are being
        /// replaced.
        /// </summary>
        bool DisableDraw;
        /// <summary>
        /// Owning editor box, told about undo, selection, caret style and alignment changes through
        /// MaskButton, UpdateStyle and UpdateAlign.
        /// </summary>
        public GEditBox GeditBox;
        /// <summary>
        /// Wrap width in pixels, one less than the control's usable width. Print swaps in the page
        /// width temporarily and restores it afterwards.
        /// </summary>
        int LineWidth;
        /// <summary>
        /// Document height from the last RecalcLineInfo; ReSize and RecalcLineInfo never make the
        /// control shorter than this.
        /// </summary>
        int TotalHeight;
        /// <summary>
        /// Space above each physical line's content. The line's rule is drawn at TopY + LineSpacing
        /// + Height. The control is also placed this many pixels inside its parent.
        /// </summary>
        const int LineSpacing = 8;
        /// <summary>
        /// Gap between the bottom of text or images and the rule line beneath them.
        /// </summary>
        const int KeiSpacing = 2;
        /// <summary>
        /// Pixels taken off the parent's size for its scroll bar when sizing the control.
        /// </summary>
        const int ScrBarGAP = 16;
        const int WM_IME_SETCONTEXT = 0x0281;

        //画像枠のハンドル位置
        const int HandleTopLeft = 0;
        const int HandleTopRight = 2;
        /// <summary>
        /// Grabbing the frame body moves the image to a new text position instead of resizing it;
        /// the other values name the corners and are compared with Utils.CheckHandle's result.
        /// </summary>
        const int HandleBody = 4;
        const int HandleBottomLeft = 6;
        const int HandleBottomRight = 8;

        /// <summary>
        /// Caret font. It sets the caret height and the IME window font, and CalcWidth measures
        /// every newly typed or restyled character with it, so CreateCaretFont must run before any
        /// measurement for a new style.
        /// </summary>
        Font DrawFont = new Font("ＭＳ 明朝", 12);
        /// <summary>
        /// Brush in the caret colour, rebuilt together with DrawFont.
        /// </summary>
        Brush DrawBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Scratch style that Paint and Print replace with an underlined blue copy of each URL
        /// item's style while drawing.
        /// </summary>
        StyleDataInfo UrlStyle = new StyleDataInfo("ＭＳ ゴシック", 12, FontStyle.Underline, Color.Blue);
        /// <summary>
        /// Font whose height serves for lines without items and for spacing the extra rule lines
        /// below the text.
        /// </summary>
        Font DefFont = new Font("ＭＳ 明朝", 12);
        /// <summary>
        /// Width, colour and dash style of the rule lines drawn under each text line.
        /// </summary>
        public KeisenStyle KeiStyle = new KeisenStyle(1);

        //アンドゥーリドゥー関連
        public enum UndoType
        {
            /// <summary>
            /// CR, Key, Del and BS records hold one item plus the cursor. Edit holds copies of all
            /// paragraphs and styles. none marks a Del or BS at the document end, and such a record
            /// is never stored.
            /// </summary>
            CR,
            Key,
            Del,
            BS,
            Edit,
            none
        }
        /// <summary>
        /// One undo or redo entry; which fields are filled depends on Type, as built by
        /// GetUndoData.
        /// </summary>
        struct UndoData
        {
            public UndoType Type;
            public KeyDataItem Key;
            public List<LogicaLineInfo> LogLines;
            public List<StyleDataInfo> Styles;

            public StyleDataInfo CaretStyle;
            public Point CursorPos;
        }
        /// <summary>
        /// Limit for snapshot entries. SetUndoData trims only when the list is longer than this and
        /// then adds one, so after a snapshot push at most three remain; for example five entries
        /// are cut to two, then the new one makes three.
        /// </summary>
        int MaxUndoOpe = 2;
        /// <summary>
        /// Same trimming rule for single-item records, which leaves at most 101 entries after a
        /// push.
        /// </summary>
        int MaxUndoChar = 100;
        /// <summary>
        /// Newest record last. Undo pops from the end and pushes the matching forward record onto
        /// RedoList.
        /// </summary>
        List<UndoData> UndoList = new List<UndoData>();
        /// <summary>
        /// Cleared by every method that records a new undo entry, so redo only follows an unbroken
        /// chain of undos.
        /// </summary>
        List<UndoData> RedoList = new List<UndoData>();


        /// <summary>
        /// Builds the same state Clear produces: one empty paragraph and one hand-made physical
        /// line at the origin with the caret font's height, so cursor code has a line to index
        /// before the first relayout.
        /// </summary>
        public GEdit()
        {
            InitializeComponent();

            Caret = new GCaret(this);
            Caret.Size = new Size(1, DrawFont.Height);
            Caret.Position = new Point(0, 0);
            Ime = new GIme();
            CurCursorPos = Point.Empty;
            OrgCursorPos = Point.Empty;
            SelectAll = false;
            SeletArea = false;
            SelectMouse = false;
            SelectImage = false;
            LogLines.Add(new LogicaLineInfo());
            PhysicaLineInfo PhysInfo = new PhysicaLineInfo();
            PhysInfo.TopX = 0;
            PhysInfo.TopY = 0;
            PhysInfo.Height = DrawFont.Height;
            PhysInfo.Width = 0;
            PhysLines.Add(PhysInfo);
            // Positions the caret on that hand-made line. It needs no relayout because the line
            // already has TopY and Height.
            MoveCaret();

        }

        // 文字はすべて自分で受け取る（Mono は入力文字でないとメニューのニーモニックとして扱う）
        protected override bool IsInputChar(char charCode)
        {
            return true;
        }

        /// <summary>
        /// When the IME context message arrives, an IME context is created for this window before
        /// the base handler sees the message; all messages still reach the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_IME_SETCONTEXT: //IMEメッセージ対策
                    Ime.CreateContext(this.Handle);
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Returns a new KeisenStyle with the same width, colour and dash style, so a caller can
        /// change it without altering the rules on screen.
        /// </summary>
        public KeisenStyle GetKeiStyle()
        {
            return new KeisenStyle(KeiStyle.Width, KeiStyle.Col, KeiStyle.Style);
        }
        /// <summary>
        /// Keeps the given object itself rather than a copy, then repaints with it.
        /// </summary>
        public void SetKeiStyle(KeisenStyle Style)
        {
            KeiStyle = Style;
            Invalidate();
        }
        /// <summary>
        /// Draws the selection highlight first so text lands on top of it. Then for each visible
        /// physical line it draws the rule and the items, then the drag frame, then extra rules
        /// down to the control's bottom. Rows use baseline geometry: the rule at TopY + LineSpacing
        /// + Height, and item bottoms KeiSpacing above it. Example: TopY 0 and Height 16 put the
        /// rule at 24 and the text bottom at 22.
        /// </summary>
        private void GEdit_Paint(object sender, PaintEventArgs e)
        {
            if (DisableDraw) return;
            Rectangle rect = Bounds;

            Graphics g = e.Graphics;
            g.Clear(Color.White);

            StringFormat sf = StringFormat.GenericTypographic;
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

            // Only the three range modes are highlighted; an image selection is shown as a frame
            // around that image further down.
            if (SelectAll || SeletArea || SelectMouse)
            {
                DrawSelected(e.Graphics);
            }

            int prevX = 0;
            // Rules run across the whole control width, from x 0 to the control's width.
            int orgX = rect.Width;

            Pen kei = new Pen(KeiStyle.Col, KeiStyle.Width);
            kei.DashStyle = KeiStyle.Style;

            // Lines lying completely outside the clip rectangle are skipped, so a partial repaint
            // only draws the lines it touches.
            RectangleF ClipRect = g.ClipBounds;
            int topKei = (int)ClipRect.Top;
            int bottomKei = (int)ClipRect.Bottom;

            int lineY = 0;

            for (int i = 0; i < PhysLines.Count; i++)
            {
                PhysicaLineInfo info = PhysLines[i];
                LogicaLineInfo LogLine = LogLines[info.LogLine];

                lineY = (int)(info.TopY + LineSpacing + info.Height);
                int pheight = (int)info.TopY;
                // The rule pen's width is included in the test, so a rule lying just above the
                // clip top is still redrawn.
                int nextheight = lineY + KeiStyle.Width;
                if (!(bottomKei < pheight || nextheight < topKei))
                {
                    g.DrawLine(kei, prevX, lineY, orgX, lineY);
                    int orgLineY = lineY - KeiSpacing;
                    int chrIdx = info.TextOffset;
                    // chrIdx walks the paragraph's items starting at the line's TextOffset, while
                    // j counts positions within this physical line, which is what CurCursorPos.X
                    // is compared with below.
                    for (int j = 0; j < info.TextSize; j++, chrIdx++)
                    {
                        KeyDataItem key = LogLine.CharacterCode[chrIdx];
                        if (key.Type == KeyDataItem.KeyDataType.Code)
                        {
                            int sidx = key.StyleIndex;
                            // An item whose StyleIndex is outside Styles is skipped rather than
                            // drawn with some other font.
                            if (0 <= sidx && sidx < Styles.Count)
                            {
                                StyleDataInfo sd = Styles[sidx];
                                sd.PrepareFont();
                                // y is the rule-based text bottom minus the style font's height,
                                // so characters of different sizes share one bottom line.
                                g.DrawString(key.Code.ToString(), sd.DrawFont, sd.DrawBrush, key.Offset, orgLineY - sd.DrawFont.Height, StringFormat.GenericTypographic);
                            }
                        }
                        else if (key.Type == KeyDataItem.KeyDataType.Url)
                        {
                            int sidx = key.StyleIndex;
                            if (0 <= sidx && sidx < Styles.Count)
                            {
                                //ここでスタイルを加工してURL用のスタイルにしてしまっているので、要修正
                                StyleDataInfo sd = new StyleDataInfo(Styles[sidx].FontName, Styles[sidx].FontSize, Styles[sidx].FonyStyle | FontStyle.Underline, Color.Blue);
                                // Each URL item gets a new style built from its font name and size
                                // with underline added, in blue; the item's stored style entry is
                                // left unchanged.
                                if (UrlStyle != sd) UrlStyle = sd;
                                UrlStyle.PrepareFont();
                                g.DrawString(key.Code.ToString(), sd.DrawFont, sd.DrawBrush, key.Offset, orgLineY - UrlStyle.DrawFont.Height, StringFormat.GenericTypographic);
                            }
                        }
                        else if (key.Type == KeyDataItem.KeyDataType.Emoji)
                        {
                            // Emoji and images start ImageMargin to the right of their Offset and
                            // rest on the same bottom as text.
                            Rectangle Rct = new Rectangle((int)key.Offset + KeyDataItem.ImageMargin, orgLineY - key.ImageSize.Height, key.ImageSize.Width, key.ImageSize.Height);
                            g.DrawImage(key.Emoji, Rct);
                        }
                        else if (key.Type == KeyDataItem.KeyDataType.Image)
                        {
                            Rectangle Rct = new Rectangle((int)key.Offset + KeyDataItem.ImageMargin, orgLineY - key.ImageSize.Height, key.ImageSize.Width, key.ImageSize.Height);
                            key.BitMap.Draw(g, Rct);
                            // The selection frame goes on an image only while no drag is running
                            // and the cursor is on this very item of this line.
                            if (MoveHandle == -1 && SelectImage
                                && CurCursorPos.X == j && CurCursorPos.Y == i)
                            {
                                Utils.DrawSelectoon(g, Rct, true);
                            }
                        }
                    }
                }
            }
            // During a drag the moving frame replaces the image's own frame, showing the size or
            // position being chosen.
            if (MoveHandle != -1) Utils.DrawSelectoon(g, MoveFrameRect, true);

            //残りが描画されるように拡張
            while (lineY < rect.Bottom)
            {
                // lineY starts at the last physical line's rule, computed even if that line was
                // clipped. Further rules follow at one default line height plus LineSpacing apart
                // until they pass the bottom, so empty space below the text still looks ruled.
                lineY += DefFont.Height + LineSpacing;
                g.DrawLine(kei, prevX, lineY, orgX, lineY);
            }
            kei.Dispose();
        }

        //印刷機能
        //PrintPage で指定されているページを描画する
        //戻り値
        //  true は続きのページがあることを示す
        //  false は続きのページは無いことを示す
        public bool Print(int PrintPage, Graphics g, Rectangle outerBounds)
        {
            //印刷するページ以外を無視できるように、印刷可能範囲にクリッピングを設定
            g.SetClip(outerBounds);

            //印刷用に横幅を変更
            int srcLineWidth = LineWidth;
            // The page width minus one mirrors the on-screen LineWidth rule. The relayout re-wraps
            // for the page, and RecalcLineInfoSub recomputes tops and heights without resizing the
            // control.
            LineWidth = outerBounds.Width - 1;
            RecalcHorizontalLayout();
            RecalcLineInfoSub();

            StringFormat sf = StringFormat.GenericTypographic;
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

            int prevX = outerBounds.X;
            int orgX = outerBounds.X + outerBounds.Width;

            Pen KeiPen = new Pen(KeiStyle.Col, KeiStyle.Width);
            KeiPen.DashStyle = KeiStyle.Style;

            // Stays true unless the last physical line is printed on this page or the requested
            // page lies beyond the document.
            bool next = true;
            int PrintedPage = 0;
            // Document Y of the current page's top; each line's top is measured from it.
            int prevY = 0;

            for (int i = 0; i < PhysLines.Count; i++)
            {
                PhysicaLineInfo info = PhysLines[i];
                LogicaLineInfo LogLine = LogLines[info.LogLine];

                // pheight is the line top relative to the page top, and height is where the line's
                // rule falls relative to the page top.
                int pheight = (int)info.TopY - prevY;
                int height = pheight + LineSpacing + (int)info.Height;
                // A new page starts when the line top is already past the page, or when a line
                // that is not first on its page would put its rule on or past the bottom edge; a
                // page's first line stays even if too tall. Example with page height 100,
                // LineSpacing 8 and 16-pixel lines at 0, 24, 48, 72, 96: the line at 72 ends at 96
                // and stays, while the line at 96 would end at 120, so it opens page 1 with prevY
                // 96 and its rule at 24.
                if (pheight > outerBounds.Height ||	//指定の高さを越えてしまう？
                    (pheight != 0 && height >= outerBounds.Height))
                {   //次のページ
                    prevY = (int)info.TopY;
                    height = LineSpacing + (int)info.Height;
                    PrintedPage++;
                }
                // Every line is walked so PrintedPage counts correctly, but only lines on the
                // requested page are drawn, offset by the printable area's origin.
                if (PrintedPage == PrintPage)
                {
                    //このページを印刷
                    int orgLineY = outerBounds.Y + height;
                    g.DrawLine(KeiPen, prevX, orgLineY, orgX, orgLineY);
                    int orgTextY = orgLineY - KeiSpacing;
                    int orgTextX = outerBounds.X;

                    //文字行を1行描画
                    int chrIdx = info.TextOffset;
                    for (int j = 0; j < info.TextSize; j++, chrIdx++)
                    {
                        KeyDataItem key = LogLine.CharacterCode[chrIdx];

                        if (key.Type == KeyDataItem.KeyDataType.Code)
                        {
                            int sidx = key.StyleIndex;
                            if (0 <= sidx && sidx < Styles.Count)
                            {
                                StyleDataInfo sd = Styles[sidx];
                                sd.PrepareFont();
                                g.DrawString(key.Code.ToString(), sd.DrawFont, sd.DrawBrush,
                                    orgTextX + key.Offset, orgTextY - sd.DrawFont.Height,
                                    StringFormat.GenericTypographic);
                            }
                        }
                        else if (key.Type == KeyDataItem.KeyDataType.Url)
                        {
                            int sidx = key.StyleIndex;
                            if (0 <= sidx && sidx < Styles.Count)
                            {
                                //ここでスタイルを加工してURL用のスタイルにしてしまっているので、要修正
                                StyleDataInfo sd = new StyleDataInfo(
                                    Styles[sidx].FontName, Styles[sidx].FontSize,
                                    Styles[sidx].FonyStyle | FontStyle.Underline,
                                    Color.Blue);
                                if (UrlStyle != sd) UrlStyle = sd;
                                UrlStyle.PrepareFont();
                                g.DrawString(key.Code.ToString(), UrlStyle.DrawFont, UrlStyle.DrawBrush,
                                    orgTextX + key.Offset, orgTextY - UrlStyle.DrawFont.Height,
                                    StringFormat.GenericTypographic);
                            }
                        }
                        else if (key.Type == KeyDataItem.KeyDataType.Emoji)
                        {
                            Rectangle Rct = new Rectangle(
                                orgTextX + (int)key.Offset + KeyDataItem.ImageMargin, orgTextY - key.ImageSize.Height,
                                key.ImageSize.Width, key.ImageSize.Height);
                            g.DrawImage(key.Emoji, Rct);
                        }
                        else if (key.Type == KeyDataItem.KeyDataType.Image)
                        {
                            Rectangle Rct = new Rectangle(
                                orgTextX + (int)key.Offset + KeyDataItem.ImageMargin, orgTextY - key.ImageSize.Height,
                                key.ImageSize.Width, key.ImageSize.Height);
                            key.BitMap.Draw(g, Rct);
                        }
                    }

                    // Reaching the document's last physical line on this page means no page
                    // follows.
                    if (i + 1 == PhysLines.Count)
                    {
                        next = false;
                    }
                }
            }

            // A page number past the last page also reports that nothing follows.
            if (PrintedPage < PrintPage)
            {
                next = false;
            }
            KeiPen.Dispose();
            //次回以後の表示のために横幅を元に戻す
            LineWidth = srcLineWidth;
            // Restores the on-screen wrap and tops; without this the editor would keep the
            // page-width layout after printing.
            RecalcHorizontalLayout();
            RecalcLineInfoSub();
            return next;
        }

        //生成直後のデフォルトのエディター表示サイズを設定
        public void SetDefaultSize(Size size)
        {
            // Reserves the scroll bar gap plus a LineSpacing margin on each side. Example: a
            // 600x400 area gives a 568x384 control and LineWidth 567. The control sits LineSpacing
            // in from the top left, which MoveCaret's scroll arithmetic also assumes.
            size.Width -= ScrBarGAP + (LineSpacing * 2);
            size.Height -= ScrBarGAP;
            LineWidth = size.Width - 1;

            Size = size;
            Location = new Point(LineSpacing, LineSpacing);

            //サイズ変更を反映させる
            Refresh();
        }

        //日記のエディット領域の拡張、縮小
        public void ReSize()
        {
            // Does nothing without a parent, or when the remaining width is no more than the
            // scroll bar gap.
            if (Parent != null)
            {
                Size size = Parent.Size;
                size.Width -= ScrBarGAP + (LineSpacing * 2);
                size.Height -= ScrBarGAP;

                if (ScrBarGAP < size.Width)
                {
                    // When the width changes, the cursor and anchor are first converted to
                    // paragraph-relative positions, because physical coordinates change meaning
                    // once PhysLines is rebuilt for the new width.
                    if (LineWidth != size.Width)
                    {
                        #region カーソル位置の保存と復元
                        //整行（パラグラフ全部を横に並べて表示という）状態での論理位置を保存
                        int OrgLine = 0;
                        // The anchor's paragraph and item index are saved only for a non-empty
                        // keyboard range; other selections have no separate anchor to keep.
                        int OrgPos = 0;
                        if (SeletArea && OrgCursorPos != CurCursorPos)
                        {   //終点(1点だけではない時の)
                            OrgLine = PhysLines[OrgCursorPos.Y].LogLine;
                            OrgPos = PhysLines[OrgCursorPos.Y].TextOffset + OrgCursorPos.X;
                        }

                        //カーソル
                        int CrsLine = PhysLines[CurCursorPos.Y].LogLine;
                        int CrsPos = PhysLines[CurCursorPos.Y].TextOffset + CurCursorPos.X;

                        LineWidth = size.Width - 1;
                        RecalcHorizontalLayout();
                        // Also refreshes TotalHeight, which the height check below relies on.
                        RecalcLineInfo();

                        if (SeletArea && OrgCursorPos != CurCursorPos)
                        {   //終点(1点だけではない時の)
                            LogicaLineInfo info = LogLines[OrgLine];
                            // Fallback used when no physical line of the paragraph contains the
                            // saved index, i.e. it pointed past the paragraph's last item: the
                            // last item of the paragraph's last line, which keeps the position
                            // before a closing break. An empty line gives -1, clamped to 0.
                            OrgCursorPos.X = PhysLines[info.EndPhysLine].TextSize - 1;
                            OrgCursorPos.Y = info.EndPhysLine;
                            if (OrgCursorPos.X < 0) OrgCursorPos.X = 0;
                            // Example: a 30-item paragraph wrapped 20 + 10 with the anchor at item
                            // 25 was (5, second line); after widening so all 30 fit, the search
                            // finds it at (25, first line).
                            for (int i = info.TopPhysLine; i <= info.EndPhysLine; i++)
                            {
                                int pos = OrgPos - PhysLines[i].TextOffset;
                                if (0 <= pos && pos < PhysLines[i].TextSize)
                                {
                                    OrgCursorPos.X = pos;
                                    OrgCursorPos.Y = i;
                                    break;
                                }
                            }
                        }

                        //カーソル
                        LogicaLineInfo orgInf = LogLines[CrsLine];
                        // Same conversion for the cursor, with the same fallback to the
                        // paragraph's last line.
                        CurCursorPos.X = PhysLines[orgInf.EndPhysLine].TextSize - 1;
                        CurCursorPos.Y = orgInf.EndPhysLine;
                        if (CurCursorPos.X < 0) CurCursorPos.X = 0;
                        for (int i = orgInf.TopPhysLine; i <= orgInf.EndPhysLine; i++)
                        {
                            int pos = CrsPos - PhysLines[i].TextOffset;
                            if (0 <= pos && pos < PhysLines[i].TextSize)
                            {
                                CurCursorPos.X = pos;
                                CurCursorPos.Y = i;
                                break;
                            }
                        }
                        #endregion
                    }

                    // The control never becomes shorter than the content, so the parent panel can
                    // scroll over all of it.
                    if (size.Height < TotalHeight) size.Height = TotalHeight;
                    Size = size;

                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Marks the arrow keys as input keys so they reach KeyDown instead of moving focus to
        /// another control.
        /// </summary>
        private void GEdit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ////十字、左右ボタンを使用可能に
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    e.IsInputKey = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles cursor keys, Delete and Backspace; printable characters and control shortcuts
        /// arrive through KeyPress instead. Every key handled by the switch ends in SetCaret, which
        /// takes the style of the neighbouring item, followed by a repaint.
        /// </summary>
        private void GEdit_KeyDown(object sender, KeyEventArgs e)
        {
            bool moved = true;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    SelectAll = false;
                    // With Shift a keyboard range starts here or keeps its anchor; without Shift
                    // any selection is dropped before the cursor moves.
                    CheckSelectMode(e);
                    if (CurCursorPos.X > 0)
                    {
                        CurCursorPos.X--;
                    }
                    else if (CurCursorPos.Y > 0)
                    {
                        CurCursorPos.Y--;
                        // Moving left from a line start lands at the end of the previous physical
                        // line. If that line ends in a break, the cursor stops before the break,
                        // because the slot after it is the same place as the next line's start.
                        PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                        CurCursorPos.X = info.TextSize;
                        if (0 < CurCursorPos.X
                            && LogLines[info.LogLine].CharacterCode[info.TextOffset + CurCursorPos.X - 1].Type == KeyDataItem.KeyDataType.CR)
                        {
                            CurCursorPos.X--;
                        }
                    }
                    break;
                case Keys.Right:
                    {
                        SelectAll = false;
                        CheckSelectMode(e);
                        PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                        if (CurCursorPos.X < info.TextSize)
                        {
                            CurCursorPos.X++;
                            // Stepping over a break jumps to the start of the next physical line
                            // instead of stopping after the break.
                            if (LogLines[info.LogLine].CharacterCode[info.TextOffset + CurCursorPos.X - 1].Type == KeyDataItem.KeyDataType.CR
                                && CurCursorPos.Y < LogLines.Count)
                            {   //CRの後なので、次の行（CRの後が始まり）にする
                                CurCursorPos.Y++;
                                CurCursorPos.X = 0;
                            }
                        }
                        else if (CurCursorPos.Y < PhysLines.Count - 1)
                        {
                            CurCursorPos.Y++;
                            CurCursorPos.X = 0;
                        }
                        break;
                    }
                case Keys.Up:
                    SelectAll = false;
                    CheckSelectMode(e);
                    if (CurCursorPos.Y > 0)
                    {
                        // Keeps the pixel column: the current x is looked up on the line above,
                        // and the result is backed off a break so the cursor never sits after one.
                        float px = GetHorPos(CurCursorPos);
                        CurCursorPos.Y--;
                        CurCursorPos.X = SearchHorPos(CurCursorPos.Y, px);
                        PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                        if (0 < CurCursorPos.X
                            && LogLines[info.LogLine].CharacterCode[info.TextOffset + CurCursorPos.X - 1].Type == KeyDataItem.KeyDataType.CR)
                        {
                            CurCursorPos.X--;
                        }
                    }
                    break;
                case Keys.Down:
                    SelectAll = false;
                    CheckSelectMode(e);
                    if (CurCursorPos.Y < PhysLines.Count - 1)
                    {
                        // Same column-keeping step for the line below.
                        float px = GetHorPos(CurCursorPos);
                        CurCursorPos.Y++;
                        CurCursorPos.X = SearchHorPos(CurCursorPos.Y, px);
                        PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                        if (0 < CurCursorPos.X
                            && LogLines[info.LogLine].CharacterCode[info.TextOffset + CurCursorPos.X - 1].Type == KeyDataItem.KeyDataType.CR)
                        {
                            CurCursorPos.X--;
                        }
                    }
                    break;
                case Keys.Home:
                    CheckSelectMode(e);
                    // Home goes to the physical line's start; with Ctrl it also goes to the first
                    // line.
                    CurCursorPos.X = 0;
                    if (e.Control)
                    {
                        CurCursorPos.Y = 0;
                    }
                    break;
                case Keys.End:
                    {
                        CheckSelectMode(e);

                        // End goes after the line's last item but before a closing break; with
                        // Ctrl it does so on the document's last physical line.
                        if (e.Control)
                        {
                            CurCursorPos.Y = PhysLines.Count - 1;
                        }
                        PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                        CurCursorPos.X = info.TextSize;
                        if (0 < CurCursorPos.X
                            && LogLines[info.LogLine].CharacterCode[info.TextOffset + CurCursorPos.X - 1].Type == KeyDataItem.KeyDataType.CR)
                        {
                            CurCursorPos.X--;
                        }
                        break;
                    }
                case Keys.Delete:   //1文字削除
                    // A range is recorded as a full snapshot before deletion. A single item is
                    // recorded as a Del entry copying the item under the cursor, and that record
                    // is skipped at the document end where nothing is deleted.
                    if (SelectAll || SeletArea || SelectMouse)
                    {   //選択領域を削除
                        SetUndoData();
                        RemoveSelection();
                    }
                    else
                    {
                        SetUndoDataDel();
                        RemoveSelection();
                    }
                    break;
                case Keys.Back:   //1文字バックスペース
                    if (SelectAll || SeletArea || SelectMouse || SelectImage)
                    {   //選択領域を削除
                        SetUndoData();
                        RemoveSelection();
                    }
                    else
                    {   //1文字バックスペース
                        // Backspace becomes a one-item delete at the previous position. The cursor
                        // steps back, and at a line start it moves onto the previous line's last
                        // item, which is either its break (joining two paragraphs) or the last
                        // wrapped item.
                        if (CurCursorPos.X > 0)
                        {
                            CurCursorPos.X--;
                        }
                        else if (CurCursorPos.Y > 0)
                        {
                            CurCursorPos.Y--;
                            PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                            CurCursorPos.X = info.TextSize;
                            if (0 < CurCursorPos.X)
                            {   //前の行の最後の文字（改行か、折り返した行の最後の文字）を消す
                                CurCursorPos.X--;
                            }
                        }
                        else
                        {   //文書の先頭：前の文字が無いので削除しない
                            // Leaves the switch with moved still true, so the caret is refreshed
                            // but nothing is recorded or deleted.
                            break;
                        }
                        // The BS record is taken after the cursor moved, so it copies the item
                        // actually being removed and Undo can reinsert it there.
                        SetUndoDataBS();
                        RemoveSelection();
                    }
                    break;
                default:
                    moved = false;
                    break;
            }

            if (moved)
            {
                SetCaret();

                Invalidate();
            }
            // Toolbar button states are refreshed after every key, whether or not it was handled
            // here.
            if (GeditBox != null) GeditBox.MaskButton();
        }
        /// <summary>
        /// 	指定行の水平位置を求める：ピクセル単位
        /// </summary>
        /// <param name="CursorPos">
        /// 	カーソル位置
        /// </param>
        /// <returns>
        /// 指定行の水平位置
        /// </returns>
        private float GetHorPos(Point CursorPos)
        {
            PhysicaLineInfo PhysLine = PhysLines[CursorPos.Y];
            LogicaLineInfo LogLine = LogLines[PhysLine.LogLine];
            float Result = PhysLine.TopX;
            // index addresses the paragraph's items. Inside the line the result is the item's left
            // edge, and at the line end it is the last item's right edge. On an empty line it is
            // TopX, moved by half the wrap width for centred text or the full width for
            // right-aligned text.
            int index = PhysLine.TextOffset + CursorPos.X;

            //文字列に入っている
            if (CursorPos.X < PhysLine.TextSize)
            {
                Result = PhysLine.TopX + LogLine.CharacterCode[index].Offset;
            }
            else if (CursorPos.X == PhysLine.TextSize && 0 < CursorPos.X)
            {   //文字の最後
                Result = PhysLine.TopX + LogLine.CharacterCode[index - 1].Offset + LogLine.CharacterCode[index - 1].CharWidth;
            }
            else
            {   //行末を超えてしまった
                if (LogLine.Alignment == HorizontalAlignment.Center)
                {   //中央寄せの場合は、行幅の半分を加算
                    Result = PhysLine.TopX + (LineWidth / 2);
                }
                if (LogLine.Alignment == HorizontalAlignment.Right)
                {	//→にしている場合は、行幅全体を加算
                    Result = PhysLine.TopX + LineWidth;
                }
            }

            return Result;
        }
        /// <summary>
        /// 	行の水平位置を指定しての水平文字位置
        /// </summary>
        /// <param name="Y">
        /// 	行番号
        /// </param>
        /// <param name="px">
        /// 	行での水平位置
        /// </param>
        /// <returns>
        /// 	文字位置
        /// </returns>
        private int SearchHorPos(int Y, float px)
        {
            PhysicaLineInfo info = PhysLines[Y];
            // An empty line always maps to position 0.
            if (info.TextSize == 0) return 0;

            LogicaLineInfo LogLine = LogLines[info.LogLine];
            // Scans from the second item and returns the index of the last item whose left edge is
            // at or before px, or TextSize when px is past every left edge. TopX is added on both
            // sides, matching GetHorPos. Example: offsets 0, 12, 24 with px 15 gives 1, and px 30
            // gives 3.
            int i = 1;
            int pos = info.TextOffset + 1;
            for (; i < info.TextSize; i++, pos++)
            {
                if (px < info.TopX + LogLine.CharacterCode[pos].Offset)
                {
                    return i - 1;
                }
            }
            return i;
        }
        /// <summary>
        /// 	SHIFTを押している場合の選択領域確定の設定
        /// </summary>
        /// <param name="e">
        /// 	キーイベント
        /// </param>
        private void CheckSelectMode(KeyEventArgs e)
        {
            // The anchor is set only when no keyboard range is active, so repeated Shift+arrow
            // presses extend from the same point. A mouse, image or whole-document selection is
            // replaced by a fresh keyboard range starting at the cursor.
            if (e.Shift)
            {
                if (!SeletArea)
                {
                    OrgCursorPos = CurCursorPos;
                    SeletArea = true;
                    SelectAll = false;
                    SelectMouse = false;
                    SelectImage = false;
                }
            }
            else
            {   //以下は未選択に戻す
                CancelSelection();
            }
        }
        /// <summary>
        /// 	キープレス（文字修飾キー以外の文字）処理
        /// </summary>
        /// <param name="sender">
        /// 	イベント発生元
        /// </param>
        /// <param name="e">
        /// 	キーイベント
        /// </param>
        private void GEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters act as shortcuts below; anything else is inserted as a styled
            // character at the cursor.
            if (Char.IsControl(e.KeyChar))
            {	///制御文字
                switch (e.KeyChar)
                {
                    // The Ctrl+B and Ctrl+W characters are swallowed so they neither insert
                    // anything nor reach the default branch.
                    case (char)0x02:
                    case (char)0x17:
                        break;
                    case (char)0x0D:
                        // Enter over a selection records a snapshot and removes the range;
                        // otherwise it records a CR entry. In both cases the paragraph is then
                        // split at the cursor.
                        if (SelectAll || SeletArea || SelectMouse || SelectImage)
                        {   //選択領域を削除
                            SetUndoData();
                            RemoveSelection();
                        }
                        else
                        {
                            SetUndoDataCR();
                        }
                        InsertCR();
                        break;
                    case (char)0x01:    //^A（全選択）
                        // Whole-document selection turns on only when the first physical line has
                        // items, so an empty editor shows no highlight.
                        if (0 < PhysLines.Count && 0 < PhysLines[0].TextSize)
                        {
                            SelectAll = true;
                            SeletArea = false;
                            SelectMouse = false;
                            SelectImage = false;
                        }
                        break;
                    case (char)0x03:    //^C（コピー）
                        if (SelectAll || SeletArea || SelectMouse || SelectImage)
                        {
                            CopyToClipBoard();
                        }
                        break;
                    case (char)0x16:    //^V（貼り付け）
                        CopyFromClipBoard();
                        break;
                    case (char)0x18:    //^X（切り取り）
                        // Cut copies then removes the range after a snapshot, so Undo restores the
                        // removed text.
                        SetUndoData();
                        if (SelectAll || SeletArea || SelectMouse || SelectImage)
                        {
                            CopyToClipBoard();

                            RemoveSelection();
                        }
                        break;
                    case (char)0x19:    //^Y（やり直し）
                        Redo();
                        break;
                    case (char)0x1A:    //^Z（元に戻す）
                        Undo();
                        break;
                    default:
                        break;
                }
            }
            else
            {	///文字
                // New characters use the caret style; if Styles has no equal entry, CaretStyle
                // itself is appended and its new index used.
                int sidx = SearchSameStyle(CaretStyle);
                if (sidx == -1)
                {
                    sidx = Styles.Count;
                    Styles.Add(CaretStyle);
                }
                KeyDataItem data = new KeyDataItem(e.KeyChar, sidx);
                // The width is measured once here with the caret font and stored on the item;
                // layout later only sums stored widths and never re-measures.
                Graphics g = Graphics.FromHwnd(this.Handle);
                try
                {
                    data.CharWidth = CalcWidth(g, data.Code.ToString());
                }
                finally { g.Dispose(); }
                // Typing over a selection is recorded as one snapshot covering removal and
                // insertion. Plain typing records a Key entry, which Undo reverses by deleting the
                // item at the saved cursor.
                if (SelectAll || SeletArea || SelectMouse || SelectImage)
                {	///選択領域を削除
                    SetUndoData();
                    RemoveSelection();
                }
                else
                {   //アンドゥーデータの保存
                    SetUndoData(data);
                }
                InsetKeyData(data);
                RecalcLineInfo();
            }

            // Marked handled so the base control does nothing more with the character. Refresh
            // repaints at once, then the caret moves and the panel scrolls to it.
            e.Handled = true;
            Refresh();
            MoveCaret();
        }
        /// <summary>
        /// 	CR挿入（編集機能用）
        /// </summary>
        private void InsertCR()
        {
            // The break item takes the caret style; a line holding only this break gets its height
            // from that style in RecalcLineInfoSub.
            int sidx = SearchSameStyle(CaretStyle);
            if (sidx == -1)
            {
                sidx = Styles.Count;
                Styles.Add(CaretStyle);
            }
            KeyDataItem data = new KeyDataItem(sidx);

            PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
            LogicaLineInfo LogLine = LogLines[info.LogLine];

            // The new paragraph inherits the alignment of the one being split.
            LogicaLineInfo next = new LogicaLineInfo();
            next.Alignment = LogLine.Alignment;
            // Example: items a, b, c, d with the cursor at 2 become a, b, break in this paragraph
            // and c, d in the new paragraph inserted right after it.
            int i = info.TextOffset + CurCursorPos.X;
            if (i < LogLine.CharacterCode.Count)
            {
                LogLine.CharacterCode.Insert(i, data);
                i++;
                // The count of tail items is fixed before the loop, and each pass removes at index
                // i, so the remaining tail shifts down into that slot every time.
                for (int j = LogLine.CharacterCode.Count - i; 0 < j; j--)
                {
                    data = LogLine.CharacterCode[i];
                    next.CharacterCode.Add(data);
                    LogLine.CharacterCode.RemoveAt(i);
                }
            }
            else
            {
                // At or past the paragraph end the break is simply appended and the new paragraph
                // starts empty.
                LogLine.CharacterCode.Add(data);
            }
            LogLines.Insert(info.LogLine + 1, next);

            // The cursor moves to column 0 of the next physical line.
            CurCursorPos.X = 0;
            CurCursorPos.Y++;

            RecalcHorizontalLayout();
            RecalcLineInfo();
        }
        /// <summary>
        /// 	クリップボードへ書き出し
        /// </summary>
        public void CopyToClipBoard()
        {
            // A range is copied in two forms: the private format with items and their styles, and
            // plain text in which breaks become newlines while images and emoji are left out. A
            // lone selected image is copied as its bitmap object instead.
            if (SelectAll || SeletArea)
            {	//複数行選択時
                Point org;
                Point end;
                if (SelectAll)
                {
                    if (PhysLines.Count == 0) return;
                    org = new Point(0, 0);
                    // X equal to the last line's TextSize makes the range include the document's
                    // final item.
                    end = new Point(PhysLines[PhysLines.Count - 1].TextSize, PhysLines.Count - 1);
                }
                else
                {   //文字指定範囲
                    if (OrgCursorPos.Y < CurCursorPos.Y ||
                        (OrgCursorPos.Y == CurCursorPos.Y && OrgCursorPos.X < CurCursorPos.X))
                    {
                        org = OrgCursorPos;
                        end = CurCursorPos;
                    }
                    else
                    {
                        org = CurCursorPos;
                        end = OrgCursorPos;
                    }
                }
                // An empty range copies nothing and leaves the clipboard as it was.
                if (org != end)
                {
                    List<ClipBoardData> Data = new List<ClipBoardData>();
                    string CopyText = "";

                    for (int i = org.Y; i <= end.Y; i++)
                    {
                        PhysicaLineInfo PhysLine = PhysLines[i];
                        int start = PhysLines[i].TextOffset;
                        if (i == org.Y)
                        {
                            start += org.X;
                        }
                        // Lines before the last contribute everything from their start point to
                        // the line end; the last line stops just before end.X.
                        int last = PhysLines[i].TextOffset;
                        if (i == end.Y)
                        {
                            last += end.X;
                        }
                        else
                        {
                            last += PhysLine.TextSize;
                        }
                        for (int pos = start; pos < last; pos++)
                        {
                            KeyDataItem key = LogLines[PhysLine.LogLine].CharacterCode[pos];
                            ClipBoardData cdata = new ClipBoardData();
                            cdata.Key = key;
                            // The style object travels with the item so a paste can rebuild an
                            // equal style entry in the target's table.
                            if (key.StyleIndex != -1)
                            {
                                //クリップボードデータにスタイル情報を付加
                                cdata.Style = Styles[key.StyleIndex];
                            }
                            Data.Add(cdata);

                            if (key.Type == KeyDataItem.KeyDataType.Code
                                || key.Type == KeyDataItem.KeyDataType.Url)
                            {   //プレーンテキスト
                                CopyText += key.Code;
                            }
                            else if(key.Type == KeyDataItem.KeyDataType.CR)
                            {
                                CopyText += "\n";
                            }
                        }
                    }

                    // The clipboard is cleared, then both formats are put in one data object so
                    // readers can choose either.
                    Clipboard.Clear();
                    DataObject dataObject = new DataObject();
                    dataObject.SetData(ClibBoardFormat, Data);
                    dataObject.SetData(CopyText);
                    Clipboard.SetDataObject(dataObject);
                }
            }
            else if (SelectImage)
            {   //１文字のみ
                PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                LogicaLineInfo LogLine = LogLines[info.LogLine];
                if (CurCursorPos.X < info.TextSize)
                {
                    KeyDataItem key = LogLine.CharacterCode[info.TextOffset + CurCursorPos.X];
                    if (key.Type == KeyDataItem.KeyDataType.Image)
                    {
                        Clipboard.SetDataObject(new DataObject(key.BitMap));
                    }
                }
            }

            if (GeditBox != null) GeditBox.MaskButton();
        }
        /// <summary>
        /// 	クリップボードから貼り付け
        /// </summary>
        public void CopyFromClipBoard()
        {
            // An empty DataObject is used when none is returned, so every format test below simply
            // fails.
            IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
            // Formats are tried in a fixed order: the private item list, then text, then a
            // GImageObj, then a bitmap. Only the first one present is pasted.
            if (data.GetDataPresent(ClibBoardFormat))
            {
                List<ClipBoardData> ClipData = (List<ClipBoardData>)data.GetData(ClibBoardFormat);
                if (0 < ClipData.Count)
                {
                    PasteKeys(ClipData);
                }
            }
            else if (data.GetDataPresent(DataFormats.Text))
            {
                string text = (string)data.GetData(DataFormats.Text);
                if (0 < text.Length)
                {
                    PasteString(text);
                }
            }
            else if (data.GetDataPresent(typeof(GImageObj)))
            {
                GImageObj obj = (GImageObj)data.GetData(typeof(GImageObj));
                SetGImageObj(obj, false);
            }
            else if (data.GetDataPresent(DataFormats.Bitmap))
            {   //画像
                Bitmap img = (Bitmap)data.GetData(DataFormats.Bitmap);
                SetImage(img, false);
            }
        }
        /// <summary>
        /// 	パスト（編集機能用）
        /// </summary>
        /// <param name="ClipData">
        /// 	クリップボードデータ
        /// </param>
        public void PasteKeys(List<ClipBoardData> ClipData)
        {
            // The whole paste is recorded as one snapshot, so it undoes in a single step.
            SetUndoData();
            if (SelectAll || SeletArea || SelectMouse || SelectImage)
            {	///選択領域を削除
                RemoveSelection();
            }

            foreach (ClipBoardData data in ClipData)
            {
                if (data.Key.Type == KeyDataItem.KeyDataType.Code
                    || data.Key.Type == KeyDataItem.KeyDataType.Url)
                {
                    // Style indices in clipboard items refer to the source table, so each text
                    // item is re-pointed at an equal entry in this Styles list, appended when
                    // missing.
                    int sidx = SearchSameStyle(data.Style);
                    if (sidx == -1)
                    {
                        sidx = Styles.Count;
                        Styles.Add(data.Style);
                    }
                    data.Key.StyleIndex = sidx;
                    InsetKeyData(data.Key);
                }
                else if (data.Key.Type == KeyDataItem.KeyDataType.CR)
                {   //改行
                    // Breaks are not inserted as plain items. InsertCR splits the paragraph and
                    // moves the cursor to the next line so following items land after the break.
                    InsertCR();
                }
                else if (data.Key.Type == KeyDataItem.KeyDataType.Image)
                {   //画像
                    // Images rebuild their base data at their BaseSize before insertion.
                    data.Key.BitMap.MakeBaseData(data.Key.BitMap.BaseSize.Width, data.Key.BitMap.BaseSize.Height);
                    InsetKeyData(data.Key);
                }
                else
                {   //絵文字 or 未対応の文字
                    InsetKeyData(data.Key);
                }
            }
            // Individual inserts only re-wrap. Tops, heights, URL marks and the control size are
            // brought up to date once here.
            RecalcLineInfo();

            Refresh();
            MoveCaret();
        }
        /// <summary>
        /// 	文字列の貼り付け
        /// </summary>
        /// <param name="text">
        /// 	文字列
        /// </param>
        public void PasteString(string text)
        {
            SetUndoData();
            if (SelectAll || SeletArea || SelectMouse || SelectImage)
            {	///選択領域を削除
                RemoveSelection();
            }

            int sidx = SearchSameStyle(CaretStyle);
            if (sidx == -1)
            {
                sidx = Styles.Count;
                Styles.Add(CaretStyle);
            }
            // Every character gets the caret style and a width measured with the caret font.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                for (int i = 0, cnt = text.Length; i < cnt; i++)
                {
                    char chr = text[i];
                    if (Char.IsControl(chr))
                    {	///制御文字
                        // Only LF starts a new paragraph. CR, tab and other control characters are
                        // dropped, so CR LF text yields one break per line.
                        if (chr == 0x0A)
                        {   //0x0a = LF
                            InsertCR();
                        }
                    }
                    else
                    {	//通常文字
                        KeyDataItem data = new KeyDataItem(text[i], sidx);
                        data.CharWidth = CalcWidth(g, data.Code.ToString());
                        InsetKeyData(data);
                    }
                }
            }
            RecalcLineInfo();

            Refresh();
            MoveCaret();
        }
        public void SetImage(Bitmap img, bool bEmoji)
        {
            // Inserting an image or emoji replaces any selection, and both steps undo together as
            // one snapshot.
            SetUndoData();
            if (SelectAll || SeletArea || SelectMouse || SelectImage)
            {	///選択領域を削除
                RemoveSelection();
            }
            KeyDataItem data = new KeyDataItem(img, 128, bEmoji);
            InsetKeyData(data);
            RecalcLineInfo();

            Refresh();
            MoveCaret();
        }
        public void SetGImageObj(GImageObj img, bool bEmoji)
        {
            // Same flow as SetImage for a GImageObj from the image list.
            SetUndoData();
            if (SelectAll || SeletArea || SelectMouse || SelectImage)
            {	///選択領域を削除
                RemoveSelection();
            }
            KeyDataItem data = new KeyDataItem(img, 128);
            InsetKeyData(data);
            RecalcLineInfo();

            Refresh();
            MoveCaret();
        }
        private void InsetKeyData(KeyDataItem KeyData)
        {
            // After the item goes in and the lines are re-wrapped, the cursor advances one place.
            // If that passes the end of its physical line, the new item wrapped onto the next
            // line, so the cursor goes just after it there. Example: a full 20-item line with the
            // cursor at 20 wraps the 21st item, and the cursor becomes (1, next line).
            InsetKeyData(KeyData, CurCursorPos);
            CurCursorPos.X++;
            if (PhysLines[CurCursorPos.Y].TextSize < CurCursorPos.X)
            {
                CurCursorPos.X = 1;
                ++CurCursorPos.Y;
            }
        }
        private void InsetKeyData(KeyDataItem KeyData, Point CursorPos)
        {
            PhysicaLineInfo info = PhysLines[CursorPos.Y];
            LogicaLineInfo LogLine = LogLines[info.LogLine];
            // Inserts at TextOffset + X within the paragraph, or appends when that index is at or
            // past the paragraph end. The full re-wrap that follows rebuilds PhysLines, so
            // physical line objects fetched earlier are no longer current.
            if (LogLine.CharacterCode.Count > info.TextOffset + CursorPos.X)
            {
                LogLine.CharacterCode.Insert(info.TextOffset + CursorPos.X, KeyData);
            }
            else
            {
                LogLine.CharacterCode.Add(KeyData);
            }
            info.TextSize++;
            RecalcHorizontalLayout();
        }
        /// <summary>
        /// Deletes the selection, or the item at the cursor when there is none, then refreshes
        /// vertical layout, repaints and scrolls to the cursor.
        /// </summary>
        public void RemoveSelection()
        {
            RemoveSelectionData();

            RecalcLineInfo();

            Refresh();
            MoveCaret();
        }
        public void RemoveSelectionData()
        {
            // Whole-document selection simply resets the editor via Clear.
            if (SelectAll)
            {	///選択領域を削除
                Clear();
            }
            else
            {
                Point org = CurCursorPos;
                Point end = CurCursorPos;
                // Range selections are ordered so org is the earlier point in document order.
                if (SeletArea || SelectMouse)
                {	//領域指定
                    if (OrgCursorPos.Y < CurCursorPos.Y ||
                        (OrgCursorPos.Y == CurCursorPos.Y && OrgCursorPos.X < CurCursorPos.X))
                    {
                        org = OrgCursorPos;
                        end = CurCursorPos;
                    }
                    else
                    {
                        org = CurCursorPos;
                        end = OrgCursorPos;
                    }
                }
                else
                {	///カーソル位置の１文字
                    // With nothing selected, the one item at the cursor is removed. At the very
                    // end of the document there is none, so the method returns without change.
                    if ((org.Y + 1 == PhysLines.Count) && (org.X == PhysLines[org.Y].TextSize))
                    {
                        return;
                    }
                    end.X++;
                }
                // The cursor lands at the range start, which is where the text following the range
                // ends up after joining.
                CurCursorPos = org;
                CancelSelection();
                // Deletion runs from the range end back to its start, so the TextOffset values of
                // lines not yet handled, which point into the same paragraphs, are not shifted by
                // earlier removals. Example: a paragraph wrapped at offsets 0, 20, 40 with a range
                // from (5,0) to (3,2) removes 3 items at 40, then 20 at 20, then 15 at 5.
                if (org.Y < end.Y)
                {
                    PhysicaLineInfo PhysInfo = PhysLines[end.Y];
                    LogLines[PhysInfo.LogLine].CharacterCode.RemoveRange(PhysInfo.TextOffset, end.X);
                }
                //選択範囲を　orgY < i <　endY について削除
                for (int i = end.Y - 1; org.Y < i; i--)
                {
                    // Lines strictly between the start and end lines are removed whole.
                    PhysicaLineInfo PhysInfo = PhysLines[i];
                    LogLines[PhysInfo.LogLine].CharacterCode.RemoveRange(PhysInfo.TextOffset, PhysInfo.TextSize);
                }
                PhysicaLineInfo Info = PhysLines[org.Y];
                // On a single line only the items between org.X and end.X go; otherwise the start
                // line loses everything from org.X to its end.
                if (org.Y == end.Y)
                {	///1行だけの場合
                    LogLines[Info.LogLine].CharacterCode.RemoveRange(Info.TextOffset + org.X, end.X - org.X);
                }
                else
                {	///2行以上の場合
                    LogLines[Info.LogLine].CharacterCode.RemoveRange(Info.TextOffset + org.X, Info.TextSize - org.X);
                }

                //空行が出来てしまっていたら削除して詰める
                for (int i = LogLines.Count - 2; Info.LogLine <= i; i--)
                {
                    // Paragraphs left with no items are removed, except the document's last one.
                    // The scan goes backwards so removals do not shift indices still to be
                    // visited.
                    if (0 == LogLines[i].CharacterCode.Count)
                    {   //死んでるので行ごと削除
                        LogLines.RemoveAt(i);
                    }
                }

                //次のブロックが同じブロックかどうかを確かめて、同じだったらCRを削除して詰める
                for (int i = LogLines.Count - 2; Info.LogLine <= i; i--)
                {
                    // Empty paragraphs were removed above, so each visited paragraph has a last
                    // item. If it is no longer a break, the deletion took its break, so the
                    // following paragraph is appended and removed. Scanning backwards lets a chain
                    // of such paragraphs merge into one. Example: removing the break of ab+break,
                    // cd+break leaves ab, which absorbs cd+break.
                    LogicaLineInfo info = LogLines[i];
                    if (info.CharacterCode[info.CharacterCode.Count - 1].Type != KeyDataItem.KeyDataType.CR && i + 1 < LogLines.Count)
                    {	///次と同じブロックである
                        //次の行のキー情報転送
                        for (int j = LogLines[i + 1].CharacterCode.Count, k = 0; k < j; k++)
                        {
                            info.CharacterCode.Add(LogLines[i + 1].CharacterCode[k]);
                        }
                        //次の行の削除
                        LogLines.RemoveAt(i + 1);
                    }
                }
                // Only PhysLines is rebuilt here; callers still need RecalcLineInfo or
                // RecalcLineInfoSub for tops and heights.
                RecalcHorizontalLayout();
            }
            // Also clears SelectAll after the Clear branch and collapses the anchor onto the
            // cursor.
            CancelSelection();
        }
        /// <summary>
        /// 	出力行の組版（折り返し）を再計算
        /// </summary>
        private void RecalcHorizontalLayout()
        {
            // Rebuilds every physical line from the paragraphs. Each paragraph gets at least one
            // physical line even when empty, and records the indices of its first and last
            // physical lines.
            PhysLines.Clear();
            //出力行詳細情報構築（組版）
            for (int i = 0; i < LogLines.Count; i++)
            {
                LogicaLineInfo LogLine = LogLines[i];
                LogLine.TopPhysLine = PhysLines.Count;
                LogLine.EndPhysLine = PhysLines.Count;
                PhysicaLineInfo PhysLine = new PhysicaLineInfo();
                PhysLine.LogLine = i;
                PhysLines.Add(PhysLine);

                for (int j = 0; j < LogLine.CharacterCode.Count; j++)
                {
                    // A wrap happens before an item when the line already has one and adding the
                    // item's width would exceed LineWidth, so an item wider than the line still
                    // sits alone instead of looping. Example: LineWidth 100 and 12-pixel
                    // characters fit 8 per line (96), because the ninth would make 108.
                    KeyDataItem key = LogLine.CharacterCode[j];
                    //折り返し可能かチェック
                    if (0 < PhysLine.TextSize && PhysLine.Width + key.CharWidth > LineWidth)
                    {	///折り返す
                        PhysLine = new PhysicaLineInfo();
                        PhysLine.TextOffset = j;
                        LogLine.EndPhysLine = PhysLines.Count;
                        PhysLine.LogLine = i;
                        PhysLines.Add(PhysLine);
                    }
                    //１文字分幅
                    key.Offset = PhysLine.Width;
                    PhysLine.TextSize++;
                    PhysLine.Width += key.CharWidth;
                }
            }
            // The offsets set above assume left alignment; this call replaces them according to
            // each paragraph's alignment.
            RecalcHorizontalAlignment();
        }
        /// <summary>
        /// 左右寄せを再計算
        /// </summary>
        private void RecalcHorizontalAlignment()
        {
            //各行の横位置設定
            for (int i = 0; i < PhysLines.Count; i++)
            {
                PhysicaLineInfo PhysLine = PhysLines[i];
                LogicaLineInfo Info = LogLines[PhysLine.LogLine];
                // The line's free space decides the first offset: all of it for right alignment,
                // half for centred, none otherwise. Example: LineWidth 500 and a 100-pixel line
                // start at 400 right-aligned or 200 centred. Wrapping does not depend on this, so
                // SetHorizontalAlignment calls only this method.
                float StartX = 0;
                if (Info.Alignment == HorizontalAlignment.Center)
                {
                    StartX = (LineWidth - PhysLine.Width) / 2;
                }
                else if (Info.Alignment == HorizontalAlignment.Right)
                {
                    StartX = LineWidth - PhysLine.Width;
                }
                for (int j = 0, pos = PhysLine.TextOffset; j < PhysLine.TextSize; j++, pos++)
                {
                    KeyDataItem key = Info.CharacterCode[pos];
                    key.Offset = StartX;
                    StartX += key.CharWidth;
                }
            }
        }
        /// <summary>
        /// 	行情報の再構築、サイズ変更
        /// </summary>
        private void RecalcLineInfo()
        {
            // Document height is the stacked line height plus one spare default line and its
            // spacing; two 16-pixel lines with a 16-pixel default font give 48 + 16 + 8 = 72.
            // Parent is used without a check below, so the control must already be parented.
            TotalHeight = RecalcLineInfoSub() + DefFont.Height + LineSpacing;

            //エディターのサイズ変更
            Size size = Parent.Size;
            size.Width -= ScrBarGAP + (LineSpacing * 2);
            size.Height -= ScrBarGAP;
            if (size.Height < TotalHeight) size.Height = TotalHeight;
            Size = size;
        }
        private int RecalcLineInfoSub()
        {
            // Stacks physical lines vertically: each line's height is its tallest text font or
            // image, and the next line starts that height plus LineSpacing lower. It then re-marks
            // URLs in every paragraph and returns the total stacked height.
            float topY = 0;
            for (int i = 0; i < PhysLines.Count; i++)
            {
                PhysicaLineInfo info = PhysLines[i];
                LogicaLineInfo LogLine = LogLines[info.LogLine];

                info.TopY = topY;
                float height = 0;
                // sidx tracks the style of the tallest text item seen so far on this line.
                int sidx = 0;
                for (int j = 0, chrIdx = info.TextOffset; j < info.TextSize; j++, chrIdx++)
                {
                    if (LogLine.CharacterCode[chrIdx].Type == KeyDataItem.KeyDataType.Code
                        || LogLine.CharacterCode[chrIdx].Type == KeyDataItem.KeyDataType.Url
                        || LogLine.CharacterCode[chrIdx].Type == KeyDataItem.KeyDataType.CR)
                    {
                        int index = LogLine.CharacterCode[chrIdx].StyleIndex;
                        Styles[index].PrepareFont();
                        // A break after other items takes that tallest style and does not add
                        // height. A break that is the line's first item, as in an empty paragraph,
                        // keeps its own style, and its font height counts.
                        if (LogLine.CharacterCode[chrIdx].Type == KeyDataItem.KeyDataType.CR && 0 < j)
                        {   //改行は２文字目以後ならディフォルトのフォントスタイルを最初の文字に合わせる
                            LogLine.CharacterCode[chrIdx].StyleIndex = sidx;
                        }
                        else
                        {
                            float h;
                            if (null != Styles[index].DrawFont)
                            {
                                h = Styles[index].DrawFont.Height;
                            }
                            else
                            {
                                // Falls back to the caret font's height when the style has no
                                // prepared font.
                                h = DrawFont.Height;
                            }
                            if (height < h)
                            {
                                sidx = index;
                                height = h;
                            }
                        }
                    }
                    else if (LogLine.CharacterCode[chrIdx].Type == KeyDataItem.KeyDataType.Emoji
                        || LogLine.CharacterCode[chrIdx].Type == KeyDataItem.KeyDataType.Image)
                    {
                        if (height < LogLine.CharacterCode[chrIdx].ImageSize.Height)
                        {
                            height = LogLine.CharacterCode[chrIdx].ImageSize.Height;
                        }
                    }
                }
                // A line without items is drawn with the default font height, yet topY below
                // advances only by the measured height plus spacing.
                if (height != 0)
                {
                    info.Height = height;
                }
                else
                {
                    info.Height = DefFont.Height;
                }
                topY += height + LineSpacing;
            }
            // Runs URL detection for all paragraphs on every vertical recalculation, so link marks
            // follow every edit.
            CheckURL(-1);
            return (int)topY;
        }
        /// <summary>
        /// 	Webアドレス、メールアドレスチェック
        /// </summary>
        /// <param name="line">
        /// 	チェックするブロック行、-1なら全行
        /// </param>
        private void CheckURL(int line)
        {
            int sidx = 0;
            int eidx = LogLines.Count;
            // Limits the scan to one paragraph when line is a valid index; -1 or any out-of-range
            // value scans them all.
            if (-1 < line && line < eidx)
            {
                sidx = line;
                eidx = line + 1;
            }
            for (int i = sidx; i < eidx; i++)
            {
                LogicaLineInfo info = LogLines[i];
                // For the handled kinds, one character is appended per item (its code, a newline
                // for a break, a space for an image or emoji), so regex match indices equal item
                // indices. URL items are reset to plain code first, so text that no longer matches
                // loses its link look.
                String text = "";
                //URL比較のために、画像、絵文字情報を半角スペースにして配列を作る
                for (int j = 0; j < info.CharacterCode.Count; j++)
                {
                    KeyDataItem key = info.CharacterCode[j];
                    switch (key.Type)
                    {
                        case KeyDataItem.KeyDataType.Code:
                        case KeyDataItem.KeyDataType.Url:
                            text += key.Code;
                            key.Type = KeyDataItem.KeyDataType.Code;
                            break;
                        case KeyDataItem.KeyDataType.CR:
                            text += '\n';
                            break;
                        case KeyDataItem.KeyDataType.Emoji:
                        case KeyDataItem.KeyDataType.Image:
                            text += ' ';
                            break;
                        default:
                            break;
                    }
                }
                //ブロックイメージにしてから調査
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"(https?|ftp)://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+");
                for (System.Text.RegularExpressions.Match ma = re.Match(text); ma.Success; ma = ma.NextMatch())
                {
                    for (int j = ma.Index; j < ma.Index + ma.Length; j++)
                    {
                        info.CharacterCode[j].Type = KeyDataItem.KeyDataType.Url;
                    }
                }
                // Mail-like runs are word characters, an @, then word characters and dots.
                System.Text.RegularExpressions.Regex re1 = new System.Text.RegularExpressions.Regex(@"\w*@[\w\.]*");
                for (System.Text.RegularExpressions.Match ma = re1.Match(text); ma.Success; ma = ma.NextMatch())
                {
                    int start = ma.Index;
                    int last = ma.Index + ma.Length;

                    // A mail match touching any item already marked as a web address is skipped
                    // entirely by moving start to last, so web marking takes precedence.
                    for (int j = start; j < last; j++)
                    {
                        if (info.CharacterCode[j].Type == KeyDataItem.KeyDataType.Url)
                        {   //マッチした場所をすでに外部リンクにしているので、登録しない
                            start = last;
                            break;
                        }
                    }
                    for (int j = start; j < last; j++)
                    {
                        info.CharacterCode[j].Type = KeyDataItem.KeyDataType.Url;
                    }
                }
            }
        }
        /// <summary>
        /// 	ハイパーリンク起動（カーソル位置のURL、メールアドレス）
        /// </summary>
        private void HyperLink()
        {
            // The cursor paragraph's text is rebuilt the same way as in CheckURL, so Pos, the
            // cursor's index within the paragraph, points at the same character.
            PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
            LogicaLineInfo LogLine = LogLines[info.LogLine];
            int Pos = info.TextOffset + CurCursorPos.X;
            //URL比較のために、画像、絵文字情報を半角スペースにして配列を作る
            String text = "";
            for (int j = 0; j < LogLine.CharacterCode.Count; j++)
            {
                KeyDataItem key = LogLine.CharacterCode[j];
                switch (key.Type)
                {
                    case KeyDataItem.KeyDataType.Code:
                    case KeyDataItem.KeyDataType.Url:
                        text += key.Code;
                        break;
                    case KeyDataItem.KeyDataType.CR:
                        text += '\n';
                        break;
                    case KeyDataItem.KeyDataType.Emoji:
                    case KeyDataItem.KeyDataType.Image:
                        text += ' ';
                        break;
                    default:
                        break;
                }
            }
            //ブロックイメージにして調査
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"(https?|ftp)://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+");
            for (System.Text.RegularExpressions.Match ma = re.Match(text); ma.Success; ma = ma.NextMatch())
            {
                // Opens the first web address whose span contains the cursor through the shell;
                // failing that, a covering mail-like span opens as a mailto: link. Nothing happens
                // when neither covers the cursor.
                if (ma.Index <= Pos && Pos < ma.Index + ma.Length)
                {
                    string url = text.Substring(ma.Index, ma.Length);
                    System.Diagnostics.Process.Start(url);
                    return;
                }
            }
            System.Text.RegularExpressions.Regex re1 = new System.Text.RegularExpressions.Regex(@"\w*@[\w\.]*");
            for (System.Text.RegularExpressions.Match ma = re1.Match(text); ma.Success; ma = ma.NextMatch())
            {
                if (ma.Index <= Pos && Pos < ma.Index + ma.Length)
                {
                    string address = text.Substring(ma.Index, ma.Length);
                    System.Diagnostics.Process.Start("mailto:" + address);
                    return;
                }
            }
        }
        /// <summary>
        /// 	文字幅計算
        /// </summary>
        /// <param name="g">
        /// 	グラフィック情報もとの参照
        /// </param>
        /// <param name="s">
        /// 	測定文字列
        /// </param>
        /// <returns>
        /// 	幅（pixel）
        /// </returns>
        private float CalcWidth(Graphics g, string s)
        {
            // Measures with the caret font, not a style's own font, using typographic layout with
            // trailing spaces counted so a space gets its real width instead of none.
            StringFormat sf = StringFormat.GenericTypographic;
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

            return g.MeasureString(s, DrawFont, Point.Empty, sf).Width;
        }
        /// <summary>
        /// 	指定スタイルが使用されているかチェック
        /// </summary>
        /// <param name="Info">
        /// 	スタイルデータ
        /// </param>
        /// <returns>
        /// 	-1：新項目、0以上：使用中
        /// </returns>
        private int SearchSameStyle(StyleDataInfo Info)
        {
            // Linear scan comparing font name, size, font style and colour; the first equal entry
            // wins, and -1 means none matched.
            int Result = -1;
            for (int i = 0; i < Styles.Count; i++)
            {
                StyleDataInfo Info2 = Styles[i];
                if (Info2.FontName == Info.FontName
                    && Info2.FontSize == Info.FontSize
                    && Info2.FonyStyle == Info.FonyStyle
                    && Info2.FontColor == Info.FontColor)
                {
                    Result = i;
                    break;
                }
            }
            return Result;
        }
        /// <summary>
        /// 	キャレットスタイル変更
        /// </summary>
        /// <param name="Style">
        /// 	テキストスタイル
        /// </param>
        public void SetFontStyle(StyleDataInfo Style)
        {
            // The caret font must be rebuilt before the loop below, because CalcWidth measures
            // re-styled characters with it.
            CaretStyle = Style;
            CreateCaretFont();
            //選択範囲が変更されていたら反映させる。
            if (SelectAll || (SeletArea && OrgCursorPos != CurCursorPos))
            {
                // Only a whole-document selection or a non-empty keyboard range is restyled; a
                // mouse drag in progress or a lone image selection only changes the caret style.
                int OrgLine = 0;
                int OrgPos = 0;

                int CrsLine = 0;
                int CrsPos = 0;
                // Paragraph-relative positions are saved, as in ReSize, because re-wrapping with
                // new widths moves physical coordinates.
                if (!SelectAll)
                {
                    OrgLine = PhysLines[OrgCursorPos.Y].LogLine;
                    OrgPos = PhysLines[OrgCursorPos.Y].TextOffset + OrgCursorPos.X;
                    CrsLine = PhysLines[CurCursorPos.Y].LogLine;
                    CrsPos = PhysLines[CurCursorPos.Y].TextOffset + CurCursorPos.X;
                }
                //スタイル変更対応
                int sidx = SearchSameStyle(Style);
                if (sidx == -1)
                {
                    sidx = Styles.Count;
                    // Adds CaretStyle, the object just assigned from Style, when no equal entry
                    // exists.
                    Styles.Add(CaretStyle);
                }
                Point org;
                Point end;
                if (SelectAll)
                {
                    if (PhysLines.Count == 0) return;
                    org = new Point(0, 0);
                    end = new Point(PhysLines[PhysLines.Count - 1].TextSize, PhysLines.Count - 1);
                }
                else
                {   //文字指定範囲
                    if (OrgCursorPos.Y < CurCursorPos.Y ||
                        (OrgCursorPos.Y == CurCursorPos.Y && OrgCursorPos.X < CurCursorPos.X))
                    {
                        org = OrgCursorPos;
                        end = CurCursorPos;
                    }
                    else
                    {
                        org = CurCursorPos;
                        end = OrgCursorPos;
                    }
                }
                if (org != end)
                {
                    using (Graphics g = Graphics.FromHwnd(this.Handle))
                    {
                        //文字変更ループ
                        for (int i = org.Y; i <= end.Y; i++)
                        {
                            int Inx = PhysLines[i].LogLine;
                            int off = PhysLines[i].TextOffset;
                            int start = off;
                            int last = off + PhysLines[i].TextSize;
                            if (i == org.Y) start = off + org.X;
                            if (i == end.Y) last = off + end.X;

                            // Text items get the new style and a re-measured width; breaks only
                            // take the style index; images and emoji keep their sizes.
                            for (int j = start; j < last; j++)
                            {
                                if (LogLines[Inx].CharacterCode[j].Type == KeyDataItem.KeyDataType.Code ||
                                    LogLines[Inx].CharacterCode[j].Type == KeyDataItem.KeyDataType.Url)
                                {
                                    LogLines[Inx].CharacterCode[j].StyleIndex = sidx;
                                    LogLines[Inx].CharacterCode[j].CharWidth = CalcWidth(g, LogLines[Inx].CharacterCode[j].Code.ToString());
                                }
                                else if (LogLines[Inx].CharacterCode[j].Type == KeyDataItem.KeyDataType.CR)
                                {
                                    LogLines[Inx].CharacterCode[j].StyleIndex = sidx;
                                }
                            }
                        }
                    }
                    RecalcHorizontalLayout();
                    RecalcLineInfo();

                    if (!SelectAll)
                    {
                        //保存した位置に再配置する
                        LogicaLineInfo info = LogLines[OrgLine];
                        // Fallback when no line contains the saved index: X equals the TextSize of
                        // the paragraph's last line, i.e. after its final item.
                        OrgCursorPos.X = PhysLines[info.EndPhysLine].TextSize;
                        OrgCursorPos.Y = info.EndPhysLine;
                        if (OrgCursorPos.X < 0) OrgCursorPos.X = 0;
                        for (int i = info.TopPhysLine; i <= info.EndPhysLine; i++)
                        {
                            int pos = OrgPos - PhysLines[i].TextOffset;
                            if (0 <= pos && pos < PhysLines[i].TextSize)
                            {
                                OrgCursorPos.X = pos;
                                OrgCursorPos.Y = i;
                                break;
                            }
                        }

                        info = LogLines[CrsLine];
                        CurCursorPos.X = PhysLines[info.EndPhysLine].TextSize;
                        CurCursorPos.Y = info.EndPhysLine;
                        if (CurCursorPos.X < 0) CurCursorPos.X = 0;
                        for (int i = info.TopPhysLine; i <= info.EndPhysLine; i++)
                        {
                            int pos = CrsPos - PhysLines[i].TextOffset;
                            if (0 <= pos && pos < PhysLines[i].TextSize)
                            {
                                CurCursorPos.X = pos;
                                CurCursorPos.Y = i;
                                break;
                            }
                        }
                    }
                    Refresh();
                }
            }
            // Runs even when nothing was restyled, so the caret takes the new font's height.
            MoveCaret();
        }
        /// <summary>
        /// 	キャレットフォントの設定
        /// </summary>
        private void CreateCaretFont()
        {
            string fnm = CaretStyle.FontName;
            FontFamily ff = null;
            //使用可能なフォントをチェック、もし存在しないなら ＭＳ 明朝 にする
            try
            {
                // FontFamily's constructor throws for a family that is not installed, which sends
                // the code to the fallback family.
                ff = new FontFamily(fnm);
            }
            catch
            {
                ff = new FontFamily("ＭＳ 明朝");
            }
            //可能なスタイルをピックアップするロジック
            FontStyle fs;
            // The caret font uses the first style the family supports, in the order regular,
            // italic, bold, strikeout, underline; CaretStyle's own font style is not applied here.
            if (ff.IsStyleAvailable(FontStyle.Regular))
            {
                fs = FontStyle.Regular;
            }
            else if (ff.IsStyleAvailable(FontStyle.Italic))
            {
                fs = FontStyle.Italic;
            }
            else if (ff.IsStyleAvailable(FontStyle.Bold))
            {
                fs = FontStyle.Bold;
            }
            else if (ff.IsStyleAvailable(FontStyle.Strikeout))
            {
                fs = FontStyle.Strikeout;
            }
            else
            {
                fs = FontStyle.Underline;
            }
            // The old objects are disposed before replacement. DrawFont is shared with CalcWidth,
            // MoveCaretSub and SetImeWindows.
            DrawFont.Dispose();
            DrawBrush.Dispose();
            DrawFont = new Font(ff, CaretStyle.FontSize, fs);
            DrawBrush = new SolidBrush(CaretStyle.FontColor);

            // The toolbar receives the caret style and the alignment of the cursor's paragraph.
            if (GeditBox != null)
            {   //文字タイプ表示
                GeditBox.UpdateStyle(CaretStyle);

                //水平位置
                PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                LogicaLineInfo linInfo = LogLines[info.LogLine];
                GeditBox.UpdateAlign(linInfo.Alignment);
            }
        }
        /// <summary>
        /// 	選択部分のハイライト表示
        /// </summary>
        /// <param name="g">
        /// 	グラフィック情報もとの参照
        /// </param>
        private void DrawSelected(Graphics g)
        {
            // Fills one light blue rectangle per physical line of the ordered range, covering the
            // line's full band from TopY down to LineSpacing below its content.
            Point org;
            Point end;
            if (SelectAll)
            {
                if (PhysLines.Count == 0) return;
                org = new Point(0, 0);
                end = new Point(PhysLines[PhysLines.Count - 1].TextSize, PhysLines.Count - 1);
            }
            else
            {   //文字指定範囲
                if (OrgCursorPos.Y < CurCursorPos.Y ||
                    (OrgCursorPos.Y == CurCursorPos.Y && OrgCursorPos.X < CurCursorPos.X))
                {
                    org = OrgCursorPos;
                    end = CurCursorPos;
                }
                else
                {
                    org = CurCursorPos;
                    end = OrgCursorPos;
                }
            }
            RectangleF ClipRect = g.ClipBounds;

            if (org != end)
            {
                PointF start = PointF.Empty;
                PointF last = PointF.Empty;

                for (int i = org.Y; i <= end.Y; i++)
                {
                    int pos = PhysLines[i].LogLine;
                    int off = PhysLines[i].TextOffset;
                    start.Y = PhysLines[i].TopY;
                    last.Y = PhysLines[i].TopY + PhysLines[i].Height + LineSpacing;

                    // Lines outside the clip rectangle and lines belonging to empty paragraphs are
                    // skipped.
                    if (ClipRect.Bottom < start.Y || last.Y < ClipRect.Top || LogLines[pos].CharacterCode.Count == 0) continue;

                    if (i == org.Y)
                    {
                        // A start at the line end begins after the last item's right edge;
                        // otherwise at the start item's left edge.
                        if (org.X == PhysLines[i].TextSize && 0 < org.X)
                        {   //文末
                            start.X = LogLines[pos].CharacterCode[off + org.X - 1].Offset + LogLines[pos].CharacterCode[off + org.X - 1].CharWidth;
                        }
                        else
                        {
                            start.X = LogLines[pos].CharacterCode[off + org.X].Offset;
                        }
                    }
                    else
                    {
                        start.X = LogLines[pos].CharacterCode[off].Offset;
                    }
                    if (i == end.Y)
                    {
                        // The end line stops at the right edge of the item before end.X; end.X of
                        // 0 gives a zero-width rectangle.
                        if (0 < end.X)
                        {   //文末
                            last.X = LogLines[pos].CharacterCode[off + end.X - 1].Offset + LogLines[pos].CharacterCode[off + end.X - 1].CharWidth;
                        }
                        else
                        {
                            last.X = LogLines[pos].CharacterCode[off].Offset;
                        }
                    }
                    else
                    {
                        // Middle lines run from their first item across the line's full width.
                        last.X = LogLines[pos].CharacterCode[off].Offset + PhysLines[i].Width;
                    }

                    g.FillRectangle(Brushes.LightBlue, start.X, start.Y, last.X - start.X, last.Y - start.Y);
                }
            }
        }
        /// <summary>
        /// 	キャレット位置設定
        /// </summary>
        /// <remarks>
        /// 範囲チェック組み込み
        /// </remarks>
        private void SetCaret()
        {
            // Clamps the cursor to a real position: beyond the last line goes to the end of the
            // last line, beyond a line's end goes to that end.
            if (PhysLines.Count <= CurCursorPos.Y)
            {
                if (PhysLines.Count == 0)
                {	//以下は無理矢理だが、0はありえないので
                    CurCursorPos.X = CurCursorPos.Y = 0;
                }
                else
                {
                    CurCursorPos.Y = PhysLines.Count - 1;
                    CurCursorPos.X = PhysLines[CurCursorPos.Y].TextSize;
                }
            }
            else if (PhysLines[CurCursorPos.Y].TextSize < CurCursorPos.X)
            {
                CurCursorPos.X = PhysLines[CurCursorPos.Y].TextSize;
            }

            PhysicaLineInfo PhysInf = PhysLines[CurCursorPos.Y];
            LogicaLineInfo LogInf = LogLines[PhysInf.LogLine];
            // The caret style follows the item to the left of the cursor, or the line's first item
            // at column 0, so typing continues in the surrounding style. Items with a negative
            // style index leave the style unchanged.
            if (0 < CurCursorPos.X && 0 <= LogInf.CharacterCode[PhysInf.TextOffset + CurCursorPos.X - 1].StyleIndex)
            {	//文字スタイル情報を取得（左側の文字のスタイルを優先）して表示を変更
                CaretStyle = Styles[LogInf.CharacterCode[PhysInf.TextOffset + CurCursorPos.X - 1].StyleIndex];
            }
            else if (0 < LogInf.CharacterCode.Count && 0 <= LogInf.CharacterCode[PhysInf.TextOffset].StyleIndex)
            {	//文字スタイル情報を取得（無ければ右側の文字のスタイルを優先）して表示を変更
                CaretStyle = Styles[LogInf.CharacterCode[PhysInf.TextOffset].StyleIndex];
            }

            // The font is rebuilt before moving so the caret is sized for that style.
            CreateCaretFont();
            MoveCaret();
        }
        /// <summary>
        /// 	キャレット移動
        /// </summary>
        private void MoveCaret()
        {
            // Same clamping as SetCaret, without changing the caret style.
            if (PhysLines.Count <= CurCursorPos.Y)
            {
                if (PhysLines.Count == 0)
                {	//以下は無理矢理だが、0はありえないので
                    CurCursorPos.X = CurCursorPos.Y = 0;
                }
                else
                {
                    CurCursorPos.Y = PhysLines.Count - 1;
                    CurCursorPos.X = PhysLines[CurCursorPos.Y].TextSize;
                }
            }
            else if (PhysLines[CurCursorPos.Y].TextSize < CurCursorPos.X)
            {
                CurCursorPos.X = PhysLines[CurCursorPos.Y].TextSize;
            }

            MoveCaretSub(CurCursorPos);

            //スクロール：見えていない場所に入力されてもたとえスクロールバーが消えてカーソルが見えない場所になっていても
            //文字を入力したらカーソルを表示するバージョン。
            if (ParentPanel != null)
            {
                //カーソル周辺の位置
                int topY = LineSpacing + (int)PhysLines[CurCursorPos.Y].TopY;
                // Positions are in the panel's content coordinates; the extra LineSpacing accounts
                // for the control's offset in the panel, and bottomY lies LineSpacing below the
                // line's rule.
                int bottomY = topY + (int)PhysLines[CurCursorPos.Y].Height + LineSpacing + LineSpacing;

                // AutoScrollPosition reads back negative, so it is negated before comparing and
                // assigning. Example: scrolled to 100 with a 300-pixel LargeChange, a band
                // starting at 50 scrolls up to 50, and a band ending at 450 scrolls down to 150.
                Point scrollPos = ParentPanel.AutoScrollPosition;
                scrollPos.X = -scrollPos.X;
                scrollPos.Y = -scrollPos.Y;
                if (scrollPos.Y > topY)
                {   //画面内に入っていない（上側）
                    scrollPos.Y = topY;
                }
                else if (scrollPos.Y + ParentPanel.VerticalScroll.LargeChange < bottomY)
                {   //画面内に入っていない（下側）
                    scrollPos.Y = bottomY - ParentPanel.VerticalScroll.LargeChange;
                }
                ParentPanel.AutoScrollPosition = scrollPos;
            }
        }
        private void SetCaret(Point CursorPos)
        {
            // Variant used while dragging an image: it sets the caret style and position from the
            // given point without touching CurCursorPos. At column 0 it takes the paragraph's
            // first item rather than the line's.
            PhysicaLineInfo PhysInf = PhysLines[CursorPos.Y];
            LogicaLineInfo LogInf = LogLines[PhysInf.LogLine];
            if (0 < CursorPos.X && 0 <= LogInf.CharacterCode[PhysInf.TextOffset + CursorPos.X - 1].StyleIndex)
            {	//文字スタイル情報を取得（左側の文字のスタイルを優先）して表示を変更
                CaretStyle = Styles[LogInf.CharacterCode[PhysInf.TextOffset + CursorPos.X - 1].StyleIndex];
            }
            else if (0 < LogInf.CharacterCode.Count && 0 <= LogInf.CharacterCode[0].StyleIndex)
            {	//文字スタイル情報を取得（無ければ右側の文字のスタイルを優先）して表示を変更
                CaretStyle = Styles[LogInf.CharacterCode[0].StyleIndex];
            }

            CreateCaretFont();
            MoveCaret(CursorPos);
        }

        /// <summary>
        /// Same clamping and scrolling as MoveCaret, applied to the local copy of the point, so
        /// CurCursorPos is left as it was.
        /// </summary>
        private void MoveCaret(Point CursorPos)
        {
            if (PhysLines.Count <= CursorPos.Y)
            {
                if (PhysLines.Count == 0)
                {	//以下は無理矢理だが、0はありえないので
                    CursorPos.X = CursorPos.Y = 0;
                }
                else
                {
                    CursorPos.Y = PhysLines.Count - 1;
                    CursorPos.X = PhysLines[CursorPos.Y].TextSize;
                }
            }
            else if (PhysLines[CursorPos.Y].TextSize < CursorPos.X)
            {
                CursorPos.X = PhysLines[CursorPos.Y].TextSize;
            }

            MoveCaretSub(CursorPos);

            //スクロール：見えていない場所に入力されてもたとえスクロールバーが消えてカーソルが見えない場所になっていても
            //文字を入力したらカーソルを表示するバージョン。
            if (ParentPanel != null)
            {
                //カーソル周辺の位置
                int topY = LineSpacing + (int)PhysLines[CursorPos.Y].TopY;
                int bottomY = topY + (int)PhysLines[CursorPos.Y].Height + LineSpacing + LineSpacing;

                Point scrollPos = ParentPanel.AutoScrollPosition;
                scrollPos.X = -scrollPos.X;
                scrollPos.Y = -scrollPos.Y;
                if (scrollPos.Y > topY)
                {   //画面内に入っていない（上側）
                    scrollPos.Y = topY;
                }
                else if (scrollPos.Y + ParentPanel.VerticalScroll.LargeChange < bottomY)
                {   //画面内に入っていない（下側）
                    scrollPos.Y = bottomY - ParentPanel.VerticalScroll.LargeChange;
                }
                ParentPanel.AutoScrollPosition = scrollPos;
            }
        }

        private void MoveCaretSub(Point CursorPos)
        {
            PhysicaLineInfo info = PhysLines[CursorPos.Y];
            LogicaLineInfo LogLine = LogLines[info.LogLine];

            // The caret top sits the caret font's height above the text bottom: TopY + LineSpacing
            // + Height - KeiSpacing - DrawFont.Height. Example: TopY 0, Height 16 and a 16-pixel
            // caret font give y = 6.
            float x = info.TopX;
            float y = info.TopY + LineSpacing + info.Height - KeiSpacing - DrawFont.Height;
            int idx = info.TextOffset + CursorPos.X;
            // x is the item's left edge inside the line, the last item's right edge at the line
            // end, or on an empty line TopX moved by half or all of LineWidth for centred or right
            // alignment.
            if (CursorPos.X < info.TextSize)
            {	//CRの直前ではなく、文の途中
                x = info.TopX + LogLine.CharacterCode[idx].Offset;
                y = info.TopY + LineSpacing + info.Height - KeiSpacing - DrawFont.Height;
            }
            else if (CursorPos.X == info.TextSize && 0 < CursorPos.X)
            {	//CRの直前
                x = info.TopX + LogLine.CharacterCode[idx - 1].Offset + LogLine.CharacterCode[idx - 1].CharWidth;
                y = info.TopY + LineSpacing + info.Height - KeiSpacing - DrawFont.Height;
            }
            else
            {	//CRの後ろ or 文内が空 : 行を飛び出していたら最寄りの場所に設定
                if (LogLine.Alignment == HorizontalAlignment.Center)
                {	//横方向の真ん中配置
                    x = info.TopX + (LineWidth / 2);
                }
                if (LogLine.Alignment == HorizontalAlignment.Right)
                {	//横方向で右詰配置
                    x = info.TopX + LineWidth;
                }

                y = info.TopY + LineSpacing + info.Height - KeiSpacing - DrawFont.Height;
            }

            Caret.Size = new Size(1, DrawFont.Height);
            Caret.Position = new Point((int)x, (int)y);
            if (Focused)
            {   //文字の位置が変わったらちゃんとIMEウィンドウも移動するように
                Caret.Update();
            }
        }

        private void GEdit_MouseClick(object sender, MouseEventArgs e)
        {
            // A plain left click that left the cursor on an image, with no range and no drag,
            // becomes an image selection with its frame.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {	///---左クリック
                if (!SeletArea && MoveHandle == -1 && SelectMouse && CurCursorPos == OrgCursorPos)
                {   //一か所マウスで選択している
                    //マウスで選択している箇所が画像ならリサイズ対象に設定
                    PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                    if (CurCursorPos.X < info.TextSize)
                    {
                        LogicaLineInfo LogLine = LogLines[info.LogLine];
                        KeyDataItem key = LogLine.CharacterCode[info.TextOffset + CurCursorPos.X];
                        if (key.Type == KeyDataItem.KeyDataType.Image)
                        {
                            SelectImage = true;
                            // Both frames start at the image's drawn rectangle.
                            BaseFrameRect = MoveFrameRect = GetImageRect(CurCursorPos);
                            Refresh();
                            return;
                        }
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {	///---右クリック
                // Menu items are addressed by position in the designer's order: 0 cut, 1 copy, 2
                // paste, 3 delete, 4 separator, 5 edit image, 6 insert image. Reordering the menu
                // changes which item each line here affects.
                if (SelectAll || (SeletArea && OrgCursorPos != CurCursorPos) || SelectImage)
                {
                    contextMenuStrip1.Items[0].Enabled = true;
                    contextMenuStrip1.Items[1].Enabled = true;
                    contextMenuStrip1.Items[3].Enabled = true;
                }
                else
                {
                    contextMenuStrip1.Items[0].Enabled = false;
                    contextMenuStrip1.Items[1].Enabled = false;
                    contextMenuStrip1.Items[3].Enabled = false;
                }
                if (SelectImage)
                    contextMenuStrip1.Items[5].Enabled = true;
                else
                    contextMenuStrip1.Items[5].Enabled = false;

                IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
                // Paste is enabled for text or bitmap data; a copy from this editor writes plain
                // text alongside its private format, so it also enables paste.
                if (data.GetDataPresent(DataFormats.Text) || data.GetDataPresent(DataFormats.Bitmap))
                {
                    contextMenuStrip1.Items[2].Enabled = true;
                }
                else
                {
                    contextMenuStrip1.Items[2].Enabled = false;
                }
                contextMenuStrip1.Show(this, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// 	選択状態解除
        /// </summary>
        private void CancelSelection()
        {
            // The anchor collapses onto the cursor, so a later Shift move starts a fresh range
            // here.
            OrgCursorPos = CurCursorPos;
            SelectAll = false;
            SeletArea = false;
            SelectMouse = false;
            SelectImage = false;
        }

        private void GEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {	///---左クリック
                // A range selection blocks the action. Otherwise the item under the cursor,
                // already placed by MouseDown, decides: a URL item opens its link, an image opens
                // the edit dialog.
                if (SelectAll || SeletArea)
                {
                    return;
                }
                else
                {
                    PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                    if (CurCursorPos.X < info.TextSize)
                    {
                        LogicaLineInfo LogLine = LogLines[info.LogLine];
                        KeyDataItem key = LogLine.CharacterCode[info.TextOffset + CurCursorPos.X];
                        if (key.Type == KeyDataItem.KeyDataType.Url)
                        {
                            //URLを開く
                            HyperLink();
                        }
                        else if (key.Type == KeyDataItem.KeyDataType.Image)
                        {   //画像編集
                            EditImage(key);
                        }
                    }
                }
            }
        }
        private void EditImage(KeyDataItem Key)
        {
            // Size, trim and rotation are recorded before the dialog edits the bitmap in place, so
            // changes can be detected afterwards.
            Size OrgSize = Key.ImageSize;

            RectangleF OrgTrim = Key.BitMap.TrimRect;
            int OrgRotate = Key.BitMap.Rotate;

            ImageProperty IProp = new ImageProperty();
            IProp.orgBitMap = Key.BitMap;
            if (IProp.ShowDialog() == DialogResult.OK)
            {
                // A rotation change by an odd multiple of 90 degrees swaps the reference width and
                // height.
                if (Key.BitMap.Rotate % 180 != OrgRotate % 180)
                {   //縦横入れ替え
                    int wk = OrgSize.Width;
                    OrgSize.Width = OrgSize.Height;
                    OrgSize.Height = wk;
                }
                if (OrgSize != Key.ImageSize || Key.BitMap.TrimRect != OrgTrim)
                {
                    Size DrawSize = Key.BitMap.DrawSize;
                    // A changed draw size is scaled to fit inside the old box by its larger ratio.
                    // Example: old 100x50 and new 200x200 give ratios 2 and 4, so 50x50.
                    if (DrawSize != OrgSize)
                    {   //サイズ変更
                        float p0 = (float)DrawSize.Width / (float)OrgSize.Width;
                        float p1 = (float)DrawSize.Height / (float)OrgSize.Height;
                        float p = (p0 > p1) ? p0 : p1;
                        DrawSize.Width = (int)(DrawSize.Width / p);
                        DrawSize.Height = (int)(DrawSize.Height / p);
                    }
                    Key.ImageSize = DrawSize;
                    // An image's advance width includes ImageMargin on both sides.
                    Key.CharWidth = KeyDataItem.ImageMargin + DrawSize.Width + KeyDataItem.ImageMargin;

                    RecalcHorizontalLayout();
                    RecalcLineInfo();
                }
                // Whether or not anything changed, the image ends up selected with a fresh frame.
                SelectImage = true;
                BaseFrameRect = MoveFrameRect = GetImageRect(CurCursorPos);
                Refresh();
            }
        }

        private void GEdit_MouseDown(object sender, MouseEventArgs e)
        {
            // Mono は Focus だけでは親の Enter を起こさない（GEditBox.Enter がツールバーを有効にする）
            Select();
            // Only the left button moves the cursor or starts a drag.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {	///---左クリック
                // Any left press drops a whole-document selection.
                if (SelectAll)
                {
                    SelectAll = false;
                    Invalidate();
                }
                if (SelectImage)
                {
                    // With an image selected, the press may grab a frame handle; -1 means it
                    // missed and the press is treated as a text click.
                    MoveHandle = Utils.CheckHandle(e.Location, MoveFrameRect);
                    PrevPos = e.Location;
                }
                if (MoveHandle == -1)
                {	//文字終点
                    // Moves the cursor to the hit position, anchors a mouse selection there and
                    // drops any image selection.
                    Point NewPos = CheckPosition(e);
                    if (CurCursorPos != NewPos)
                    {
                        CurCursorPos = NewPos;
                        SetCaret();
                    }
                    OrgCursorPos = CurCursorPos;
                    SeletArea = false;
                    SelectImage = false;
                    SelectMouse = true;
                    Invalidate();
                }
            }
        }

        private void GEdit_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = Cursors.Default;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (MoveHandle == -1)
                {
                    // Dragging without a handle extends the mouse selection; SetCaret updates the
                    // style and caret for the new end.
                    if (SelectMouse)
                    {   //文字終点
                        Point NewPos = CheckPosition(e);
                        if (CurCursorPos != NewPos)
                        {
                            CurCursorPos = NewPos;
                            Refresh();
                            SetCaret();
                        }
                    }
                }
                else
                {	///---リサイズ中
                    // Resizing keeps the aspect ratio unless Shift is held.
                    bool Proportion = true;
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        Proportion = false;
                    }
                    //ビューから外まで広がらないように限界設定
                    Rectangle viewrect = Bounds;
                    // The bounds get a non-negative top before Utils.CheckPoint limits the pointer
                    // to them.
                    if (viewrect.Y < 0) viewrect.Y = 0;

                    Point pt = Utils.CheckPoint(e.Location, viewrect);
                    switch (MoveHandle)
                    {   //左上
                        case HandleTopLeft:
                            // Each corner handle only moves while the pointer stays on its side of
                            // the opposite edges of BaseFrameRect, so the frame cannot flip. The
                            // top-left handle keeps the right and bottom edges fixed.
                            if (pt.X < BaseFrameRect.Right && pt.Y < BaseFrameRect.Bottom)
                            {
                                MoveFrameRect.Width = MoveFrameRect.Right - pt.X;
                                MoveFrameRect.X = pt.X;
                                if (Proportion)
                                {
                                    // Proportional height comes from the start frame's ratio in
                                    // integer arithmetic. Example: a 100x50 frame dragged to width
                                    // 80 gets height 40, and the top moves so the bottom stays
                                    // put.
                                    int size = BaseFrameRect.Height * MoveFrameRect.Width / BaseFrameRect.Width;
                                    MoveFrameRect.Y = MoveFrameRect.Bottom - size;
                                    MoveFrameRect.Height = size;
                                }
                                else
                                {
                                    MoveFrameRect.Height = MoveFrameRect.Bottom - pt.Y;
                                    MoveFrameRect.Y = pt.Y;
                                }
                            }
                            break;
                        //右上
                        case HandleTopRight:
                            if (BaseFrameRect.Left < pt.X && pt.Y < BaseFrameRect.Bottom)
                            {
                                MoveFrameRect.Width = pt.X - MoveFrameRect.Left;
                                if (Proportion)
                                {
                                    int size = BaseFrameRect.Height * MoveFrameRect.Width / BaseFrameRect.Width;
                                    MoveFrameRect.Y = MoveFrameRect.Bottom - size;
                                    MoveFrameRect.Height = size;
                                }
                                else
                                {
                                    MoveFrameRect.Height = MoveFrameRect.Bottom - pt.Y;
                                    MoveFrameRect.Y = pt.Y;
                                }
                            }
                            break;
                        //左下
                        case HandleBottomLeft:
                            if (pt.X < BaseFrameRect.Right && BaseFrameRect.Top < pt.Y)
                            {
                                MoveFrameRect.Width = MoveFrameRect.Right - pt.X;
                                MoveFrameRect.X = pt.X;
                                if (Proportion)
                                {
                                    // Bottom handles keep the top edge fixed and change only the
                                    // height.
                                    MoveFrameRect.Height = BaseFrameRect.Height * MoveFrameRect.Width / BaseFrameRect.Width;
                                }
                                else
                                {
                                    MoveFrameRect.Height = pt.Y - MoveFrameRect.Top;
                                }
                            }
                            break;
                        //右下
                        case HandleBottomRight:
                            if (BaseFrameRect.Left < pt.X && BaseFrameRect.Top < pt.Y)
                            {
                                MoveFrameRect.Width = pt.X - MoveFrameRect.Left;
                                if (Proportion)
                                {
                                    MoveFrameRect.Height = BaseFrameRect.Height * MoveFrameRect.Width / BaseFrameRect.Width;
                                }
                                else
                                {
                                    MoveFrameRect.Height = pt.Y - MoveFrameRect.Top;
                                }
                            }
                            break;
                        //移動
                        case HandleBody:
                            // A body drag shifts the frame by the pointer delta and previews the
                            // drop point by moving the caret there, without changing CurCursorPos.
                            int x = e.X - PrevPos.X;
                            int y = e.Y - PrevPos.Y;
                            MoveFrameRect.Offset(x, y);
                            PrevPos = e.Location;
                            SetCaret(CheckPosition(e));
                            break;
                    }
                    Invalidate();
                    //ハンドルに応じたカーソル
                    cursor = Utils.GetCursors(MoveHandle);
                }
            }
            else if (SelectImage)
            {	//カーソル移動時
                cursor = Utils.GetCursors(Utils.CheckHandle(e.Location, MoveFrameRect));
            }
            Cursor = cursor;
        }
        private Rectangle GetImageRect(Point CsrPos)
        {
            // Uses the same geometry Paint uses for images: left at Offset plus ImageMargin,
            // bottom KeiSpacing above the line's rule. CsrPos must be on an existing item.
            PhysicaLineInfo info = PhysLines[CsrPos.Y];
            int tY = (int)(info.TopY + LineSpacing + info.Height);
            int orgLineY = tY - KeiSpacing;

            KeyDataItem key = LogLines[info.LogLine].CharacterCode[info.TextOffset + CsrPos.X];
            return new Rectangle((int)key.Offset + KeyDataItem.ImageMargin, orgLineY - key.ImageSize.Height, key.ImageSize.Width, key.ImageSize.Height);
        }
        private void GEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {	///---マウスボタン解除
                // Ends an image drag. The image is tagged with Mark 1 so it can be found again
                // after relayout changes its physical coordinates.
                if (MoveHandle != -1)
                {   //リサイズ中
                    PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                    LogicaLineInfo LogLine = LogLines[info.LogLine];
                    KeyDataItem key = LogLine.CharacterCode[info.TextOffset + CurCursorPos.X];
                    key.Mark = 1;
                    if (MoveHandle == HandleBody)
                    {   //移動
                        Point NewPos = CheckPosition(e);
                        if (CurCursorPos != NewPos)
                        {
                            SetUndoData();
                            //選択領域の前方向
                            if (CurCursorPos.Y < NewPos.Y ||
                                (CurCursorPos.Y == NewPos.Y && CurCursorPos.X < NewPos.X))
                            {
                                // Order matters: when the drop point lies after the image, the
                                // image is inserted there first so its original index is
                                // unaffected when it is then removed; when the drop lies before
                                // it, the original is removed first so the earlier drop index is
                                // unaffected.
                                InsetKeyData(key, NewPos);
                                // No range is active here, so this removes the one item at
                                // CurCursorPos, the image's original position.
                                RemoveSelectionData();
                            }
                            else
                            {   //選択領域の後方向
                                RemoveSelectionData();
                                InsetKeyData(key, NewPos);
                            }
                            CurCursorPos = NewPos;
                        }
                    }
                    else
                    {	///--画像サイズ変更
                        SetUndoData();
                        // Resize: the bitmap is rebuilt at the frame's size, the item's size and
                        // advance width follow, and this line's offsets are recomputed ahead of
                        // the full relayout.
                        key.BitMap.MakeBaseDataTrim(MoveFrameRect.Width, MoveFrameRect.Height);
                        key.ImageSize.Width = MoveFrameRect.Width;
                        key.ImageSize.Height = MoveFrameRect.Height;
                        key.CharWidth = KeyDataItem.ImageMargin + MoveFrameRect.Width + KeyDataItem.ImageMargin;
                        float StartX = 0;
                        for (int j = 0; j < info.TextSize; j++)
                        {
                            LogLine.CharacterCode[info.TextOffset + j].Offset = StartX;
                            StartX += LogLine.CharacterCode[info.TextOffset + j].CharWidth;
                        }
                        info.Width = StartX;
                    }
                    MoveHandle = -1;
                    RecalcHorizontalLayout();
                    RecalcLineInfo();

                    // Finds the tagged image, clears its mark and selects it at its new physical
                    // position; setting i to Count ends the outer loop as well.
                    for (int i = 0; i < PhysLines.Count; i++)
                    {   //画像の位置関係が変わるのでもう一度画像位置チェック
                        PhysicaLineInfo inf = PhysLines[i];
                        LogicaLineInfo LLine = LogLines[inf.LogLine];
                        int off = inf.TextOffset;
                        for (int j = 0; j < inf.TextSize; j++)
                        {
                            if (LLine.CharacterCode[off].Mark == 1)
                            {	//見つかった :ここまで来れたら次のループも抜けてしまう
                                LLine.CharacterCode[off].Mark = 0;
                                CurCursorPos.X = j;
                                CurCursorPos.Y = i;
                                BaseFrameRect = MoveFrameRect = GetImageRect(CurCursorPos);
                                i = PhysLines.Count;
                                break;
                            }
                            off++;
                        }
                    }
                    SelectImage = true;
                    Refresh();
                    SetCaret();
                }
                // End of a text drag: the selection becomes a keyboard-style range if the cursor
                // moved; otherwise it was just a click.
                if (SelectMouse)
                {	//文字終点
                    Point NewPos = CheckPosition(e);
                    if (CurCursorPos != NewPos)
                    {
                        CurCursorPos = NewPos;
                        Refresh();
                        SetCaret();
                    }
                    SelectMouse = false;
                    if (CurCursorPos != OrgCursorPos)
                    {   //文字選択モードに入る
                        SeletArea = true;
                    }
                }
            }
            if (GeditBox != null) GeditBox.MaskButton();
        }
        /// <summary>
        /// 座標位置決定アルゴリズム
        /// </summary>
        /// <param name="e"></param>
        /// <returns>
        /// 	選択位置
        /// </returns>
        private Point CheckPosition(MouseEventArgs e)
        {
            return CheckPositionSub(e.X, e.Y);
        }
        private Point CheckPositionSub(int x, int y)
        {
            // Maps control coordinates to a cursor position. The row is the first physical line
            // whose rule lies below y. The column is the first text item whose span from Offset to
            // Offset plus CharWidth contains x, or image whose span of its own width does, or else
            // the line end.
            Point NewPos = CurCursorPos;
            // A y above the first line's top maps to the document start.
            if (y < PhysLines[0].TopY)
            {	///---何かのミス : 知らないうちに文字列が存在しなくなった
                NewPos = new Point(0, 0);
            }
            else
            {
                for (int i = 0; i < PhysLines.Count; i++)
                {
                    PhysicaLineInfo info = PhysLines[i];
                    if (y < info.TopY + LineSpacing + info.Height)
                    {	///---この行に入っている
                        //文字領域
                        LogicaLineInfo LogLine = LogLines[info.LogLine];
                        int idx = info.TextOffset;
                        int j = 0;
                        for (; j < info.TextSize; j++, idx++)
                        {
                            KeyDataItem key = LogLine.CharacterCode[idx];
                            if (key.Type == KeyDataItem.KeyDataType.Code
                                || key.Type == KeyDataItem.KeyDataType.Url)
                            {
                                if ((int)key.Offset <= x && x < (int)key.Offset + key.CharWidth)
                                {   //位置確定
                                    break;
                                }
                            }
                            else if ((key.Type == KeyDataItem.KeyDataType.Image || key.Type == KeyDataItem.KeyDataType.Emoji)
                                && (int)key.Offset <= x && x < (int)key.Offset + key.ImageSize.Width)
                            {   //位置確定
                                break;
                            }
                        }
                        //改行タグの前に配置しないとするなら次が使用可能
                        if (0 < j && LogLines[info.LogLine].CharacterCode[info.TextOffset + j - 1].Type == KeyDataItem.KeyDataType.CR)
                        {	//改行タグの前には置かないことにする
                            // A position after a closing break is pulled back before it, so a
                            // click to the right of a paragraph's end lands before its break.
                            // Example: a line of a, b, break clicked far right gives j 3, which
                            // becomes 2.
                            j--;
                        }
                        NewPos.X = j;
                        NewPos.Y = i;
                        return NewPos;
                    }
                }

                //真下（真右）をクリックした時の対応
                if (0 < PhysLines.Count)
                {
                    // Below every line: the last line, before its final item, and one more step
                    // back if that would follow a break. Example: a last line of a, b gives X 1.
                    NewPos.X = 0;
                    NewPos.Y = PhysLines.Count - 1;
                    if (0 < PhysLines[PhysLines.Count - 1].TextSize)
                    {
                        NewPos.X = PhysLines[PhysLines.Count - 1].TextSize - 1;
                    }

                    //改行が置かれている行の時の挙動を抑止
                    PhysicaLineInfo info = PhysLines[NewPos.Y];
                    if (0 < NewPos.X && LogLines[info.LogLine].CharacterCode[info.TextOffset + NewPos.X - 1].Type == KeyDataItem.KeyDataType.CR)
                    {	//改行タグの行なので超えない位置に移動
                        NewPos.X--;
                    }
                }
            }
            return NewPos;
        }
        public void SaveFile(FileStream fs, BinaryFormatter bf)
        {
            //描画データ
            CealUndodata();
            // Undo history is dropped, then paragraphs and the style table are serialized in this
            // order; LoadFile and LoadData read them back in the same order.
            bf.Serialize(fs, LogLines);
            bf.Serialize(fs, Styles);
        }
        public void LoadFile(FileStream fs, BinaryFormatter bf)
        {
            // Painting is suspended while the lists are swapped, because Paint would otherwise
            // index PhysLines built for the old document.
            DisableDraw = true;
            CealUndodata();
            //描画データ
            bf.Binder = new GImageList.SavedTypesBinder();
            // The binder is assigned to the formatter before reading. Image items are initialised
            // after deserialization and before layout reads their sizes.
            LogLines = (List<LogicaLineInfo>)bf.Deserialize(fs);
            Styles = (List<StyleDataInfo>)bf.Deserialize(fs);
            for (int i = 0; i < LogLines.Count; i++)
            {
                LogicaLineInfo info = LogLines[i];
                for (int j = 0; j < info.CharacterCode.Count; j++)
                {
                    if (info.CharacterCode[j].Type == KeyDataItem.KeyDataType.Image)
                        info.CharacterCode[j].BitMap.Init();
                }
            }

            // The cursor returns to the document start and every selection mode is cleared.
            CurCursorPos = Point.Empty;
            SelectAll = false;
            SeletArea = false;
            SelectMouse = false;
            SelectImage = false;
            RecalcHorizontalLayout();
            // RecalcLineInfo resizes the control to its parent, so LoadFile needs a parented
            // control.
            RecalcLineInfo();
            MoveCaret();

            //サイズ変更された文の反映
            Invalidate();
            DisableDraw = false;
        }
        public void LoadData(FileStream fs, BinaryFormatter bf)
        {
            // Same sequence as LoadFile, except that vertical layout is computed without resizing
            // the control.
            DisableDraw = true;
            CealUndodata();
            //描画データ
            bf.Binder = new GImageList.SavedTypesBinder();
            LogLines = (List<LogicaLineInfo>)bf.Deserialize(fs);
            Styles = (List<StyleDataInfo>)bf.Deserialize(fs);
            for (int i = 0; i < LogLines.Count; i++)
            {
                LogicaLineInfo info = LogLines[i];
                for (int j = 0; j < info.CharacterCode.Count; j++)
                {
                    if (info.CharacterCode[j].Type == KeyDataItem.KeyDataType.Image)
                        info.CharacterCode[j].BitMap.Init();
                }
            }

            CurCursorPos = Point.Empty;
            SelectAll = false;
            SeletArea = false;
            SelectMouse = false;
            SelectImage = false;
            RecalcHorizontalLayout();
            RecalcLineInfoSub();    //親が無くても良いようにサイズは変えない
            MoveCaret();

            //サイズ変更された文の反映
            Invalidate();
            DisableDraw = false;
        }
        private void ToolStripMenuItemCut_Click(object sender, EventArgs e)
        {
            // Cut records a snapshot, copies, then removes the selection; with no selection it
            // does nothing.
            if (SelectAll || SeletArea || SelectMouse || SelectImage)
            {
                SetUndoData();
                CopyToClipBoard();
                RemoveSelection();
            }
        }
        private void ToolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            if (SelectAll || SeletArea || SelectMouse || SelectImage)
            {
                CopyToClipBoard();
            }
        }
        private void ToolStripMenuItemPaste_Click(object sender, EventArgs e)
        {
            CopyFromClipBoard();
        }
        /// <summary>
        /// 編集エリアの文字を文字列として返す
        /// </summary>
        /// <returns></returns>
        public string GetText()
        {
            // Concatenates the text and URL characters of all paragraphs with a newline for each
            // break; images and emoji contribute nothing, and an empty editor returns an empty
            // string.
            string sabun = "";
            for (int i = 0; i < LogLines.Count; i++)
            {
                String text = "";
                LogicaLineInfo info = LogLines[i];
                for (int j = 0; j < info.CharacterCode.Count; j++)
                {
                    KeyDataItem key = info.CharacterCode[j];
                    if (key.Type == KeyDataItem.KeyDataType.Code
                        || key.Type == KeyDataItem.KeyDataType.Url)
                    {
                        text += key.Code;
                    }
                    else if (key.Type == KeyDataItem.KeyDataType.CR)
                    {
                        text += '\n';
                    }
                }
                sabun += text;
            }
            return sabun;
        }
        /// <summary>
        /// 編集エリアにデータが存在するか
        /// </summary>
        /// <returns></returns>
        public bool IsData()
        {
            bool Result = false;
            // Only the first paragraph is checked for items.
            if (0 < LogLines.Count && 0 < LogLines[0].CharacterCode.Count)
            {
                Result = true;
            }
            return Result;
        }

        private void ToolStripMenuItemImage_Click(object sender, EventArgs e)
        {
            // IME state is saved before the modal dialog, and the flag set on success makes the
            // next SetImeWindows restore it.
            ImeOpenStatus = Ime.GetImeStatus(Handle);
            // Filter entries are separated by NUL characters and the list ends with a double NUL,
            // in the Win32 open-file filter layout.
            ExtensibleDialogs.OpenFileDialog dlg = new ExtensibleDialogs.OpenFileDialog(Handle, "bmp", "",
                "すべてのイメージ\0*.BMP;*.JPG;*.PNG;*.GIF;*.TIF\0BMPファイル\0*.BMP\0JPEGファイル\0*.JPG\0PNGファイル\0*.PNG\0GIFファイル\0*.GIF\0TIFFファイル\0*.TIF\0\0",
                "イメージファイルを開く");
            if (dlg.Show())
            {
                ImeSetOpenStartus = true;
                // The file is loaded at full size; unlike a dropped file, no downscaling is
                // applied.
                Bitmap img = new Bitmap(dlg.SelectedPath);
                SetImage(img, false);
            }
        }
        //絵文字挿入
        public void Emoji()
        {
            ImeOpenStatus = Ime.GetImeStatus(Handle);
            // Shows the icon picker over imageList1; num -1 means nothing was chosen.
            GIcon dlg = new GIcon(imageList1, 30);
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ShowDialog();
            if (dlg.num != -1)
            {
                ImeSetOpenStartus = true;
                // The chosen icon is copied into a 16x16 bitmap and inserted as an emoji item.
                Bitmap img = new Bitmap(imageList1.Images[dlg.num], 16, 16);
                SetImage(img, true);
            }
            Invalidate();
        }
        /// <summary>
        /// 	左右寄せ
        /// </summary>
        /// <param name="Alignment">
        /// 	左右寄せスタイル
        /// </param>
        public void SetHorizontalAlignment(HorizontalAlignment Alignment)
        {
            // A snapshot is taken first so the alignment change undoes as one step.
            SetUndoData();
            int start = CurCursorPos.Y;
            int end = start;
            // The affected physical lines run from the cursor to the anchor for a range, or cover
            // all lines for a whole-document selection. Alignment is stored per paragraph, so
            // every paragraph touching that span changes completely.
            if (SelectAll)
            {   //全選択は全行
                start = 0;
                end = PhysLines.Count - 1;
            }
            else if (SeletArea || SelectMouse)
            {
                if (OrgCursorPos.Y < start)
                {
                    start = OrgCursorPos.Y;
                }
                else
                {
                    end = OrgCursorPos.Y;
                }
            }
            for (int i = start; i <= end; i++)
            {
                PhysicaLineInfo info = PhysLines[i];
                LogicaLineInfo LogLine = LogLines[info.LogLine];
                LogLine.Alignment = Alignment;
            }
            // Wrapping does not depend on alignment, so only offsets are recomputed, and tops and
            // heights stay valid.
            RecalcHorizontalAlignment();
            Refresh();
            MoveCaret();
        }
        private void GEdit_DragEnter(object sender, DragEventArgs e)
        {
            // The drop is refused unless one of the checks below accepts it.
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fnms = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Accepts exactly one existing file whose last four characters,
                // case-insensitively, are .BMP, .JPG, .PNG, .GIF or .TIF, so a longer extension
                // such as .jpeg is refused. A GImageObj is accepted only while ImageList is set.
                if (1 == fnms.Count<string>() && System.IO.File.Exists(fnms[0]))
                {   //ファイルが表示出来るかどうか調べる
                    string fpath = fnms[0];
                    int pos = fpath.Length;
                    if (4 < pos)
                    {   //内容が入っている
                        string key = fpath.Substring(pos - 4);
                        key = key.ToUpper();
                        if (key == ".BMP" || key == ".JPG" || key == ".PNG" || key == ".GIF" || key == ".TIF")
                        {   //ファイル内容は画像
                            e.Effect = DragDropEffects.Copy;
                        }
                    }
                }
            }
            else if (ImageList != null && e.Data.GetDataPresent(typeof(GImageObj)))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        private void GEdit_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fnms = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (1 == fnms.Count<string>() && System.IO.File.Exists(fnms[0]))
                {   //ファイルが表示出来るかどうか調べる
                    string fpath = fnms[0];
                    int pos = fpath.Length;
                    if (4 < pos)
                    {   //内容が入っている
                        string key = fpath.Substring(pos - 4);
                        key = key.ToUpper();
                        if (key == ".BMP" || key == ".JPG" || key == ".PNG" || key == ".GIF" || key == ".TIF")
                        {   //ファイル内容は画像
                            Bitmap img = new Bitmap(fpath);
                            //画像サイズが大きい場合（320pixel以上）は縮小する
                            if (320 < img.Width || 320 < img.Height)
                            {
                                // Images over 320 pixels on either side are scaled by the larger
                                // ratio to fit a 320 box, with each side at least 1 pixel.
                                // Example: 1000x500 gives ratios 3.125 and 1.5625, so 320x160.
                                float px = img.Width / 320f;
                                float py = img.Height / 320f;
                                float p = px > py ? px : py;
                                int wx = (int)(img.Width / p);
                                int wy = (int)(img.Height / p);
                                if (wx < 1) wx = 1;
                                if (wy < 1) wy = 1;
                                Bitmap org = img;
                                // The copy is made before the original is disposed.
                                img = new Bitmap(org, wx, wy);
                                org.Dispose();
                            }
                            SetImage(img, false);
                        }
                    }
                }
            }
            else if (ImageList != null && e.Data.GetDataPresent(typeof(GImageObj)))
            {   //カーソル位置変更
                // Drop coordinates are screen-based, so they are converted before hit-testing; the
                // drop point becomes the insertion point.
                Point pt = PointToClient(new Point(e.X, e.Y));
                CurCursorPos = CheckPositionSub(pt.X, pt.Y);
                GImageObj obj = ImageList.GetDropData();
                if (obj != null)
                {
                    SetUndoData();
                    if (SelectAll || SeletArea || SelectMouse || SelectImage)
                    {	///選択領域を削除
                        RemoveSelection();
                    }
                    KeyDataItem key = new KeyDataItem(obj, 128);
                    // When TrimRect is not 100 by 100, the draw size is scaled by its larger ratio
                    // so the longer side becomes 128, which also enlarges small images. Example:
                    // 256x64 becomes 128x32, and 64x32 becomes 128x64.
                    if (key.BitMap.TrimRect.Width != 100 || key.BitMap.TrimRect.Height != 100)
                    {
                        Size DrawSize = key.BitMap.DrawSize;
                        float p0 = (float)DrawSize.Width / 128f;
                        float p1 = (float)DrawSize.Height / 128f;
                        float p = (p0 > p1) ? p0 : p1;
                        DrawSize.Width = (int)(DrawSize.Width / p);
                        DrawSize.Height = (int)(DrawSize.Height / p);
                        key.BitMap.MakeBaseDataTrim(DrawSize.Width, DrawSize.Height);
                        key.ImageSize = DrawSize;
                        key.CharWidth = KeyDataItem.ImageMargin + DrawSize.Width + KeyDataItem.ImageMargin;
                    }
                    // Layout is refreshed before the insert so the converted cursor refers to
                    // current lines, and again after it for the new item.
                    RecalcHorizontalLayout();
                    RecalcLineInfo();
                    InsetKeyData(key);

                    RecalcLineInfo();
                    Refresh();
                    SetCaret();
                }
            }
        }
        /// <summary>
        /// 	エディット消去
        /// </summary>
        public void Clear()
        {
            // Returns to the constructor's state: default caret font and colour, one empty
            // paragraph with one hand-made physical line, cursor and anchor at the origin, and the
            // control sized to its parent without growing for content. The undo history and the
            // style table are kept.
            DrawFont.Dispose();
            DrawBrush.Dispose();
            DrawFont = new Font("ＭＳ 明朝", 12);
            DrawBrush = new SolidBrush(Color.Black);
            Caret.Size = new Size(1, DrawFont.Height);
            Caret.Position = new Point(0, 0);
            CurCursorPos = Point.Empty;
            OrgCursorPos = Point.Empty;
            SeletArea = false;
            SelectMouse = false;
            SelectImage = false;
            LogLines.Clear();
            LogLines.Add(new LogicaLineInfo());
            PhysLines.Clear();
            PhysicaLineInfo PhysInfo = new PhysicaLineInfo();
            PhysInfo.TopX = 0;
            PhysInfo.TopY = 0;
            PhysInfo.Height = DrawFont.Height;
            PhysInfo.Width = 0;
            PhysLines.Add(PhysInfo);
            MoveCaret();

            if (Parent != null)
            {
                Size size = Parent.Size;
                size.Width -= ScrBarGAP + (LineSpacing * 2);
                size.Height -= ScrBarGAP;
                Size = size;

                Invalidate();
            }
        }
        /// <summary>
        /// 	編集範囲背景色の変更
        /// </summary>
        /// <param name="color">
        /// 	色情報データ
        /// </param>
        public void ChangeColor(Color color)
        {
            BackColor = color;
        }
        /// <summary>
        /// 	全行選択の開始
        /// </summary>
        public void SelectAllEdit()
        {
            // Unlike Ctrl+A, this selects even an empty document.
            SelectAll = true;
            Refresh();
            MoveCaret();
        }


        #region アンドゥーリドゥー関連
        /// <summary>
        /// 各種修正時のアンドゥー情報収集
        /// </summary>
        /// <param name="type"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        private UndoData GetUndoData(UndoType type, KeyDataItem Key)
        {
            // Builds a record of the state before an edit. Edit stores copies of every paragraph
            // and style made through their copy constructors; other types store at most one item.
            UndoData data = new UndoData();
            data.Type = type;
            if (data.Type == UndoType.Edit)
            {
                data.LogLines = new List<LogicaLineInfo>();
                foreach (LogicaLineInfo info in LogLines)
                {
                    data.LogLines.Add(new LogicaLineInfo(info));
                }
                data.Styles = new List<StyleDataInfo>();
                foreach (StyleDataInfo info in Styles)
                {
                    data.Styles.Add(new StyleDataInfo(info));
                }
            }
            else if (data.Type == UndoType.BS || data.Type == UndoType.Del)
            {
                PhysicaLineInfo PhysInf = PhysLines[CurCursorPos.Y];
                // For BS and Del the item under the cursor is copied. At the end of the last line
                // there is none, and the record is marked none so the caller drops it.
                if (CurCursorPos.Y + 1 == PhysLines.Count && CurCursorPos.X == PhysInf.TextSize)
                {   //編集限界
                    data.Type = UndoType.none;
                }
                else
                {
                    LogicaLineInfo LogInf = LogLines[PhysInf.LogLine];
                    KeyDataItem key = LogInf.CharacterCode[PhysInf.TextOffset + CurCursorPos.X];
                    data.Key = new KeyDataItem(key);
                }
            }
            else if (data.Type == UndoType.Key)
            {
                data.Key = new KeyDataItem(Key);
            }
            // The caret style and cursor are stored for every type, and replay returns to them.
            data.CaretStyle = new StyleDataInfo(CaretStyle);
            data.CursorPos = new Point(CurCursorPos.X, CurCursorPos.Y);

            return data;
        }

        private void ExecUndoData(UndoData data)
        {
            // Reverses one record at its saved cursor. Snapshot objects become the live lists. BS
            // and Del reinsert a copy of the saved item, a break through InsertCR, and Del puts
            // the cursor back before it. Key and CR records remove the item at the saved position,
            // which rejoins a split paragraph.
            CurCursorPos = data.CursorPos;
            if (data.Type == UndoType.Edit)
            {
                LogLines.Clear();
                Styles.Clear();
                foreach (LogicaLineInfo Info in data.LogLines)
                {
                    LogLines.Add(Info);
                }
                foreach (StyleDataInfo Info in data.Styles)
                {
                    Styles.Add(Info);
                }
            }
            else if (data.Type == UndoType.BS || data.Type == UndoType.Del)
            {
                KeyDataItem key = new KeyDataItem(data.Key);
                if (key.Type == KeyDataItem.KeyDataType.CR)
                {
                    InsertCR();
                }
                else
                {
                    InsetKeyData(key);
                }
                if (data.Type == UndoType.Del)
                {
                    CurCursorPos = data.CursorPos;
                }
            }
            else if (data.Type == UndoType.Key || data.Type == UndoType.CR)
            {
                RemoveSelection();
            }
            CaretStyle = data.CaretStyle;
        }

        private void SetRedoData(UndoData data)
        {
            // Replays a record forward: snapshots replace the lists, BS and Del delete the item at
            // the saved cursor, Key inserts a copy of its item, and CR splits the paragraph again.
            CurCursorPos = data.CursorPos;
            CaretStyle = data.CaretStyle;
            if (data.Type == UndoType.Edit)
            {
                LogLines.Clear();
                Styles.Clear();
                foreach (LogicaLineInfo Info in data.LogLines)
                {
                    LogLines.Add(Info);
                }
                foreach (StyleDataInfo Info in data.Styles)
                {
                    Styles.Add(Info);
                }
            }
            if (data.Type == UndoType.BS || data.Type == UndoType.Del)
            {
                RemoveSelection();
            }
            else if (data.Type == UndoType.Key)
            {
                KeyDataItem key = new KeyDataItem(data.Key);
                InsetKeyData(key);
            }
            else if (data.Type == UndoType.CR)
            {
                InsertCR();
            }
        }

        /// <summary>
        /// 各種修正時のアンドゥー情報保存
        /// </summary>
        internal void SetUndoData()
        {
            // Trims the oldest entries only when the list is longer than MaxUndoOpe, then adds a
            // full snapshot; any new edit empties the redo list.
            if (MaxUndoOpe < UndoList.Count)
            {
                UndoList.RemoveRange(0, UndoList.Count - MaxUndoOpe);
            }
            UndoList.Add(GetUndoData(UndoType.Edit, null));
            RedoList.Clear();

            if (GeditBox != null) GeditBox.MaskButton();
        }
        private void SetUndoDataCR()
        {
            // Single-item records use the larger MaxUndoChar limit.
            if (MaxUndoChar < UndoList.Count)
            {
                UndoList.RemoveRange(0, UndoList.Count - MaxUndoChar);
            }
            UndoList.Add(GetUndoData(UndoType.CR, null));
            RedoList.Clear();

            if (GeditBox != null) GeditBox.MaskButton();
        }
        private void SetUndoDataDel()
        {
            if (MaxUndoChar < UndoList.Count)
            {
                UndoList.RemoveRange(0, UndoList.Count - MaxUndoChar);
            }
            // A record at the document end has type none and is not stored, which also leaves the
            // redo list intact.
            UndoData data = GetUndoData(UndoType.Del, null);
            if (data.Type != UndoType.none)
            {
                if (MaxUndoChar < UndoList.Count)
                {
                    UndoList.RemoveRange(0, UndoList.Count - MaxUndoChar);
                }
                UndoList.Add(data);
                RedoList.Clear();

                if (GeditBox != null) GeditBox.MaskButton();
            }
        }
        private void SetUndoDataBS()
        {
            if (MaxUndoChar < UndoList.Count)
            {
                UndoList.RemoveRange(0, UndoList.Count - MaxUndoChar);
            }
            UndoData data = GetUndoData(UndoType.BS, null);
            if (data.Type != UndoType.none)
            {
                if (MaxUndoChar < UndoList.Count)
                {
                    UndoList.RemoveRange(0, UndoList.Count - MaxUndoChar);
                }
                UndoList.Add(data);
                RedoList.Clear();

                if (GeditBox != null) GeditBox.MaskButton();
            }
        }
        private void SetUndoData(KeyDataItem Key)
        {
            if (MaxUndoChar < UndoList.Count)
            {
                UndoList.RemoveRange(0, UndoList.Count - MaxUndoChar);
            }
            // Stores a copy of the typed item and the cursor before insertion; Undo removes the
            // item at that cursor, and Redo inserts the copy there again.
            UndoList.Add(GetUndoData(UndoType.Key, Key));
            RedoList.Clear();

            if (GeditBox != null) GeditBox.MaskButton();
        }
        public void CealUndodata()
        {
            // Called by SaveFile, LoadFile and LoadData before the document is written or
            // replaced.
            UndoList.Clear();
            RedoList.Clear();
        }
        /// <summary>
        /// 	アンドゥー
        /// </summary>
        public void Undo()
        {
            // Pops the newest record. For a snapshot the current document is captured first and
            // pushed to RedoList so Redo can return to it; other records go to RedoList as they
            // are, because SetRedoData replays them forward. Afterwards layout, caret font and
            // caret position are all rebuilt.
            if (0 < UndoList.Count)
            {
                SeletArea = false;
                SelectMouse = false;
                SelectImage = false;
                UndoData data = UndoList[UndoList.Count - 1];
                UndoList.RemoveAt(UndoList.Count - 1);
                if (data.Type == UndoType.Edit)
                {
                    RedoList.Add(GetUndoData(UndoType.Edit, null));
                }
                else
                {
                    RedoList.Add(data);
                }
                ExecUndoData(data);
                RecalcHorizontalLayout();
                RecalcLineInfo();
                CreateCaretFont();
                MoveCaret();
                Invalidate();
            }

            if (GeditBox != null) GeditBox.MaskButton();
        }
        /// <summary>
        /// 	リドゥー
        /// </summary>
        public void Redo()
        {
            if (0 < RedoList.Count)
            {
                // Mirror of Undo: for a snapshot the current state is pushed to UndoList before
                // the stored one is restored.
                UndoData data = RedoList[RedoList.Count - 1];
                RedoList.RemoveAt(RedoList.Count - 1);

                if (data.Type == UndoType.Edit)
                {
                    UndoList.Add(GetUndoData(UndoType.Edit, null));
                }
                else
                {
                    UndoList.Add(data);
                }
                SetRedoData(data);
                SeletArea = false;
                SelectMouse = false;
                SelectImage = false;
                RecalcHorizontalLayout();
                RecalcLineInfo();
                CreateCaretFont();
                MoveCaret();
                Invalidate();
            }
            if (GeditBox != null) GeditBox.MaskButton();
        }

        public void MaskButton(ref bool undo, ref bool redo, ref bool select, ref bool paste)
        {
            // Reports through the ref flags whether undo, redo, a selection and pastable data
            // exist; paste counts the private format, text, GImageObj and bitmap data.
            undo = false;
            redo = false;
            select = false;
            paste = false;
            if (0 < UndoList.Count) undo = true;
            if (0 < RedoList.Count) redo = true;
            if (SelectAll || SeletArea || SelectMouse || SelectImage) select = true;

            IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
            if (data.GetDataPresent(ClibBoardFormat) || data.GetDataPresent(DataFormats.Text)
                || data.GetDataPresent(typeof(GImageObj)) || data.GetDataPresent(DataFormats.Bitmap))
            {
                paste = true;
            }
        }
        #endregion

        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            // Removes a selection as one snapshot; without a selection the menu item does nothing.
            if (SelectAll || SeletArea || SelectMouse || SelectImage)
            {
                SetUndoData();
                RemoveSelection();
            }
        }

        private void GEdit_Enter(object sender, EventArgs e)
        {
            // Each time focus enters, the current IME open state is saved and flagged for
            // SetImeWindows.
            ImeOpenStatus = Ime.GetImeStatus(Handle);
            ImeSetOpenStartus = true;    //最終IMEステータスの復元
        }
        public void SetImeWindows()
        {
            // The first call after the flag passes the saved open state to restore it; later calls
            // only place the IME window at the caret with the caret font.
            if (ImeSetOpenStartus)
            {
                ImeSetOpenStartus = false;
                Ime.SetImeWindow(Handle, Caret.Position, DrawFont, ImeOpenStatus);
            }
            else
            {
                Ime.SetImeWindow(Handle, Caret.Position, DrawFont);
            }
        }

        private void ToolStripMenuItemEdit_Click(object sender, EventArgs e)
        {
            // Checks that the cursor is on an existing image item before opening the dialog.
            if (CurCursorPos.Y < PhysLines.Count)
            {
                PhysicaLineInfo info = PhysLines[CurCursorPos.Y];
                if (CurCursorPos.X < info.TextSize)
                {
                    LogicaLineInfo LogLine = LogLines[info.LogLine];
                    KeyDataItem key = LogLine.CharacterCode[info.TextOffset + CurCursorPos.X];
                    if (key.Type == KeyDataItem.KeyDataType.Image)
                    {   //画像編集
                        EditImage(key);
                    }
                }
            }
        }
    }
}
