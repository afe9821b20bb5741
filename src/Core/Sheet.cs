/*
 * Represents one note page as an ordered list of strokes, plus a background colour, a ruling
 * style, a free-text layer, an owner name, a lazily created ID and an optional alarm time. Stored
 * point coordinates live in the space given by Size, which starts as a square whose side is the
 * larger screen dimension. Resize rescales the points and Size together, while Image scales copies
 * of the points to any output size. Image composes a background-and-grid bitmap with a separately
 * drawn stroke bitmap, using magenta as a colour key so that eraser strokes reveal the grid.
 * ToStreamDB writes the page and its strokes as quoted, semicolon-separated text records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MASPware.Windows.Forms;
using HandNotes;

namespace HandNotes.Core
{
    public class Sheet : List<LineSet>
    {
        #region types
        /// <summary>
        /// ToStreamDB saves the style as its integer value (Blank=0, Karo=1, Lines=2), so
        /// reordering these members changes the meaning of saved numbers. Karo draws a grid in both
        /// directions, Lines draws horizontal lines only, and Blank draws nothing.
        /// </summary>
        public enum SheetStyles { Blank, Karo, Lines };
        #endregion

        #region alarm

        public long ID
        {
            get
            {
                // -1 means no ID yet: the first read assigns the current tick count and keeps it.
                // ToStreamDB reads this property, so saving a page fixes its ID.
                if (id == -1)
                {
                    id = DateTime.Now.Ticks;
                }
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string OwnerPad
        {
            get
            {
                return ownerpad;
            }
            set
            {
                ownerpad = value;
            }
        }

        public bool AlarmEnabled
        {
            get
            {
                // Builds the current time truncated to the minute, so an alarm set for the current
                // minute still counts as enabled until that minute ends.
                DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);

                if (alarmDateTime < dt)
                {
                    return false;
                }
                else if (alarmDateTime.Year == 1977 && alarmDateTime.Month == 7 && alarmDateTime.Day == 27)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public DateTime AlarmDateTime
        {
            get
            {
                return alarmDateTime;
            }
        }

        /// <summary>
        /// Stores the time and clears the handled flag, then reports whether the alarm is live. A
        /// time before the current minute is still stored but returns false.
        /// </summary>
        public bool AlarmSet(DateTime dt)
        {
            alarmDateTime = dt;
            AlarmHandled = false;
            return AlarmEnabled;
        }
        public void AlarmRemove()
        {
            alarmDateTime = new DateTime(1977, 7, 27);
        }

        public bool AlarmHandled
        {
            get
            {
                return alarmHandled;
            }
            set
            {
                alarmHandled = value;
                // Marking the alarm handled also clears its date, so AlarmEnabled turns false from
                // then on. Setting false leaves the date alone.
                if (alarmHandled)
                {
                    AlarmRemove();
                }
            }
        }
        #endregion

        #region variables

        Sheet.SheetStyles mystyle = SheetStyles.Karo; // Style of the sheet
        Color backc = Color.White; // BackColor of the sheet
        string textlayer = ""; // Text-Entry layer
        private long id = -1; // unique ID for the notes
        private string ownerpad = "Default"; // the name of the pad who contains the notes
        private DateTime alarmDateTime = new DateTime(1977, 7, 27);
        private bool alarmHandled;
        private Size size;
        private Color markerColor = Color.Yellow;

        #endregion

        public Sheet()
        {
            if (ConfigManager.lang.CompareTo("EN") == 0)
            {
                backc = Color.Yellow;
            }
            // test which screenresolution we need
            if (Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
            {
                // The page is a square with the larger screen side, so it covers the screen in
                // either orientation. For example, a 1920x1080 screen gives 1920x1920.
                this.size = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Width);
            }
            else
            {
                this.size = new Size(Screen.PrimaryScreen.Bounds.Height, Screen.PrimaryScreen.Bounds.Height);
            }
        }

        #region getter & setter

        public string Text
        {
            get
            {
                return textlayer;
            }
            set
            {
                textlayer = value;
            }
        }
        public bool HasContent
        {
            get
            {
                if (this.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public SheetStyles Style
        {
            get
            {
                return mystyle;
            }
            set
            {
                mystyle = value;
            }
        }
        public Color BackColor
        {
            get
            {
                return backc;
            }
            set
            {
                backc = value;
            }
        }
        public Size Size { get => size; set => size = value; }
        #endregion

        #region pen

        /// <summary>
        /// Removes the most recently added stroke; returns false and changes nothing when the page
        /// is empty.
        /// </summary>
        public bool Undo()
        {
            if (Count > 0)
            {
                RemoveAt(Count - 1);
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region resize

        public void Resize(Size newsize)
        {
            // The factors map old coordinates to new ones, and the int cast truncates each result.
            // For example, going from 1000 to 500 wide turns x=301 into 150, and 77 into 38.
            double xFactor = (double)newsize.Width / (double)size.Width;
            double yFactor = (double)newsize.Height / (double)size.Height;

            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < this[i].Count; j++)
                {
                    this[i].Replace(j, new Point((int)(this[i][j].X * xFactor), (int)(this[i][j].Y * yFactor)));
                }
            }
            // Size is updated only after all points are scaled, because the factors above were
            // computed from the old size.
            size = newsize;
        }
        #endregion

        #region image

        public int RubberThickness
        {
            get
            {
                if (this.Size.Width > this.Size.Height)
                {
                    // 7.5% of the smaller stored side, in the stored coordinate space rather than
                    // the output size passed to Image. For example, 1920x1920 gives 144.
                    return (int)(this.Size.Height * 0.075);
                }
                else
                {
                    return (int)(this.Size.Width * 0.075);
                }
            }
        }
        public int MarkerThickness
        {
            get
            {
                if (this.Size.Width > this.Size.Height)
                {
                    return (int)(this.Size.Height * 0.075);
                }
                else
                {
                    return (int)(this.Size.Width * 0.075);
                }
            }
        }
        public Color MarkerColor
        {
            get
            {
                // Compared by ARGB value rather than with ==, because Color equality also compares
                // the colour's name. Yellow is used on white pages and red on every other
                // background.
                if (this.BackColor.ToArgb() == Color.White.ToArgb())
                {
                    return Color.Yellow;
                }
                return Color.Red;
            }
            set
            {
                this.markerColor = value;
            }
        }
        public Color LineColor
        {
            get
            {
                // Gray ruling on yellow pages gives more contrast; every other background gets
                // light gray.
                if (this.BackColor.ToArgb() == Color.Yellow.ToArgb())
                {
                    return Color.Gray;
                }
                else
                {
                    return Color.LightGray;
                }
            }
        }
        public Color GetAntiAliasColor(Color PenColor)
        {
            // Each channel is the integer average of pen and background. For example, a black pen
            // on a white page gives (127,127,127), used as a soft halo around strokes.
            int red = (PenColor.R + this.BackColor.R) / 2;
            int green = (PenColor.G + this.BackColor.G) / 2;
            int blue = (PenColor.B + this.BackColor.B) / 2;

            return Color.FromArgb(red, green, blue);
        }
        /// <summary>
        /// Creates a 'System.Drawing.Image' with the content of the Sheet
        /// </summary>
        public Image Image()
        {
            // Renders at the stored size, with antialiasing and without a border.
            return Image(this.size, true, false);
        }
        /// <summary>
        /// Creates a 'System.Drawing.Image' with the content of the Sheet
        /// </summary>
        /// <param name="antialiasing">Draw with antiliasing effect</param>
        /// <param name="border">Draw with image border</param>
        public Image Image(bool antialiasing, bool border)
        {
            return Image(this.size, antialiasing, border);
        }


        /// <summary>
        /// Creates a 'Bitmap' with the content of the Sheet
        /// </summary>
        /// <param name="newsize">Size of the created image</param>
        /// <param name="antialiasing">Draw with antiliasing effect</param>
        /// <param name="border">Draw with image border</param>
        public Image Image(Size newsize, bool antialiasing, bool border)
        {
            // Stored points are scaled by these factors while drawing, so the sheet's own data is
            // not modified.
            double xFactor = (double)newsize.Width / (double)this.size.Width;
            double yFactor = (double)newsize.Height / (double)this.size.Height;

            // calculate Grid Size (Size that's between the Lines)
            int GridSize;
            // Grid spacing is 7.5% of the smaller output side. For example, 800x600 gives 45.
            if (newsize.Width > newsize.Height)
            {
                GridSize = (int)(newsize.Height * 0.075);
            }
            else
            {
                GridSize = (int)(newsize.Width * 0.075);
            }

            // create image with backgroundcolor and grid
            Image img0 = new Bitmap(newsize.Width, newsize.Height);
            using (Graphics gr0 = Graphics.FromImage(img0))
            {
                // fill background
                gr0.FillRectangle(new SolidBrush(this.BackColor), 0, 0, img0.Width, img0.Height);

                int i;
                switch (this.Style)
                {
                    case SheetStyles.Karo:
                        i = 0;
                        while (i < img0.Height)
                        {
                            // The step comes before drawing, so the first line lies one grid step
                            // from the edge, and the last iteration can draw at or just past the
                            // image edge.
                            i += (GridSize);
                            gr0.DrawLine(new Pen(this.LineColor), 0, i, img0.Width, i);
                        }
                        i = 0;
                        while (i < img0.Width)
                        {
                            i += (GridSize);
                            gr0.DrawLine(new Pen(this.LineColor), i, 0, i, img0.Height);
                        }
                        break;
                    case SheetStyles.Lines:
                        int j = 0;
                        while (j < img0.Height)
                        {
                            j += (GridSize);
                            gr0.DrawLine(new Pen(this.LineColor), 0, j, img0.Width, j);
                        }
                        break;
                }
            }

            // #FF00FF is used as transparent color
            Color TransparentColor = Color.FromArgb(255, 0, 255);

            // Strokes go onto a second bitmap filled with the key colour, so pixels left untouched
            // become transparent when it is laid over the grid image.
            Image img1 = new Bitmap(newsize.Width, newsize.Height);
            using (Graphics gr1 = Graphics.FromImage(img1))
            {
                // fill background
                gr1.FillRectangle(new SolidBrush(TransparentColor), 0, 0, newsize.Width, newsize.Height);

                if (this.Count > 0)
                {
                    int i;
                    // Markers are drawn in a first pass so pen strokes lie above them.
                    for (i = 0; i < this.Count; i++)
                    {
                        if (this[i].MarkerMode)
                        {
                            LineSet myLineSet = this[i];
                            // Clone and ToArray give a separate Point array. Because Point is a
                            // struct, the in-place scaling below changes only this copy.
                            Point[] lPoints = this[i].Clone().ToArray();

                            for (int j = 0; j < lPoints.Length; j++)
                            {
                                lPoints[j].X = (int)(lPoints[j].X * xFactor);
                                lPoints[j].Y = (int)(lPoints[j].Y * yFactor);
                            }

                            // Draw marker
                            gr1.DrawLines(new Pen(MarkerColor, MarkerThickness), lPoints);
                        }
                    }
                    // The second pass draws pen and eraser strokes in list order, so an eraser
                    // removes marker and pen strokes drawn before it but not strokes drawn after
                    // it.
                    for (i = 0; i < this.Count; i++)
                    {
                        if (!this[i].MarkerMode)
                        {
                            // Draw for each lineset one line
                            LineSet myLineSet = this[i];
                            Point[] points = this[i].Clone().ToArray();

                            for (int j = 0; j < points.Length; j++)
                            {
                                points[j].X = (int)(points[j].X * xFactor);
                                points[j].Y = (int)(points[j].Y * yFactor);
                            }

                            if (points.Length > 0)
                            {
                                Color myColor;
                                int myWidth = 0;

                                // An eraser paints the key colour, which the colour key later
                                // makes transparent, so the background and grid show through where
                                // it passed.
                                if (myLineSet.RubberMode)
                                {
                                    //use transparant color
                                    myColor = TransparentColor;
                                    //take the with of the rubber
                                    myWidth = this.RubberThickness;
                                }
                                else
                                {
                                    myColor = myLineSet.MyColor;
                                    myWidth = (int)(myLineSet.ThicknessValue);

                                    // A halo one pixel wider, in the averaged colour, is drawn
                                    // first, and the real stroke is drawn over it to soften the
                                    // edges.
                                    if (antialiasing)
                                    {
                                        // draw connection points to have a smooth linie (antiliasing)
                                        gr1.FillEllipse(new SolidBrush(this.GetAntiAliasColor(myColor)), points[0].X - (myWidth + 1) / 2, points[0].Y - (myWidth + 1) / 2, myWidth + 1, myWidth + 1);
                                        // Liniendicke + 1 für AntiAliasing
                                        gr1.DrawLines(new Pen(this.GetAntiAliasColor(myColor), myWidth + 1), points);
                                    }

                                    // Only the first point gets a filled dot, centred on it, which
                                    // rounds off the start of the stroke.
                                    gr1.FillEllipse(new SolidBrush(myColor), points[0].X - myWidth / 2, points[0].Y - myWidth / 2, myWidth, myWidth);
                                }

                                gr1.DrawLines(new Pen(myColor, myWidth), points);

                            }
                        }
                    }
                }
            }

            // remove background
            ImageAttributes imgAtt = new ImageAttributes();
            // Only pixels exactly equal to the key colour become transparent when img1 is drawn
            // over img0.
            imgAtt.SetColorKey(TransparentColor, TransparentColor);

            // overlay images
            using (Graphics gr0 = Graphics.FromImage(img0))
            {
                gr0.DrawImage(img1, new Rectangle(0, 0, img1.Width, img1.Height), 0, 0, img1.Width, img1.Height, GraphicsUnit.Pixel, imgAtt);
                // img1 is needed only for this overlay. The caller owns and must dispose the
                // returned img0.
                img1.Dispose();

                // draw image border
                if (border)
                {
                    gr0.DrawRectangle(new Pen(Color.FromArgb(0, 25, 25)), 0, 0, img0.Width - 1, img0.Height - 1);
                }

                gr0.Dispose();
            }

            return img0;
        }

        #endregion

        #region import/export

        public void ToStreamDB(Stream s)
        {
            StreamWriter sw = new StreamWriter(s);
            // The header record holds the background colour channels and the style number. Every
            // field is wrapped in single quotes and separated by semicolons.
            sw.WriteLine("'SHEET';'" + this.BackColor.R + "';'" + this.BackColor.G + "';'" + this.BackColor.B + "';'" + (int)this.mystyle + "'");

            // ID
            sw.WriteLine("'ID';'" + Functions.PrepareForSave(this.ID) + "'");

            // SIZE
            sw.WriteLine("'SIZE';'" + size.Width + "';'" + size.Height + "'");

            // alarm
            sw.WriteLine("'ALARM';'" + Functions.PrepareForSave(this.alarmDateTime) + "'");

            // The TEXT record is written only when the text layer contains something other than
            // whitespace.
            if (this.Text.Trim().Length > 0)
            {
                sw.WriteLine("'TEXT';'" + Functions.PrepareForSave(this.Text) + "'");
            }

            int i;
            for (i = 0; i < this.Count; i++)
            {
                // Write LineSet-MetaInfo

                if (this[i].RubberMode)
                {
                    sw.WriteLine("'LINESET';'" + Functions.PrepareForSave(this[i].MyColor.R) + "';'" + Functions.PrepareForSave(this[i].MyColor.G) + "';'" + Functions.PrepareForSave(this[i].MyColor.B) + "';'-1'");
                }
                else
                {
                    if (this[i].MarkerMode)
                    {
                        sw.WriteLine("'LINESET';'" + Functions.PrepareForSave(this[i].MyColor.R) + "';'" + Functions.PrepareForSave(this[i].MyColor.G) + "';'" + Functions.PrepareForSave(this[i].MyColor.B) + "';'-2'");
                    }
                    else
                    {
                        sw.WriteLine("'LINESET';'" + Functions.PrepareForSave(this[i].MyColor.R) + "';'" + Functions.PrepareForSave(this[i].MyColor.G) + "';'" + Functions.PrepareForSave(this[i].MyColor.B) + "';'" + Functions.PrepareForSave(this[i].ThicknessValue) + "'");
                    }
                }

                int j;
                // One POINT record per point follows its LINESET record in stroke order, so each
                // point belongs to the most recent LINESET above it.
                for (j = 0; j < this[i].Count; j++)
                {
                    // Write all Points for the LineSet
                    sw.WriteLine("'POINT';'" + this[i][j].X + "';'" + this[i][j].Y + "'");
                }
            }
            // The writer is flushed but not disposed, which leaves the caller's stream open after
            // the written text.
            sw.Flush();
        }

        public bool ImageExport(string path, System.Drawing.Imaging.ImageFormat imageformat)
        {
            // Renders the default image (stored size, antialiased, no border) and disposes it
            // after saving. Any exception while rendering or saving is turned into a false result.
            try
            {
                using (Image image = this.Image())
                    image.Save(path, imageformat);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

    }
}
