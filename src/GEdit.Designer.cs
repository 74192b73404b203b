namespace MiraiDiary
{
    partial class GEdit
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEdit));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemImage = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ToolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCut,
            this.ToolStripMenuItemCopy,
            this.ToolStripMenuItemPaste,
            this.ToolStripMenuItemDelete,
            this.toolStripSeparator1,
            this.ToolStripMenuItemEdit,
            this.ToolStripMenuItemImage});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(132, 164);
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
            // ToolStripMenuItemDelete
            // 
            this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
            this.ToolStripMenuItemDelete.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemDelete.Text = "削除(&D)";
            this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(128, 6);
            // 
            // ToolStripMenuItemImage
            // 
            this.ToolStripMenuItemImage.Name = "ToolStripMenuItemImage";
            this.ToolStripMenuItemImage.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemImage.Text = "画像を貼り付け(&I)";
            this.ToolStripMenuItemImage.Click += new System.EventHandler(this.ToolStripMenuItemImage_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "j_010.gif");
            this.imageList1.Images.SetKeyName(1, "a_001.gif");
            this.imageList1.Images.SetKeyName(2, "a_002.gif");
            this.imageList1.Images.SetKeyName(3, "a_003.gif");
            this.imageList1.Images.SetKeyName(4, "a_004.gif");
            this.imageList1.Images.SetKeyName(5, "a_005.gif");
            this.imageList1.Images.SetKeyName(6, "a_006.gif");
            this.imageList1.Images.SetKeyName(7, "a_007.gif");
            this.imageList1.Images.SetKeyName(8, "a_008.gif");
            this.imageList1.Images.SetKeyName(9, "a_009.gif");
            this.imageList1.Images.SetKeyName(10, "a_010.gif");
            this.imageList1.Images.SetKeyName(11, "a_011.gif");
            this.imageList1.Images.SetKeyName(12, "a_012.gif");
            this.imageList1.Images.SetKeyName(13, "a_013.gif");
            this.imageList1.Images.SetKeyName(14, "a_014.gif");
            this.imageList1.Images.SetKeyName(15, "a_015.gif");
            this.imageList1.Images.SetKeyName(16, "a_016.gif");
            this.imageList1.Images.SetKeyName(17, "a_017.gif");
            this.imageList1.Images.SetKeyName(18, "a_018.gif");
            this.imageList1.Images.SetKeyName(19, "a_019.gif");
            this.imageList1.Images.SetKeyName(20, "a_020.gif");
            this.imageList1.Images.SetKeyName(21, "a_021.gif");
            this.imageList1.Images.SetKeyName(22, "a_022.gif");
            this.imageList1.Images.SetKeyName(23, "a_023.gif");
            this.imageList1.Images.SetKeyName(24, "a_024.gif");
            this.imageList1.Images.SetKeyName(25, "a_025.gif");
            this.imageList1.Images.SetKeyName(26, "a_026.gif");
            this.imageList1.Images.SetKeyName(27, "a_027.gif");
            this.imageList1.Images.SetKeyName(28, "a_028.gif");
            this.imageList1.Images.SetKeyName(29, "a_029.gif");
            this.imageList1.Images.SetKeyName(30, "a_030.gif");
            this.imageList1.Images.SetKeyName(31, "b_001.gif");
            this.imageList1.Images.SetKeyName(32, "b_002.gif");
            this.imageList1.Images.SetKeyName(33, "b_003.gif");
            this.imageList1.Images.SetKeyName(34, "b_004.gif");
            this.imageList1.Images.SetKeyName(35, "b_005.gif");
            this.imageList1.Images.SetKeyName(36, "b_006.gif");
            this.imageList1.Images.SetKeyName(37, "b_007.gif");
            this.imageList1.Images.SetKeyName(38, "b_008.gif");
            this.imageList1.Images.SetKeyName(39, "b_009.gif");
            this.imageList1.Images.SetKeyName(40, "b_010.gif");
            this.imageList1.Images.SetKeyName(41, "b_011.gif");
            this.imageList1.Images.SetKeyName(42, "b_012.gif");
            this.imageList1.Images.SetKeyName(43, "b_013.gif");
            this.imageList1.Images.SetKeyName(44, "b_014.gif");
            this.imageList1.Images.SetKeyName(45, "b_015.gif");
            this.imageList1.Images.SetKeyName(46, "b_016.gif");
            this.imageList1.Images.SetKeyName(47, "b_017.gif");
            this.imageList1.Images.SetKeyName(48, "b_018.gif");
            this.imageList1.Images.SetKeyName(49, "b_019.gif");
            this.imageList1.Images.SetKeyName(50, "b_020.gif");
            this.imageList1.Images.SetKeyName(51, "b_021.gif");
            this.imageList1.Images.SetKeyName(52, "b_022.gif");
            this.imageList1.Images.SetKeyName(53, "b_023.gif");
            this.imageList1.Images.SetKeyName(54, "b_024.gif");
            this.imageList1.Images.SetKeyName(55, "b_025.gif");
            this.imageList1.Images.SetKeyName(56, "b_026.gif");
            this.imageList1.Images.SetKeyName(57, "b_027.gif");
            this.imageList1.Images.SetKeyName(58, "b_028.gif");
            this.imageList1.Images.SetKeyName(59, "b_029.gif");
            this.imageList1.Images.SetKeyName(60, "b_030.gif");
            this.imageList1.Images.SetKeyName(61, "b_031.gif");
            this.imageList1.Images.SetKeyName(62, "b_032.gif");
            this.imageList1.Images.SetKeyName(63, "b_033.gif");
            this.imageList1.Images.SetKeyName(64, "b_034.gif");
            this.imageList1.Images.SetKeyName(65, "b_035.gif");
            this.imageList1.Images.SetKeyName(66, "c_001.gif");
            this.imageList1.Images.SetKeyName(67, "c_002.gif");
            this.imageList1.Images.SetKeyName(68, "c_003.gif");
            this.imageList1.Images.SetKeyName(69, "c_004.gif");
            this.imageList1.Images.SetKeyName(70, "c_005.gif");
            this.imageList1.Images.SetKeyName(71, "c_006.gif");
            this.imageList1.Images.SetKeyName(72, "c_007.gif");
            this.imageList1.Images.SetKeyName(73, "c_008.gif");
            this.imageList1.Images.SetKeyName(74, "c_009.gif");
            this.imageList1.Images.SetKeyName(75, "c_010.gif");
            this.imageList1.Images.SetKeyName(76, "c_011.gif");
            this.imageList1.Images.SetKeyName(77, "c_012.gif");
            this.imageList1.Images.SetKeyName(78, "c_013.gif");
            this.imageList1.Images.SetKeyName(79, "c_014.gif");
            this.imageList1.Images.SetKeyName(80, "c_015.gif");
            this.imageList1.Images.SetKeyName(81, "c_016.gif");
            this.imageList1.Images.SetKeyName(82, "c_017.gif");
            this.imageList1.Images.SetKeyName(83, "c_018.gif");
            this.imageList1.Images.SetKeyName(84, "c_019.gif");
            this.imageList1.Images.SetKeyName(85, "c_020.gif");
            this.imageList1.Images.SetKeyName(86, "c_021.gif");
            this.imageList1.Images.SetKeyName(87, "c_022.gif");
            this.imageList1.Images.SetKeyName(88, "c_023.gif");
            this.imageList1.Images.SetKeyName(89, "c_024.gif");
            this.imageList1.Images.SetKeyName(90, "c_025.gif");
            this.imageList1.Images.SetKeyName(91, "c_026.gif");
            this.imageList1.Images.SetKeyName(92, "c_027.gif");
            this.imageList1.Images.SetKeyName(93, "c_028.gif");
            this.imageList1.Images.SetKeyName(94, "c_029.gif");
            this.imageList1.Images.SetKeyName(95, "c_030.gif");
            this.imageList1.Images.SetKeyName(96, "c_031.gif");
            this.imageList1.Images.SetKeyName(97, "c_032.gif");
            this.imageList1.Images.SetKeyName(98, "c_033.gif");
            this.imageList1.Images.SetKeyName(99, "c_034.gif");
            this.imageList1.Images.SetKeyName(100, "c_035.gif");
            this.imageList1.Images.SetKeyName(101, "c_036.gif");
            this.imageList1.Images.SetKeyName(102, "c_037.gif");
            this.imageList1.Images.SetKeyName(103, "c_038.gif");
            this.imageList1.Images.SetKeyName(104, "c_039.gif");
            this.imageList1.Images.SetKeyName(105, "c_040.gif");
            this.imageList1.Images.SetKeyName(106, "c_041.gif");
            this.imageList1.Images.SetKeyName(107, "c_042.gif");
            this.imageList1.Images.SetKeyName(108, "c_043.gif");
            this.imageList1.Images.SetKeyName(109, "c_044.gif");
            this.imageList1.Images.SetKeyName(110, "c_045.gif");
            this.imageList1.Images.SetKeyName(111, "c_046.gif");
            this.imageList1.Images.SetKeyName(112, "c_047.gif");
            this.imageList1.Images.SetKeyName(113, "c_048.gif");
            this.imageList1.Images.SetKeyName(114, "c_049.gif");
            this.imageList1.Images.SetKeyName(115, "c_050.gif");
            this.imageList1.Images.SetKeyName(116, "c_051.gif");
            this.imageList1.Images.SetKeyName(117, "c_052.gif");
            this.imageList1.Images.SetKeyName(118, "c_053.gif");
            this.imageList1.Images.SetKeyName(119, "d_001.gif");
            this.imageList1.Images.SetKeyName(120, "d_002.gif");
            this.imageList1.Images.SetKeyName(121, "d_003.gif");
            this.imageList1.Images.SetKeyName(122, "d_004.gif");
            this.imageList1.Images.SetKeyName(123, "d_005.gif");
            this.imageList1.Images.SetKeyName(124, "d_006.gif");
            this.imageList1.Images.SetKeyName(125, "d_007.gif");
            this.imageList1.Images.SetKeyName(126, "d_008.gif");
            this.imageList1.Images.SetKeyName(127, "d_009.gif");
            this.imageList1.Images.SetKeyName(128, "d_010.gif");
            this.imageList1.Images.SetKeyName(129, "d_011.gif");
            this.imageList1.Images.SetKeyName(130, "d_012.gif");
            this.imageList1.Images.SetKeyName(131, "d_013.gif");
            this.imageList1.Images.SetKeyName(132, "d_014.gif");
            this.imageList1.Images.SetKeyName(133, "d_015.gif");
            this.imageList1.Images.SetKeyName(134, "d_016.gif");
            this.imageList1.Images.SetKeyName(135, "d_017.gif");
            this.imageList1.Images.SetKeyName(136, "d_018.gif");
            this.imageList1.Images.SetKeyName(137, "d_019.gif");
            this.imageList1.Images.SetKeyName(138, "d_020.gif");
            this.imageList1.Images.SetKeyName(139, "d_021.gif");
            this.imageList1.Images.SetKeyName(140, "d_022.gif");
            this.imageList1.Images.SetKeyName(141, "d_023.gif");
            this.imageList1.Images.SetKeyName(142, "d_024.gif");
            this.imageList1.Images.SetKeyName(143, "d_025.gif");
            this.imageList1.Images.SetKeyName(144, "d_026.gif");
            this.imageList1.Images.SetKeyName(145, "db_1-1_dog.gif");
            this.imageList1.Images.SetKeyName(146, "db_1-2_cat.gif");
            this.imageList1.Images.SetKeyName(147, "db_1-3_hiyoko.gif");
            this.imageList1.Images.SetKeyName(148, "db_1-4_penguin.gif");
            this.imageList1.Images.SetKeyName(149, "db_1-5_fish.gif");
            this.imageList1.Images.SetKeyName(150, "db_1-6_uma.gif");
            this.imageList1.Images.SetKeyName(151, "db_1-7_buta.gif");
            this.imageList1.Images.SetKeyName(152, "dr_3-1_fastfooddrink.gif");
            this.imageList1.Images.SetKeyName(153, "dr_3-2_beer.gif");
            this.imageList1.Images.SetKeyName(154, "dr_3-3_tokkuri.gif");
            this.imageList1.Images.SetKeyName(155, "dr_3-4_wine.gif");
            this.imageList1.Images.SetKeyName(156, "dr_3-5milkpack.gif");
            this.imageList1.Images.SetKeyName(157, "dr_3-6_petbotlle.gif");
            this.imageList1.Images.SetKeyName(158, "dr_3-7_japaesetea.gif");
            this.imageList1.Images.SetKeyName(159, "dr_3-8_coffee.gif");
            this.imageList1.Images.SetKeyName(160, "dr_3-9_cocktail.gif");
            this.imageList1.Images.SetKeyName(161, "e_001.gif");
            this.imageList1.Images.SetKeyName(162, "e_002.gif");
            this.imageList1.Images.SetKeyName(163, "e_003.gif");
            this.imageList1.Images.SetKeyName(164, "e_004.gif");
            this.imageList1.Images.SetKeyName(165, "e_005.gif");
            this.imageList1.Images.SetKeyName(166, "e_006.gif");
            this.imageList1.Images.SetKeyName(167, "e_007.gif");
            this.imageList1.Images.SetKeyName(168, "e_008.gif");
            this.imageList1.Images.SetKeyName(169, "e_009.gif");
            this.imageList1.Images.SetKeyName(170, "e_010.gif");
            this.imageList1.Images.SetKeyName(171, "e_011.gif");
            this.imageList1.Images.SetKeyName(172, "e_012.gif");
            this.imageList1.Images.SetKeyName(173, "e_013.gif");
            this.imageList1.Images.SetKeyName(174, "e_014.gif");
            this.imageList1.Images.SetKeyName(175, "e_015.gif");
            this.imageList1.Images.SetKeyName(176, "e_016.gif");
            this.imageList1.Images.SetKeyName(177, "f_001.gif");
            this.imageList1.Images.SetKeyName(178, "f_002.gif");
            this.imageList1.Images.SetKeyName(179, "f_003.gif");
            this.imageList1.Images.SetKeyName(180, "f_004.gif");
            this.imageList1.Images.SetKeyName(181, "f_005.gif");
            this.imageList1.Images.SetKeyName(182, "f_006.gif");
            this.imageList1.Images.SetKeyName(183, "f_007.gif");
            this.imageList1.Images.SetKeyName(184, "f_008.gif");
            this.imageList1.Images.SetKeyName(185, "f_009.gif");
            this.imageList1.Images.SetKeyName(186, "g_001.gif");
            this.imageList1.Images.SetKeyName(187, "g_002.gif");
            this.imageList1.Images.SetKeyName(188, "g_003.gif");
            this.imageList1.Images.SetKeyName(189, "g_004.gif");
            this.imageList1.Images.SetKeyName(190, "g_005.gif");
            this.imageList1.Images.SetKeyName(191, "g_006.gif");
            this.imageList1.Images.SetKeyName(192, "g_007.gif");
            this.imageList1.Images.SetKeyName(193, "g_008.gif");
            this.imageList1.Images.SetKeyName(194, "g_009.gif");
            this.imageList1.Images.SetKeyName(195, "g_010.gif");
            this.imageList1.Images.SetKeyName(196, "g_011.gif");
            this.imageList1.Images.SetKeyName(197, "g_012.gif");
            this.imageList1.Images.SetKeyName(198, "g_013.gif");
            this.imageList1.Images.SetKeyName(199, "g_014.gif");
            this.imageList1.Images.SetKeyName(200, "g_015.gif");
            this.imageList1.Images.SetKeyName(201, "g_016.gif");
            this.imageList1.Images.SetKeyName(202, "g_017.gif");
            this.imageList1.Images.SetKeyName(203, "g_018.gif");
            this.imageList1.Images.SetKeyName(204, "g_019.gif");
            this.imageList1.Images.SetKeyName(205, "g_020.gif");
            this.imageList1.Images.SetKeyName(206, "g_021.gif");
            this.imageList1.Images.SetKeyName(207, "g_022.gif");
            this.imageList1.Images.SetKeyName(208, "g_023.gif");
            this.imageList1.Images.SetKeyName(209, "g_024.gif");
            this.imageList1.Images.SetKeyName(210, "h_001.gif");
            this.imageList1.Images.SetKeyName(211, "h_002.gif");
            this.imageList1.Images.SetKeyName(212, "h_003.gif");
            this.imageList1.Images.SetKeyName(213, "h_004.gif");
            this.imageList1.Images.SetKeyName(214, "h_005.gif");
            this.imageList1.Images.SetKeyName(215, "h_006.gif");
            this.imageList1.Images.SetKeyName(216, "h_007.gif");
            this.imageList1.Images.SetKeyName(217, "h_008.gif");
            this.imageList1.Images.SetKeyName(218, "h_009.gif");
            this.imageList1.Images.SetKeyName(219, "h_010.gif");
            this.imageList1.Images.SetKeyName(220, "i_001.gif");
            this.imageList1.Images.SetKeyName(221, "i_002.gif");
            this.imageList1.Images.SetKeyName(222, "i_003.gif");
            this.imageList1.Images.SetKeyName(223, "i_004.gif");
            this.imageList1.Images.SetKeyName(224, "i_005.gif");
            this.imageList1.Images.SetKeyName(225, "i_006.gif");
            this.imageList1.Images.SetKeyName(226, "i_007.gif");
            this.imageList1.Images.SetKeyName(227, "i_008.gif");
            this.imageList1.Images.SetKeyName(228, "i_009.gif");
            this.imageList1.Images.SetKeyName(229, "i_010.gif");
            this.imageList1.Images.SetKeyName(230, "i_011.gif");
            this.imageList1.Images.SetKeyName(231, "j_001.gif");
            this.imageList1.Images.SetKeyName(232, "j_002.gif");
            this.imageList1.Images.SetKeyName(233, "j_003.gif");
            this.imageList1.Images.SetKeyName(234, "j_004.gif");
            this.imageList1.Images.SetKeyName(235, "j_005.gif");
            this.imageList1.Images.SetKeyName(236, "j_006.gif");
            this.imageList1.Images.SetKeyName(237, "j_007.gif");
            this.imageList1.Images.SetKeyName(238, "j_008.gif");
            this.imageList1.Images.SetKeyName(239, "j_009.gif");
            // 
            // ToolStripMenuItemEdit
            // 
            this.ToolStripMenuItemEdit.Name = "ToolStripMenuItemEdit";
            this.ToolStripMenuItemEdit.Size = new System.Drawing.Size(131, 22);
            this.ToolStripMenuItemEdit.Text = "画像の編集(&E)";
            this.ToolStripMenuItemEdit.Click += new System.EventHandler(this.ToolStripMenuItemEdit_Click);
            // 
            // GEdit
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "GEdit";
            this.Size = new System.Drawing.Size(85, 96);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GEdit_Paint);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.GEdit_PreviewKeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GEdit_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GEdit_MouseDoubleClick);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.GEdit_DragDrop);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GEdit_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GEdit_MouseDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GEdit_KeyPress);
            this.Enter += new System.EventHandler(this.GEdit_Enter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GEdit_MouseUp);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.GEdit_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GEdit_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
