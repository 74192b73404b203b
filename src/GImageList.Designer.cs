namespace MiraiDiary
{
    partial class GImageList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemImage = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStripMenuItemCut
            // 
            this.ToolStripMenuItemCut.Name = "ToolStripMenuItemCut";
            this.ToolStripMenuItemCut.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemCut.Text = "切り取り(&T)";
            this.ToolStripMenuItemCut.Click += new System.EventHandler(this.ToolStripMenuItemCut_Click);
            // 
            // ToolStripMenuItemCopy
            // 
            this.ToolStripMenuItemCopy.Name = "ToolStripMenuItemCopy";
            this.ToolStripMenuItemCopy.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemCopy.Text = "コピー(&C)";
            this.ToolStripMenuItemCopy.Click += new System.EventHandler(this.ToolStripMenuItemCopy_Click);
            // 
            // ToolStripMenuItemPaste
            // 
            this.ToolStripMenuItemPaste.Name = "ToolStripMenuItemPaste";
            this.ToolStripMenuItemPaste.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemPaste.Text = "貼り付け(&P)";
            this.ToolStripMenuItemPaste.Click += new System.EventHandler(this.ToolStripMenuItemPaste_Click);
            // 
            // ToolStripMenuItemImage
            // 
            this.ToolStripMenuItemImage.Name = "ToolStripMenuItemImage";
            this.ToolStripMenuItemImage.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemImage.Text = "画像を貼り付け(&I)";
            this.ToolStripMenuItemImage.Click += new System.EventHandler(this.ToolStripMenuItemImage_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCut,
            this.ToolStripMenuItemCopy,
            this.ToolStripMenuItemPaste,
            this.ToolStripMenuItemDelete,
            this.toolStripSeparator2,
            this.ToolStripMenuItemEdit,
            this.ToolStripMenuItemImage});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(132, 164);
            // 
            // ToolStripMenuItemDelete
            // 
            this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
            this.ToolStripMenuItemDelete.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemDelete.Text = "削除(&D)";
            this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
            // 
            // ToolStripMenuItemEdit
            // 
            this.ToolStripMenuItemEdit.Name = "ToolStripMenuItemEdit";
            this.ToolStripMenuItemEdit.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemEdit.Text = "画像の編集(&E)";
            this.ToolStripMenuItemEdit.Click += new System.EventHandler(this.ToolStripMenuItemEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(128, 6);
            // 
            // GImageList
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "GImageList";
            this.Size = new System.Drawing.Size(99, 107);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GImageList_Paint);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.GImageList_PreviewKeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GImageList_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GImageList_MouseDoubleClick);
            this.Leave += new System.EventHandler(this.GImageList_Leave);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.GImageList_DragDrop);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GImageList_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GImageList_MouseDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GImageList_KeyPress);
            this.Enter += new System.EventHandler(this.GImageList_Enter);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.GImageList_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GImageList_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemImage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
