/*
 * Holds one drawn stroke as an ordered list of points with its color and thickness, and converts
 * that style to and from a single record of quoted, semicolon-separated fields. ToStringDB writes
 * only the header, RGB and thickness, never the points. ParseStringDB rebuilds a set with an empty
 * point list, so points must be added afterwards. A thickness of -1 marks rubber mode in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace HandNotes
{
    public class LineSet
    {
        private List<Point> points;
        public Color MyColor = Color.Black;
        public float MyThickness = 2;
        public bool RubberMode = false;
        public LineSet Clone()
        {
            LineSet newset = new LineSet();
            newset.MyColor = MyColor;
            newset.MyThickness = MyThickness;
            // Each point is added in the original order, so point indexes match between the set
            // and its clone.
            for (int point = 0; point < points.Count; point++)
            {
                newset.Add(new Point(points[point].X, points[point].Y));
            }
            return newset;
        }
        public LineSet()
        {
            points = new List<Point>();
        }
        public LineSet(Point point)
        {
            points = new List<Point>();
            points.Add(point);
        }
        public void Add(Point point)
        {
            points.Add(point);
        }
        public int Count
        {
            get
            {
                return points.Count;
            }
        }
        public Point[] Points
        {
            get
            {
                return this.points.ToArray();
            }
        }
        /// <summary>
        /// Returns the live list, so edits through it change this set, unlike Points, which returns
        /// a fresh array.
        /// </summary>
        public List<Point> PointsList
        {
            get
            {
                return points;
            }
        }
        /// <summary>
        /// id must be in 0 to Count-1, or RemoveAt throws; the point keeps its position because the
        /// insert uses the same index.
        /// </summary>
        public void Replace(int id, Point newpoint)
        {
            this.points.RemoveAt(id);
            this.points.Insert(id, newpoint);
        }
        public string ToStringDB()
        {
            // Rubber mode stores -1 in place of MyThickness, giving 'LINESET';'r';'g';'b';'-1'.
            if (RubberMode)
            {
                return "'LINESET';'" + Core.PrepareForSave((double)this.MyColor.R) + "';'" + Core.PrepareForSave((double)this.MyColor.G) + "';'" + Core.PrepareForSave((double)this.MyColor.B) + "';'-1'";
            }
            else
            {
                return "'LINESET';'" + Core.PrepareForSave((double)this.MyColor.R) + "';'" + Core.PrepareForSave((double)this.MyColor.G) + "';'" + Core.PrepareForSave((double)this.MyColor.B) + "';'" + Core.PrepareForSave((double)this.MyThickness) + "'";
            }

        }
        public static LineSet ParseStringDB(string str)
        {
            String delimStr = ";";
            char[] delimiter = delimStr.ToCharArray();
            String[] arrs = str.Split(delimiter);
            // Any error here, such as fewer than five fields or a color part outside 0-255
            // rejected by Color.FromArgb, becomes a plain FormatException.
            try
            {
                if (arrs[0].Trim(new char[] { '\'' }).CompareTo("LINESET") == 0)
                {
                    int r = Core.PrepareIntegerFromLoad(arrs[1].Trim(new char[] { '\'' }));
                    int g = Core.PrepareIntegerFromLoad(arrs[2].Trim(new char[] { '\'' }));
                    int b = Core.PrepareIntegerFromLoad(arrs[3].Trim(new char[] { '\'' }));
                    float thick = (float)Core.PrepareDoubleFromLoad(arrs[4].Trim(new char[] { '\'' }));
                    LineSet newone = new LineSet();
                    newone.MyColor = Color.FromArgb(r, g, b);
                    newone.MyThickness = thick;
                    // The exact comparison is reliable because -1 is exactly representable as a
                    // float.
                    if (thick == -1)
                    {
                        newone.RubberMode = true;
                    }
                    return newone;
                }
                throw new FormatException();
            }
            catch (Exception)
            {
                throw new FormatException();
            }
        }
    }
}
