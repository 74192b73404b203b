/*
 * Keeps a list of GImageObj images and stacks them top to bottom, each scaled to fit a square as
 * wide as the parent minus margins, with each on-screen rectangle stored in DrawPos at the same
 * index. Every change to the list reallocates DrawPos and calls RecalcRayout before repainting,
 * and the control grows to the stack's height so a ParentPanel around it can scroll, with
 * SetScrollPosition bringing one image into view. Images arrive from file drops, an open-file
 * dialog, the clipboard or a serialized stream, and leave through delete, cut, copy, drag, print
 * and save. Selection is one index or a select-all flag, set by mouse and keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace MiraiDiary
{
    public partial class GImageList : UserControl
    {
        /// <summary>
        /// Images in display order; index i here matches DrawPos[i], SelectImageNo and the page
        /// order in Print.
        /// </summary>
        private List<GImageObj> bitmaps = new List<GImageObj>();
        /// <summary>
        /// Layout rectangles in control coordinates, one per image; it must be reallocated to
        /// bitmaps.Count before RecalcRayout fills it, because Paint, MouseDown and Print index it
        /// with the image index.
        /// </summary>
        private Rectangle[] DrawPos;
        /// <summary>
        /// -1 means no image is selected; otherwise an index into bitmaps.
        /// </summary>
        int SelectImageNo = -1;
        /// <summary>
        /// Set by Ctrl+A; while true SelectImageNo is -1, Paint frames every image and Delete
        /// empties the whole list.
        /// </summary>
        bool SelectAll = false;
        /// <summary>
        /// Armed by a left press on an image and consumed by the next mouse move, so one press
        /// starts at most one drag.
        /// </summary>
        bool CheckDrop=false;
        Point DownPos;
        /// <summary>
        /// Pixels between images and around the column; also the margin SetScrollPosition keeps
        /// above and below a target.
        /// </summary>
        int LineGAP = 4;
        /// <summary>
        /// Width kept free beside the column; also the slack RecalcRayout allows before it treats
        /// the stack as taller than the parent.
        /// </summary>
        int ScrBarGap = 16;
        /// <summary>
        /// Set by LoadFile while bitmaps and DrawPos are out of step, so Paint draws nothing.
        /// </summary>
        bool DisableDraw = false;

        /// <summary>
        /// Scrolling container set by the owner; when null SetScrollPosition does nothing.
        /// </summary>
        public Panel ParentPanel;

        public GImageList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fits the control 2 px inside the given size in each direction, the same shrink Clear
        /// applies to the parent's size.
        /// </summary>
        public void SetDefaultSize(Size size)
        {
            size.Width -= 2;
            size.Height -= 2;
            Size = size;
        }


        /// <summary>
        /// Drops an object whose GetOrigin returns null; otherwise prepares its base data at
        /// 320x320, appends it, rebuilds every layout rectangle and scrolls the new last image into
        /// view. Parent must be set, since RecalcRayout reads Parent.Size.
        /// </summary>
        public void AddImage(GImageObj bmp)
        {
            if (bmp.GetOrigin() == null) {
                return;//読めない画像ファイル
            }
            bmp.MakeBaseData(320, 320);
            bitmaps.Add(bmp);
            // A fresh array sized to the new count; RecalcRayout rewrites every entry.
            DrawPos=new Rectangle[bitmaps.Count];
            RecalcRayout();

            //最後の項目位置にスクロール
            SetScrollPosition(DrawPos.Count() - 1);
            this.Invalidate();
        }

        /// <summary>
        /// Scrolls ParentPanel by the least amount that shows image nIdx plus LineGAP above and
        /// below, treating VerticalScroll.LargeChange as the visible height; an index outside
        /// DrawPos is ignored.
        /// </summary>
        private void SetScrollPosition(int nIdx)
        {
            if (nIdx < 0 || DrawPos.Count() <= nIdx) {
                return;
            }
            //スクロール位置を有効な位置に設定
            if (ParentPanel != null) {
                //スクロール先は、描画位置の一つ上から
                int l_top = DrawPos[nIdx].Top - LineGAP;
                int l_bottom = DrawPos[nIdx].Bottom + LineGAP;
                Point l_point = ParentPanel.AutoScrollPosition;
                // AutoScrollPosition reads back negative offsets but is set with positive ones, so
                // the signs are flipped before comparing and writing.
                l_point.X = -l_point.X;
                l_point.Y = -l_point.Y;
                // Example: target top 136, bottom 276, scroll 0, LargeChange 200: the top is
                // visible, but 0 + 200 < 276, so Y becomes 76 and the bottom edge lines up with
                // the view.
                if (l_point.Y > l_top) {
                    l_point.Y = l_top;
                }
                else if (l_point.Y + ParentPanel.VerticalScroll.LargeChange < l_bottom) {
                    l_point.Y = l_bottom - ParentPanel.VerticalScroll.LargeChange;
                }
                ParentPanel.AutoScrollPosition = l_point;
            }
        }

        /// <summary>
        /// Scales each image to fit an l_width square keeping its aspect ratio, enlarging small
        /// images as well as shrinking large ones, and stacks them with LineGAP between. Example:
        /// parent width 204 gives l_width 176; a 320x240 DrawSize gives ratio 1.818, so 176x132 at
        /// X 12, Y 4, and the next image starts at Y 140.
        /// </summary>
        private void RecalcRayout()
        {
            // Reads Parent.Size directly, so the control must be parented before this runs.
            Size l_size=Parent.Size;

            l_size.Width-=4 ;
            l_size.Height -= 2;

            if (bitmaps.Count > 0) {
                int l_width = l_size.Width-LineGAP*2-ScrBarGap;
                int l_posY = LineGAP;
                for (int i = 0; i < bitmaps.Count; i++) {
                    float l_per_h = (float)bitmaps[i].DrawSize.Width / (float)l_width;
                    float l_per_v = (float)bitmaps[i].DrawSize.Height / (float)l_width;
                    // The larger ratio decides the scale, so the image's longer side becomes
                    // l_width.
                    float l_per = (l_per_h > l_per_v) ? l_per_h : l_per_v;

                    int l_image_width = (int)(bitmaps[i].DrawSize.Width / l_per);
                    int l_image_height = (int)(bitmaps[i].DrawSize.Height / l_per);

                    // Centres the image within l_width, shifted right by half of ScrBarGap.
                    DrawPos[i].X=LineGAP + ScrBarGap/2 +(l_width -l_image_width)/2;
                    DrawPos[i].Y=l_posY;
                    DrawPos[i].Width = l_image_width;
                    DrawPos[i].Height = l_image_height;
                    l_posY += l_image_height + LineGAP;
                }

                // When the stack is taller than the parent by more than ScrBarGap, the control
                // takes the stack's height and narrows to l_width plus both gaps, and each image
                // is re-centred without the ScrBarGap shift.
                if (l_size.Height < l_posY - ScrBarGap) {
                    l_size.Width = l_width + LineGAP * 2;//縦にスクロール可能な場合は横幅は中央に
                    l_size.Height = l_posY;
                    for (int i = 0; i < bitmaps.Count; i++) {
                        DrawPos[i].X = LineGAP+ (l_width - DrawPos[i].Width) / 2;
                    }
                }
            }
            // With no images or a short stack the control just fills the parent minus 4 px wide
            // and 2 px high.
            Size = l_size;
        }

        /// <summary>
        /// Out-of-range indexes are ignored; SelectImageNo is left as it was.
        /// </summary>
        public void RemoveImage(int nIdx)
        {
            if (0 <= nIdx && nIdx < bitmaps.Count) {
                bitmaps.RemoveAt(nIdx);
                DrawPos=new Rectangle[bitmaps.Count];
                RecalcRayout();
                Invalidate();
            }
        }

        /// <summary>
        /// Paints white, then each image into its DrawPos rectangle; the selection frame goes on
        /// every image under select-all, otherwise on the selected one only while the control has
        /// focus, which is why Enter and Leave repaint.
        /// </summary>
        private void GImageList_Paint(object sender, PaintEventArgs e)
        {
            if (DisableDraw) {
                return;
            }
            //背景クリア
            Graphics g = e.Graphics;
            g.Clear(Color.White);

            for (int i = 0; i < bitmaps.Count; i++) {
                bitmaps[i].Draw(g, DrawPos[i]);
                if (SelectAll || (SelectImageNo == i && this.Focused)) {
                    Utils.DrawSelectoon(g, DrawPos[i], false);
                }
            }
        }

        /// <summary>
        /// Skipped while the control has no parent, since RecalcRayout reads Parent.Size.
        /// </summary>
        public void ReSize()
        {
            if (Parent != null) {
                RecalcRayout();
                this.Invalidate();
            }
        }


        /// <summary>
        /// True when any image is held; Print returns false at once when none is.
        /// </summary>
        public bool IsPrintData()
        {
            if (bitmaps.Count > 0) {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Writes the whole list as one serialized object; LoadFile reads it back from the same
        /// stream position.
        /// </summary>
        public void SaveFile(FileStream fs, BinaryFormatter bf)
        {
            bf.Serialize(fs, bitmaps);
        }

        public void LoadFile(FileStream fs, BinaryFormatter bf)
        {
            DisableDraw = true;

            try {
                // The binder stays on the formatter after this call, so later Deserialize calls
                // with it are limited to the same types.
                bf.Binder = new SavedTypesBinder();
                bitmaps = (List<GImageObj>)bf.Deserialize(fs);
                foreach(GImageObj bmp in bitmaps){
                    // Each loaded object gets Init before RecalcRayout reads its DrawSize.
                    bmp.Init();
                }

                DrawPos = new Rectangle[bitmaps.Count];
                RecalcRayout();
            }
            finally {
                // Painting is re-enabled even when Deserialize throws, for example a
                // SerializationException from the binder; bitmaps and DrawPos then keep their
                // previous values because the assignment never ran.
                DisableDraw = false;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Binds only the types a diary or memo file is saved with (GEdit's lines and styles, then
        /// this GImageObj list, with their bitmaps and settings); any other type stops the read with
        /// a SerializationException. Names are compared up to their first comma, so the assembly
        /// version inside a list's name does not matter.
        /// </summary>
        internal sealed class SavedTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Lookup table for BindToType; entries are tried in order and the first matching name
            /// wins.
            /// </summary>
            static readonly Type[] Saved = { typeof(List<GImageObj>), typeof(GImageObj), typeof(GImageObj[]),
                typeof(GImageObj.ImageFrameType), typeof(GImageObj.ImageColorType), typeof(Bitmap), typeof(Size), typeof(RectangleF), typeof(int[,]),
                typeof(List<LogicaLineInfo>), typeof(LogicaLineInfo), typeof(LogicaLineInfo[]), typeof(HorizontalAlignment),
                typeof(List<KeyDataItem>), typeof(KeyDataItem), typeof(KeyDataItem[]), typeof(KeyDataItem.KeyDataType),
                typeof(List<StyleDataInfo>), typeof(StyleDataInfo), typeof(StyleDataInfo[]), typeof(FontStyle), typeof(Color) };

            /// <summary>
            /// assemblyName is not consulted. A saved List&lt;GImageObj&gt; name cut at its first
            /// comma leaves the List`1 prefix with the element's full name, which equals
            /// typeof(List&lt;GImageObj&gt;).FullName cut the same way.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type t in Saved) {
                    if (t.FullName.Split(',')[0] == typeName.Split(',')[0]) {
                        return t;
                    }
                }
                // Any name not in Saved ends the read here.
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }


        // return: 次のページがあるならtrue
        public bool Print(int PrintPage,Graphics g,Rectangle outerBounds)
        {
            bool rc = true;
            // The same width RecalcRayout calls l_width, so outPer maps screen pixels to print
            // units; for example 176 on screen and 528 on paper gives 3.
            int outerWidth = Parent.Size.Width - 4 - LineGAP * 2 - ScrBarGap;
            float outPer = (float)outerBounds.Width / (float)outerWidth;

            if (bitmaps.Count > 0) {
                int pageNum = 0;
                int posY = 0;

                for (int i = 0; i < bitmaps.Count; i++) {
                    // Both scaled sizes are clamped to at least 1.
                    int oy_width = (int)(DrawPos[i].Width * outPer);
                    if(oy_width < 1){
                        oy_width = 1;
                    }
                    int oy_height = (int)(DrawPos[i].Height * outPer);
                    if(oy_height < 1){
                        oy_height = 1;
                    }
                    // A new page starts when posY is already past the bottom, or when an image not
                    // at the top would reach it; an image at the top of a page stays there even if
                    // taller than the page. Example: height 700, scale 3: a 176x132 image becomes
                    // 528x396 at 0, posY moves to 400, and a second 396-high image (400 + 396 >=
                    // 700) goes to page 1.
                    if(posY >= outerBounds.Height || (posY !=0 && posY + oy_height >= outerBounds.Height)){
                        posY = 0;
                        pageNum ++;
                    }

                    if (pageNum == PrintPage) {
                        Rectangle oyBounds = new Rectangle(outerBounds.X + (outerBounds.Width-oy_width)/2,outerBounds.Y + posY,oy_width,oy_height);
                        bitmaps[i].Draw(g, oyBounds);
                        if (i + 1 == bitmaps.Count) {
                            //最後のページだった
                            rc = false;
                        }
                    }
                    posY += oy_height + LineGAP;
                }
                // PrintPage is beyond every page counted, so nothing was drawn.
                if(pageNum < PrintPage){
                    rc = false;
                }
            }
            else {
                rc = false;
            }

            return rc;
        }

        /// <summary>
        /// Offers a copy only for exactly one existing file whose last four characters,
        /// upper-cased, match one of five extensions (so a name ending .jpeg is refused), or for a
        /// dragged GImageObj; anything else leaves the effect at None.
        /// </summary>
        private void GImageList_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {

                // ドラッグ＆ドロップされたものがファイルだったら受け取る
                string[] drag_files = (string[])e.Data.GetData(DataFormats.FileDrop);

                if(drag_files.Count() == 1){
                    //１つしかドロップされない

                    if (File.Exists(drag_files[0])) {
                        //それが、ファイルなら

                        //その拡張子ならドロップＯＫ
                        string file_path = drag_files[0];
                        int  path_len = file_path.Length;
                        if (path_len > 4) {
                            string ext_string = file_path.Substring(path_len - 4);
                            ext_string = ext_string.ToUpper();
                            if (ext_string == ".BMP" || ext_string == ".JPG" || ext_string == ".PNG" || ext_string == ".GIF" || ext_string == ".TIF")
                            {
                                e.Effect = DragDropEffects.Copy;
                                return;
                            }
                        }
                    }
                }

            }
            else if (e.Data.GetDataPresent(typeof(MiraiDiary.GImageObj))){
                //GImageObjが来てたら
                    e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Applies the same single-file and extension test as DragEnter; drag_files is null when
        /// the data carries no file list, and then the method only repaints.
        /// </summary>
        private void GImageList_DragDrop(object sender, DragEventArgs e)
        {
            // ドロップされたのがファイルの時
            string[] drag_files = (string[])e.Data.GetData(DataFormats.FileDrop);

            if(drag_files != null && drag_files.Count() == 1){
                //１つしかドロップされない

                if (File.Exists(drag_files[0])) {
                    //それが、ファイルなら

                    //その拡張子なら挿入
                    string file_path = drag_files[0];
                    int  path_len = file_path.Length;
                    if (path_len > 4) {
                        string ext_string = file_path.Substring(path_len - 4);
                        ext_string = ext_string.ToUpper();
                        if (ext_string == ".BMP" || ext_string == ".JPG" || ext_string == ".PNG" || ext_string == ".GIF" || ext_string == ".TIF")
                        {
                            GImageObj bmp = new GImageObj(file_path);
                            if (bmp.GetOrigin() != null) {
                                bmp.MakeBaseData(320, 320);
                                AddImage(bmp);
                            }
                        }
                    }
                }

            }
            this.Invalidate();
        }

        /// <summary>
        /// Marks the arrow keys as input keys so they reach KeyDown instead of moving focus to
        /// another control.
        /// </summary>
        private void GImageList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode) {
            case Keys.Left:
            case Keys.Up:
            case Keys.Right:
            case Keys.Down:
                e.IsInputKey = true;
                break;
            }
        }
        //キーの入力
        private void GImageList_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down first leave select-all without moving; otherwise they step the selection
            // by one inside the list and scroll it into view. From -1, Down selects image 0 and Up
            // does nothing.
            switch (e.KeyCode) {
            case Keys.Up:
                if (SelectAll) {
                    SelectAll = false;
                    Invalidate();
                }
                else if (0 < SelectImageNo){
                    SelectImageNo -- ;
                    SetScrollPosition(SelectImageNo);
                    Invalidate();
                }
                break;
            case Keys.Down:
                if (SelectAll) {
                    SelectAll = false;
                    Invalidate();
                }
                else if(SelectImageNo < bitmaps.Count-1){
                    SelectImageNo ++;
                    SetScrollPosition(SelectImageNo);
                    Invalidate();
                }

                SelectAll = false;
                break;
            // Home and End scroll to the first or last image but leave the selection unchanged.
            case Keys.Home:
                SetScrollPosition(0);
                Invalidate();
                break;
            case Keys.End:
                SetScrollPosition(bitmaps.Count-1);
                break;
            case Keys.Back:
            case Keys.Delete:
                RemoveSelection();
                break;
            }
        }

        /// <summary>
        /// Under select-all the list is emptied and DrawPos set to null, and with no relayout the
        /// control keeps its size. Otherwise the selected image is removed, the layout rebuilt and
        /// the selection cleared.
        /// </summary>
        private void RemoveSelection()
        {
            if (SelectAll) {
                bitmaps.Clear();
                DrawPos = null;
                SelectAll = false;
                SelectImageNo = -1;
                Invalidate();
            }
            else {
                if (0 <= SelectImageNo && SelectImageNo < bitmaps.Count) {
                    bitmaps.RemoveAt(SelectImageNo);
                    DrawPos=new Rectangle[bitmaps.Count];
                    RecalcRayout();
                    SelectImageNo = -1;
                    Invalidate();
                }
            }
        }
        private void GImageList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The characters are the ASCII control codes for Ctrl+A, Ctrl+C, Ctrl+V and Ctrl+X.
            // Ctrl+A also clears SelectImageNo, so copy and cut do nothing until a single image is
            // picked again.
            if (Char.IsControl(e.KeyChar) == true) {
                switch (e.KeyChar) {
                case '\x1':
                    SelectAll = true;
                    SelectImageNo = -1;
                    Invalidate();
                    break;
                case '\x3':
                    if(0 <= SelectImageNo && SelectImageNo < bitmaps.Count){
                        CopyToClipBoard();
                    }
                    break;
                case '\x16':
                    CopyFromClipBoard();
                    break;
                // Copy runs before removal, so the image is on the clipboard before it leaves the
                // list.
                case '\x18':
                    if(0 <= SelectImageNo && SelectImageNo < bitmaps.Count){
                        CopyToClipBoard();
                        RemoveSelection();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// MouseDown has already updated the selection for this click. Items are addressed by
        /// AddRange position: 0 cut, 1 copy, 2 paste, 3 delete, 4 separator, 5 edit, 6 insert
        /// image, which is never disabled; reordering the menu changes which item each index
        /// reaches.
        /// </summary>
        private void GImageList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) {
                //選択されていないなら貼付のみ選択可
                if (SelectAll) {
                    contextMenuStrip1.Items[0].Enabled = false;
                    contextMenuStrip1.Items[1].Enabled = false;
                    contextMenuStrip1.Items[3].Enabled = true;
                    contextMenuStrip1.Items[5].Enabled = false;
                }
                else {
                    if (0 <= SelectImageNo && SelectImageNo < bitmaps.Count) {
                        contextMenuStrip1.Items[0].Enabled = true;
                        contextMenuStrip1.Items[1].Enabled = true;
                        contextMenuStrip1.Items[3].Enabled = true;
                        contextMenuStrip1.Items[5].Enabled = true;
                    }
                    else {
                        contextMenuStrip1.Items[0].Enabled = false;
                        contextMenuStrip1.Items[1].Enabled = false;
                        contextMenuStrip1.Items[3].Enabled = false;
                        contextMenuStrip1.Items[5].Enabled = false;
                    }
                }
                // A null clipboard object is replaced by an empty one so the format checks simply
                // fail.
                IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
                if (data.GetDataPresent(typeof(MiraiDiary.GImageObj)) || data.GetDataPresent(DataFormats.Bitmap)) {
                    contextMenuStrip1.Items[2].Enabled = true;
                }
                else {
                    contextMenuStrip1.Items[2].Enabled = false;
                }

                contextMenuStrip1.Show(this, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Edits the image that MouseDown selected on the first press.
        /// </summary>
        private void GImageList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && 0 <= SelectImageNo && SelectImageNo < bitmaps.Count) {
                EditImage();
            }
        }

        /// <summary>
        /// Hands the selected object to ImageProperty; on OK the layout is rebuilt from the
        /// object's current DrawSize and repainted, on cancel nothing changes here.
        /// </summary>
        private void EditImage()
        {
            if (0 <= SelectImageNo && SelectImageNo < bitmaps.Count) {
                ImageProperty dlg=new ImageProperty();

                dlg.orgBitMap=bitmaps[SelectImageNo];
                if (dlg.ShowDialog() == DialogResult.OK) {
                    RecalcRayout();
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// Hit-tests against DrawPos with edges inclusive, first match wins, and a miss selects -1.
        /// Right presses select too, so the context menu reflects the image under the pointer.
        /// Changing the selection ends select-all; pressing where the selection already is keeps
        /// it.
        /// </summary>
        private void GImageList_MouseDown(object sender, MouseEventArgs e)
        {
            CheckDrop = false;
            if (e.Button == MouseButtons.Left||e.Button==MouseButtons.Right) {
                Point pt = new Point(e.X, e.Y);
                int selIdx = -1;
                //クリックで選択した画像ブロックを表示する
                for (int i = 0; i < bitmaps.Count; i++) {
                    if (DrawPos[i].Left <= pt.X && pt.X <= DrawPos[i].Right && DrawPos[i].Top <= pt.Y && pt.Y <= DrawPos[i].Bottom) {
                        selIdx = i;
                        break;
                    }
                }
                if (SelectImageNo != selIdx) {
                    SelectAll = false;
                    SelectImageNo = selIdx;
                    SetScrollPosition(SelectImageNo);
                    Invalidate();
                }
                // Only a left press on an image arms a drag.
                if (e.Button == MouseButtons.Left && selIdx != -1) {
                    CheckDrop = true;
                    DownPos = e.Location;
                }
            }
        }

        /// <summary>
        /// The first move with the left button held after an armed press drags the selected
        /// GImageObj as a copy; DoDragDrop returns when the drag ends, and the flag is cleared
        /// either way.
        /// </summary>
        private void GImageList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CheckDrop) {
                DoDragDrop(bitmaps[SelectImageNo], DragDropEffects.Copy);
            }
            CheckDrop = false;
        }

        private void ToolStripMenuItemCut_Click(object sender, EventArgs e)
        {
            CopyToClipBoard();
            RemoveSelection();
        }

        private void ToolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            CopyToClipBoard();
        }

        private void ToolStripMenuItemPaste_Click(object sender, EventArgs e)
        {
            CopyFromClipBoard();
        }

        private void ToolStripMenuItemImage_Click(object sender, EventArgs e)
        {
            ExtensibleDialogs.OpenFileDialog dlg = new ExtensibleDialogs.OpenFileDialog(this.Handle, "bmp", "", "すべてのイメージ\0*.BMP;*.JPG;*.PNG;*.GIF;*.TIF\0BMPファイル\0*.BMP\0JPEGファイル\0*.JPG\0PNGファイル\0*.PNG\0GIFファイル\0*.GIF\0TIFFファイル\0*.TIF\0\0", "イメージファイルを開く");
            if (dlg.Show()) {
                GImageObj bmp = new GImageObj(dlg.SelectedPath);
                if (bmp.GetOrigin() != null) {
                    bmp.MakeBaseData(320, 320);
                    AddImage(bmp);
                }
            }
        }

        /// <summary>
        /// Puts a GImageObj copy of the selection and a Bitmap of its origin image into one
        /// DataObject, so CopyFromClipBoard can rebuild a GImageObj while readers of plain bitmaps
        /// still find one. Does nothing without a valid selection.
        /// </summary>
        public void CopyToClipBoard()
        {
            if (0 <= SelectImageNo && SelectImageNo < bitmaps.Count) {
                //コピー時はBitmapにしときます
                GImageObj bmp = new GImageObj(bitmaps[SelectImageNo]);
                Bitmap bAsInBmp = new Bitmap(bitmaps[SelectImageNo].GetOrigin());
                Clipboard.Clear();
                DataObject dataObject = new DataObject();
                dataObject.SetData(bmp);
                dataObject.SetData(bAsInBmp);
                Clipboard.SetDataObject(dataObject);
            }
        }
        public void CopyFromClipBoard()
        {
            // Prefers a GImageObj over a plain bitmap when both are present, as CopyToClipBoard
            // leaves them; either way the new object goes through AddImage and lands at the end of
            // the list.
            IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
            if (data.GetDataPresent(typeof(MiraiDiary.GImageObj))) {
                GImageObj bmp = (GImageObj)data.GetData(typeof(MiraiDiary.GImageObj));
                bmp.MakeBaseData(320, 320);
                AddImage(bmp);
            }
            else if (data.GetDataPresent(DataFormats.Bitmap)) {
                Bitmap bAsOutBmp = (Bitmap)data.GetData(DataFormats.Bitmap);
                GImageObj tmp_image = new GImageObj(bAsOutBmp);
                tmp_image.MakeBaseData(320, 320);
                AddImage(tmp_image);
            }
        }

        private void GImageList_Leave(object sender, EventArgs e)
        {
            // Repaints so the focus-only selection frame disappears; Enter repaints to bring it
            // back.
            if (SelectImageNo != -1) {
                Invalidate();//選択表示を消す
            }
        }

        private void GImageList_Enter(object sender, EventArgs e)
        {
            if (SelectImageNo != -1) {
                Invalidate();
            }
        }

        /// <summary>
        /// Returns a new GImageObj built from the selected one, or null with no valid selection.
        /// </summary>
        public GImageObj GetDropData()
        {
            if(0 <= SelectImageNo && SelectImageNo < bitmaps.Count){
                return new GImageObj(bitmaps[SelectImageNo]);
            }
            return null;
        }


        /// <summary>
        /// Empties the list and sizes the control 2 px inside its parent; without a parent nothing
        /// happens.
        /// </summary>
        public void Clear()
        {
            if (this.Parent != null) {
                bitmaps = new List<GImageObj>();;
                Size size =this.Parent.Size;
                size.Width -= 2;
                size.Height -= 2;
                Size = size;
                Invalidate();
            }
        }

        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            RemoveSelection();
        }

        private void ToolStripMenuItemEdit_Click(object sender, EventArgs e)
        {
            EditImage();
        }


        /// <summary>
        /// True when at least one image is held, the same test as IsPrintData.
        /// </summary>
        public bool GetImage()
        {
            if (0 < bitmaps.Count) {
                return true;
            }
            return false;
        }
    }
}
