/*
 * Represents one drawing sheet: an ordered list of LineSet strokes stored in the coordinates of
 * Size, which starts at the primary screen size, plus background colour, ruling style, pen mode
 * and a text string. Image renders in two layers: background and ruling on one bitmap, strokes on
 * a second bitmap pre-filled with a key colour, where eraser strokes are painted in that same key
 * colour; the stroke layer is then drawn over the background with the key made transparent, so
 * erased and empty areas show the ruling. Resize rescales the stored points, while ToStringDB and
 * ParseStringDB carry only colour and style as a quoted semicolon record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace HandNotes {
    public class Sheet {
        public enum PenMode { Pen, TipEx };
        public enum SheetStyle { Blank, Karo, Lines };

        /// <summary>
        /// List order is drawing order; Undo removes the last entry.
        /// </summary>
        private List<LineSet> linesets;
        private PenMode mymode;
        private Size size;

        private SheetStyle mystyle = SheetStyle.Karo;
        private Color backc = Color.White;
        private string textlayer = "";

        /// <summary>
        /// With language "EN" a new sheet starts yellow instead of white; Size is the primary
        /// screen's pixel size.
        /// </summary>
        public Sheet() {
            linesets = new List<LineSet>();
            if (ConfigManager.lang.CompareTo("EN") == 0) backc = Color.Yellow;
            size = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        public string Text {
            get { return textlayer; }
            set { textlayer = value; }
        }

        /// <summary>
        /// Counts strokes only; text in the Text property does not count as content.
        /// </summary>
        public bool HasContent {
            get {
                if (linesets.Count > 0) return true;
                else return false;
            }
        }

        public SheetStyle Style {
            get { return mystyle; }
            set { mystyle = value; }
        }

        public Color SheetColor {
            get { return backc; }
            set { backc = value; }
        }

        public List<LineSet> LineSets {
            get { return linesets; }
            set { linesets = value; }
        }

        public PenMode Mode {
            get { return mymode; }
            set { mymode = value; }
        }

        public Size Size {
            get { return size; }
            set { size = value; }
        }

        public bool Undo() {
            if (linesets.Count > 0) {
                linesets.RemoveAt(linesets.Count - 1);
                return true;
            } else return false;
        }

        /// <summary>
        /// Scales X and Y separately by the ratio of new to old size, truncating to int; from
        /// 1000x800 to 500x400, point (301,201) becomes (150,100).
        /// </summary>
        public void Resize(Size newsize) {
            double fact1, fact2;
            fact1 = ((double)newsize.Width) / ((double)(size.Width));
            fact2 = ((double)newsize.Height) / ((double)(size.Height));

            for (int ii = 0; ii < linesets.Count; ii++) {
                LineSet ls = linesets[ii];
                for (int jj = 0; jj < ls.Points.Length; jj++) {
                    ls.Replace(jj, new Point((int)(ls.Points[jj].X * fact1), (int)(ls.Points[jj].Y * fact2)));
                }
            }
            size = newsize;
        }

        /// <summary>
        /// 7.5% of the shorter side; 1920x1080 gives 81.
        /// </summary>
        public int RubberThickness {
            get {
                if (Size.Width > Size.Height) return (int)(Size.Height * 0.075);
                else return (int)(Size.Width * 0.075);
            }
        }

        /// <summary>
        /// Gray ruling on yellow sheets, LightGray on any other colour.
        /// </summary>
        public Color LineColor {
            get {
                if (SheetColor.ToArgb() == Color.Yellow.ToArgb()) return Color.Gray;
                else return Color.LightGray;
            }
        }

        /// <summary>
        /// Renders at the stored size, antialiased, without a border, on a full-screen background.
        /// </summary>
        public Image Image() {
            return Image(size, true, false, true);
        }

        public Image Image(bool antialiasing, bool border) {
            return Image(size, antialiasing, border, true);
        }

        public Image Image(Size newsize, bool antialiasing, bool border, bool usefullscreen) {
            double fact1, fact2;
            // Factors map stored coordinates to the output size.
            fact1 = ((double)newsize.Width) / ((double)(size.Width));
            fact2 = ((double)newsize.Height) / ((double)(size.Height));

            int thickness;
            // Ruling spacing is 7.5% of the output's shorter side; 800x600 gives 45.
            if (newsize.Width > newsize.Height) thickness = (int)(newsize.Height * 0.075);
            else thickness = (int)(newsize.Width * 0.075);

            //Create Max Bitmap
            Image maxBmp;
            // With usefullscreen the background is screen-sized whatever newsize is, and the
            // newsize stroke layer covers only its top-left corner.
            if (usefullscreen) maxBmp = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            else maxBmp = new Bitmap(newsize.Width, newsize.Height);
            Graphics maxg = Graphics.FromImage(maxBmp);
            maxg.FillRectangle(new SolidBrush(SheetColor), 0, 0, maxBmp.Width, maxBmp.Height);

            switch (Style) {
                case SheetStyle.Karo :
                    // The step is added before drawing, so the first line sits at one spacing from
                    // the edge, not at 0.
                    for (int ii=0;ii<maxBmp.Height;) {
                        ii+=thickness;
                        maxg.DrawLine(new Pen(LineColor), 0, ii, maxBmp.Width, ii);
                    }
                    for (int ii = 0; ii < maxBmp.Width;) {
                        ii+=thickness;
                        maxg.DrawLine(new Pen(LineColor), ii, 0, ii, maxBmp.Height);
                    }
                    break;
                case SheetStyle.Lines :
                    for (int ii=0;ii<maxBmp.Height;) {
                        ii+=thickness;
                        maxg.DrawLine(new Pen(LineColor), 0, ii, maxBmp.Width, ii);
                    }                    
                    break;
                
            } //end switch            

            // Magenta is the transparency key for the stroke layer.
            Color magicColor = Color.FromArgb(255, 0, 255);
            Image subbmp = new Bitmap(newsize.Width, newsize.Height);
            Graphics subg = Graphics.FromImage(subbmp);
            subg.FillRectangle(new SolidBrush(magicColor), 0, 0, newsize.Width, newsize.Height);

            if (LineSets != null && LineSets.Count > 0) {
                for (int ii = 0; ii < LineSets.Count; ii++) {
                    LineSet lset = LineSets[ii];
                    // Cloned so scaling for output leaves the stored points unchanged.
                    Point[] set = (Point[])lset.Points.Clone();
                    for (int jj = 0; jj < set.Length; jj++) {
                        set[jj].X = (int)(set[jj].X * fact1);
                        set[jj].Y = (int)(set[jj].Y * fact2);
                    }
                    
                    // Empty strokes are skipped because the start cap reads set[0].
                    if (set.Length > 0) {
                        Color myc;
                        int mythick = 0;
                        // Ink strokes use their own colour and thickness; eraser strokes paint the
                        // key colour at RubberThickness, which follows the stored Size, not
                        // newsize.
                        if (!lset.RubberMode) {
                            myc = lset.MyColor;
                            mythick = (int)lset.MyThickness;
                            //antialiasing
                            if (antialiasing) {
                                // With antialiasing, a stroke one pixel wider in the colour from
                                // SheetDisplayControl.Brigther is laid first, so it shows as a
                                // fringe around the real stroke.
                                subg.FillEllipse(new SolidBrush(SheetDisplayControl.Brigther(myc)),
                                                (int)(set[0].X - (((mythick + 1) / 2))),
                                                (int)(set[0].Y - (((mythick + 1) / 2))),
                                                mythick + 1, mythick + 1);
                                subg.DrawLines(new Pen(SheetDisplayControl.Brigther(myc), mythick + 1), set);
                            }
                        } else {
                            myc = magicColor;
                            mythick = RubberThickness;
                        }

                        // Circle centred on the start point; thickness 6 at (50,50) fills a 6x6
                        // ellipse at (47,47).
                        subg.FillEllipse(new SolidBrush(myc),
                                        (int)(set[0].X - ((mythick / 2))),
                                        (int)(set[0].Y - ((mythick / 2))),
                                        mythick, mythick);
                        subg.DrawLines(new Pen(myc, mythick), set);
                    }
                }
            }

            ImageAttributes imageatr = new ImageAttributes();
            // Pixels exactly equal to the key are not copied, so background and ruling show
            // through where nothing was drawn or where an eraser passed.
            imageatr.SetColorKey(magicColor, magicColor);

            maxg.DrawImage(subbmp,
                            new Rectangle(0, 0, subbmp.Width, subbmp.Height),
                            0, 0, subbmp.Width, subbmp.Height, GraphicsUnit.Pixel, imageatr);

            subg.Dispose();
            subbmp.Dispose();

            if (border) {
                // Width and height minus one keep the right and bottom edges inside the bitmap.
                maxg.DrawRectangle(new Pen(Color.FromArgb(0, 25, 25)), 0, 0, (maxBmp.Width - 1), (maxBmp.Height - 1));
            }


            maxg.Dispose();
            // The caller receives the background bitmap and owns it.
            return (Image)maxBmp;
        }

        /// <summary>
        /// Removes strokes only; colour, style, text and size are kept.
        /// </summary>
        public void Clear() {
            linesets = new List<LineSet>();
        }

        public string ToStringDB() {
            // A white Karo sheet gives 'SHEET';'255';'255';'255';'1'; strokes and text are not
            // written.
            return "'SHEET';'" + this.SheetColor.R + "';'" + this.SheetColor.G + "';'" + this.SheetColor.B + "';'" + (int)this.mystyle + "'";
        }

        /// <summary>
        /// Parses the ToStringDB record; a wrong first field, too few fields or any failure in the
        /// number conversions or colour creation surfaces as FormatException.
        /// </summary>
        public static Sheet ParseStringDB(string str) {
            string separator = ";";
            string[] spl = str.Split(separator.ToCharArray());
            try {
                if (spl[0].Trim(new char[] { '\'' }).CompareTo("SHEET") == 0) {
                    int r = Core.PrepareIntegerFromLoad(spl[1].Trim(new char[] { '\'' }));
                    int g = Core.PrepareIntegerFromLoad(spl[2].Trim(new char[] { '\'' }));
                    int b = Core.PrepareIntegerFromLoad(spl[3].Trim(new char[] { '\'' }));
                    SheetStyle s = (SheetStyle)Core.PrepareIntegerFromLoad(spl[4].Trim(new char[] { '\'' }));

                    // A new Sheet has no strokes and screen size; setting SheetColor afterwards
                    // overrides the language-based default colour.
                    Sheet sh = new Sheet();
                    sh.SheetColor = Color.FromArgb(r, g, b);
                    sh.mystyle = s;
                    return sh;
                } else throw new FormatException();
            } catch (Exception) {
                throw new FormatException();
            }
        }
      
    } //end class
} //end namespace
