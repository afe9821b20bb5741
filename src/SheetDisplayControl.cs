/*
 * Displays one sheet from DataManager's sheet list at index visiblesheetnum, lets the user add,
 * insert, move, delete and page through sheets, and records freehand strokes drawn with the mouse.
 * Redraw renders the visible sheet into an off-screen image buffer and adds the top-left action
 * box, the page counter, the database name and optional statistics. While a stroke is in progress,
 * the mouse handlers collect points in lineset and clear drawbuffer, so OnPaint draws only the
 * newest segments over the pixels already on screen. On mouse up the stroke joins the sheet and is
 * drawn into the buffer, or for the eraser the buffer is rebuilt. Reading VisibleSheet adds a
 * default sheet whenever the list is empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HandNotes
{
	public class SheetDisplayControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Off-screen image of the visible sheet, built by Redraw. OnPaint copies it to the screen
		/// whenever drawbuffer is true.
		/// </summary>
		private System.Drawing.Image buffer;

		/// <summary>
		/// Stroke being drawn between mouse down and mouse up. It is null when no stroke is in
		/// progress and is cleared by the navigation methods.
		/// </summary>
		private LineSet lineset;
		private int visiblesheetnum;

		private string bottomtext = "";

		private bool showstatistics;

		private ActionBoxClickEventHandler actionBoxClickHandler;

		public float Thickness = 2;

		/// <summary>
		/// False while a stroke is being drawn, so OnPaint skips the full buffer copy. OnPaint sets
		/// it back to true after each paint.
		/// </summary>
		private bool drawbuffer;

		public delegate void ActionBoxClickEventHandler();

		public event ActionBoxClickEventHandler ActionBoxClicked {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				actionBoxClickHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				actionBoxClickHandler -= value;
			}
		}

		private System.ComponentModel.IContainer components;

		public SheetDisplayControl()
		{
			InitializeComponent();

			Refresh();
		}

		/// <summary>
		/// If no sheets exist, adds one with the configured default color and style before showing
		/// index 0.
		/// </summary>
		public void First()
		{
			if (DataManager.SheetsCount==0)
			{
				Sheet s = new Sheet();
				s.SheetColor = ConfigManager.StdSheetColor;
				s.Style = ConfigManager.StdSheetStyle;
				DataManager.SheetsAdd(s);
			}

			this.lineset = null;

			visiblesheetnum = 0;

			Redraw();
		}

		/// <summary>
		/// With no sheets this delegates to First, which creates one.
		/// </summary>
		public void Last()
		{
			if (DataManager.SheetsCount==0)
			{
				this.First();
				return;
			}

			this.lineset = null;

			visiblesheetnum = DataManager.SheetsCount-1;

			Redraw();
		}

		public void Next()
		{
			this.lineset = null;

			// At the last sheet, moving forward appends a new sheet with the current color and
			// style, but only if the current sheet has content. Otherwise it beeps and the index
			// stays the same.
			if (visiblesheetnum == DataManager.SheetsCount-1)
			{
					if(VisibleSheet.HasContent)
				{
					Sheet newsheet = new Sheet();
					newsheet.SheetColor = VisibleSheet.SheetColor;
					newsheet.Style = VisibleSheet.Style;
					DataManager.SheetsAdd(newsheet);

					visiblesheetnum++;
					SoundManager.PageUp();
					Redraw();
				}
				else
				{
					InTheHand.Media.SystemSounds.Beep.Play();
				}
			}
			else
			{
				SoundManager.PageUp();
				visiblesheetnum++;
				Redraw();
			}

			// Saved on every call, including the beep case where the index did not change.
			ConfigManager.LastSheetNum = visiblesheetnum;

			#region Unregistered Message
			if (!ConfigManager.IsRegistered)
			{
				ConfigManager.ShowUnregRestrictionMessageBox();
			}
			#endregion
		}


		/// <summary>
		/// At the first sheet it only beeps. The restriction message appears only when the page
		/// actually changes.
		/// </summary>
		public void Previous()
		{
			this.lineset = null;

			if (visiblesheetnum>0)
			{
				visiblesheetnum--;
				ConfigManager.LastSheetNum = visiblesheetnum;

				SoundManager.PageDown();
				Redraw();
				#region Unregistered Message
				if (!ConfigManager.IsRegistered)
				{
					ConfigManager.ShowUnregRestrictionMessageBox();
				}
				#endregion
			}
			else
			{
				InTheHand.Media.SystemSounds.Beep.Play();
			}
		}

		/// <summary>
		/// Redraws only when the sheet reports that a step was undone; otherwise it beeps.
		/// </summary>
		public void Undo()
		{
			if (VisibleSheet.Undo())
			{
				Redraw();
			}
			else
			{
				InTheHand.Media.SystemSounds.Beep.Play();
			}
		}

		public void Insert()
		{
			// Places the new sheet directly after the current one and shows it. For example, at
			// index 2 the new sheet goes to index 3.
			if (visiblesheetnum>=0 && visiblesheetnum<DataManager.SheetsCount && VisibleSheet.HasContent)
			{

				this.lineset = null;
				
				Sheet newsheet = new Sheet();
				newsheet.SheetColor = VisibleSheet.SheetColor;
				newsheet.Style = VisibleSheet.Style;
			
				visiblesheetnum++;
				DataManager.SheetsInsert(newsheet, visiblesheetnum);
				Redraw();
				ConfigManager.LastSheetNum = visiblesheetnum;
			}
			else
			{
				InTheHand.Media.SystemSounds.Beep.Play();
			}
		}

		public void MoveLeft()
		{
			if (visiblesheetnum>=0 && visiblesheetnum<DataManager.SheetsCount)
			{
				// The index follows the moved sheet and is clamped to 0 at the start of the list.
				DataManager.SheetsMove(visiblesheetnum, visiblesheetnum-1);
				visiblesheetnum--;
				if (visiblesheetnum<0)
					visiblesheetnum = 0;
				Redraw();
				ConfigManager.LastSheetNum = visiblesheetnum;
			}
		}

		public void MoveRight()
		{
			if (visiblesheetnum>=0 && visiblesheetnum<DataManager.SheetsCount)
			{
				DataManager.SheetsMove(visiblesheetnum, visiblesheetnum+1);
				visiblesheetnum++;
				// Clamped to the last index when the sheet is already at the end.
				if (visiblesheetnum>=DataManager.SheetsCount)
					visiblesheetnum = DataManager.SheetsCount-1;
				Redraw();
				ConfigManager.LastSheetNum = visiblesheetnum;
			}
		}

		public void Delete()
		{
			if (visiblesheetnum>=0 && visiblesheetnum<DataManager.SheetsCount)
			{
				DataManager.SheetsDelete(visiblesheetnum);
				// Deleting the last sheet in the list shows the one before it. If the list became
				// empty, the index is -1 at this point.
				if (visiblesheetnum>=DataManager.SheetsCount)
					visiblesheetnum = DataManager.SheetsCount-1;
				if (DataManager.SheetsCount==0)
				{
					// Reading VisibleSheet with an empty list adds a default sheet and resets the
					// index to 0.
					Sheet created = VisibleSheet;
					// -- create an empty sheet
				}
				Redraw();
				ConfigManager.LastSheetNum = visiblesheetnum;
			}
		}

		public void Clear()
		{
			VisibleSheet.Clear();
			lineset = null;
			if (DataManager.SheetsCount==0)
			{
				// This read has the same side effect as in Delete: it creates a default sheet if
				// none remain.
				Sheet created = VisibleSheet;
				// -- create an empty sheet
			}
			if (visiblesheetnum>DataManager.SheetsCount-1)
				visiblesheetnum = DataManager.SheetsCount-1;
			Redraw();
		}

		/// <summary>
		/// Lightens a color by adding 150 to each channel, capped at 255; for example, (120, 0,
		/// 200) gives (255, 150, 255). When antialiasing is on, this color is drawn one pixel wider
		/// beneath a stroke to soften its edge.
		/// </summary>
		public static Color Brigther(Color col)
		{
			int r = col.R + 150;
			int g = col.G + 150;
			int b = col.B + 150;
			if (r>255)
				r = 255;
			if (g>255)
				g = 255;
			if (b>255)
				b = 255;
			return Color.FromArgb(r, g, b);
		}

		public bool ShowStatistics 
		{
			get
			{
				return showstatistics;
			}
			set
			{
				showstatistics = value;
				Redraw();
			}
		}

		public string BottomText
		{
			get
			{
				return bottomtext;
			}
			set
			{
				bottomtext = value;
				Redraw();
			}
		}

		public int VisibleSheetID
		{
			get
			{
				return visiblesheetnum;
			}
			set
			{
				// Any index outside 0 to SheetsCount-1 falls back to the first sheet.
				if (value>=0 && value<=DataManager.SheetsCount-1)
					visiblesheetnum = value;
				else
					visiblesheetnum = 0;
				Redraw();
			}
		}

		public Sheet VisibleSheet
		{
			get
			{
				// Always returns a sheet. An out-of-range index returns the last sheet, and an
				// empty list first gets a default sheet.
				if (DataManager.SheetsCount>0 &&
					visiblesheetnum>=0 && visiblesheetnum<DataManager.SheetsCount)
				{
					return DataManager.SheetsGet(visiblesheetnum);
				}
				else
				{
					if (DataManager.SheetsCount==0)
					{
						Sheet s = new Sheet();
						s.SheetColor = ConfigManager.StdSheetColor;
						s.Style = ConfigManager.StdSheetStyle;
						DataManager.SheetsAdd(s);
						visiblesheetnum = 0;
					}

					return DataManager.SheetsGet(DataManager.SheetsCount-1);
				}
			}
		}

		public Sheet.SheetStyle Style
		{
			get
			{
				return VisibleSheet.Style;
			}
			set
			{
				VisibleSheet.Style = value;
				Redraw();
			}
		}

		public Sheet.PenMode Mode
		{
			get
			{
				return VisibleSheet.Mode;
			}
			set
			{
				VisibleSheet.Mode = value;
			}
		}

		/// <summary>
		/// Maps the control's background color to the visible sheet's color, so setting it recolors
		/// the sheet and triggers a redraw.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return VisibleSheet.SheetColor;
			}
			set
			{
				VisibleSheet.SheetColor = value;
				Redraw();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			if (drawbuffer)
				e.Graphics.DrawImage(buffer, 0, 0);

			if (lineset!=null)
			{
				Point[] pl = lineset.Points;
				
				if (!lineset.RubberMode)
				{
					Color col = lineset.MyColor;
					int t = (int)lineset.MyThickness;

					if (pl.Length>1)
					{
						Point[] LastPoints;

						// Only the last three points at most are drawn, newest first; with 5
						// points, LastPoints holds pl[4], pl[3] and pl[2]. Earlier segments are
						// already on screen from previous paints, because the background is never
						// erased.
						if (pl.Length>3)
							LastPoints = new Point[3];
						else
							LastPoints = new Point[pl.Length];

						for (int i=pl.Length-1; (pl.Length-1-i)<LastPoints.Length; i--)
						{
							LastPoints[pl.Length-1-i].X = pl[i].X;
							LastPoints[pl.Length-1-i].Y = pl[i].Y;
						}
						
						if (ConfigManager.useantialiasing)
							e.Graphics.DrawLines(new Pen(Brigther(col), t+1), LastPoints);
						
						e.Graphics.DrawLines(new Pen(col, t), LastPoints);
					}
					else if (pl.Length==1)
					{
						if (ConfigManager.useantialiasing)
							e.Graphics.FillEllipse(new SolidBrush(Brigther(col)), pl[0].X-(t+1)/2, pl[0].Y-(t+1)/2, t+1, t+1);
						
						e.Graphics.FillEllipse(new SolidBrush(col), pl[0].X-t/2, pl[0].Y-t/2, t, t);
					}
				}
				else if (pl.Length > 1)
				{
					// Eraser strokes are painted in the sheet color at the sheet's rubber
					// thickness, covering any ink beneath them.
					e.Graphics.DrawLines(new Pen(VisibleSheet.SheetColor, (int)VisibleSheet.RubberThickness), pl);
				}
			}

			// Later paints show the full buffer again unless a mouse handler clears the flag
			// first.
			drawbuffer = true;

			base.OnPaint (e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		#region Events
		private void CreateLineset(Point startpoint)
		{
			lineset = new LineSet(startpoint);

			if (VisibleSheet.Mode==Sheet.PenMode.TipEx)
			{
				lineset.RubberMode = true;
			}
			else
			{
				lineset.MyColor = this.ForeColor;
				lineset.MyThickness = Thickness;
			}
		}
		
		private void Sheet_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Taps inside the top-left action box raise ActionBoxClicked and do not start a
			// stroke.
			if (e.X<=ActionBoxLength && e.Y<=ActionBoxLength)
			{
				// --> event handler
				if (actionBoxClickHandler != null) {
					actionBoxClickHandler();
				}
				return;
			}

			CreateLineset(new Point(e.X, e.Y));

			drawbuffer = false;
			this.Invalidate();
		}

		private void Sheet_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// If no stroke exists, for example after navigation cleared lineset during a drag, a
			// move starts a new one.
			if (lineset!=null)
				lineset.Add(new Point(e.X, e.Y));
			else
				CreateLineset(new Point(e.X, e.Y));

			drawbuffer = false;
			this.Invalidate();
		}

		private void Sheet_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (lineset!=null)
				lineset.Add(new Point(e.X, e.Y));
			else
				CreateLineset(new Point(e.X, e.Y));

			// The finished stroke is added to the sheet, so every later Redraw includes it.
			VisibleSheet.LineSets.Add(lineset);

			drawbuffer = false;
			this.Invalidate();

			// Ink strokes are drawn straight into the buffer without a full rebuild. Eraser
			// strokes need Redraw so the rebuilt image reflects what they covered.
			if (!lineset.RubberMode)
			{
				Graphics draw = Graphics.FromImage(buffer);

				Color col = lineset.MyColor;
				int t = (int)lineset.MyThickness;

				// A single-point stroke, such as a tap, becomes a dot with the stroke's thickness.
				if (lineset.Count>1)
				{

					if (ConfigManager.useantialiasing)
						draw.DrawLines(new Pen(Brigther(col), t+1), lineset.Points);

					draw.DrawLines(new Pen(col, t), lineset.Points);
				}
				else
				{
					if (ConfigManager.useantialiasing)
						draw.FillEllipse(new SolidBrush(Brigther(col)), lineset.PointsList[0].X-(t+1)/2, lineset.PointsList[0].Y-(t+1)/2, t+1, t+1);

					draw.FillEllipse(new SolidBrush(col), lineset.PointsList[0].X-t/2, lineset.PointsList[0].Y-t/2, t, t);
				}

				draw.Dispose();
			}
			else
			{
				Redraw();
			}

			lineset = null;
		}

		/// <summary>
		/// Side length of the square action box: 4.5% of the shorter screen side, truncated. A 240
		/// by 320 screen gives 10 pixels.
		/// </summary>
		private static int ActionBoxLength
		{
			get
			{
				int w = Screen.PrimaryScreen.Bounds.Width;
				int h = Screen.PrimaryScreen.Bounds.Height;
				int als;
				if (Screen.PrimaryScreen.Bounds.Width>Screen.PrimaryScreen.Bounds.Height)
					als = (int)(h*0.045);
				else
					als = (int)(w*0.045);
				return als;
			}
		}

		public void Redraw()
		{
			Cursor.Current = Cursors.WaitCursor;
			Cursor.Show();

			// Writes the field rather than the property, so no nested Redraw is triggered. Text
			// set through BottomText is replaced by the page counter; for example, index 2 of 5
			// sheets gives "3/5".
			bottomtext = (visiblesheetnum+1) + "/" + DataManager.SheetsCount;

			// The previous buffer is disposed before the new image replaces it.
			if (buffer!=null)
				buffer.Dispose();

			buffer = VisibleSheet.Image(ConfigManager.useantialiasing, false);

			Graphics draw = Graphics.FromImage(buffer);
			draw.FillRectangle(new SolidBrush(Color.FromArgb(75,100,100)), 0, 0,
				ActionBoxLength, ActionBoxLength);
			draw.FillEllipse(new SolidBrush(Color.FromArgb(175,200,200)), ActionBoxLength/3, ActionBoxLength/3,
				ActionBoxLength/3, ActionBoxLength/3);
			draw.DrawRectangle(new Pen(Color.FromArgb(175,200,200)), -1, -1,
				ActionBoxLength+1, ActionBoxLength+1);

			Font f = new Font(FontFamily.GenericMonospace, 8, FontStyle.Bold);

			if (BottomText.Length>0)
			{
				System.Drawing.SizeF sz = draw.MeasureString(this.BottomText, f);
				draw.DrawString(this.BottomText, f,
					new SolidBrush(Color.Black), this.Width-sz.Width, this.Height-sz.Height);
			}

			// The database name is centered at the top only when a file other than the default one
			// is open.
			if (!DataManager.dbfile.Equals(DataManager.defaultdbfile))
			{
				Font fa = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
				SizeF sza = draw.MeasureString(DataManager.CurrentDBName, fa);
				draw.DrawString(DataManager.CurrentDBName, fa,
					new SolidBrush(Color.Black), VisibleSheet.Size.Width/2-sza.Width/2, 0);
			}

			// Counts the line sets of the visible sheet and their total points, drawn centered at
			// the top.
			if (showstatistics)
			{
				int points = 0;
				int lines = 0;

				if (VisibleSheet.LineSets !=null)
				{
					for (int i=0; i<VisibleSheet.LineSets.Count; i++)
						points+= VisibleSheet.LineSets[i].Points.Length;
					lines = VisibleSheet.LineSets.Count;
				}

				string infotext = lines + " Polygons - " + points + " Points";
				Font s = new Font(FontFamily.GenericMonospace, 8, FontStyle.Bold);
				System.Drawing.SizeF sz = draw.MeasureString(infotext, s);
				draw.DrawString(infotext, s,
					new SolidBrush(Color.Black), this.Width/2-sz.Width/2, 0);
			}

			f.Dispose();
			draw.Dispose();
			draw = null;

			Cursor.Current = Cursors.Default;
			Cursor.Hide();

			// The buffer is now current, so the paint triggered by Invalidate copies it in full.
			drawbuffer = true;
			this.Invalidate();
		}

		private void Sheet_Resize(object sender, System.EventArgs e)
		{
			// Skips redrawing when no sheets exist, since Redraw reads VisibleSheet, which would
			// create one.
			if (DataManager.SheetsCount>0)
				Redraw();
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows.Forms Designer-erzeugter Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "SheetDisplayControl";
			this.Size = new System.Drawing.Size(289, 187);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Sheet_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Sheet_MouseMove);
			this.Resize += new System.EventHandler(this.Sheet_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Sheet_MouseUp);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
