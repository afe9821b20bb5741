/*
 * Holds a notebook as an ordered list of sheets and moves it to and from a file as text records.
 * Load parses the file through StreamToSheets, tags each sheet with the file's base name and
 * replaces the pad's contents. When ConfigManager.IsRegistered is true, Save writes the sheets
 * through SheetsToStream into a temporary file that then replaces the target. The stored file name
 * is shared state: loading sets it, the parameterless Save and Load depend on it, and assigning
 * Filename renames the file on disk. The sheet helpers reorder or drop empty sheets in place, and
 * Key pads or cuts a string to exactly 24 characters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace HandNotes.Core
{
    /// <summary>
    /// Because the pad derives from List&lt;Sheet&gt;, its indexer, Count, RemoveAt and Insert work
    /// directly on the sheets in page order.
    /// </summary>
    public class Pad : List<Sheet>
    {
        private const string sIV = "MASPware";
        private const string filler = "MASPwareHandNotes";

        #region Sub-Classes
        public enum PenModes
        {
            Pen,
            TipEx,
            Marker
        }
        public enum PenThicknesses
        {
            small,
            normal,
            big
        }
        #endregion

        #region Properties

        private PenModes mymode = PenModes.Pen;
        public PenModes Mode
        {
            get { return mymode; }
            set { mymode = value; }
        }

        private string myFilename;
        public string Filename
        {
            get { return myFilename; }
            // Setting a new name also renames the existing file on disk, so the pad keeps pointing
            // at its data; any failure of the move is swallowed and the name is still changed. If
            // the target path already exists, the move fails and the old file stays where it was.
            set { 
                if (myFilename != null)
                {
                    try
                    {
                        if (File.Exists(myFilename))
                        {
                            File.Move(myFilename, value);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Assigned even when the rename above failed or was skipped, so this field can
                // name a file that does not exist yet.
                myFilename = value;
            }
        }

        #endregion

        #region functions to handle individual sheets

        /// <summary>
        /// Both indexes are checked against the count before removal, and out-of-range calls do
        /// nothing. The insert works on the shortened list: with [A,B,C,D], Move(0,2) removes A to
        /// give [B,C,D] and then inserts it at 2, giving [B,C,A,D].
        /// </summary>
        public void Move(int id, int toid)
        {
            if (id >= 0 && id < this.Count && toid >= 0 && toid < this.Count)
            {
                Sheet s = this[id];
                this.RemoveAt(id);
                this.Insert(toid, s);
            }
        }
        public void Trim()
        {
            //delete the empty ones in the ending
            int iId = Count - 1;
            // Stops at index 0 so this loop never removes the first sheet; the loop below handles
            // leading empties, including the case where every sheet is empty. For
            // [empty,A,empty,empty], this loop removes indexes 3 and 2 and stops at A.
            while (iId > 0 && !this[iId].HasContent)
            {
                this.RemoveAt(iId);
                iId--;
            }
            //delete the empty ones at the start
            iId = 0;
            // No increment is needed because RemoveAt shifts the next sheet into index 0. In the
            // example above, this removes the leading empty sheet and leaves [A].
            while (iId < Count && !this[iId].HasContent)
            {
                this.RemoveAt(iId);
            }
            return;
        }
        public void Clearup()
        {
            // clear all empty sheets out of this pad
            int iId = 0;
            // The index only advances when a sheet is kept, because RemoveAt shifts the following
            // sheet into the current slot. Empty sheets are removed wherever they are, unlike
            // Trim, which removes them only at the ends.
            while (iId < Count)
            {
                if (!this[iId].HasContent)
                {
                    this.RemoveAt(iId);
                }
                else
                {
                    iId++;
                }
            }
            return;
        }
        #endregion

        #region functions to handle the crypto key
        private string sKey = "";
        public string Key
        {
            get
            {
                // The getter also rewrites the stored value, so any key shorter than 24 characters
                // comes back padded. With a 3-character key, one filler append gives 20
                // characters, a second gives 37, and the substring keeps the first 24. A longer
                // key is cut to its first 24 characters.
                while (sKey.Length < 24)
                {
                    sKey += filler;
                }
                sKey = sKey.Substring(0, 24);
                return sKey;
            }
            set
            {
                sKey = value;
                while (sKey.Length < 24)
                {
                    sKey += filler;
                }
                sKey = sKey.Substring(0, 24);
                return;
            }
        }
        #endregion

        #region Save/Load functions
        public Pad() { }
        public Pad(string filename)
        {
            Load(filename);
        }

        /// <summary>
        /// Every save goes through SaveEncrypted.
        /// </summary>
        public bool Save(string filename)
        {
            return SaveEncrypted(filename);
        }
        public bool Save()
        {
            // Returns false when no file name has been set, for example after a failed
            // LoadEncrypted cleared it.
            if (myFilename != null)
            {
                return Save(myFilename);
            }
            return false;
        }
        public bool Load()
        {
            if (myFilename != null)
            {
                return Load(myFilename);
            }
            return false;
        }
        public bool Load(string filename)
        {
            return LoadEncrypted(filename);
        }

        /// <summary>
        /// Writing to a ".TMP" file first means the existing file is deleted and replaced only
        /// after all sheets have been written. If anything throws, the stream is closed and false
        /// is returned, and the old file stays in place.
        /// </summary>
        private bool SaveEncrypted(string filename)
        {
            if (ConfigManager.IsRegistered)
            {
                Stream s = null;
                try
                {
                    s = File.Open(filename + ".TMP", FileMode.Create);
                    SheetsToStream(this, s);
                    s.Flush();
                    s.Close();
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                    File.Move(filename + ".TMP", filename);
                    return true;
                }
                catch (Exception)
                {
                    if (s != null) s.Close();
                    return false;
                }
            }
            // When the configuration is not registered, nothing is written, but true is still
            // returned.
            return true;
        }
        private bool LoadEncrypted(string filename)
        {
            // Sets the field directly rather than through Filename, so loading never renames a
            // file.
            this.myFilename = filename;
            if (File.Exists(filename))
            {
                try
                {
                    Stream s;
                    s = File.Open(filename, FileMode.Open);
                    List<Sheet> sheets;
                    sheets = StreamToSheets(s);
                    for (int i = 0; i < sheets.Count; i++)
                    {
                        // Each sheet records the file name without its directory or extension as
                        // its owner.
                        sheets[i].OwnerPad = Path.GetFileNameWithoutExtension(filename);
                    }
                    // The pad is cleared only after parsing has finished, so an exception while
                    // opening or parsing leaves the current sheets as they were and the method
                    // returns false.
                    this.Clear();
                    this.AddRange(sheets);
                    s.Close();
                    return true;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    // A missing file is created empty and counts as a successful load; the pad's
                    // existing sheets are left untouched.
                    File.Create(filename).Close();
                    return true;
                }
                catch (Exception)
                {
                    // Clearing the name makes the parameterless Save and Load return false until a
                    // new name is set.
                    myFilename = null;
                }
            }
            return false;
        }
        #endregion

        #region static functions to convert a list of sheets into a data stream and back
        /// <summary>
        /// Each line is one record: fields are split on ';' and the first field, with single quotes
        /// trimmed, selects the record type. Lines with an unknown type are ignored. Any exception
        /// on a line, such as a missing field, skips the rest of that line only.
        /// </summary>
        public static List<Sheet> StreamToSheets(Stream s)
        {
            List<Sheet> sheets = new List<Sheet>();
            StreamReader SR = new StreamReader(s);
            Sheet sheet = null;
            String line;
            String[] parts = null;

            String sep = ";";

            LineSet lineset = null;
            while ((line = SR.ReadLine()) != null)
            {
                try
                {
                    parts = line.Split(sep.ToCharArray());
                    String value = parts[0];
                    switch (value.Trim('\''))
                    {
                        // A SHEET record closes the previous sheet and starts a new one. The new
                        // sheet is assigned before its fields are read, so a short SHEET line
                        // still starts a sheet and keeps the default values it failed to set.
                        case "SHEET":
                            {
                                if (sheet != null)
                                {
                                    sheets.Add(sheet);
                                }
                                sheet = new Sheet();
                                // Reset so POINT records cannot be added to a line set that
                                // belongs to the previous sheet.
                                lineset = null;
                                sheet.BackColor = Color.FromArgb(
                                    Functions.PrepareIntegerFromLoad(parts[1].Trim('\'')),
                                    Functions.PrepareIntegerFromLoad(parts[2].Trim('\'')),
                                    Functions.PrepareIntegerFromLoad(parts[3].Trim('\'')));
                                sheet.Style = (Sheet.SheetStyles)Functions.PrepareIntegerFromLoad(parts[4].Trim('\''));
                                break;
                            }
                        case "SIZE":
                            {
                                // Records that arrive before the first SHEET record are dropped by
                                // this null check and the similar checks below.
                                if (sheet != null)
                                {
                                    sheet.Size = new Size(
                                        Functions.PrepareIntegerFromLoad(parts[1].Trim('\'')),
                                        Functions.PrepareIntegerFromLoad(parts[2].Trim('\'')));
                                }
                                break;
                            }
                        case "ALARM":
                            {
                                if (sheet != null)
                                {
                                    sheet.AlarmSet(Functions.PrepareDateTimeFromLoad(parts[1].Trim('\'')));
                                }
                                break;
                            }
                        case "LINESET":
                            {
                                if (sheet != null)
                                {
                                    lineset = new LineSet();
                                    lineset.MyColor = Color.FromArgb(
                                        Functions.PrepareIntegerFromLoad(parts[1].Trim('\'')),
                                        Functions.PrepareIntegerFromLoad(parts[2].Trim('\'')),
                                        Functions.PrepareIntegerFromLoad(parts[3].Trim('\'')));
                                    float tickness = (float)Functions.PrepareDoubleFromLoad(parts[4].Trim('\''));
                                    lineset.ThicknessValue = tickness;
                                    // Negative thickness values act as flags: -1 marks an eraser
                                    // line set and -2 a marker line set. ThicknessValue keeps the
                                    // negative number as well.
                                    if (tickness == -1)
                                    {
                                        lineset.RubberMode = true;
                                    }
                                    if (tickness == -2)
                                    {
                                        lineset.MarkerMode = true;
                                    }
                                    // Added to the sheet before its points are read; later POINT
                                    // records fill the same object through the lineset reference.
                                    sheet.Add(lineset);
                                }
                                break;
                            }
                        case "POINT":
                            {
                                if (sheet != null && lineset != null)
                                {
                                    lineset.Add(new Point(
                                        Functions.PrepareIntegerFromLoad(parts[1].Trim('\'')),
                                        Functions.PrepareIntegerFromLoad(parts[2].Trim('\''))));
                                }
                                break;
                            }
                        case "TEXT":
                            {
                                if (sheet != null)
                                {
                                    sheet.Text = Functions.PrepareStringFromLoad(parts[1].Trim('\''));
                                }
                                break;
                            }
                        case "ID":
                            {
                                if (sheet != null)
                                {
                                    sheet.ID = Functions.PrepareLongFromLoad(parts[1].Trim('\''));
                                }
                                break;
                            }
                    }
                }
                catch (Exception)
                {
                }
            }
            // The last sheet has no following SHEET record to close it, so it is added here.
            if (sheet != null)
            {
                sheets.Add(sheet);
            }
            return sheets;
        }
        public static void SheetsToStream(List<Sheet> sheets, Stream s)
        {
            for (int i = 0; i < sheets.Count; i++)
            {
                // Lets the form process pending messages between sheets while a long save runs;
                // each sheet writes its own records through ToStreamDB.
                System.Windows.Forms.Application.DoEvents();
                sheets[i].ToStreamDB(s);
            }
        }
        #endregion
    }
}
