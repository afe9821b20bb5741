/*
 * Static helpers that turn values into text for storage and turn that text back into values. The
 * save overloads escape line breaks, apostrophes and semicolons as tag markers. They write doubles
 * with a dot, booleans as 1 or 0, and dates as zero-padded digits in year, month, day, hour,
 * minute, second order. Each load method reverses one save format. Double and integer load
 * failures surface as FormatException, while an unreadable date falls back to the current time.
 */
using System;
using System.Globalization;
using MASPware.Windows.Forms;
using System.Resources;

namespace HandNotes
{
    class Core
    {
        /// <summary>
        /// Returns only the current culture's decimal separator, for example "," where 1.5 is
        /// written 1,5.
        /// </summary>
        public static string GetFloatPointCharacter()
        {
            NumberFormatInfo ni = CultureInfo.CurrentCulture.NumberFormat;
            string decPoint = ni.NumberDecimalSeparator;
            string groupSep = ni.NumberGroupSeparator;
            string negSep = ni.NegativeSign;
            return decPoint;
            
        }

        public static double parseDoubleValue(string val)
        {
            double ret = -1;
            val = val.Trim();
            // Formats 1.1 with "0.0" to test whether the current culture uses a dot. Both
            // separators in the input are then turned into that one, so in a comma culture "2.5"
            // becomes "2,5" before parsing.
            double test = 1.1;
            string testStr = test.ToString("0.0");
            int pos = testStr.IndexOf(".");
            if (pos >= 0)
            {
                val = val.Replace(",", ".");
            }
            else
            {
                val = val.Replace(".", ",");
            }
            try
            {
                ret = Double.Parse(val);
            }
            catch (Exception e)
            {
                // Any parse error is rethrown as a FormatException with no message.
                throw new FormatException();
            }
            return ret;
        }

        public static System.String PrepareForSave(System.String str)
        {
            // Turns characters that would break the storage format into markers, e.g. "a;b"
            // becomes "a<simicolon>b". PrepareStringFromLoad maps them back.
            str = str.Replace("\n", "<n>");
            str = str.Replace("\r", "<r>");
            str = str.Replace("'", "<highcomma>");
            str = str.Replace(";", "<simicolon>");
            return str;
        }

        public static System.String PrepareForSave(double val)
        {
            // ToString follows the current culture; replacing the comma gives a stored "1.5"
            // whatever the culture.
            return val.ToString().Replace(",", ".");
        }

        public static System.String PrepareForSave(System.Boolean val)
        {
            if (val)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        public static System.String PrepareForSave(DateTime dt)
        {

            // The year is not padded, but each later part is, e.g. month 3 becomes "03". A
            // four-digit year gives a 14-character string.
            string ret = dt.Year + "";
            if (dt.Month < 10)
            {
                ret = ret + "0" + dt.Month;
            }
            else
            {
                ret = ret + dt.Month;
            }
            if (dt.Day < 10)
            {
                ret = ret + "0" + dt.Day;
            }
            else
            {
                ret = ret + dt.Day;
            }
            if (dt.Hour < 10)
            {
                ret = ret + "0" + dt.Hour;
            }
            else
            {
                ret = ret + dt.Hour;
            }
            if (dt.Minute < 10)
            {
                ret = ret + "0" + dt.Minute;
            }
            else
            {
                ret = ret + dt.Minute;
            }
            if (dt.Second < 10)
            {
                ret = ret + "0" + dt.Second;
            }
            else
            {
                ret = ret + dt.Second;
            }
            return ret;
        }

        public static System.String PrepareStringFromLoad(System.String str)
        {
            // Single quotes are stripped from both ends before unescaping. Quotes inside the text
            // were stored as markers, so they survive.
            str = str.Trim('\'');
            str = str.Replace("<n>", "\n");
            str = str.Replace("<r>", "\r");
            str = str.Replace("<highcomma>", "'");
            str = str.Replace("<simicolon>", ";");
            return str;
        }

        public static double PrepareDoubleFromLoad(System.String str)
        {
            try
            {
                // Reverses the dot written on save into the current culture's separator before
                // parsing.
                str = str.Replace(".", GetFloatPointCharacter());
                return Double.Parse(str);
            }
            catch (Exception e)
            {
                throw new FormatException();
            }
        }

        public static System.Boolean PrepareBoolFromLoad(System.String str)
        {
            // Only "1", ignoring surrounding spaces, gives true; any other text, including "true",
            // gives false.
            if (str.Trim().CompareTo("1") == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static int PrepareIntegerFromLoad(System.String str)
        {
            try
            {
                return Int32.Parse(str.Trim());
            }
            catch (Exception e)
            {
                throw new FormatException();
            }
        }

        public static DateTime PrepareDateTimeFromLoad(System.String str)
        {
            DateTime ret = DateTime.Now;
            try
            {
                // The fixed offsets 0, 4, 6, 8, 10 and 12 match the 14-character layout written on
                // save.
                int year = Int32.Parse(str.Substring(0, 4));
                int month = Int32.Parse(str.Substring(4, 2));
                int day = Int32.Parse(str.Substring(6, 2));
                int hour = Int32.Parse(str.Substring(8, 2));
                int minute = Int32.Parse(str.Substring(10, 2));
                int second = Int32.Parse(str.Substring(12, 2));
                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception e)
            {
            }
            // A short, non-numeric or out-of-range string returns the current time instead of
            // throwing.
            return ret;
        }
    }
}
