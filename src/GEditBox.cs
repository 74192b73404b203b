/*
 * Combines a formatting toolbar with two scrolling panels, one hosting a GEdit editor and one a
 * GImageList image strip, which are linked together at load. Toolbar changes become a
 * StyleDataInfo or an alignment that is pushed into the editor. UpdateStyle and UpdateAlign set
 * the toolbar from the editor's state under the NowUpdating guard, so the change handlers do not
 * send that state back. Saving serializes the editor and then the image list into one stream
 * through a temporary file, and loading reads them in the same order. Entering and leaving the
 * control saves or deletes the memo file and asks the owning MemoForm or DiaryForm to refresh.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Collections;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using ExtensibleDialogs;

namespace MiraiDiary
{
	/// <summary>
	/// GEditBox の概要の説明です。
	/// </summary>
	public class GEditBox : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.CheckBox checkBox_strikeout;
		private System.Windows.Forms.Button button_color;
		private System.Windows.Forms.CheckBox checkBox_underline;
		private System.Windows.Forms.CheckBox checkBox_italic;
		private System.Windows.Forms.CheckBox checkBox_bold;
		private System.Windows.Forms.RadioButton radioButton_right;
		private System.Windows.Forms.RadioButton radioButton_center;
		private System.Windows.Forms.RadioButton radioButton_left;
		private System.Windows.Forms.Button button_image;
		private System.Windows.Forms.ComboBox combo_fontsize;
		private System.Windows.Forms.ComboBox combo_fontname;
        private Panel panel2;

        /// <summary>
        /// Created together with the control, but only placed into panel1 and given the image list
        /// and this control as references in GEditBox_Load.
        /// </summary>
        public GEdit EditBox = new GEdit();
        /// <summary>
        /// Image strip shown in panel2. The editor receives a reference to it at load, and its data
        /// is saved and loaded right after the editor's data.
        /// </summary>
        private GImageList ImageList = new GImageList();

        /// <summary>
        /// memoFullPath and memoFilename together form the path folder\name.mef used by SaveFile()
        /// and GEditBox_Leave.
        /// </summary>
        public string memoFilename;
        public string memoFullPath;
        /// <summary>
        /// Whichever of these two owners is set gets EditMask calls when focus or selection state
        /// changes. Either or both may be null.
        /// </summary>
        public MemoForm memoForm = null;
        public DiaryForm diaryForm = null;

        /// <summary>
        /// The initial font shown in the toolbar at load. SetStyleData replaces it.
        /// </summary>
        public Font DefFont = new Font("ＭＳ 明朝", 16);
        public Color DefColor = Color.Black;

        /// <summary>
        /// True while focus is inside this control. It is set in GEditBox_Enter and cleared near
        /// the end of GEditBox_Leave, each time before the owners are told to refresh.
        /// </summary>
        public bool mask = false;

        /// <summary>
        /// Header text drawn at the top of the page by Print: the title on the left, the date
        /// right-aligned.
        /// </summary>
        public string printtitle;
        public string printdate;

        /// <summary>
        /// Set while the toolbar is changed from code, so the change handlers return early instead
        /// of sending the same style or alignment back to the editor.
        /// </summary>
        private bool NowUpdating = false;
        /// <summary>
        /// These four flags are filled by EditBox.MaskButton through ref parameters each time
        /// MaskButton runs.
        /// </summary>
        public bool SelectArea;
        public bool UndoCheck;
        public bool RedoCheck;
        public bool PasteCheck;
        
		public GEditBox()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEditBox));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.checkBox_strikeout = new System.Windows.Forms.CheckBox();
            this.button_color = new System.Windows.Forms.Button();
            this.checkBox_underline = new System.Windows.Forms.CheckBox();
            this.checkBox_italic = new System.Windows.Forms.CheckBox();
            this.checkBox_bold = new System.Windows.Forms.CheckBox();
            this.radioButton_right = new System.Windows.Forms.RadioButton();
            this.radioButton_center = new System.Windows.Forms.RadioButton();
            this.radioButton_left = new System.Windows.Forms.RadioButton();
            this.button_image = new System.Windows.Forms.Button();
            this.combo_fontsize = new System.Windows.Forms.ComboBox();
            this.combo_fontname = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(8, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(337, 321);
            this.panel1.TabIndex = 1;
            this.panel1.TabStop = true;
            this.panel1.Leave += new System.EventHandler(this.panel1_Leave);
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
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
            // checkBox_strikeout
            // 
            this.checkBox_strikeout.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_strikeout.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_strikeout.Image = global::MiraiDiary.Properties.Resources.toolEdit_Strike;
            this.checkBox_strikeout.Location = new System.Drawing.Point(315, 7);
            this.checkBox_strikeout.Name = "checkBox_strikeout";
            this.checkBox_strikeout.Size = new System.Drawing.Size(25, 25);
            this.checkBox_strikeout.TabIndex = 21;
            this.checkBox_strikeout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_strikeout.UseVisualStyleBackColor = true;
            this.checkBox_strikeout.CheckedChanged += new System.EventHandler(this.font_changed);
            // 
            // button_color
            // 
            this.button_color.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_color.Image = global::MiraiDiary.Properties.Resources.toolEdit_TextColor;
            this.button_color.Location = new System.Drawing.Point(452, 7);
            this.button_color.Name = "button_color";
            this.button_color.Size = new System.Drawing.Size(25, 25);
            this.button_color.TabIndex = 19;
            this.button_color.UseVisualStyleBackColor = true;
            this.button_color.Click += new System.EventHandler(this.button_color_Click);
            // 
            // checkBox_underline
            // 
            this.checkBox_underline.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_underline.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_underline.Image = global::MiraiDiary.Properties.Resources.toolEdit_UnderBar;
            this.checkBox_underline.Location = new System.Drawing.Point(284, 7);
            this.checkBox_underline.Name = "checkBox_underline";
            this.checkBox_underline.Size = new System.Drawing.Size(25, 25);
            this.checkBox_underline.TabIndex = 15;
            this.checkBox_underline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_underline.UseVisualStyleBackColor = true;
            this.checkBox_underline.CheckedChanged += new System.EventHandler(this.font_changed);
            // 
            // checkBox_italic
            // 
            this.checkBox_italic.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_italic.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_italic.Image = global::MiraiDiary.Properties.Resources.toolEdit_ItalicBar;
            this.checkBox_italic.Location = new System.Drawing.Point(253, 7);
            this.checkBox_italic.Name = "checkBox_italic";
            this.checkBox_italic.Size = new System.Drawing.Size(25, 25);
            this.checkBox_italic.TabIndex = 14;
            this.checkBox_italic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_italic.UseVisualStyleBackColor = true;
            this.checkBox_italic.CheckedChanged += new System.EventHandler(this.font_changed);
            // 
            // checkBox_bold
            // 
            this.checkBox_bold.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_bold.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_bold.Image = global::MiraiDiary.Properties.Resources.toolEdit_Bold;
            this.checkBox_bold.Location = new System.Drawing.Point(222, 7);
            this.checkBox_bold.Name = "checkBox_bold";
            this.checkBox_bold.Size = new System.Drawing.Size(25, 25);
            this.checkBox_bold.TabIndex = 13;
            this.checkBox_bold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_bold.UseVisualStyleBackColor = true;
            this.checkBox_bold.CheckedChanged += new System.EventHandler(this.font_changed);
            // 
            // radioButton_right
            // 
            this.radioButton_right.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_right.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_right.ForeColor = System.Drawing.Color.Black;
            this.radioButton_right.Image = global::MiraiDiary.Properties.Resources.toolEdit_LocationRight;
            this.radioButton_right.Location = new System.Drawing.Point(412, 7);
            this.radioButton_right.Name = "radioButton_right";
            this.radioButton_right.Size = new System.Drawing.Size(25, 25);
            this.radioButton_right.TabIndex = 18;
            this.radioButton_right.TabStop = true;
            this.radioButton_right.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_right.UseVisualStyleBackColor = true;
            this.radioButton_right.CheckedChanged += new System.EventHandler(this.radioButton_right_CheckedChanged);
            // 
            // radioButton_center
            // 
            this.radioButton_center.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_center.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_center.ForeColor = System.Drawing.Color.Black;
            this.radioButton_center.Image = global::MiraiDiary.Properties.Resources.toolEdit_LocationCenter;
            this.radioButton_center.Location = new System.Drawing.Point(382, 7);
            this.radioButton_center.Name = "radioButton_center";
            this.radioButton_center.Size = new System.Drawing.Size(25, 25);
            this.radioButton_center.TabIndex = 17;
            this.radioButton_center.TabStop = true;
            this.radioButton_center.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_center.UseVisualStyleBackColor = true;
            this.radioButton_center.CheckedChanged += new System.EventHandler(this.radioButton_center_CheckedChanged);
            // 
            // radioButton_left
            // 
            this.radioButton_left.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_left.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_left.ForeColor = System.Drawing.Color.Black;
            this.radioButton_left.Image = global::MiraiDiary.Properties.Resources.toolEdit_LocationLeft;
            this.radioButton_left.Location = new System.Drawing.Point(351, 7);
            this.radioButton_left.Name = "radioButton_left";
            this.radioButton_left.Size = new System.Drawing.Size(25, 25);
            this.radioButton_left.TabIndex = 16;
            this.radioButton_left.TabStop = true;
            this.radioButton_left.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_left.UseVisualStyleBackColor = true;
            this.radioButton_left.CheckedChanged += new System.EventHandler(this.radioButton_left_CheckedChanged);
            // 
            // button_image
            // 
            this.button_image.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_image.Location = new System.Drawing.Point(483, 7);
            this.button_image.Name = "button_image";
            this.button_image.Size = new System.Drawing.Size(43, 25);
            this.button_image.TabIndex = 20;
            this.button_image.Text = "画像";
            this.button_image.UseVisualStyleBackColor = true;
            this.button_image.Visible = false;
            this.button_image.Click += new System.EventHandler(this.button_image_Click);
            // 
            // combo_fontsize
            // 
            this.combo_fontsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fontsize.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.combo_fontsize.FormattingEnabled = true;
            this.combo_fontsize.Items.AddRange(new object[] {
            "6",
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.combo_fontsize.Location = new System.Drawing.Point(153, 8);
            this.combo_fontsize.Margin = new System.Windows.Forms.Padding(4);
            this.combo_fontsize.MaximumSize = new System.Drawing.Size(62, 0);
            this.combo_fontsize.MinimumSize = new System.Drawing.Size(62, 0);
            this.combo_fontsize.Name = "combo_fontsize";
            this.combo_fontsize.Size = new System.Drawing.Size(62, 21);
            this.combo_fontsize.TabIndex = 12;
            this.combo_fontsize.SelectedIndexChanged += new System.EventHandler(this.font_changed);
            // 
            // combo_fontname
            // 
            this.combo_fontname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_fontname.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.combo_fontname.FormattingEnabled = true;
            this.combo_fontname.ItemHeight = 16;
            this.combo_fontname.Location = new System.Drawing.Point(8, 8);
            this.combo_fontname.Margin = new System.Windows.Forms.Padding(4);
            this.combo_fontname.Name = "combo_fontname";
            this.combo_fontname.Size = new System.Drawing.Size(137, 24);
            this.combo_fontname.TabIndex = 22;
            this.combo_fontname.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combo_fontname_DrawItem);
            this.combo_fontname.SelectedIndexChanged += new System.EventHandler(this.font_changed);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(356, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(175, 321);
            this.panel2.TabIndex = 23;
            this.panel2.TabStop = true;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // GEditBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.combo_fontname);
            this.Controls.Add(this.checkBox_strikeout);
            this.Controls.Add(this.button_color);
            this.Controls.Add(this.checkBox_underline);
            this.Controls.Add(this.checkBox_italic);
            this.Controls.Add(this.checkBox_bold);
            this.Controls.Add(this.radioButton_right);
            this.Controls.Add(this.radioButton_center);
            this.Controls.Add(this.radioButton_left);
            this.Controls.Add(this.button_image);
            this.Controls.Add(this.combo_fontsize);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "GEditBox";
            this.Size = new System.Drawing.Size(550, 373);
            this.Load += new System.EventHandler(this.GEditBox_Load);
            this.Leave += new System.EventHandler(this.GEditBox_Leave);
            this.Resize += new System.EventHandler(this.GEditBox_Resize);
            this.Enter += new System.EventHandler(this.GEditBox_Enter);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Puts the editor into panel1 and the image list into panel2, sizing each to its panel. It
        /// then fills the font list with the installed families and selects the default font and
        /// size.
        /// </summary>
        private void GEditBox_Load(object sender, System.EventArgs e)
        {
            panel1.Controls.Add(EditBox);
            EditBox.ParentPanel = panel1;
            // Sized to the panel as it is now. Later size changes reach the editor through
            // panel1_Resize.
            EditBox.SetDefaultSize(panel1.Size);

            EditBox.ImageList = ImageList;
            EditBox.GeditBox = this;

            panel2.Controls.Add(ImageList);
            ImageList.ParentPanel = panel2;
            ImageList.SetDefaultSize(panel2.Size);

            // Owner drawing lets combo_fontname_DrawItem show each family name in its own
            // typeface.
            combo_fontname.DrawMode = DrawMode.OwnerDrawFixed;
            InstalledFontCollection insFont = new InstalledFontCollection();
            foreach (FontFamily f in insFont.Families)
                combo_fontname.Items.Add(f.Name);

            NowUpdating = true;     //既定の表示だけ（エディターの文字スタイルは変えない）
            // FindString is a prefix match and returns -1 when nothing matches, which leaves the
            // combo with no selection. With the default 16 pt font, DefFont.Size.ToString() gives
            // "16", which selects index 7.
            combo_fontname.SelectedIndex = combo_fontname.FindString(DefFont.FontFamily.Name);
            combo_fontsize.SelectedIndex = combo_fontsize.FindString(DefFont.Size.ToString());
            NowUpdating = false;

            // This is set after NowUpdating is cleared, so the editor does receive a left
            // alignment. Assigning Checked raises CheckedChanged only when the value actually
            // changes.
            radioButton_left.Checked = true;
        }

        /// <summary>
        /// Draws one font list entry in its own family at 11 pt.
        /// </summary>
        private void combo_fontname_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // An index of -1 arrives when there is no item to draw.
            if (e.Index < 0)
                return;

            FontFamily ff = new FontFamily(combo_fontname.Items[e.Index].ToString());
            Font f;
            FontStyle style;

            // A family may lack the regular style, and constructing a Font with an unsupported
            // style throws. So the first style the family supports is used, tried in this order.
            if (ff.IsStyleAvailable(FontStyle.Regular))
                style = FontStyle.Regular;
            else if (ff.IsStyleAvailable(FontStyle.Italic))
                style = FontStyle.Italic;
            else if (ff.IsStyleAvailable(FontStyle.Bold))
                style = FontStyle.Bold;
            else if (ff.IsStyleAvailable(FontStyle.Strikeout))
                style = FontStyle.Strikeout;
            else
                style = FontStyle.Underline;

            f = new Font(ff, 11, style);
            e.DrawBackground();
            using (Brush b = new SolidBrush(Color.Black))
                e.Graphics.DrawString(combo_fontname.Items[e.Index].ToString(), f, b, e.Bounds.X, e.Bounds.Y);
            // The font and family are created for each drawn item and released here.
            f.Dispose();
            ff.Dispose();
        }

        /// <summary>
        /// Builds the complete style from the toolbar and applies it to the editor. It is shared by
        /// both combos, all four style check boxes and the color button.
        /// </summary>
        private void font_changed(object sender, System.EventArgs e)
        {
            if (NowUpdating)
                return;

            // Both combos need a selection, and either may be empty after a FindString that
            // matched nothing.
            if (combo_fontname.Text.Length == 0 || combo_fontsize.Text.Length == 0)
                return;

            FontFamily ff = new FontFamily(combo_fontname.Text);

            // The size list holds whole numbers only, so parsing succeeds for any selected entry.
            int size = int.Parse(combo_fontsize.Text);

            // フォントのスタイルを探索
            System.Drawing.FontStyle style;
            // This is the same base-style search as in the font list drawing, with the check boxes
            // ORed on top. Example: a family that only offers Bold starts at Bold, so its text
            // stays bold even with the bold box cleared.
            if (ff.IsStyleAvailable(FontStyle.Regular))
                style = FontStyle.Regular;
            else if (ff.IsStyleAvailable(FontStyle.Italic))
                style = FontStyle.Italic;
            else if (ff.IsStyleAvailable(FontStyle.Bold))
                style = FontStyle.Bold;
            else if (ff.IsStyleAvailable(FontStyle.Strikeout))
                style = FontStyle.Strikeout;
            else
                style = FontStyle.Underline;

            // スタイルを修飾
            if (checkBox_bold.Checked)
                style |= FontStyle.Bold;
            if (checkBox_italic.Checked)
                style |= FontStyle.Italic;
            if (checkBox_underline.Checked)
                style |= FontStyle.Underline;
            if (checkBox_strikeout.Checked)
                style |= FontStyle.Strikeout;

            // The color comes from button_color.ForeColor, which is where the chosen text color is
            // kept between changes.
            StyleDataInfo styleDataInfo = new StyleDataInfo();
            styleDataInfo.FontName = combo_fontname.Text;
            styleDataInfo.FontSize = size;
            styleDataInfo.FonyStyle = style;
            styleDataInfo.FontColor = button_color.ForeColor;

            EditBox.SetFontStyle(styleDataInfo);
            // Focus returns to the editor so that typing continues after a toolbar click.
            EditBox.Focus();
        }

		/// <summary>
		/// Runs whenever Checked changes in either direction, since it does not test Checked. It is
		/// skipped while UpdateAlign sets the buttons.
		/// </summary>
		private void radioButton_left_CheckedChanged(object sender, System.EventArgs e)
		{
            if (NowUpdating)
                return;

            EditBox.SetHorizontalAlignment(HorizontalAlignment.Left);
            EditBox.Focus();
        }

		private void radioButton_center_CheckedChanged(object sender, System.EventArgs e)
		{
            if (NowUpdating)
                return;

            EditBox.SetHorizontalAlignment(HorizontalAlignment.Center);
            EditBox.Focus();
        }

		private void radioButton_right_CheckedChanged(object sender, System.EventArgs e)
		{
            if (NowUpdating)
                return;

            EditBox.SetHorizontalAlignment(HorizontalAlignment.Right);
            EditBox.Focus();
        }

		/// <summary>
		/// The dialog always opens at black. The chosen color is stored on the button and applied
		/// through font_changed, so it is combined with the current font settings.
		/// </summary>
		private void button_color_Click(object sender, System.EventArgs e)
		{
			colorDialog1.Color = Color.Black;
			if( colorDialog1.ShowDialog() == DialogResult.OK )
			{
				button_color.ForeColor = colorDialog1.Color;
                font_changed(sender, e);
			}
		}

		/// <summary>
		/// Filter entries are description and pattern pairs separated by NUL characters, and the
		/// list is closed by an extra NUL. The chosen file is added to the image strip.
		/// </summary>
		private void button_image_Click(object sender, System.EventArgs e)
		{
			ExtensibleDialogs.OpenFileDialog	ofc = new ExtensibleDialogs.OpenFileDialog(this.Handle,
				"bmp","", "すべてのイメージ\x0000*.BMP;*.JPG;*.PNG;*.GIF;*.TIF\x0000" +
				"BMPファイル\x0000*.BMP\x0000" +
				"JPEGファイル\x0000*.JPG\x0000" +
				"PNGファイル\x0000*.PNG\x0000" +
				"GIFファイル\x0000*.GIF\x0000" +
				"TIFFファイル\x0000*.TIF\x0000"+
				"\x0000"
				, "イメージファイルを開く");
			if (ofc.Show())
			{
				ImageList.AddImage( new GImageObj( ofc.SelectedPath ) );
			}
		}

		private void GEditBox_Resize(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Same dialog and action as the hidden image button, but callable from outside the
        /// control.
        /// </summary>
        public void Image()
        {
            ExtensibleDialogs.OpenFileDialog ofc = new ExtensibleDialogs.OpenFileDialog(this.Handle,
                "bmp", "", "すべてのイメージ\x0000*.BMP;*.JPG;*.PNG;*.GIF;*.TIF\x0000" +
                "BMPファイル\x0000*.BMP\x0000" +
                "JPEGファイル\x0000*.JPG\x0000" +
                "PNGファイル\x0000*.PNG\x0000" +
                "GIFファイル\x0000*.GIF\x0000" +
                "TIFFファイル\x0000*.TIF\x0000" +
                "\x0000"
                , "イメージファイルを開く");
            if (ofc.Show())
            {
                ImageList.AddImage(new GImageObj(ofc.SelectedPath));
            }
        }

        /// <summary>
        /// Prints one page: a header, then the image strip in the right third of the area and the
        /// editor text in the rest. Returns true when either the image list or the editor returns
        /// true for this page.
        /// </summary>
        public bool Print(int curPage, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = e.MarginBounds;
            Rectangle prn = e.MarginBounds;
            Font titleFont = new Font("ＭＳ 明朝", 16);
            Brush myBrush = new SolidBrush(Color.Black);

            // タイトル
            g.DrawString(printtitle, titleFont, myBrush, prn, StringFormat.GenericTypographic);
            
            // 日付
            Font dateFont = new Font("ＭＳ 明朝", 12);
            // The date starts one date-font height below the top edge and is aligned to the right
            // edge of the margins.
            prn.Y += dateFont.Height;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            g.DrawString(printdate, dateFont, myBrush, prn, format);
            
            // Space reserved for the header is the title plus two date lines, or the title plus
            // one date line when the margins are too short. If even that does not fit, the body
            // starts at the top. Example: margin height 900, title height 22 and date height 16
            // give 54, so the body starts 54 lower and is 846 tall.
            int height = titleFont.Height + dateFont.Height * 2;
            if (rect.Height > height)
            {
                rect.Y += height;
                rect.Height -= height;
            }
            else
            {
                height = titleFont.Height + dateFont.Height;
                if (rect.Height > height)
                {
                    rect.Y += height;
                    rect.Height -= height;
                }
            }

            titleFont.Dispose();
            dateFont.Dispose();
            myBrush.Dispose();
            format.Dispose();

            bool result = false;
            if (ImageList.IsPrintData())
            {
                // Example: a 600 wide body gives a 200 wide image column at the right edge and
                // leaves 390 for text, with 10 as the gap. A column of 10 or less is skipped, and
                // the text keeps the full width.
                int imgwidth = rect.Width / 3;
                if (imgwidth > 10)
                {
                    Rectangle rect2 = new Rectangle(rect.X + rect.Width - imgwidth, rect.Y, imgwidth, rect.Height);
                    rect.Width -= imgwidth + 10;
                    if(ImageList.Print(curPage, g, rect2))
                        result = true;
                }
            }

            // The editor is printed even when the image list has already returned true.
            if (EditBox.Print(curPage, g, rect))
                result = true;

            return result;
        }

        /// <summary>
        /// Writes the editor and then the image list to FileName.tmp with one BinaryFormatter, and
        /// swaps the file in only after the write succeeds. Any failure shows a message with the
        /// file name and returns false.
        /// </summary>
        public bool SaveFile( string FileName )
		{
			bool Result = true;
			string TempName = FileName + ".tmp";	//書き込みに失敗しても元のファイルが残るように一時ファイルに書く
			try
			{
				// A leftover temp file is removed first, because FileMode.CreateNew fails when the
				// file already exists.
				if( File.Exists( TempName ) ) File.Delete( TempName );
			}
			catch
			{
				Result = false;
			}

			if (Result)
			{
				FileStream fs = null;
				try
				{
					fs = new FileStream( TempName, FileMode.CreateNew, FileAccess.Write );
					BinaryFormatter bf = new BinaryFormatter();
					// Order matters: LoadFile reads the editor's data and then the image list's
					// data from the same stream.
					EditBox.SaveFile( fs, bf );
                    ImageList.SaveFile(fs, bf);
                }
				catch
				{
					Result = false;
				}
				finally
				{
					if (fs != null) fs.Close();
				}
			}

			if (Result)
			{
				try
				{	//書き終えてから置き換える
					// File.Replace needs an existing target, so a new file is moved into place
					// instead. The null argument means no backup copy is kept.
					if( File.Exists( FileName ) ) File.Replace( TempName, FileName, null );
					else File.Move( TempName, FileName );
				}
				catch
				{
					Result = false;
				}
			}

			if (!Result)
			{
				MessageBox.Show("保存できませんでした。\n" + FileName);
			}
			return Result;
		}

		/// <summary>
		/// Reads a file written by SaveFile, in the same order. A missing file is not an error:
		/// nothing is loaded and true is returned.
		/// </summary>
		public bool LoadFile(string FileName)
		{
			bool Result = true;
			if( File.Exists( FileName ) )
			{
				FileStream fs = null;
				try
				{
					fs = new FileStream( FileName, FileMode.Open, FileAccess.Read );
					BinaryFormatter bf = new BinaryFormatter();
					EditBox.LoadFile( fs, bf );
					ImageList.LoadFile(fs,bf);
				}
				catch
				{
					Result = false;
				}
				finally
				{
					if (fs != null) fs.Close();
				}
			}
            // Resets the alignment buttons. This reaches the editor only if the left button was
            // not already checked, because CheckedChanged fires only on a change.
            radioButton_left.Checked = true;
            return Result;
		}

        public string GetText()
		{
			return EditBox.GetText();
		}

		public KeisenStyle GetKeiStyle()
		{
			return EditBox.GetKeiStyle();
		}

		public void SetKeiStyle(KeisenStyle Style)
		{
			EditBox.SetKeiStyle( Style );
		}

		public void Undo()
		{
			EditBox.Undo();
            EditBox.Focus();
        }

		public void Redo()
		{
			EditBox.Redo();
            EditBox.Focus();
        }

		private void panel1_Resize(object sender, System.EventArgs e)
		{
			EditBox.ReSize();
		}

		private void panel2_Resize(object sender, System.EventArgs e)
		{
            ImageList.ReSize();
		}

		/// <summary>
		/// Empties the editor and the image list and sets the toolbar back to left alignment.
		/// </summary>
		public void Clear()
		{
			EditBox.Clear();
			EditBox.Invalidate();
            ImageList.Clear();
            radioButton_left.Checked = true;
		}
		
		public void Emoji()
		{
			EditBox.Emoji();
		}

		public void Copy()
		{
            EditBox.CopyToClipBoard();
		}
		
		public void Paste()
		{
            EditBox.CopyFromClipBoard();
		}
				
		/// <summary>
		/// Copies first, then records undo data, then removes the selection. Finally it refreshes
		/// the button flags and the owners' menus.
		/// </summary>
		public void Cut()
		{
            EditBox.CopyToClipBoard();
			EditBox.SetUndoData();
			EditBox.RemoveSelection();
			MaskButton();
		}

		public void Delete()
		{
			EditBox.SetUndoData();
			EditBox.RemoveSelection();
			MaskButton();
		}

		/// <summary>
		/// Sets this control's background and the editor's color from a theme index 0 to 12. Any
		/// other index leaves both at SystemColors.Control. Indexes 9 and 12 share the outer color
		/// but differ in the editor color.
		/// </summary>
		public void ChangeColor( int index )
		{
			Color backColor = System.Drawing.SystemColors.Control;
			switch(index)
			{
				case 0:
					backColor = Color.FromArgb(246, 246, 237);	// タネ（素材）
					break;
				case 1:
					backColor = Color.FromArgb(255, 204, 204);	// きなこ
					break;
				case 2:
					backColor = Color.FromArgb(102, 204, 255);	// カクテル
					break;
				case 3:
					backColor = Color.FromArgb(255, 204, 102);	// うお座
					break;
				case 4:
					backColor = Color.FromArgb(204, 204, 204);	// きな粉餅
					break;
				case 5:
					backColor = Color.FromArgb(255, 128, 128);	// フルーツ
					break;
				case 6:
					backColor = Color.FromArgb(128, 159, 255);	// しずく
					break;
				case 7:
					backColor = Color.FromArgb(255, 255, 128);	// ヒヨコ
					break;
				case 8:
					backColor = Color.FromArgb(128, 255, 128);	// きりんP
					break;
				case 9:
					backColor = Color.FromArgb(213, 128, 255);	// 雨の日
					break;
				case 10:
					backColor = Color.FromArgb(217, 195, 195);	// 格子
					break;
				case 11:
					backColor = Color.FromArgb(233,233,255);	// 台紙
					break;
                case 12:
                    backColor = Color.FromArgb(213, 128, 255);  // カスタム
                    break;
            }
            this.BackColor = backColor;

			// The second pass picks the editor color for the same index, reusing backColor.
			// Indexes 0 to 4 all give white.
			switch(index)
			{
				case 0:
					backColor = Color.FromArgb(255,255,255);
					break;
				case 1:
					backColor = Color.FromArgb(255, 255, 255);	// きなこ
					break;
				case 2:
					backColor = Color.FromArgb(255, 255, 255);	// カクテル
					break;
				case 3:
					backColor = Color.FromArgb(255, 255, 255);	// うお座
					break;
				case 4:
					backColor = Color.FromArgb(255, 255, 255);	// きな粉餅
					break;
				case 5:
					backColor = Color.FromArgb(255,191,191);	// フルーツ
					break;
				case 6:
					backColor = Color.FromArgb(191,207,255);	// しずく
					break;
				case 7:
					backColor = Color.FromArgb(255,255,191);	// ヒヨコ
					break;
				case 8:
					backColor = Color.FromArgb(191, 255, 199);	// きりんP
					break;
				case 9:
					backColor = Color.FromArgb(234, 191, 255);	// 雨の日
					break;
				case 10:
					backColor = Color.FromArgb(255, 239, 230);	// 格子
					break;
				case 11:
					backColor = Color.FromArgb(255, 230, 253);	// 台紙
					break;
                case 12:
                    backColor = Color.FromArgb(255, 255, 128);  // カスタム
                    break;
            }
            EditBox.ChangeColor( backColor );
		}

		private void panel1_Leave(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Saves to folder\name.mef, built from memoFullPath and memoFilename. Returns without
        /// saving when no folder is set.
        /// </summary>
        public void SaveFile()
        {
            if (memoFullPath == null || memoFullPath.Length == 0)
                return;

            this.SaveFile(memoFullPath + @"\" + memoFilename + ".mef");
        }

        /// <summary>
        /// Imports at most the first 100 lines of a Shift_JIS text file into the editor through
        /// PasteString. A read failure shows a message and changes nothing.
        /// </summary>
        public void Inport()
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();

            //はじめに表示されるフォルダを指定する
            //指定しない（空の文字列）の時は、現在のディレクトリが表示される
            ofd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            //[ファイルの種類]に表示される選択肢を指定する
            //指定しないとすべてのファイルが表示される
            ofd.Filter = "テキストファイル(*.txt)|*.txt|すべてのファイル(*.*)|*.*";
            ofd.Title = "インポートするファイルを選択してください";
            //ダイアログを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;

            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {  
                // 1行ずつ読み込んで配列に保管する
                string	    line = "";
                ArrayList list = new ArrayList();
                
                try
                {
                    // Lines are read until the end of the file or until 100 are stored. The 101st
                    // read is what stops the loop.
                    using (StreamReader sr = new StreamReader(ofd.FileName, Encoding.GetEncoding("Shift_JIS")))
                    {
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (list.Count >= 100)
                                break;
                            list.Add(line);
                        }
                    }
                    // line is null only if the end of the file was reached. Example: with exactly
                    // 100 lines, the 101st read returns null, so no warning appears. With 101
                    // lines, the loop stops with line holding the extra text, and the warning is
                    // shown.
                    if (line != null)
                    {
                        // 最大行数を超えている（101行目を読んで止めた）
                        MessageBox.Show("ファイルが大きすぎます。\n先頭の100行のみインポートします。");
                    }

                    string temp = "";
                    foreach (string item in list)
                    {
                        // Every line, the last included, is followed by \n, so lines a, b and c
                        // become "a\nb\nc\n".
                        temp = temp + item + "\n";
                    }
                    EditBox.PasteString(temp);

                }
                catch
                {
                    MessageBox.Show("ファイルを読み込めませんでした。");
                }
            }
        }
        /// <summary>
        /// Asks the editor for the undo, redo, selection and paste states and stores them in the
        /// public flags. It then lets whichever owner form is set refresh itself.
        /// </summary>
        public void MaskButton()
        {
            EditBox.MaskButton(ref UndoCheck, ref RedoCheck, ref SelectArea, ref PasteCheck);

            if (this.memoForm != null)
            {
                memoForm.EditMask();
            }
            if (this.diaryForm != null)
            {
                diaryForm.EditMask();
            }
        }

        /// <summary>
        /// Marks focus as inside before the owners refresh, so their EditMask runs with mask
        /// already true.
        /// </summary>
        private void GEditBox_Enter(object sender, EventArgs e)
        {
            mask = true;

            if (this.memoForm != null)
            {
                memoForm.EditMask();
            }
            if (this.diaryForm != null)
            {
                diaryForm.EditMask();
            }
        }

        /// <summary>
        /// On leaving, a memo with no text and no images has its file deleted, and any other memo
        /// is saved. Then mask is cleared and the owners refresh. It returns early only when both
        /// path parts are null.
        /// </summary>
        private void GEditBox_Leave(object sender, EventArgs e)
        {
            if (memoFullPath == null && memoFilename == null)
                return;

            if (!EditBox.IsData() && !ImageList.GetImage())
            {
                if (File.Exists(memoFullPath + @"\" + memoFilename + ".mef"))
                {
                    File.Delete(memoFullPath + @"\" + memoFilename + ".mef");
                }
            }
            else
            {
                this.SaveFile(memoFullPath + @"\" + memoFilename + ".mef");
            }
            mask = false;

            if (this.memoForm != null)
            {
                memoForm.EditMask();
            }
            if (this.diaryForm != null)
            {
                diaryForm.EditMask();
            }
        }

        public void SelectAll()
        {
            EditBox.SelectAllEdit();
            MaskButton();
        }


        /// <summary>
        /// Makes styleData the new default. It stores the font and color, shows them on the toolbar
        /// without triggering font_changed, and applies them to the editor.
        /// </summary>
        public void SetStyleData(StyleDataInfo styleData)
        {
            // 内部保管メモリの更新
            DefFont = new Font(styleData.FontName, styleData.FontSize);
            DefColor = styleData.FontColor;

            this.UpdateStyle(styleData);

            button_color.ForeColor = styleData.FontColor;
            EditBox.SetFontStyle(styleData);
        }

        /// <summary>
        /// エディットボックスのスタイルを選択可能アイコンに反映する
        /// </summary>
        /// <param name="styleData">スタイル</param>
        public void UpdateStyle(StyleDataInfo styleData)
        {
            // NowUpdating blocks font_changed, which each selection and check change below would
            // otherwise raise.
            NowUpdating = true;

            combo_fontname.SelectedIndex = combo_fontname.FindString(styleData.FontName);
            // "###" writes the size without leading zeros: 14 gives "14", which is found at index
            // 6. A size that is not in the list gives -1 and clears the selection, unless it is a
            // prefix of an entry, as 1 is of "10".
            combo_fontsize.SelectedIndex = combo_fontsize.FindString(styleData.FontSize.ToString("###"));

            // All boxes are cleared first and then set from the style bits, so Bold|Underline
            // checks only those two.
            checkBox_bold.Checked = false;
            checkBox_italic.Checked = false;
            checkBox_underline.Checked = false;
            checkBox_strikeout.Checked = false;
            if ((styleData.FonyStyle & FontStyle.Bold) != 0)
                checkBox_bold.Checked = true;
            if ((styleData.FonyStyle & FontStyle.Italic) != 0)
                checkBox_italic.Checked = true;
            if ((styleData.FonyStyle & FontStyle.Underline) != 0)
                checkBox_underline.Checked = true;
            if ((styleData.FonyStyle & FontStyle.Strikeout) != 0)
                checkBox_strikeout.Checked = true;

            NowUpdating = false;
        }

        /// <summary>
        /// 行設定に合わせて、選択可能アイコンを設定する
        /// </summary>
        /// <param name="Alignment"></param>
        public void UpdateAlign(HorizontalAlignment Alignment)
        {
            NowUpdating = true;

            // Clearing all three before checking one leaves exactly one checked. Values other than
            // the three alignments fall back to left. Every change here is ignored by the handlers
            // because of NowUpdating.
            radioButton_left.Checked = false;
            radioButton_center.Checked = false;
            radioButton_right.Checked = false;
            switch (Alignment)
            {
                case HorizontalAlignment.Left:
                    radioButton_left.Checked = true;
                    break;
                case HorizontalAlignment.Center:
                    radioButton_center.Checked = true;
                    break;
                case HorizontalAlignment.Right:
                    radioButton_right.Checked = true;
                    break;
                default:
                    radioButton_left.Checked = true;
                    break;
            }
            NowUpdating = false;
        }

        public bool GetImage()
        {
            return ImageList.GetImage();
        }

        public bool IsData()
        {
            return EditBox.IsData();
        }
    }
}
