/*
 * Converts values to and from the text form used when saving and loading. Doubles and longs are
 * written with '.' as decimal point and read back with the current culture's separator. Strings
 * have line breaks, apostrophes and semicolons replaced by tags, and times are packed into 14
 * digits. Most readers turn any parse failure into a bare FormatException; the date reader falls
 * back to the current time instead.
 */
using System;
using System.Drawing;

namespace HandNotes.Core
{
    class Functions
    {
        public static string GetFloatPointCharacter()
        {
            System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string decSeparator = nfi.NumberDecimalSeparator;
            return decSeparator;
        }

        public static double parseDoubleValue(string val)
        {
            // Both '.' and ',' become the culture's separator; with a ',' culture, "3.5" turns
            // into "3,5" and parses as 3.5.
            val = val.Replace(".", Functions.GetFloatPointCharacter());
            val = val.Replace(",", Functions.GetFloatPointCharacter());
            double num = -1;

            try
            {
                num = Double.Parse(val);
            }
            catch (Exception)
            {
                throw new FormatException();
            }
            return num;
        }

        #region New xml version
        /// <summary>
        /// Tags replace characters that would break the saved text; for example "a;b" is saved as
        /// "a&lt;simicolon&gt;b". PrepareStringFromLoad reverses this.
        /// </summary>
        public static string PrepareForSave(string str)
        {
            str = str.Replace("\n", "<n>");
            str = str.Replace("\r", "<r>");
            str = str.Replace("'", "<highcomma>");
            str = str.Replace(";", "<simicolon>");
            return str;
        }

        public static string PrepareForSave(double val)
        {
            // The culture's format is used, then ',' becomes '.', so 3.5 in a ',' culture is saved
            // as "3.5".
            return val.ToString().Replace(",", ".");
        }

        public static string PrepareForSave(bool val)
        {
            string strVal = "0";
            if (val) strVal = "1";
            return strVal;
        }

        /// <summary>
        /// Produces yyyyMMddHHmmss: month, day, hour, minute and second are padded to two digits,
        /// so March becomes "03". The year is not padded.
        /// </summary>
        public static string PrepareForSave(DateTime dt)
        {
            string str = dt.Year + "";
            if (dt.Month < 10) str += "0" + dt.Month;
            else str += dt.Month;
            if (dt.Day < 10) str += "0" + dt.Day;
            else str += dt.Day;
            if (dt.Hour < 10) str += "0" + dt.Hour;
            else str += dt.Hour;
            if (dt.Minute < 10) str += "0" + dt.Minute;
            else str += dt.Minute;
            if (dt.Second < 10) str += "0" + dt.Second;
            else str += dt.Second;
            return str;
        }

        public static string PrepareForSave(long val)
        {
            return val.ToString().Replace(",", ".");
        }

        public static string PrepareStringFromLoad(string str)
        {
            // Apostrophes at both ends are removed before the tags are turned back into
            // characters.
            str = str.Trim('\'');
            str = str.Replace("<n>", "\n");
            str = str.Replace("<r>", "\r");
            str = str.Replace("<highcomma>", "'");
            str = str.Replace("<simicolon>", ";");
            return str;
        }

        public static double PrepareDoubleFromLoad(string str)
        {
            try
            {
                // Reverses PrepareForSave(double): the saved '.' is swapped for the culture's
                // separator before parsing.
                str = str.Replace(".", GetFloatPointCharacter());
                return double.Parse(str);
            }
            catch (Exception)
            {
                throw new FormatException();
            }
        }

        public static long PrepareLongFromLoad(string str)
        {
            try
            {
                str = str.Replace(".", GetFloatPointCharacter());
                return long.Parse(str);
            }
            catch (Exception)
            {
                throw new FormatException();
            }
        }

        public static bool PrepareBoolFromLoad(string str)
        {
            // Only "1", after trimming, gives true; anything else, even text that does not parse,
            // gives false.
            if (str.Trim().CompareTo("1") == 0) return true;
            return false;
        }

        public static int PrepareIntegerFromLoad(string str)
        {
            try
            {
                return int.Parse(str.Trim());
            }
            catch (Exception)
            {
                throw new FormatException();
            }
        }

        /// <summary>
        /// Reads the fixed positions written by PrepareForSave(DateTime). Input that is too short,
        /// not numeric or out of range returns DateTime.Now instead of throwing.
        /// </summary>
        public static DateTime PrepareDateTimeFromLoad(string str)
        {
            DateTime dt = DateTime.Now;
            try
            {
                int year = int.Parse(str.Substring(0, 4));
                int month = int.Parse(str.Substring(4, 2));
                int day = int.Parse(str.Substring(6, 2));
                int hour = int.Parse(str.Substring(8, 2));
                int min = int.Parse(str.Substring(10, 2));
                int sec = int.Parse(str.Substring(12, 2));

                return new DateTime(year, month, day, hour, min, sec);
            }
            catch (Exception)
            {
            }
            return dt;
        }
        #endregion

        /// <summary>
        /// Adds 150 to each channel and caps it at 255. For example, (200, 50, 0) becomes (255,
        /// 200, 150). The result is opaque, because the alpha is not passed on.
        /// </summary>
        public static Color Brigther(Color col)
        {
            int r = col.R + 150;
            int g = col.G + 150;
            int b = col.B + 150;
            if (r > 255) r = 255;
            if (g > 255) g = 255;
            if (b > 255) b = 255;
            return Color.FromArgb(r, g, b);
        }
    }
}
