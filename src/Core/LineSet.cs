/*
 * Holds one stroke as an ordered list of points, together with its colour, pen thickness and two
 * flags that mark it as an eraser or marker stroke. Thickness is stored as a Pad.PenThicknesses
 * value and exposed as a number through ThicknessValue and the two static converters. All of them
 * use the same mapping: small=1, normal=2, big=4, with anything else falling back to normal. Clone
 * builds an independent copy, which Sheet uses before scaling points for drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace HandNotes.Core
{
    public class LineSet : List<Point>
    {
        #region variables

        public Color MyColor = Color.Black;
        private Pad.PenThicknesses thickness = Pad.PenThicknesses.normal;

        /// <summary>
        /// When set, Sheet.Image draws the stroke in its transparent key colour at the sheet's
        /// rubber width, erasing what earlier strokes drew in the stroke layer. Sheet.ToStreamDB
        /// saves it with thickness -1.
        /// </summary>
        public bool RubberMode;
        /// <summary>
        /// Sheet.Image draws marker strokes in a separate first pass, using the sheet's marker
        /// colour and width, so MyColor and Thickness do not change how they look. They are saved
        /// with thickness -2.
        /// </summary>
        public bool MarkerMode;

        /// <summary>
        /// Set the Thickness
        /// </summary>
        public Pad.PenThicknesses Thickness
        {
            get
            {
                return thickness;
            }
            set
            {
                thickness = value;
            }
        }
        /// <summary>
        /// Set the ThicknessValue
        /// </summary>
        public float ThicknessValue
        {
            get
            {
                if (this.Thickness == Pad.PenThicknesses.small)
                {
                    return 1;
                }
                else if (this.Thickness == Pad.PenThicknesses.normal)
                {
                    return 2;
                }
                else if (this.Thickness == Pad.PenThicknesses.big)
                {
                    return 4;
                }
                else
                {
                    // An enum value outside the three mapped ones is reset to normal here, so
                    // reading this getter can change the stored state.
                    this.Thickness = Pad.PenThicknesses.normal;
                    return 2;
                }
            }
            set
            {
                if (value == 1)
                {
                    this.Thickness = Pad.PenThicknesses.small;
                }
                else if (value == 2)
                {
                    this.Thickness = Pad.PenThicknesses.normal;
                }
                else if (value == 4)
                {
                    this.Thickness = Pad.PenThicknesses.big;
                }
                else
                {
                    // Any other number, for example 3 or 1.5, falls back to normal rather than
                    // being rejected.
                    this.Thickness = Pad.PenThicknesses.normal;
                }

            }
        }

        /// <summary>
        /// Returns the thickness-state
        /// </summary>
        public static Pad.PenThicknesses parseThicknessValue(float val)
        {
            if (val == 1)
            {
                return Pad.PenThicknesses.small;
            }

            if (val == 2)
            {
                return Pad.PenThicknesses.normal;
            }

            if (val == 4)
            {
                return Pad.PenThicknesses.big;
            }

            return Pad.PenThicknesses.normal;
        }

        public static float ConvertToThicknessValue(Pad.PenThicknesses thickness)
        {
            if (thickness == Pad.PenThicknesses.small)
            {
                return 1;
            }
            else if (thickness == Pad.PenThicknesses.normal)
            {
                return 2;
            }
            else if (thickness == Pad.PenThicknesses.big)
            {
                return 4;
            }
            else
            {
                return 2;
            }
        }

        #endregion

        #region routines

        public LineSet()
        {

        }
        public LineSet(Point point)
        {
            this.Add(point);
        }

        /// <summary>
        /// Replaces a Point
        /// </summary>
        /// <param name="id">old ID</param>
        /// <param name="newPoint">New Point</param>
        public void Replace(int id, Point newPoint)
        {

            // Out-of-range indices are ignored without notice. Removing and then inserting at the
            // same index keeps every other point at its position.
            if (id >= 0 && id < this.Count)
            {
                this.RemoveAt(id);
                this.Insert(id, newPoint);
            }
        }

        /// <summary>
        /// Clone this Object
        /// </summary>
        /// <returns>A Clone of this Object</returns>
        public LineSet Clone()
        {
            LineSet newLineSet = new LineSet();

            newLineSet.MyColor = this.MyColor;
            // Copying through ThicknessValue keeps the state exactly, because the getter returns
            // only 1, 2 or 4, and the setter maps each of these back to the same enum value.
            newLineSet.ThicknessValue = this.ThicknessValue;
            newLineSet.RubberMode = this.RubberMode;
            newLineSet.MarkerMode = this.MarkerMode;

            // Copy Points
            int x;
            for (x = 0; x < this.Count; x++)
            {
                // Each point is added anew, so the caller can change the clone's list without
                // touching this stroke.
                newLineSet.Add(new Point(this[x].X, this[x].Y));
            }
            return newLineSet;
        }

        #endregion
    }
}
