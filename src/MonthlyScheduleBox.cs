/*
 * Draws a six-week month calendar on the control's own surface and, when the static ScheduleFlg is
 * 1 or 2, shows a split container whose top half lists the week or day headers and all-day items
 * and whose scrolling bottom panel draws a 25-row hour grid with vertical schedule bars.
 * UpdateScheduleItem sorts SList into per-cell lists SDate and the multi-day list Sbanner; every
 * paint, click and print routine reads those, so it must run after Year, Month, checkMonday or
 * SList change. Banner and text placement use the occupancy grids BannerUse, WeekBannerUse and
 * DayBannerUse, which are cleared and refilled first-fit on each pass. Clicks set FocusDay, may
 * move Year and Month, and pass the banners covering that day plus the clicked cell's list to
 * pMain. Printing goes through printDocument1 to a month, week or day page renderer chosen by
 * ScheduleFlg, laid out in page margin coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace MiraiDiary
{
	public partial class MonthlyScheduleBox : UserControl
	{
		// 年月
		public DateTime FocusDay = DateTime.Today;
		/// <summary>
		/// Year and Month pick the displayed month; every routine builds the 1st of that month from
		/// them, so Month outside 1 to 12 makes the DateTime constructor throw.
		/// </summary>
		public int Year = DateTime.Today.Year;		// 年
		public int Month = DateTime.Today.Month;		// 月

		// 予定スケジュール
		public List<ScheduleItem>	SList;

		// カレンダー日付タイトル
		static string[] WeekDayName = new string[]{"日","月","火","水","木","金","土"};
		/// <summary>
		/// Monday-first column order, used wherever checkMonday is set; index 0 is Monday and index
		/// 6 is Sunday.
		/// </summary>
		static string[] WeekDayName2 = new string[]{"月","火","水","木","金","土","日"};

		// カレンダー表示色
		public Color HeaderColor     = Color.Gray;			// 日付ヘッダー背景色
		public Color CellColor       = Color.Beige;			// 日付背景色
		public Color WeekDayColor    = Color.Black;			// 日付通常文字色
		public Color SaturdayColor   = Color.Gray;			// 土曜日文字色
		public Color SundayColor     = Color.Gray;			// 日曜日文字色
		public Color HolidayColr     = Color.Red;			// 祝日日文字色
		public Color TodayColor      = Color.Orange;			// 今日の背景色
		public Color OutTextColor    = Color.Gray;			// 範囲外文字
		public Color OutCellColor    = Color.LightGray;		// 範囲外の日付背景色
		/// <summary>
		/// Height in pixels of the weekday header row and of each text slot inside a month cell;
		/// week and day views also use it as the width of each vertical schedule bar and the step
		/// between bar lanes.
		/// </summary>
		const int TitleHeigth = 18;

		/// <summary>
		/// Click and double-click handlers call into pMain directly, so it must be set before the
		/// user interacts; the paint code wraps its pMain calls in try blocks, so painting still
		/// works when it is null.
		/// </summary>
		public ScheduleForm pMain;								// メイン（外部参照用）
		/// <summary>
		/// Indexed [cell, slot]: 42 grid cells by 10 text slots. Slot 0 holds the date label, slots
		/// 1 to 9 hold banners, holiday names, seasonal names and schedule titles.
		/// </summary>
		private bool[,] BannerUse = new bool[42,10];			// バナー位置チェック用
		/// <summary>
		/// Indexed [day*25 + hour, lane]; each of the seven days owns 25 consecutive hour slots,
		/// matching the 25 rows drawn per day column.
		/// </summary>
		private bool[,] WeekBannerUse = new bool[175,10];			// 週予定バナー位置チェック用  7*25=175
		/// <summary>
		/// Indexed [hour, lane] for the single displayed day, with hours 0 to 24.
		/// </summary>
		private bool[,] DayBannerUse = new bool[25,10];			// 日予定バナー位置チェック用  1*25=25
		/// <summary>
		/// One list per grid cell, index 0 being the first cell drawn; entries stay null until
		/// UpdateScheduleItem first runs, after which each is a fresh list.
		/// </summary>
		private List<ScheduleItem>[] SDate = new List<ScheduleItem>[42];		// 日毎の予定リスト
		/// <summary>
		/// Items with Banner set whose date range overlaps the 42-day grid; the order of this list
		/// decides which banner gets the upper slot when two overlap.
		/// </summary>
		private List<ScheduleItem> Sbanner = new List<ScheduleItem>();			// バナーリスト
		/// <summary>
		/// Static, so every instance shares one display mode; the static bar-drawing methods also
		/// read it to pick their layout.
		/// </summary>
		public static int ScheduleFlg = 0;	// スケジュール表示フラグ 0:月 1:週 2:日
		public bool checkWareki = true;	// 和暦表示
		public bool checkHoliday = true; // 祝日表示
		public bool checkMonday = false; // 月曜日始まり
		/// <summary>
		/// Page counter passed to Print; Print returns false, so printing stops after the first
		/// page whatever its value.
		/// </summary>
		private int curPage;				// 印刷ページ

		public MonthlyScheduleBox()
		{
			// Child controls and the print components must exist before the styles below are
			// applied and before any Paint or Load handler runs.
			InitializeComponent();

			// UserPaint with AllPaintingInWmPaint and DoubleBuffer lets the Paint handler draw the
			// whole surface in one buffered pass, so the grid does not flicker when the control is
			// invalidated on every click.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// The month grid is always drawn here; in week and day modes the docked split container
		/// sits on top and hides it, but the grid, banners and UpDateSchedule still run.
		/// </summary>
		private void MonthlyScheduleBox_Paint(object sender, PaintEventArgs e)
		{
			#region スケジュールフォーム
            // Month mode: the split container and hour panel are hidden so the month grid below
            // shows through.
            if (ScheduleFlg == 0)
            {
                splitContainer1.Visible = false;
                panel1.Visible = false;
            }

            if (ScheduleFlg == 1)
            {
                splitContainer1.Visible = true;
                panel1.Visible = true;                
                // Week mode lays out the hour panel again on every paint so it follows the current
                // Panel2 size.
                splitContainer1.Panel2.Controls.Add(panel1);      

                // Panel2.Height / 9 is integer division done before the conversion to double, so
                // cellHeigh is a whole number; for a Panel2 height of 93 it is 10, giving a
                // 250-pixel panel and a splitter at 20.
                double cellHeigh = splitContainer1.Panel2.Height / 9;
                panel1.Height = (int)(cellHeigh*25);	// 15分刻み96+予備 96 = 24*4
                panel1.Width = splitContainer1.Panel2.Width - 20;

                // The header area is set to two hour rows tall, matching the weekday row and the
                // all-day row drawn by panel_weekhead_Paint.
                splitContainer1.SplitterDistance = (int)cellHeigh * 2;         //スプリッタ位置を変更                
                splitContainer1.Invalidate();
            }
			#endregion

			Graphics g = e.Graphics;
			Rectangle r = this.Bounds;
			Pen p = new Pen(Color.Gray,1);               
			DateTime date;					// 表示月
			Wareki_Data warekidata = new Wareki_Data();		// 和暦データ(DateDataから取得)
			string holydate;				// 祝日
			// First of the displayed month; all cell dates are reached from it with AddDays.
			date = new DateTime(Year,Month,1);
			// DayOfWeek gives 0 for Sunday. In Monday-first mode a Sunday 1st is turned into 7 so
			// that the later 1 - weekday becomes -6, placing the 1st in the last column of the
			// first row instead of before the grid.
			int weekday = (int)(date.DayOfWeek);
			if( weekday == 0 && checkMonday)
			{
				//1日変更する
				weekday += 7;
			}

			#region カレンダーを描く
			// The drawing area is the control size less one pixel on each side; the grid itself
			// starts at x = 2, y = 2.
			Rectangle fillRectangle = new Rectangle(0,0,r.Width-1,r.Height-1);
			fillRectangle.Inflate(-1,-1);

			// Integer division leaves any leftover pixels unused at the right and bottom; for a
			// 400 by 223 control the cells are 56 by 34.
			int CellWidth = fillRectangle.Width / 7;		// セル幅
			// Six rows sit under the header; with at most six days before the 1st and at most 31
			// days in a month, 42 cells always reach the month's last day.
			int CellHeight = (fillRectangle.Height - TitleHeigth) / 6;		// セル高さ

			Font wd_font = new Font("ＭＳ ゴシック", 10, FontStyle.Regular);
			Font day_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);
			Font warekiday_font = new Font("San Serif", 8, FontStyle.Regular);

			Rectangle r2 = new Rectangle(2,2,CellWidth,TitleHeigth);
			// Header row: seven cells filled with the header colour, weekend columns taking the
			// Saturday and Sunday colours, with white weekday names.
			for(int i = 0;i<7;i++)
			{
				// 日付セル
				Color headerColor = HeaderColor;
				// Sunday-first puts Sunday in column 0 and Saturday in column 6; Monday-first puts
				// Saturday in 5 and Sunday in 6. Every loop below repeats this column mapping.
				if( checkMonday == false)
				{
					switch(i)
					{
						case 0:
							headerColor = SundayColor;
							break;
						case 6:
							headerColor = SaturdayColor;
							break;
					}
				}
				else
				{
					switch(i)
					{
						case 5:
							headerColor = SaturdayColor;
							break;
						case 6:
							headerColor = SundayColor;
							break;
					}
				}

				r2.X = 2 + (i * CellWidth);
				SolidBrush br = new SolidBrush(headerColor);
				g.FillRectangle(br,r2);
				g.DrawRectangle(p,r2);

				// 文字描画
				StringFormat drawFormat = new StringFormat();
				drawFormat.Alignment = StringAlignment.Center;
				drawFormat.LineAlignment = StringAlignment.Center;
				if( checkMonday == false)
					g.DrawString(WeekDayName[i],wd_font,new SolidBrush(Color.White),r2,drawFormat);
				else
					g.DrawString(WeekDayName2[i],wd_font,new SolidBrush(Color.White),r2,drawFormat);
			}

			#region 月モード

			int cnt = 0;
			DateTime dt;
			Color cellColor;

			fillRectangle = new Rectangle(2,2,CellWidth,CellHeight);

			// cnt is the day offset from the 1st to the first cell. Sunday-first with the 1st on a
			// Wednesday gives -3, so the grid opens on the Sunday three days earlier; Monday-first
			// gives 1 - 3 = -2, opening on Monday.
			if( checkMonday == false)
				cnt = -weekday;
			else
				cnt = 1-weekday;
			for(int cy=0;cy<6;cy++)
			{
				// Rows start at y = 20, which is the grid origin 2 plus the 18-pixel header.
				fillRectangle.Y = 20 + (cy * CellHeight);
				for(int idow=0;idow<7;idow++)
				{
					dt = date.AddDays(cnt);
					fillRectangle.X = 2 + (idow * CellWidth);

					// 日付セル
					cellColor = CellColor;
					// Fill colour precedence: days of other months get OutCellColor, then the
					// focused day gets TodayColor, then weekend columns get their tints, and a
					// holiday overrides the weekend tint.
					if( dt.Month != this.Month)
					{
						cellColor = OutCellColor;
					}
					else if(dt.Date == FocusDay.Date)
					{
						cellColor = TodayColor;
					}

					else
					{
						// 曜日と祝日の色
						if( checkMonday == false)
						{
							switch(idow)
							{
								case 0:
									cellColor = Color.MistyRose;	// 日曜日
									break;
								case 6:
									cellColor = Color.AliceBlue;	// 土曜日
									break;
							}

							// A failing holiday lookup is caught and only written to the console,
							// so the cell keeps its weekday or weekend colour.
							try
							{
								if( pMain.holiday.IsHoliday(dt) == true)	// 祝日
								{
									cellColor = Color.MistyRose;
								}
							}
							catch
							{
								Console.Write("holyday.iniがありません。");
							}
						}
						else
						{
							switch(idow)
							{
								case 5:
									cellColor = Color.AliceBlue;	// 土曜日
									break;
								case 6:
									cellColor = Color.MistyRose;	// 日曜日
									break;
							}

							try
							{
								if( pMain.holiday.IsHoliday(dt) == true)	// 祝日
								{
									cellColor = Color.MistyRose;
								}
							}
							catch
							{
								Console.Write("holyday.iniがありません。");
							}
						}
					}
					SolidBrush br = new SolidBrush(cellColor);
					g.FillRectangle(br,fillRectangle);
					g.DrawRectangle(p,fillRectangle);

					// 日付ラベル
					Rectangle r3 = fillRectangle;
					r3.Inflate(-1,-1);
					StringFormat drawFormat = new StringFormat();
					drawFormat.Alignment = StringAlignment.Near;
					drawFormat.LineAlignment = StringAlignment.Near;
					// The day-number colour is chosen separately from the fill: weekday colour by
					// default, weekend colours by column.
					cellColor = WeekDayColor;
					if( checkMonday == false)
					{
						switch(idow)
						{
							case 0:
								cellColor = SundayColor;
								break;
							case 6:
								cellColor = SaturdayColor;
								break;
						}
					}
					else
					{
						switch(idow)
						{
							case 5:
								cellColor = SaturdayColor;
								break;
							case 6:
								cellColor = SundayColor;
								break;
						}
					}
					// Days of other months take OutTextColor even if they are holidays; only
					// in-month holidays get HolidayColr.
					if( dt.Month != this.Month)
					{
						cellColor = OutTextColor;
					}
					else
					{
						try
						{
							if( pMain.holiday.IsHoliday(dt) == true)	// 祝日
							{
								cellColor = HolidayColr;
							}
						}
						catch
						{
						}
					}
					g.DrawString(dt.Day.ToString(),day_font,new SolidBrush(cellColor),r3,drawFormat);
					cnt ++;
				}
			}

			#endregion
			#endregion

			// 予定（バナー表示）
			// 使用位置をクリア
			for(int i=BannerUse.GetLowerBound(0);i<=BannerUse.GetUpperBound(0);i++)
			{
				// Occupancy is rebuilt from nothing on every paint; leftover marks from an earlier
				// pass would push banners and text further down each cell.
				for(int j=BannerUse.GetLowerBound(1);j<=BannerUse.GetUpperBound(1);j++)
				{
					BannerUse[i,j] = false;
				}
			}

			// Same start date as the first cell drawn above, so banner day offsets line up with
			// grid cell indexes 0 to 41.
			DateTime topdate;		// 表示開始日
			if( checkMonday == false)
				topdate = date.AddDays(-weekday);
			else
				topdate = date.AddDays(1-weekday);
			for(int i=0;i<Sbanner.Count;i++)
			{
				ScheduleItem sitem = Sbanner[i];
				// TimeSpan.Days truncates toward zero, so an item starting 12 hours before the
				// first cell gives 0, not -1; anything earlier is clamped to 0 and anything past
				// the grid is clamped to cell 41.
				TimeSpan ts = sitem.StartDate - topdate;
				TimeSpan te = sitem.EndDate - topdate;

				// 開始日、終了日
				int startday = ts.Days;
				if(startday < 0) startday = 0;
				int endday = te.Days;
				if(endday > 41) endday = 41;

				// 使用可能位置を調べる
				int lineno = 1;
				// First-fit lane search from slot 1 upward: a slot is usable only if it is free on
				// every day from startday to endday. Slot 0 is left for the date label.
				for(;lineno<10;lineno++)
				{
					int iday = startday;
					for(;iday <= endday;iday ++)
					{
						if( BannerUse[iday,lineno] == true)
							break;
					}
					// The inner loop ran past endday without a break, meaning this slot has no
					// conflict, so the search stops here.
					if(iday > endday)
						break;
				}

				// バナー表示
				if( lineno < 10)
				{
					// Banners that find no free slot among 1 to 9 are not drawn. Slots are marked
					// only after drawing, so later items in Sbanner stack below earlier ones.
					DrawBanner(g,2,2,CellWidth,CellHeight,startday,endday,lineno,sitem.Title,sitem.sColor);

					// 使用中マーク
					for(int iday = startday;iday <= endday;iday ++)
						BannerUse[iday,lineno] = true;
				}
			}

			// 日付
			fillRectangle = new Rectangle(2,2,CellWidth,CellHeight);
			// Cell index 0 to 41, used both for SDate and for the BannerUse row, so text lands
			// under the banners already placed in that cell.
			int line = 0;

			if( checkMonday == false)
				cnt = -weekday;
			else
				cnt = 1-weekday;
			for(int i=0;i<6;i++)
			{
				fillRectangle.Y = 20+(i*CellHeight);
				for(int j=0;j<7;j++)
				{
					DateTime day = date.AddDays(cnt);

					// 休日チェック
					holydate = "";
					try
					{
						// GetHolidayName fills holydate by ref; on any exception it stays empty
						// and no holiday name is drawn.
						pMain.holiday.GetHolidayName(day,ref holydate);
					}
					catch
					{
					}

					#region 和暦
					// One try covers the whole cell's text, so an exception from the calendar
					// lookup skips the six-day label, holiday name and every schedule title for
					// that day.
					try
					{
						// 和暦
						warekidata = new Wareki_Data();
						pMain.wareki.GetKyuurekiData(day,ref warekidata);

						fillRectangle.X = 2 + (j * CellWidth);

						// Clipping to the cell keeps long titles and overflowing slots from
						// spilling into neighbouring cells.
						g.SetClip(fillRectangle);
						{
							// 予定置き場
							r2 = fillRectangle;
							r2.Inflate(-1,-1);
							// q is the top of the cell interior; each text slot n is drawn at q +
							// 18 * n.
							int q = r2.Y;		// 予定描画場所（Y初期値）
							int line_no;

							// 文字描画
							StringFormat drawFormat = new StringFormat();
							drawFormat.Alignment = StringAlignment.Near;
							drawFormat.LineAlignment = StringAlignment.Near;

							// The six-day label is right-aligned on the first text row, sharing it
							// with the left-aligned day number.
							if(checkWareki)
							{
								r2.Y += 1;
								// 六曜
								drawFormat.Alignment = StringAlignment.Far;
								drawFormat.LineAlignment = StringAlignment.Near;
								g.DrawString(warekidata.Rokuyou,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
							}

							// 行数を確保する（9行まで）
							BannerUse[line,0] = true;

							// 祝日名
							if( holydate.Length  > 0 && checkHoliday)
							{
								// GetDrawLine returns the lowest free slot and claims it. If a
								// banner already holds slot 1 in this cell, the holiday name goes
								// to slot 2, at q + 36.
								line_no = GetDrawLine(line);
								r2.Y = q + TitleHeigth*line_no;
								drawFormat.Alignment = StringAlignment.Near;
								drawFormat.LineAlignment = StringAlignment.Near;
								g.DrawString(holydate,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
							}

							// 雑節
							if( warekidata.Sekki != null && checkWareki)
							{
								line_no = GetDrawLine(line);
								r2.Y = q + TitleHeigth*line_no;
								drawFormat.Alignment = StringAlignment.Near;
								drawFormat.LineAlignment = StringAlignment.Near;
								g.DrawString(warekidata.Sekki,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
							}
							// 雑節（二百十日などの１日ずらし）
							if( warekidata.Zassetsu != null && checkWareki)
							{
                                line_no = GetDrawLine(line);
								r2.Y = q + TitleHeigth*line_no;
								drawFormat.Alignment = StringAlignment.Near;
								drawFormat.LineAlignment = StringAlignment.Near;
								g.DrawString(warekidata.Zassetsu,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
							}
							
                            // 予定置き場
							#region 予定
							for(int k=0;k<SDate[line].Count;k++)
							{
								ScheduleItem sitem = SDate[line][k];
							
                                // When all ten slots are taken GetDrawLine returns 10, so the
                                // title is drawn 180 pixels below q, where the cell clip hides it
                                // unless the cell is that tall.
                                line_no = GetDrawLine(line);
                                r2.Y = q + TitleHeigth*line_no;
								drawFormat.Alignment = StringAlignment.Near;
								drawFormat.LineAlignment = StringAlignment.Near;
								// NoWrap keeps each title on one text slot instead of wrapping
								// into the slot below.
								drawFormat.FormatFlags = StringFormatFlags.NoWrap;	// 全角文字が表示されてしまうので対策する。
								
								// H:mm gives a 24-hour time without a leading zero, such as 9:05
								// or 14:30, followed by a space.
								string time =  sitem.StartDate.ToString("H:mm ");
								// Items without a start time show only their title, since
								// concatenating null with a string yields just the title.
								if( sitem.StartTime == false)
									time = null;
								g.DrawString(time + sitem.Title,warekiday_font,new SolidBrush(sitem.sColor),r2,drawFormat);
							}
							#endregion
						}
					}
					catch
					{
                    }
					#endregion

					cnt ++;
					line ++;
				}
			}

			// Every repaint also pushes the focused day's items to pMain through UpDateSchedule.
			UpDateSchedule(FocusDay.Day);

		}

		/// <summary>
		/// 月モード描画用行数
		/// </summary>
		/// <param name="DayOfs">格納日</param>
		private int GetDrawLine(int DayOfs)
		{
			// Scans slots 0 to 9 of one cell, claims the first free one and returns its index; it
			// returns 10 without claiming anything when the cell is full.
			int line = 0;
			for(;line<10;line++)
			{
				if( BannerUse[DayOfs,line] == false)
				{
					BannerUse[DayOfs,line] = true;
					break;
				}
			}

			return line;
		}

		/// <summary>
		/// バナー描画（カレンダー下部にタイトルバーを表示）
		/// </summary>
		private static void DrawBanner(Graphics g,int px,int py,int cellWidth,int cellHeight,int StartDay,int EndDay,int Line,string Title,Color color)
		{
			// Draws one segment per calendar row the banner crosses. Row y covers days y*7 to
			// y*7+6; each segment is 16 pixels tall at py + y*cellHeight + 18 + slot*18. For
			// StartDay 5 and EndDay 9, row 0 runs from column 5 to the row's right edge and row 1
			// runs from the left edge to the end of column 2.
			Pen pen = new Pen(Color.Black,1);
			Font warekiday_font = new Font("San Serif", 8, FontStyle.Regular);

			for(int y=0;y<6;y++)
			{
				if( (StartDay < (y * 7 + 7) && y * 7 <= EndDay))
				{
					int posy = py+y*cellHeight+TitleHeigth+(Line*TitleHeigth);	// 配置位置
					// 開始位置
					int startx = px;
					// Only the row holding the start day gets a left inset of 4 pixels; rows
					// reached by continuation start at the grid's left edge.
					if( (y*7) <= StartDay)
						startx = px + (StartDay % 7) * cellWidth + 4;
					// 終了位置
					int endx = px + cellWidth * 7;
					// Only the row holding the end day is cut short, 4 pixels inside the end
					// column; earlier rows run to the full seven-cell width.
					if( y * 7 + 7 > EndDay)
						endx = px + ((EndDay % 7)+1) * cellWidth - 4;
					// 長さ
					int barwidth = endx - startx;

					Rectangle sRectangle = new Rectangle(startx,posy,barwidth,16);
				
					// 背景
					SolidBrush br = new SolidBrush(color);
					g.FillRectangle(br,sRectangle);
					g.DrawRectangle(pen,sRectangle);

					// 文字列
					StringFormat d = new StringFormat();
					d.Alignment = StringAlignment.Center;
					d.LineAlignment = StringAlignment.Center;
                    sRectangle.Inflate(-1,-1);
					Color textcolor;
					// ToArgb packs alpha into the high byte, so two opaque colours compare by
					// their packed RGB value with red weighted most: yellow (FFFF00) is above
					// 808080 and gets black text, navy gets white.
					if( color.ToArgb() > Color.FromArgb(128,128,128).ToArgb()	)
						textcolor = Color.Black;
					else
						textcolor = Color.White;

					g.DrawString(Title,warekiday_font,new SolidBrush(textcolor),sRectangle,d);
				}
			}
		}

		/// <summary>
		/// 三角帽子
		/// </summary>
		private static void RoundedRectangle(Graphics grfx, Pen pen, Rectangle rect, Size size)
		{
			// Draws a rounded outline: each corner arc is a tenth of size.Width wide and a third
			// of size.Height tall, with the straight edges inset by a twentieth of the width and a
			// fifth of the height.
			grfx.DrawLine(pen,rect.Left + size.Width / 20, rect.Top, rect.Right - size.Width / 20, rect.Top);

			// Top right corner
			grfx.DrawArc(pen,rect.Right - size.Width / 10, rect.Top,size.Width / 10, size.Height / 3, 270, 90);

			// Right side
			grfx.DrawLine(pen,rect.Right, rect.Top + size.Height / 5,
						rect.Right, rect.Bottom - size.Height / 5);

			// Bottom Right corner
			grfx.DrawArc(pen,rect.Right - size.Width / 10, rect.Bottom - size.Height / 3,size.Width / 10, size.Height / 3, 0, 90);

			// Bottom Side
			grfx.DrawLine(pen,rect.Right - size.Width / 20, rect.Bottom,	rect.Left + size.Width / 20, rect.Bottom);

			// Bottom Left corner
			grfx.DrawArc(pen,rect.Left, rect.Bottom - size.Height / 3,size.Width / 10, size.Height / 3, 90, 90);

			// Left Side
			grfx.DrawLine(pen,rect.Left, rect.Bottom - size.Height / 5,
				rect.Left, rect.Top + size.Height / 5);

			// Top left corner
			grfx.DrawArc(pen,rect.Left, rect.Top, size.Width / 10,size.Height / 3, 180, 90);
		}

		/// <summary>
		/// Moves Year and Month to the month holding FocusDay, then passes FocusDay to pMain. It
		/// does not rebuild SDate or Sbanner or repaint, so callers must call UpdateScheduleItem
		/// and Invalidate themselves after a month change.
		/// </summary>
		public void ChangeButton()
		{
			if( FocusDay.Month != Month || FocusDay.Year != Year)
			{
				Month = FocusDay.Month;
				Year = FocusDay.Year;
			}

			if(pMain != null)
			{
				pMain.Change_ScheduleDay(FocusDay);			//"yyyy年MM月"
			}
		}

		/// <summary>
		/// スケジュールを更新する
		/// </summary>
		public void UpdateScheduleItem()
		{
			// 42日分のスケジュール取得
			for(int i=0;i<42;i++)
			{
				// Fresh lists on every call, so items from the previous month never linger and no
				// entry is left null afterwards.
				SDate[i] = new List<ScheduleItem>();
			}
			Sbanner.Clear();

			// With no SList the grid shows no items, but the lists are still valid and empty.
			if(SList == null) return;		// 接続未設定

			DateTime date;
			date = new DateTime(Year,Month,1);

			// 月初め
			int weekday = (int)(date.DayOfWeek);		// 月初日
			if( weekday == 0 && checkMonday)
			{
				//1日変更する
				weekday += 7;
			}
			// Turns weekday into days since Monday, so topdate is the same first cell the paint
			// handler draws. A Wednesday 1st gives 3-1 = 2 days back; a Sunday 1st gives 7-1 = 6.
			if( checkMonday)
			{
				weekday--;
			}

			// First grid cell, computed with the same offsets as the paint handler so SDate index
			// 0 is the first cell drawn.
			DateTime topdate = date.AddDays(-weekday);			//月初日
			// Exclusive end, 42 days after the first cell.
			DateTime enddt = topdate.AddDays(42);				//終了日

			foreach(ScheduleItem sitem in SList)
			{
				// バナー処理
				if(sitem.Banner)
				{
					// Keeps a banner if it ends on or after the first cell and starts before the
					// exclusive end, so banners that only partly overlap the grid are kept and
					// later clamped by the painters.
					if(topdate <= sitem.EndDate && sitem.StartDate < enddt )
					{
						Sbanner.Add(sitem);
					}
				}
				else
				{
					// Non-banner items are filed only under the date they start on, so one that
					// lasts several days appears in a single cell.
					TimeSpan ts = sitem.StartDate.Date - topdate;
					// Items starting before the first cell or on or after the 42nd day are
					// dropped.
					if( 0<=ts.Days && ts.Days < 42)
					{
						SDate[ts.Days].Add(sitem);
					}
				}
			}
		}

		/// <summary>
		/// クリック時日付の更新
		/// </summary>
		private void MonthlyScheduleBox_MouseClick(object sender, MouseEventArgs e)
		{
			#region 新イベントハンドラ

			// Recomputes the same cell geometry as the paint handler so a click maps to the cell
			// under the pointer.
			Rectangle r = new Rectangle(0,0,this.Bounds.Width-1,this.Bounds.Height-1);
			r.Inflate(-1,-1);

			int w = r.Width / 7;		// セル幅
			int h = (r.Height - TitleHeigth) / 6;		// セル高さ

			// マウスポインタ位置の確認
			if(2<= e.X && e.X < (2+7*w) && 20<= e.Y && e.Y < (20+6*h) )
			{
				// Row is (Y - 20) / h and column is (X - 2) / w. With 56 by 34 cells, a click at
				// (120, 60) gives row 1 and column 2, so cell 9.
				int CellNo = ((e.Y - 2 - TitleHeigth)/h)*7+(e.X - 2)/w;	// 左から右へ順に並ぶ

				DateTime date = new DateTime(Year,Month,1);	// 月初日
				int weekday = (int)(date.DayOfWeek);		// 月初日
				if( weekday == 0 && checkMonday)
				{
					//1日変更する
					weekday += 7;
				}

				// Converts the cell index to a day offset from the 1st using the same start offset
				// as painting. Sunday-first with the 1st on a Wednesday: cell 9 gives -3 + 9 = 6,
				// the 7th.
				int diff = -weekday + CellNo;
				if( checkMonday)
				{
					diff = 1-weekday + CellNo;
				}

				FocusDay = date.AddDays(diff);
				// Clicking a grey day of the next or previous month moves Year and Month to it;
				// SDate is not rebuilt here, so SDate[CellNo] below still refers to the grid as it
				// was painted.
				if( FocusDay.Month != Month || FocusDay.Year != Year)
				{
					Month = FocusDay.Month;
					Year = FocusDay.Year;
				}
				this.Invalidate();

				// スケジュールフォームに対しての処理
				List<ScheduleItem> scl = new List<ScheduleItem>();
				// Collects banners whose date span, compared by date only, includes the focused
				// day.
				for(int i=0;i<Sbanner.Count;i++)
				{
					ScheduleItem sitem = Sbanner[i];
					if( sitem.StartDate.Date <= FocusDay.Date && FocusDay.Date <= sitem.EndDate.Date) 
					{
						scl.Add(sitem);
					}
				}
				pMain.UpdateSceduleInfo(scl,SDate[CellNo]);

				pMain.Change_ScheduleDay(FocusDay);		//"yyyy年MM月"
			}
			#endregion


		}

		/// <summary>
		/// Maps a day of the displayed month to its grid cell and passes that cell's list, with the
		/// banners covering FocusDay, to pMain. Sunday-first with the 1st on a Wednesday: day 10
		/// gives 3 + 10 - 1 = 12; Monday-first with a Sunday 1st (weekday 7): day 1 gives 7 + 1 - 2
		/// = 6.
		/// </summary>
		public void UpDateSchedule(int selectDay)
		{
			#region スケジュール更新

			Rectangle r = new Rectangle(0,0,this.Bounds.Width-1,this.Bounds.Height-1);
			r.Inflate(-1,-1);

			int w = r.Width / 7;		// セル幅
			int h = (r.Height - TitleHeigth) / 6;		// セル高さ
	
			DateTime date = new DateTime(Year,Month,1);	// 月初日

			int weekday = (int)(date.DayOfWeek);		// 月初日
			if( weekday == 0 && checkMonday)
			{
				//1日変更する
				weekday += 7;
			}

			// This first assignment is replaced by one of the two branches that follow.
			int CellNo = weekday + selectDay - 1;	// 月初日の位置+選択日			
			if( checkMonday == false)
				 CellNo = weekday + selectDay - 1;	// 月初日の位置+選択日
			else
				CellNo = weekday + selectDay - 2;	// 月初日の位置+選択日

			List<ScheduleItem> scl = new List<ScheduleItem>();
			// The banner filter uses FocusDay, not selectDay, so the two agree only when the
			// caller passes FocusDay.Day.
			for(int i=0;i<Sbanner.Count;i++)
			{
 				ScheduleItem sitem = Sbanner[i];
				if( sitem.StartDate.Date <= FocusDay.Date && FocusDay.Date <= sitem.EndDate.Date) 
				{
					scl.Add(sitem);
				}
			}

			if( CellNo < 0)
				return;

			// 右側のスケジュール更新
			// ScheduleFormのUpdateSceduleInfoメソッドを利用して、更新と印刷とする
			if(pMain != null)
				pMain.UpdateSceduleInfo(scl,SDate[CellNo]);
			#endregion
		}

		private void panel_week_Paint(object sender, PaintEventArgs e)
		{
		}

		private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

		}

		/// <summary>
		/// 負荷時スケジュールフォームの表示
		/// </summary>
		private void MonthlyScheduleBox_Load(object sender, EventArgs e)
		{
            // Applies the starting display mode once at load; the same layout steps are repeated
            // in ChangeForm and in the Paint handler.
            if (ScheduleFlg == 0)
            {
                splitContainer1.Visible = false;
                panel1.Visible = false;
            }

			if(ScheduleFlg == 1 || ScheduleFlg == 2)
			{
				splitContainer1.Visible = true;
                panel1.Visible = true;
				splitContainer1.Panel2.Controls.Add(panel1);      

                double cellHeigh = splitContainer1.Panel2.Height / 9;
                panel1.Height = (int)(cellHeigh*25);	// 15分刻み96+予備 96 = 24*4
                panel1.Width = splitContainer1.Panel2.Width - 20;

                splitContainer1.SplitterDistance = (int)cellHeigh * 2;         //スプリッタ位置を変更                
            }
		}

		/// <summary>
		/// Re-focuses the same day number within the displayed month and notifies pMain. FocusDay
		/// on the 15th ends up as the 15th of Year/Month, since -weekday + (15 + weekday - 1) is 14
		/// days after the 1st; the SDate index uses the Sunday-first offset whatever checkMonday
		/// is.
		/// </summary>
		public void loadList()
		{
			Rectangle r = new Rectangle(0,0,this.Bounds.Width-1,this.Bounds.Height-1);
			r.Inflate(-1,-1);

			int w = r.Width / 7;		// セル幅
			int h = (r.Height - TitleHeigth) / 6;		// セル高さ

			if(pMain != null)
			{
				int curcellno = FocusDay.Day+(int)new DateTime(Year,Month,1).DayOfWeek-1;
				DateTime date = new DateTime(Year,Month,1);

				
					int weekday = (int)(date.DayOfWeek);		// 月初日

					// FocusDay keeps only its day number; any time of day it held is dropped
					// because date is midnight.
					FocusDay = date.AddDays(-weekday+curcellno);
					this.Invalidate();

					// スケジュールフォームに対しての処理
					List<ScheduleItem> scl = new List<ScheduleItem>();
					for(int i=0;i<Sbanner.Count;i++)
					{
						ScheduleItem sitem = Sbanner[i];
						if( sitem.StartDate.Date <= FocusDay.Date && FocusDay.Date <= sitem.EndDate.Date) 
						{
							scl.Add(sitem);
						}
					}
					pMain.UpdateSceduleInfo(scl,SDate[curcellno]);
					pMain.Change_ScheduleDay(FocusDay);		//"yyyy年MM月"


			}
		}

		/// <summary>
		/// 週モード日付ヘッダーの作成
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
            // 日付のとき
            Graphics g = e.Graphics;
            // px and py hold the hour-grid cell size and are passed to DrawWeekSchedule, so they
            // must be set by the mode branches before the bar sections run.
            int px = 0;
            int py = 0;
            List<ScheduleItem> scl = new List<ScheduleItem>();

            #region スクロール
            // Panel2 scrolls the tall hour panel; the Scroll handler moves panel1 to follow.
            splitContainer1.Panel2.AutoScroll = true;
            #endregion

            #region 週モード描画
            if (ScheduleFlg == 1)
            {
                Rectangle r = splitContainer1.Panel2.Bounds;
                // The hour grid is drawn 16 pixels narrower than Panel2.
                panel1.Width = r.Width - 16;
                r.Width -= 16;

                Rectangle fillRectangle = new Rectangle(0, 0, r.Width - 1, r.Height + 1);
                Pen p = new Pen(Color.LightGray, 1);

                // Eight columns: column 0 holds hour labels and columns 1 to 7 the days.
                px = fillRectangle.Width / 8;		// セル幅
                // One ninth of the panel height, so nine hour rows fill one screen of the 25-row
                // panel.
                py = fillRectangle.Height / 9;		// セル高さ
                Font time_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);

                Rectangle r2 = new Rectangle(1, 1, px, py);
                int hour = 0;
                for (int i = 0; i < 25; i++)
                {
                    r2.Y = i * py;
                    for (int j = 0; j < 8; j++)
                    {
                        r2.X = j * px;

                        // 日付セル
                        Color cellColor = CellColor;
                        // Column of the focused day. Column 0 is the time column, so Sunday-first
                        // puts Sunday at 1; Monday-first maps Sunday from 0 to 7.
                        int focuscol = (int)FocusDay.DayOfWeek + 1;
                        if (checkMonday)
                        {
                            focuscol = (int)FocusDay.DayOfWeek;
                            if (focuscol == 0)
                                focuscol = 7;
                        }
                        if (j == focuscol)
                        {
                            cellColor = TodayColor;
                        }
                        else if (checkMonday == false)
                        {
                            if (j == 1)
                                cellColor = Color.MistyRose;	// 日曜日
                            else if (j == 7)
                                cellColor = Color.AliceBlue;	// 土曜日
                        }
                        else if (j == 6)
                        {
                            cellColor = Color.AliceBlue;	// 土曜日
                        }
                        else if (j == 7)
                        {
                            cellColor = Color.MistyRose;	// 日曜日
                        }

                        SolidBrush br = new SolidBrush(cellColor);
                        g.FillRectangle(br, r2);
                        g.DrawRectangle(p, r2);

                        // 時刻
                        StringFormat drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Near;
                        drawFormat.LineAlignment = StringAlignment.Near;
                        cellColor = Color.Gray;
                        if (j == 0)
                        {
                            // Labels appear only in column 0 and hour advances once per row,
                            // giving 0:00 through 24:00 over the 25 rows.
                            g.DrawString(hour.ToString() + ":00", time_font, new SolidBrush(cellColor), r2, drawFormat);
                            hour++;
                        }
                    }
                }
            }
            #endregion

            #region 日モード描画
            if (ScheduleFlg == 2)
            {
                Rectangle r = splitContainer1.Panel2.Bounds;
                panel1.Width = r.Width - 15;
                r.Width -= 15;

                Rectangle fillRectangle = new Rectangle(0, 0, r.Width - 1, r.Height + 1);
                Pen p = new Pen(Color.LightGray, 1);

                px = fillRectangle.Width;			// セル幅
                py = fillRectangle.Height / 9;		// セル高さ
                Font time_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);

                Rectangle r2 = new Rectangle(1, 1, px, py);
                // The day view has a narrow time column one eighth of the width; the second column
                // starts at its right edge and is given the full width, so it reaches past the
                // panel's right side.
                int timeWidth = px / 8;				// 時刻欄の幅
                int hour = 0;
                for (int i = 0; i < 25; i++)
                {
                    r2.Y = i * py;
                    for (int j = 0; j < 2; j++)
                    {
                        if (j == 0)
                        {
                            r2.X = 1;
                            r2.Width = timeWidth;
                        }
                        else
                        {
                            r2.X = timeWidth;
                            r2.Width = fillRectangle.Width;
                        }

                        Color cellColor = CellColor;
                        SolidBrush br = new SolidBrush(cellColor);
                        g.FillRectangle(br, r2);
                        g.DrawRectangle(p, r2);

                        // 時刻
                        StringFormat drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Near;
                        drawFormat.LineAlignment = StringAlignment.Near;
                        cellColor = Color.Gray;
                        if (j == 0)
                        {
                            g.DrawString(hour.ToString() + ":00", time_font, new SolidBrush(cellColor), r2, drawFormat);
                            hour++;
                        }
                    }
                }
            }
            #endregion

            #region 週予定
            if (ScheduleFlg == 1)
            {
                try
                {
                    // 使用位置をクリア
                    for (int i = 0; i <= WeekBannerUse.GetUpperBound(0); i++)
                    {
                        for (int j = 0; j <= WeekBannerUse.GetUpperBound(1); j++)
                        {
                            WeekBannerUse[i, j] = false;
                        }
                    }

                    // Sunday-first week: weekstart is the Sunday on or before FocusDay and weekend
                    // the following Sunday, exclusive.
                    DateTime weekstart = FocusDay.Date.AddDays(-(int)FocusDay.DayOfWeek);
                    DateTime weekend = FocusDay.Date.AddDays(7 - (int)FocusDay.DayOfWeek);
                    if (checkMonday)
                    {
                        // Monday-first treats Sunday as day 7, so a Sunday FocusDay belongs to the
                        // week starting six days earlier.
                        int dow = (int)FocusDay.DayOfWeek;
                        if (dow == 0)
                            dow = 7;
                        weekstart = FocusDay.Date.AddDays(1 - dow);
                        weekend = FocusDay.Date.AddDays(8 - dow);
                    }

                    for (int i = 0; i < SList.Count; i++)
                    {
                        ScheduleItem sitem = SList[i];
                        // Only items with both a start time and the Banner flag are drawn as hour
                        // bars.
                        if (sitem.StartTime && sitem.Banner)
                        {
                            if (sitem.StartDate.Date < weekend && weekstart <= sitem.EndDate.Date)
                            {
                                scl.Add(sitem);
                                TimeSpan ts = sitem.StartDate - weekstart;
                                TimeSpan te = sitem.EndDate - weekstart;

                                // 開始時、終了時
                                int starthour = ts.Days * 25 + ts.Hours;
                                int startmin = ts.Minutes;
                                if (starthour < 0)
                                {
                                    starthour = 0;
                                    startmin = 0;
                                }
                                int endhour = te.Days * 25 + te.Hours;
                                int endmin = te.Minutes;
                                // 174 is the last slot, 7 * 25 - 1; items running past the week
                                // end there with no minute offset.
                                if (endhour > 174)
                                {
                                    endhour = 174;
                                    endmin = 0;
                                }

                                // 使用可能位置を調べる
                                int lineno = 1;
                                // Same first-fit lane search as the month banners, over hour
                                // slots: lane 1 is the leftmost bar in a day column, and each
                                // further lane moves 18 pixels right.
                                for (; lineno < 10; lineno++)
                                {
                                    int ihour = starthour;
                                    for (; ihour <= endhour; ihour++)
                                    {
                                        if (WeekBannerUse[ihour, lineno] == true)
                                            break;
                                    }
                                    if (ihour > endhour)
                                        break;
                                }

                                if (lineno < 10)
                                {
                                    // Only lanes 1 to 9 exist; a tenth overlapping item is not
                                    // drawn.
                                    DrawWeekSchedule(g, px, py, starthour, endhour, lineno, sitem.Title, sitem.sColor, startmin, endmin);

                                    // 使用中マーク
                                    for (int ihour = starthour; ihour <= endhour; ihour++)
                                        WeekBannerUse[ihour, lineno] = true;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            #endregion

            #region 日予定
            if (ScheduleFlg == 2)
            {
                try
                {
                    // 使用位置をクリア
                    for (int i = 0; i <= DayBannerUse.GetUpperBound(0); i++)
                    {
                        for (int j = 0; j <= DayBannerUse.GetUpperBound(1); j++)
                        {
                            DayBannerUse[i, j] = false;
                        }
                    }

                    DateTime daystart = FocusDay.Date;
                    // The day window runs from midnight to one millisecond before the next
                    // midnight.
                    DateTime dayend = FocusDay.AddDays(1).AddMilliseconds(-1);

                    for (int i = 0; i < SList.Count; i++)
                    {
                        ScheduleItem sitem = SList[i];
                        // Items touching the day only at an edge, ending exactly at midnight or
                        // starting exactly at the window end, are excluded.
                        if (sitem.StartTime && sitem.Banner && !(daystart >= sitem.EndDate) && !(dayend <= sitem.StartDate))
                        {
                            scl.Add(sitem);
                            // Items that began on an earlier day keep a zero offset, so their bars
                            // start at the 0:00 row.
                            TimeSpan ts = TimeSpan.Zero;
                            if (sitem.StartDate.Date == daystart.Date)
                                ts = sitem.StartDate - daystart;
                            TimeSpan te = sitem.EndDate - daystart;

                            // 開始時、終了時
                            int starthour = ts.Hours;
                            int startmin = ts.Minutes;
                            if (starthour < 0)
                            {
                                starthour = 0;
                                startmin = 0;
                            }
                            int endhour = te.Hours;
                            int endmin = te.Minutes;
                            // An item ending on a later day is drawn to the 24:00 row.
                            if (endhour > 24 || te.Days > 0)
                            {
                                endhour = 24;
                                endmin = 0;
                            }

                            // 使用可能位置を調べる
                            int lineno = 1;
                            for (; lineno < 10; lineno++)
                            {
                                int ihour = starthour;
                                for (; ihour <= endhour; ihour++)
                                {
                                    if (DayBannerUse[ihour, lineno] == true)
                                        break;
                                }
                                if (ihour > endhour)
                                    break;
                            }

                            if (lineno < 10)
                            {
                                DrawWeekSchedule(g, px, py, starthour, endhour, lineno, sitem.Title, sitem.sColor, startmin, endmin);

                                // 使用中マーク
                                for (int ihour = starthour; ihour <= endhour; ihour++)
                                    DayBannerUse[ihour, lineno] = true;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            #endregion

            // The hour panel's repaint also refreshes pMain's view of the focused day.
            UpDateSchedule(FocusDay.Day);
		}

		/// <summary>
		/// 週・日モードのヘッダー（日付と終日予定）
		/// </summary>
		private void panel_weekhead_Paint(object sender, PaintEventArgs e)
		{
			// Wired to both the split container and its top panel. Column widths come from Panel2
			// less 15 pixels, so the header columns line up with the hour grid below.
			Rectangle r = splitContainer1.Panel2.Bounds;
			r.Width -= 15;
			Graphics g = e.Graphics;
			Rectangle fillRectangle = new Rectangle(0,0,r.Width-1,r.Height-1);
			Pen p = new Pen(Color.Black,1);
			int CellWidth = fillRectangle.Width / 8;		// セル幅
			Font day_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);

			#region 週モード
			if(ScheduleFlg == 1)
			{
				Rectangle r2 = new Rectangle(1,1,CellWidth,TitleHeigth);
				for(int i=0;i<2;i++)
				{
					r2.Y = i * r2.Height;
					// The second header row, the all-day list, is stretched to the full height of
					// the top panel.
					if(i == 1)
						r2.Height = splitContainer1.Panel1.Height;

					for(int j=0;j<8;j++)
					{
						Color headerColor = HeaderColor;
						if(i == 0)
						{
							if( checkMonday == false)
							{
								if(j == 1)
									headerColor = SundayColor;
								else if(j == 7)
									headerColor = SaturdayColor;
							}
							else if(j == 6)
							{
								headerColor = SaturdayColor;
							}
							else if(j == 7)
							{
								headerColor = SundayColor;
							}
						}

						r2.X = j * CellWidth;
						SolidBrush br = new SolidBrush(headerColor);
						g.FillRectangle(br,r2);
						g.DrawRectangle(p,r2);

						// 文字描画
						StringFormat drawFormat = new StringFormat();
						drawFormat.Alignment = StringAlignment.Center;
						drawFormat.LineAlignment = StringAlignment.Center;

						int dow = (int)FocusDay.DayOfWeek;
						// Date for column j. Sunday-first uses j - 1 - dow: with FocusDay on a
						// Wednesday, column 1 gives -3, the Sunday. Monday-first uses j - dow with
						// Sunday as 7: with FocusDay on a Sunday, column 1 gives -6, the Monday.
						DateTime day = FocusDay.AddDays(j - 1 - (int)FocusDay.DayOfWeek);
						if(checkMonday)
						{
							if(dow == 0)
								dow = 7;
							day = FocusDay.AddDays(j - dow);
						}

						if(j != 0 && i != 1)
						{
							if( checkMonday == false)
								g.DrawString(WeekDayName[j-1] + "(" + day.Day + ")",day_font,new SolidBrush(Color.White),r2,drawFormat);
							else
								g.DrawString(WeekDayName2[j-1] + "(" + day.Day + ")",day_font,new SolidBrush(Color.White),r2,drawFormat);
						}

						// 終日予定
						if(i == 1 && j != 0)
						{
							r2.Height = splitContainer1.Panel1.Height;
							string list = null;
							// weektop is FocusDay minus dow, the Sunday on or before it in both
							// layouts, so Monday-first columns start one day later through
							// AddDays(j).
							DateTime weektop = FocusDay.AddDays(-dow);
							for(int k=0;k<SList.Count;k++)
							{
								ScheduleItem sitem = SList[k];
								// Items with an end time are skipped; only items without one are
								// listed as all-day entries.
								if(sitem.EndTime)
									continue;

								DateTime from = checkMonday ? weektop.AddDays(j) : weektop.AddDays(j - 1);
								DateTime to = checkMonday ? weektop.AddDays(j + 1) : weektop.AddDays(j);
								// An item is listed in a column if it starts in that day, ends in
								// that day, or spans the whole day.
								if((from.Date <= sitem.StartDate && to.Date > sitem.StartDate)
									|| (from.Date <= sitem.EndDate && to.Date > sitem.EndDate)
									|| (from.Date >= sitem.StartDate && to.Date <= sitem.EndDate))
								{
									if(sitem.StartTime)
										list += sitem.StartDate.ToString("H:mm ");
									list += sitem.Title;
									// Items are separated by this two-character sequence, which
									// the draw call treats as a line break.
									list += "\n\r";
								}
							}
							g.DrawString(list,day_font,new SolidBrush(Color.White),r2,drawFormat);
							list = null;
						}
					}
				}
			}
			#endregion

			#region 日モード
			if(ScheduleFlg == 2)
			{
				Rectangle r2 = new Rectangle(1,1,CellWidth,TitleHeigth);
				for(int i=0;i<2;i++)
				{
					r2.Y = i * r2.Height;
					if(i == 1)
						r2.Height = splitContainer1.Panel1.Height;

					for(int j=0;j<2;j++)
					{
						Color headerColor = HeaderColor;
						r2.X = j * CellWidth;
						// The second column takes the rest of the width after the first cell.
						if(j == 1)
							r2.Width = fillRectangle.Width - CellWidth;

						SolidBrush br = new SolidBrush(headerColor);
						g.FillRectangle(br,r2);
						g.DrawRectangle(p,r2);

						// 文字描画
						StringFormat drawFormat = new StringFormat();
						drawFormat.Alignment = StringAlignment.Center;
						drawFormat.LineAlignment = StringAlignment.Center;

						if(j != 0 && i == 0)
						{
							// ddd writes the abbreviated day name in the current culture, such as
							// Mon or 月.
							g.DrawString(FocusDay.Date.ToString("yyyy/M/d (ddd)"),day_font,new SolidBrush(Color.White),r2,drawFormat);
						}

						// 終日予定
						if(i == 1)
						{
							r2.Height = splitContainer1.Panel1.Height;
							string list = null;
							// daystart keeps FocusDay's time of day, and these comparisons are
							// inclusive at both ends.
							DateTime daystart = FocusDay;
							DateTime dayend = FocusDay.AddDays(1).AddMilliseconds(-1);
							for(int k=0;k<SList.Count;k++)
							{
								ScheduleItem sitem = SList[k];
								if(sitem.EndTime)
									continue;

								if((daystart <= sitem.StartDate && dayend >= sitem.StartDate)
									|| (daystart <= sitem.EndDate && dayend >= sitem.EndDate)
									|| (daystart >= sitem.StartDate && dayend <= sitem.EndDate))
								{
									if(sitem.StartTime)
										list += sitem.StartDate.ToString("H:mm ");
									list += sitem.Title;
									list += "\n\r";
								}
							}
							g.DrawString(list,day_font,new SolidBrush(Color.White),r2,drawFormat);
							list = null;
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Rebuilds the 25-row panel height from the new Panel2 height in week and day modes and
		/// repaints the hour grid.
		/// </summary>
		private void splitContainer1_Panel2_SizeChanged(object sender, EventArgs e)
		{
			if(ScheduleFlg == 1 || ScheduleFlg == 2)
			{
				double cellHeigh = splitContainer1.Panel2.Height / 9;
				panel1.Height = (int)(cellHeigh*25);
				panel1.Width = splitContainer1.Panel2.Width;
				panel1.Invalidate();
			}
		}

		/// <summary>
		/// 週モードのクリック時日付の更新
		/// </summary>
		private void panel1_MouseClick(object sender, MouseEventArgs e)
		{
			// Only week mode maps clicks to days; clicks in day mode are ignored.
			if(ScheduleFlg == 1)
			{
				Rectangle r = new Rectangle(0,0,panel1.Bounds.Width-1,panel1.Bounds.Height-1);
				r.Inflate(-1,-1);

				// Same eight-column layout as painting: column 0 holds hour labels and columns 1
				// to 7 the days.
				int w = r.Width / 8;		// セル幅

				if(1 + w <= e.X && e.X < 8 * w)
				{
					// Day column 0 to 6. With w = 50, a click at x = 175 gives 2, Tuesday in
					// Sunday-first, Wednesday in Monday-first.
					int CellNo = (e.X - w) / w;
					int weekday = (int)FocusDay.DayOfWeek;
					// Sunday-first: the offset from FocusDay is column minus day of week.
					// Monday-first: Sunday counts as 7 and column 0 is Monday, so the offset is
					// column + 1 - weekday.
					int diff = CellNo - weekday;
					if(checkMonday)
					{
						if(weekday == 0)
							weekday = 7;
						diff = CellNo + 1 - weekday;
					}
					FocusDay = FocusDay.AddDays(diff);
					panel1.Invalidate();

					// スケジュールフォームに対しての処理
					List<ScheduleItem> scl = new List<ScheduleItem>();
					for(int i=0;i<Sbanner.Count;i++)
					{
						ScheduleItem sitem = Sbanner[i];
						if( sitem.StartDate.Date <= FocusDay.Date && FocusDay.Date <= sitem.EndDate.Date)
						{
							scl.Add(sitem);
						}
					}

					DateTime date = new DateTime(Year,Month,1);
					weekday = (int)date.DayOfWeek;
					if(weekday == 0 && checkMonday)
						weekday += 7;
					// Converts the new FocusDay to an SDate index with the month grid's start
					// offset: days from the 1st plus the number of cells before it.
					if(checkMonday)
						CellNo = (FocusDay.Date - date).Days + weekday - 1;
					else
						CellNo = (FocusDay.Date - date).Days + weekday;

					pMain.UpdateSceduleInfo(scl,SDate[CellNo]);
					pMain.Change_ScheduleDay(FocusDay);		//"yyyy年MM月"
				}
			}
		}

		/// <summary>
		/// 表示形式の切り替え 0:月 1:週 2:日
		/// </summary>
		public void ChangeForm(int n)
		{
			// Switches every instance's mode; month mode only repaints this control, week and day
			// modes lay out the panels and repaint them.
			ScheduleFlg = n;
			if(ScheduleFlg == 0)
			{
				splitContainer1.Visible = false;
				panel1.Visible = false;
				this.Invalidate();
			}

			if(ScheduleFlg == 1 || ScheduleFlg == 2)
			{
				splitContainer1.Visible = true;
				panel1.Visible = true;
				splitContainer1.Panel2.Controls.Add(panel1);

				// Same layout steps as Load: panel1 tall enough for 25 rows of one ninth of
				// Panel2, and the splitter two rows down.
				double cellHeigh = splitContainer1.Panel2.Height / 9;
				panel1.Height = (int)(cellHeigh*25);
				panel1.Width = splitContainer1.Panel2.Width - 20;

				splitContainer1.SplitterDistance = (int)cellHeigh * 2;
				splitContainer1.Panel1.Invalidate();
				panel1.Invalidate();
			}
		}

		/// <summary>
		/// 週・日モードの予定バー描画
		/// </summary>
		private static void DrawWeekSchedule(Graphics g,int cellWidth,int cellHeight,int StartHour,int EndHour,int Line,string Title,Color color,int Startmin,int Endmin)
		{
			// Week mode draws one segment per day column the slot range crosses (day d owns slots
			// d*25 to d*25+24); lane n sits at (n - 1) * 18 pixels into the column. Only a minute
			// value of exactly 30 moves an end by half a row.
			Pen pen = new Pen(Color.LightBlue,1);
			Font font = new Font("ＭＳ ゴシック", 8, FontStyle.Regular);

			if(ScheduleFlg == 1)
			{
				for(int d=0;d<7;d++)
				{
					int top = d * 25;
					if(StartHour < top + 25 && top <= EndHour)
					{
						// Day column d starts one cellWidth further right, past the time column.
						int posx = 2 + d * cellWidth + cellWidth + (Line - 1) * TitleHeigth;	// 配置位置
						int startofs = 0;
						if(Startmin == 30)
							startofs = cellHeight / 2;
						int endofs = cellHeight;
						if(Endmin == 30)
							endofs = cellHeight / 2;
						// 開始位置
						int starty = 2;
						// Only the start day's segment begins at its hour row; continued segments
						// begin at the top.
						if(top <= StartHour)
							starty = 2 + StartHour % 25 * cellHeight + 2 + startofs;
						// 終了位置
						int endy = 2 + cellHeight * 25;
						// For an end of 11:00 (Endmin 0) endofs is a full row, so endy lands at
						// the top of row 11: 2 + 12c - 2 - c = 11c. An end of 11:30 lands at the
						// middle of row 11.
						if(top + 25 > EndHour)
							endy = 2 + (EndHour % 25 + 1) * cellHeight - 2 - endofs;

						Rectangle sRectangle = new Rectangle(posx,starty,TitleHeigth,endy - starty);
						SolidBrush br = new SolidBrush(color);
						g.FillRectangle(br,sRectangle);
						g.DrawRectangle(pen,sRectangle);

						// 文字列
						StringFormat sf = new StringFormat();
						sf.Alignment = StringAlignment.Center;
						sf.LineAlignment = StringAlignment.Center;
						// Vertical text direction lets titles run down the narrow 18-pixel bar.
						sf.FormatFlags = StringFormatFlags.DirectionVertical;
						sRectangle.Inflate(-1,-1);
						g.DrawString(Title,font,new SolidBrush(Color.White),sRectangle,sf);
					}
				}
				return;
			}

			if(ScheduleFlg == 2)
			{
				// With top starting at 0 and stepping by 25 this loop body runs once, for top = 0.
				for(int top=0;top<2;top+=25)
				{
					if(StartHour < top + 25 && top <= EndHour)
					{
						// Bars start right of the time column, which is one eighth of the width.
						int posx = 2 + cellWidth / 8 + (Line - 1) * TitleHeigth;	// 配置位置
						int startofs = 0;
						if(Startmin == 30)
							startofs = cellHeight / 2;
						int endofs = 0;
						if(Endmin == 30)
							endofs = cellHeight / 2;
						// 開始位置
						int starty = 2;
						if(top <= StartHour)
							starty = 2 + StartHour % 25 * cellHeight + 2 + startofs;
						// 終了位置
						int endy = 2 + cellHeight * 25;
						if(top + 25 > EndHour)
							endy = 2 + EndHour % 25 * cellHeight - 2 + endofs;

						Rectangle sRectangle = new Rectangle(posx,starty,TitleHeigth,endy - starty);
						SolidBrush br = new SolidBrush(color);
						g.FillRectangle(br,sRectangle);
						g.DrawRectangle(pen,sRectangle);

						// 文字列
						StringFormat sf = new StringFormat();
						sf.Alignment = StringAlignment.Center;
						sf.LineAlignment = StringAlignment.Center;
						sf.FormatFlags = StringFormatFlags.DirectionVertical;
						sRectangle.Inflate(-1,-1);
						g.DrawString(Title,font,new SolidBrush(Color.White),sRectangle,sf);
					}
				}
			}
		}

		#region 印刷
		/// <summary>
		/// Shows the printer dialog, then prints through a StandardPrintController, which prints
		/// without the progress dialog. Any exception while printing shows a message box.
		/// </summary>
		public void Print()
		{
			try
			{
				if(printDialog1.ShowDialog() == DialogResult.OK)
				{
					printDocument1.PrintController = new StandardPrintController();
					printDocument1.Print();
				}
			}
			catch
			{
				MessageBox.Show("印刷エラー");
			}
		}

		public void PrinterSetup()
		{
			pageSetupDialog1.ShowDialog();
		}

		public void PrintPreview()
		{
			// Mono's preview and print dialog leave their own PrintController on the document.
			printDocument1.PrintController = new StandardPrintController();
			// The preview dialog is bound to printDocument1, so the same PrintPage handler renders
			// the preview.
			printPreviewDialog1.ShowDialog();
		}

		private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
		{
			curPage = 0;
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			// On a printer Mono places text in points but shapes in 1/100 inch; points scaled to 1/100 inch keep both together (text prints at 72% size).
			if(!printDocument1.PrintController.IsPreview) { e.Graphics.PageUnit = GraphicsUnit.Point; e.Graphics.ScaleTransform(0.72f, 0.72f); }
			// Print returns false, so the page is the last one and exactly one page is produced.
			if(Print(curPage,e))
				e.HasMorePages = true;
			else
				e.HasMorePages = false;
			curPage++;
		}

		/// <summary>
		/// Picks the page renderer for the current display mode; month mode is the fallback for any
		/// other value of ScheduleFlg.
		/// </summary>
		private bool Print(int curPage, PrintPageEventArgs e)
		{
			if(ScheduleFlg == 2)
				MonthlyScheduleBox_Daily_Print(e);
			else if(ScheduleFlg == 1)
				MonthlyScheduleBox_Weekly_Print(e);
			else
				MonthlyScheduleBox_Monthly_Print(e);
			return false;
		}

		/// <summary>
		/// 月モード印刷
		/// </summary>
		private void MonthlyScheduleBox_Monthly_Print(PrintPageEventArgs e)
		{
			// Renders the month grid on the page: a 36-unit title, an 18-unit weekday row at r.Top
			// + 36, and six cell rows from r.Top + 54.
			DateTime date = new DateTime(Year,Month,1);		// 表示月
			int weekday = (int)(date.DayOfWeek);
			if( weekday == 0 && checkMonday)
			{
				weekday += 7;
			}

			Graphics g = e.Graphics;
			Rectangle r = e.MarginBounds;
			Pen p = new Pen(Color.Gray,1);
			r.Inflate(-1,-1);

			int CellWidth = r.Width / 7;				// セル幅
			// 54 is the title height plus the weekday row; the remaining height is split among six
			// rows.
			int CellHeight = (r.Height - 54) / 6;		// セル高さ

			Font wd_font = new Font("ＭＳ ゴシック", 10, FontStyle.Regular);
			Font day_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);
			Font warekiday_font = new Font("San Serif", 8, FontStyle.Regular);

			// 表題
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			titleFormat.LineAlignment = StringAlignment.Center;
			Font title_font = new Font("ＭＳ ゴシック", 18, FontStyle.Bold);
			string title = Year.ToString() + "年" + Month.ToString() + "月";
			Rectangle titleRectangle = new Rectangle(r.X,r.Y,r.Width,36);
			g.DrawString(title,title_font,new SolidBrush(Color.Black),titleRectangle,titleFormat);

			Rectangle r2 = new Rectangle(r.Left,r.Top + 36,CellWidth,TitleHeigth);
			for(int i=0;i<7;i++)
			{
				// 日付セル
				Color headerColor = HeaderColor;
				if( checkMonday == false)
				{
					if(i == 0)
						headerColor = SundayColor;
					else if(i == 6)
						headerColor = SaturdayColor;
				}
				else if(i == 5)
				{
					headerColor = SaturdayColor;
				}
				else if(i == 6)
				{
					headerColor = SundayColor;
				}

				r2.X = r.Left + i * CellWidth;
				SolidBrush br = new SolidBrush(headerColor);
				g.FillRectangle(br,r2);
				g.DrawRectangle(p,r2);

				// 文字描画
				StringFormat drawFormat = new StringFormat();
				drawFormat.Alignment = StringAlignment.Center;
				drawFormat.LineAlignment = StringAlignment.Center;
				if( checkMonday == false)
					g.DrawString(WeekDayName[i],wd_font,new SolidBrush(Color.White),r2,drawFormat);
				else
					g.DrawString(WeekDayName2[i],wd_font,new SolidBrush(Color.White),r2,drawFormat);
			}

			// 日付セル
			Rectangle fillRectangle = new Rectangle(r.Left,r.Top,CellWidth,CellHeight);
			int cnt;
			if( checkMonday == false)
				cnt = -weekday;
			else
				cnt = 1-weekday;
			for(int cy=0;cy<6;cy++)
			{
				// Row tops mirror the screen layout shifted by the title, starting just below the
				// weekday row.
				fillRectangle.Y = r.Top + 54 + cy * CellHeight;
				for(int idow=0;idow<7;idow++)
				{
					DateTime dt = date.AddDays(cnt);
					fillRectangle.X = r.Left + idow * CellWidth;

					Color cellColor = CellColor;
					// Same colour precedence as on screen: other months, then the focused day,
					// then weekend columns, then holidays.
					if( dt.Month != this.Month)
					{
						cellColor = OutCellColor;
					}
					else if(dt.Date == FocusDay.Date)
					{
						cellColor = TodayColor;
					}
					else if( checkMonday == false)
					{
						if(idow == 0)
							cellColor = Color.MistyRose;	// 日曜日
						else if(idow == 6)
							cellColor = Color.AliceBlue;	// 土曜日

						try
						{
							if( pMain.holiday.IsHoliday(dt) == true)	// 祝日
							{
								cellColor = Color.MistyRose;
							}
						}
						catch
						{
							Console.Write("holyday.iniがありません。");
						}
					}
					else
					{
						if(idow == 5)
							cellColor = Color.AliceBlue;	// 土曜日
						else if(idow == 6)
							cellColor = Color.MistyRose;	// 日曜日

						try
						{
							if( pMain.holiday.IsHoliday(dt) == true)	// 祝日
							{
								cellColor = Color.MistyRose;
							}
						}
						catch
						{
							Console.Write("holyday.iniがありません。");
						}
					}
					SolidBrush br = new SolidBrush(cellColor);
					g.FillRectangle(br,fillRectangle);
					g.DrawRectangle(p,fillRectangle);

					// 日付ラベル
					Rectangle r3 = fillRectangle;
					r3.Inflate(-1,-1);
					StringFormat drawFormat = new StringFormat();
					drawFormat.Alignment = StringAlignment.Near;
					drawFormat.LineAlignment = StringAlignment.Near;
					cellColor = WeekDayColor;
					if( checkMonday == false)
					{
						if(idow == 0)
							cellColor = SundayColor;
						else if(idow == 6)
							cellColor = SaturdayColor;
					}
					else if(idow == 5)
					{
						cellColor = SaturdayColor;
					}
					else if(idow == 6)
					{
						cellColor = SundayColor;
					}
					if( dt.Month != this.Month)
					{
						cellColor = OutTextColor;
					}
					else
					{
						try
						{
							if( pMain.holiday.IsHoliday(dt) == true)	// 祝日
							{
								cellColor = HolidayColr;
							}
						}
						catch
						{
						}
					}
					g.DrawString(dt.Day.ToString(),day_font,new SolidBrush(cellColor),r3,drawFormat);
					cnt ++;
				}
			}

			// 予定（バナー表示）
			for(int i=0;i<=BannerUse.GetUpperBound(0);i++)
			{
				for(int j=0;j<=BannerUse.GetUpperBound(1);j++)
				{
					// Printing shares BannerUse with the screen painter and clears it first, so
					// the next screen paint rebuilds it too.
					BannerUse[i,j] = false;
				}
			}

			DateTime topdate;		// 表示開始日
			if( checkMonday == false)
				topdate = date.AddDays(-weekday);
			else
				topdate = date.AddDays(1-weekday);
			for(int i=0;i<Sbanner.Count;i++)
			{
				ScheduleItem sitem = Sbanner[i];
				TimeSpan ts = sitem.StartDate - topdate;
				TimeSpan te = sitem.EndDate - topdate;

				// 開始日、終了日
				int startday = ts.Days;
				if(startday < 0) startday = 0;
				int endday = te.Days;
				if(endday > 41) endday = 41;

				// 使用可能位置を調べる
				int lineno = 1;
				for(;lineno<10;lineno++)
				{
					int iday = startday;
					for(;iday <= endday;iday ++)
					{
						if( BannerUse[iday,lineno] == true)
							break;
					}
					if(iday > endday)
						break;
				}

				// バナー表示
				if( lineno < 10)
				{
					// The origin passed is the weekday row's top; DrawBanner adds 18 plus the slot
					// offset, placing slot 1 just below each row's date label.
					DrawBanner(g,r.Left,r.Top + 36,CellWidth,CellHeight,startday,endday,lineno,sitem.Title,sitem.sColor);

					// 使用中マーク
					for(int iday = startday;iday <= endday;iday ++)
						BannerUse[iday,lineno] = true;
				}
			}

			// 日付
			fillRectangle = new Rectangle(2,2,CellWidth,CellHeight);
			int line = 0;
			if( checkMonday == false)
				cnt = -weekday;
			else
				cnt = 1-weekday;
			for(int i=0;i<6;i++)
			{
				// The text pass uses the same row tops and cell order as the fill pass, so the
				// index line matches SDate and BannerUse.
				fillRectangle.Y = r.Top + 54 + i * CellHeight;
				for(int j=0;j<7;j++)
				{
					DateTime day = date.AddDays(cnt);

					// 休日チェック
					string holydate = "";
					try
					{
						pMain.holiday.GetHolidayName(day,ref holydate);
					}
					catch
					{
					}

					try
					{
						// 和暦
						Wareki_Data warekidata = new Wareki_Data();
						pMain.wareki.GetKyuurekiData(day,ref warekidata);

						fillRectangle.X = r.Left + j * CellWidth;

						// Each cell's text is clipped to that cell on the page.
						g.SetClip(fillRectangle);

						// 予定置き場
						r2 = fillRectangle;
						r2.Inflate(-1,-1);
						int q = r2.Y;		// 予定描画場所（Y初期値）
						int line_no;

						// 文字描画
						StringFormat drawFormat = new StringFormat();
						drawFormat.Alignment = StringAlignment.Near;
						drawFormat.LineAlignment = StringAlignment.Near;

						if(checkWareki)
						{
							r2.Y += 1;
							// 六曜
							drawFormat.Alignment = StringAlignment.Far;
							drawFormat.LineAlignment = StringAlignment.Near;
							g.DrawString(warekidata.Rokuyou,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
						}

						// 行数を確保する
						BannerUse[line,0] = true;

						// 祝日名
						if( holydate.Length > 0 && checkHoliday)
						{
							line_no = GetDrawLine(line);
							r2.Y = q + TitleHeigth*line_no;
							drawFormat.Alignment = StringAlignment.Near;
							drawFormat.LineAlignment = StringAlignment.Near;
							g.DrawString(holydate,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
						}

						// 雑節
						if( warekidata.Sekki != null && checkWareki)
						{
							line_no = GetDrawLine(line);
							r2.Y = q + TitleHeigth*line_no;
							drawFormat.Alignment = StringAlignment.Near;
							drawFormat.LineAlignment = StringAlignment.Near;
							g.DrawString(warekidata.Sekki,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
						}
						if( warekidata.Zassetsu != null && checkWareki)
						{
							line_no = GetDrawLine(line);
							r2.Y = q + TitleHeigth*line_no;
							drawFormat.Alignment = StringAlignment.Near;
							drawFormat.LineAlignment = StringAlignment.Near;
							g.DrawString(warekidata.Zassetsu,warekiday_font,new SolidBrush(Color.Gray),r2,drawFormat);
						}

						// 予定
						for(int k=0;k<SDate[line].Count;k++)
						{
							ScheduleItem sitem = SDate[line][k];

							line_no = GetDrawLine(line);
							r2.Y = q + TitleHeigth*line_no;
							drawFormat.Alignment = StringAlignment.Near;
							drawFormat.LineAlignment = StringAlignment.Near;
							drawFormat.FormatFlags = StringFormatFlags.NoWrap;

							string time = sitem.StartDate.ToString("H:mm ");
							if( sitem.StartTime == false)
								time = null;
							g.DrawString(time + sitem.Title,warekiday_font,new SolidBrush(sitem.sColor),r2,drawFormat);
						}
					}
					catch
					{
					}

					cnt ++;
					line ++;
				}
			}
		}

		/// <summary>
		/// 週モード印刷
		/// </summary>
		private void MonthlyScheduleBox_Weekly_Print(PrintPageEventArgs e)
		{
			// Renders the week view on the page: title, weekday row, an all-day row one cell tall,
			// then 25 hour rows over eight columns.
			Graphics g = e.Graphics;
			Rectangle r = e.MarginBounds;

			// 表題
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			titleFormat.LineAlignment = StringAlignment.Center;
			Font title_font = new Font("ＭＳ ゴシック", 18, FontStyle.Bold);
			string title = Year.ToString() + "年" + Month.ToString() + "月";
			Rectangle titleRectangle = new Rectangle(r.X,r.Y,r.Width,36);
			g.DrawString(title,title_font,new SolidBrush(Color.Black),titleRectangle,titleFormat);
			r.Y = r.Y + 36;
			r.Height -= 36;

			List<ScheduleItem> scl = new List<ScheduleItem>();
			Pen p = new Pen(Color.LightGray,1);
			int CellWidth = r.Width / 8;		// セル幅
			// 26 rows of height fit the all-day row plus 25 hour rows; the 18-unit weekday row
			// takes extra space.
			int CellHeight = r.Height / 26;		// セル高さ
			Font day_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);
			Font time_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);

			// ヘッダー
			Rectangle r2 = new Rectangle(1,1,CellWidth,TitleHeigth);
			for(int i=0;i<2;i++)
			{
				r2.Y = r.Top + i * TitleHeigth;
				if(i == 1)
					r2.Height = CellHeight;

				for(int j=0;j<8;j++)
				{
					Color headerColor = HeaderColor;
					if(i == 0)
					{
						if( checkMonday == false)
						{
							if(j == 1)
								headerColor = SundayColor;
							else if(j == 7)
								headerColor = SaturdayColor;
						}
						else if(j == 6)
						{
							headerColor = SaturdayColor;
						}
						else if(j == 7)
						{
							headerColor = SundayColor;
						}
					}

					r2.X = r.Left + j * CellWidth;
					SolidBrush br = new SolidBrush(headerColor);
					g.FillRectangle(br,r2);
					g.DrawRectangle(p,r2);

					StringFormat drawFormat = new StringFormat();
					drawFormat.Alignment = StringAlignment.Center;
					drawFormat.LineAlignment = StringAlignment.Center;

					int dow = (int)FocusDay.DayOfWeek;
					DateTime day = FocusDay.AddDays(j - 1 - (int)FocusDay.DayOfWeek);
					if(checkMonday)
					{
						if(dow == 0)
							dow = 7;
						day = FocusDay.AddDays(j - dow);
					}

					if(j != 0 && i != 1)
					{
						if( checkMonday == false)
							g.DrawString(WeekDayName[j-1] + "(" + day.Day + ")",day_font,new SolidBrush(Color.White),r2,drawFormat);
						else
							g.DrawString(WeekDayName2[j-1] + "(" + day.Day + ")",day_font,new SolidBrush(Color.White),r2,drawFormat);
					}

					// 終日予定
					if(i == 1 && j != 0)
					{
						// The all-day cell height is reset to the on-screen top panel height for
						// the remaining columns of the row.
						r2.Height = splitContainer1.Panel1.Height;
						string list = null;
						DateTime weektop = FocusDay.AddDays(-dow);
						for(int k=0;k<SList.Count;k++)
						{
							ScheduleItem sitem = SList[k];
							if(sitem.EndTime)
								continue;

							DateTime from = checkMonday ? weektop.AddDays(j) : weektop.AddDays(j - 1);
							DateTime to = checkMonday ? weektop.AddDays(j + 1) : weektop.AddDays(j);
							if((from.Date <= sitem.StartDate && to.Date > sitem.StartDate)
								|| (from.Date <= sitem.EndDate && to.Date > sitem.EndDate)
								|| (from.Date >= sitem.StartDate && to.Date <= sitem.EndDate))
							{
								if(sitem.StartTime)
									list += sitem.StartDate.ToString("H:mm ");
								list += sitem.Title;
								list += "\n\r";
							}
						}
						g.DrawString(list,day_font,new SolidBrush(Color.White),r2,drawFormat);
						list = null;
					}
				}
			}
			// The hour grid starts below the weekday row and the all-day row.
			r.Y = r.Y + TitleHeigth + CellHeight;

			// 時刻欄
			r2 = new Rectangle(1,1,CellWidth,CellHeight);
			int hour = 0;
			for(int i=0;i<25;i++)
			{
				r2.Y = r.Top + i * CellHeight;
				for(int j=0;j<8;j++)
				{
					r2.X = r.Left + j * CellWidth;
					Color cellColor = CellColor;
					// Focused column mapping as on screen: column 0 holds hours, Sunday becomes 7
					// in Monday-first layout.
					int focuscol = (int)FocusDay.DayOfWeek + 1;
					if(checkMonday)
					{
						focuscol = (int)FocusDay.DayOfWeek;
						if(focuscol == 0)
							focuscol = 7;
					}
					if(j == focuscol)
					{
						cellColor = TodayColor;
					}
					else if( checkMonday == false)
					{
						if(j == 1)
							cellColor = Color.MistyRose;
						else if(j == 7)
							cellColor = Color.AliceBlue;
					}
					else if(j == 6)
					{
						cellColor = Color.MistyRose;
					}
					else if(j == 7)
					{
						cellColor = Color.AliceBlue;
					}

					SolidBrush br = new SolidBrush(cellColor);
					g.FillRectangle(br,r2);
					g.DrawRectangle(p,r2);

					StringFormat drawFormat = new StringFormat();
					drawFormat.Alignment = StringAlignment.Near;
					drawFormat.LineAlignment = StringAlignment.Near;
					cellColor = Color.Gray;
					if(j == 0)
					{
						g.DrawString(hour.ToString() + ":00",time_font,new SolidBrush(cellColor),r2,drawFormat);
						hour++;
					}
				}
			}

			// 週予定
			try
			{
				for(int i=0;i<=WeekBannerUse.GetUpperBound(0);i++)
				{
					for(int j=0;j<=WeekBannerUse.GetUpperBound(1);j++)
					{
						WeekBannerUse[i,j] = false;
					}
				}

				DateTime weekstart = FocusDay.Date.AddDays(-(int)FocusDay.DayOfWeek);
				DateTime weekend = FocusDay.Date.AddDays(7 - (int)FocusDay.DayOfWeek);
				if(checkMonday)
				{
					int dow = (int)FocusDay.DayOfWeek;
					if(dow == 0)
						dow = 7;
					weekstart = FocusDay.Date.AddDays(1 - dow);
					weekend = FocusDay.Date.AddDays(8 - dow);
				}

				for(int i=0;i<SList.Count;i++)
				{
					ScheduleItem sitem = SList[i];
					if(sitem.StartTime && sitem.Banner)
					{
						if(sitem.StartDate.Date < weekend && weekstart <= sitem.EndDate.Date)
						{
							scl.Add(sitem);
							TimeSpan ts = sitem.StartDate - weekstart;
							TimeSpan te = sitem.EndDate - weekstart;

							int starthour = ts.Days * 25 + ts.Hours;
							int startmin = ts.Minutes;
							if(starthour < 0)
							{
								starthour = 0;
								startmin = 0;
							}
							int endhour = te.Days * 25 + te.Hours;
							int endmin = te.Minutes;
							if(endhour > 174)
							{
								endhour = 174;
								endmin = 0;
							}

							// 使用可能位置を調べる
							int lineno = 1;
							for(;lineno<10;lineno++)
							{
								int ihour = starthour;
								for(;ihour <= endhour;ihour++)
								{
									if(WeekBannerUse[ihour,lineno] == true)
										break;
								}
								if(ihour > endhour)
									break;
							}

							if(lineno < 10)
							{
								// Page version of the bar drawing: passes the grid origin so bars
								// line up with the page's hour rows.
								DrawWeekSchedule2(g,r.Left,r.Top,CellWidth,CellHeight,starthour,endhour,lineno,sitem.Title,sitem.sColor,startmin,endmin);

								for(int ihour = starthour;ihour <= endhour;ihour++)
									WeekBannerUse[ihour,lineno] = true;
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 日モード印刷
		/// </summary>
		private void MonthlyScheduleBox_Daily_Print(PrintPageEventArgs e)
		{
			// Renders the day view on the page: title, a date header, an all-day row and 25 hour
			// rows in a time column plus one wide column.
			Graphics g = e.Graphics;
			Rectangle r = e.MarginBounds;

			// 表題
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			titleFormat.LineAlignment = StringAlignment.Center;
			Font title_font = new Font("ＭＳ ゴシック", 18, FontStyle.Bold);
			string title = Year.ToString() + "年" + Month.ToString() + "月";
			Rectangle titleRectangle = new Rectangle(r.X,r.Y,r.Width,36);
			g.DrawString(title,title_font,new SolidBrush(Color.Black),titleRectangle,titleFormat);
			r.Y = r.Y + 36;
			r.Height -= 36;

			List<ScheduleItem> scl = new List<ScheduleItem>();
			Pen p = new Pen(Color.LightGray,1);
			int CellWidth = r.Width / 8;							// セル幅
			// The 18-unit header row is taken out first and the rest is shared by the all-day row
			// and 25 hour rows.
			int CellHeight = (r.Height - TitleHeigth) / 26;		// セル高さ
			Font day_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);
			Font time_font = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);

			// ヘッダー
			Rectangle r2 = new Rectangle(r.Left,r.Top,CellWidth,TitleHeigth);
			for(int i=0;i<2;i++)
			{
				r2.Y = r.Top + i * TitleHeigth;
				if(i == 1)
					r2.Height = CellHeight;

				for(int j=0;j<2;j++)
				{
					Color headerColor = HeaderColor;
					r2.X = r.Left + j * CellWidth;
					if(j == 1)
						r2.Width = r.Width - CellWidth;

					SolidBrush br = new SolidBrush(headerColor);
					g.FillRectangle(br,r2);
					g.DrawRectangle(p,r2);

					StringFormat drawFormat = new StringFormat();
					drawFormat.Alignment = StringAlignment.Center;
					drawFormat.LineAlignment = StringAlignment.Center;

					if(j != 0 && i == 0)
					{
						g.DrawString(FocusDay.Date.ToString("yyyy/M/d (ddd)"),day_font,new SolidBrush(Color.White),r2,drawFormat);
					}

					// 終日予定
					if(i == 1)
					{
						r2.Height = splitContainer1.Panel1.Height;
						string list = null;
						DateTime daystart = FocusDay;
						DateTime dayend = FocusDay.AddDays(1).AddMilliseconds(-1);
						for(int k=0;k<SList.Count;k++)
						{
							ScheduleItem sitem = SList[k];
							if(sitem.EndTime)
								continue;

							if((daystart <= sitem.StartDate && dayend >= sitem.StartDate)
								|| (daystart <= sitem.EndDate && dayend >= sitem.EndDate)
								|| (daystart >= sitem.StartDate && dayend <= sitem.EndDate))
							{
								if(sitem.StartTime)
									list += sitem.StartDate.ToString("H:mm ");
								list += sitem.Title;
								list += "\n\r";
							}
						}
						g.DrawString(list,day_font,new SolidBrush(Color.White),r2,drawFormat);
						list = null;
					}
				}
			}
			r.Y = r.Y + TitleHeigth + CellHeight;

			// 時刻欄
			r2 = new Rectangle(1,1,CellWidth,CellHeight);
			// The time column is one eighth of the page width.
			int timeWidth = CellWidth;		// 時刻欄の幅
			int hour = 0;
			for(int i=0;i<25;i++)
			{
				r2.Y = r.Y + i * CellHeight;
				for(int j=0;j<2;j++)
				{
					if(j == 0)
					{
						r2.X = r.Left;
						r2.Width = timeWidth;
					}
					else
					{
						r2.X = r.Left + timeWidth;
						r2.Width = r.Width - timeWidth;
					}

					Color cellColor = CellColor;
					SolidBrush br = new SolidBrush(cellColor);
					g.FillRectangle(br,r2);
					g.DrawRectangle(p,r2);

					StringFormat drawFormat = new StringFormat();
					drawFormat.Alignment = StringAlignment.Near;
					drawFormat.LineAlignment = StringAlignment.Near;
					cellColor = Color.Gray;
					if(j == 0)
					{
						g.DrawString(hour.ToString() + ":00",time_font,new SolidBrush(cellColor),r2,drawFormat);
						hour++;
					}
				}
			}

			// 日予定
			try
			{
				for(int i=0;i<=DayBannerUse.GetUpperBound(0);i++)
				{
					for(int j=0;j<=DayBannerUse.GetUpperBound(1);j++)
					{
						DayBannerUse[i,j] = false;
					}
				}

				DateTime daystart = FocusDay.Date;
				DateTime dayend = FocusDay.AddDays(1).AddMilliseconds(-1);
				for(int i=0;i<SList.Count;i++)
				{
					ScheduleItem sitem = SList[i];
					if(sitem.StartTime && sitem.Banner && !(daystart >= sitem.EndDate) && !(dayend <= sitem.StartDate))
					{
						scl.Add(sitem);
						TimeSpan ts = TimeSpan.Zero;
						if(sitem.StartDate.Date == daystart.Date)
							ts = sitem.StartDate - daystart;
						TimeSpan te = sitem.EndDate - daystart;

						int starthour = ts.Hours;
						int startmin = ts.Minutes;
						if(starthour < 0)
						{
							starthour = 0;
							startmin = 0;
						}
						int endhour = te.Hours;
						int endmin = te.Minutes;
						if(endhour > 24 || te.Days > 0)
						{
							endhour = 24;
							endmin = 0;
						}

						// 使用可能位置を調べる
						int lineno = 1;
						for(;lineno<10;lineno++)
						{
							int ihour = starthour;
							for(;ihour <= endhour;ihour++)
							{
								if(DayBannerUse[ihour,lineno] == true)
									break;
							}
							if(ihour > endhour)
								break;
						}

						if(lineno < 10)
						{
							// The origin is moved right by the time column, and the bar routine
							// adds a further eighth of cellWidth before the first lane.
							DrawWeekSchedule2(g,r.Left + timeWidth,r.Top,CellWidth,CellHeight,starthour,endhour,lineno,sitem.Title,sitem.sColor,startmin,endmin);

							for(int ihour = starthour;ihour <= endhour;ihour++)
								DayBannerUse[ihour,lineno] = true;
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 印刷用の週・日モード予定バー描画
		/// </summary>
		private static void DrawWeekSchedule2(Graphics g,int px,int py,int cellWidth,int cellHeight,int StartHour,int EndHour,int Line,string Title,Color color,int Startmin,int Endmin)
		{
			// Same bar geometry as DrawWeekSchedule, but measured from the px, py origin passed in
			// instead of the fixed 2-pixel screen margin.
			Pen pen = new Pen(Color.LightBlue,1);
			Font font = new Font("ＭＳ ゴシック", 8, FontStyle.Regular);

			if(ScheduleFlg == 1)
			{
				for(int d=0;d<7;d++)
				{
					int top = d * 25;
					if(StartHour < top + 25 && top <= EndHour)
					{
						int posx = px + d * cellWidth + cellWidth + (Line - 1) * TitleHeigth;	// 配置位置
						int startofs = 0;
						if(Startmin == 30)
							startofs = cellHeight / 2;
						int endofs = cellHeight;
						if(Endmin == 30)
							endofs = cellHeight / 2;
						// 開始位置
						int starty = py;
						// The start row offset adds 2 units plus half a row when Startmin is 30,
						// as on screen.
						if(top <= StartHour)
							starty = py + StartHour % 25 * cellHeight + 2 + startofs;
						// 終了位置
						int endy = py + cellHeight * 25;
						if(top + 25 > EndHour)
							endy = py + (EndHour % 25 + 1) * cellHeight - 2 - endofs;

						Rectangle sRectangle = new Rectangle(posx,starty,TitleHeigth,endy - starty);
						SolidBrush br = new SolidBrush(color);
						g.FillRectangle(br,sRectangle);
						g.DrawRectangle(pen,sRectangle);

						// 文字列
						StringFormat sf = new StringFormat();
						sf.Alignment = StringAlignment.Center;
						sf.LineAlignment = StringAlignment.Center;
						sf.FormatFlags = StringFormatFlags.DirectionVertical;
						sRectangle.Inflate(-1,-1);
						g.DrawString(Title,font,new SolidBrush(Color.White),sRectangle,sf);
					}
				}
				return;
			}

			if(ScheduleFlg == 2)
			{
				// With top starting at 0 and stepping by 25 this loop body runs once.
				for(int top=0;top<2;top+=25)
				{
					if(StartHour < top + 25 && top <= EndHour)
					{
						int posx = px + cellWidth / 8 + (Line - 1) * TitleHeigth;	// 配置位置
						int startofs = 0;
						if(Startmin == 30)
							startofs = cellHeight / 2;
						int endofs = 0;
						if(Endmin == 30)
							endofs = cellHeight / 2;
						// 開始位置
						int starty = py;
						if(top <= StartHour)
							starty = py + StartHour % 25 * cellHeight + 2 + startofs;
						// 終了位置
						int endy = py + cellHeight * 25;
						if(top + 25 > EndHour)
							endy = py + EndHour % 25 * cellHeight - 2 + endofs;

						Rectangle sRectangle = new Rectangle(posx,starty,TitleHeigth,endy - starty);
						SolidBrush br = new SolidBrush(color);
						g.FillRectangle(br,sRectangle);
						g.DrawRectangle(pen,sRectangle);

						// 文字列
						StringFormat sf = new StringFormat();
						sf.Alignment = StringAlignment.Center;
						sf.LineAlignment = StringAlignment.Center;
						sf.FormatFlags = StringFormatFlags.DirectionVertical;
						sRectangle.Inflate(-1,-1);
						g.DrawString(Title,font,new SolidBrush(Color.White),sRectangle,sf);
					}
				}
			}
		}
		#endregion

		private void MonthlyScheduleBox_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking anywhere on the month grid asks pMain to add a schedule; the clicked
			// day is set by the MouseClick handler that runs first.
			pMain.AddSchedule();
		}

		private void panel1_DoubleClick(object sender, EventArgs e)
		{
			pMain.AddSchedule();
		}

		private void splitContainer1_Panel2_Scroll(object sender, ScrollEventArgs e)
		{
			// Vertical scrolling moves the hour panel up by the scroll value, so its top stays at
			// minus the scroll offset.
			if(e.ScrollOrientation == ScrollOrientation.VerticalScroll)
			{
				panel1.Top = -e.NewValue;
			}
		}
	}
}
