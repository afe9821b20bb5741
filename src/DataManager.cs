/*
 * Keeps one pad of sheets open as the current pad, stores every pad as a .pad file in one folder,
 * and moves, copies, renames, imports and deletes those files. Assigning CurrentPad saves the old
 * pad and rebuilds a cache of alarm sheets from every other pad. A background thread merges the
 * current pad's alarm sheets with that cache and raises AlarmOccurred once per sheet when its
 * minute arrives. Alarm_Set and Alarm_Remove also register or clear an OpenNETCF system
 * notification whose arguments carry the sheet ID, which Alarm_Handle later searches for.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using HandNotes.Core;
using System.Threading;
using System.Collections.Generic;

namespace HandNotes
{
    class DataManager
    {
        /// <summary>
        /// Folder of the running module plus HandNotesDB with a trailing backslash, so pad names
        /// are joined to it directly, as in dbpath + name + ".pad".
        /// </summary>
        public static string dbpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\HandNotesDB\\";
        public static string defaultdbfile = "Default.pad";
        /// <summary>
        /// File name with extension, not a full path, of the pad most recently assigned to
        /// CurrentPad.
        /// </summary>
        public static string lastpad = defaultdbfile;
        private static Pad currentPad = null;

        /// <summary>
        /// Builds a fresh list on each read: "Default" always comes first, even if its file is
        /// missing, and the other .pad names follow in sorted order. For A.pad, Default.pad and
        /// B.pad it returns Default, A, B. The Default.pad match is case-sensitive. Any exception
        /// is swallowed, so the list may hold only what was gathered before it.
        /// </summary>
        public static List<string> AvailablePadNames
        {
            get
            {
                List<string> names = new List<string>();
                try
                {
                    if (!Directory.Exists(dbpath))
                        Directory.CreateDirectory(dbpath);
                    string[] filenames = Directory.GetFiles(dbpath, "*.pad");
                    Array.Sort(filenames);
                    names.Add(Path.GetFileNameWithoutExtension(defaultdbfile));
                    for (int i = 0; i < filenames.Length; i++)
                    {
                        if (!Path.GetFileName(filenames[i]).Equals(defaultdbfile))
                            names.Add(Path.GetFileNameWithoutExtension(filenames[i]));
                    }
                }
                catch (Exception) { }
                return names;
            }
        }

        public static Pad CurrentPad
        {
            get
            {
                // Created lazily on first read, with the folder made first so the default pad has
                // a place to live.
                if (currentPad == null)
                {
                    if (!Directory.Exists(dbpath))
                        Directory.CreateDirectory(dbpath);
                    currentPad = new Pad(dbpath + defaultdbfile);
                }
                return currentPad;
            }
            set
            {
                // The outgoing pad is saved before it is replaced.
                if (currentPad != null) currentPad.Save();
                if (value != null) currentPad = value;
                // Runs after currentPad is replaced, because the cache skips the pad named by
                // CurrentPadName; run earlier, it would cache the new pad's own sheets and
                // Alarm_Sheets would list them twice.
                Alarm_LoadUnloaded();
                lastpad = Path.GetFileName(value.Filename);
            }
        }

        public static string CurrentPadName
        {
            get
            {
                if (CurrentPad != null)
                    return Path.GetFileNameWithoutExtension(CurrentPad.Filename);
                else
                    return null;
            }
        }

        public static string CurrentFilename
        {
            get 
            {
                if (CurrentPad == null)
                    CurrentPad = new Pad(dbpath + defaultdbfile);
                return CurrentPad.Filename; 
            }
            set 
            {
                if (CurrentPad != null)
                    CurrentPad.Save();
                CurrentPad = new Pad(value);
            }
        }

        /// <summary>
        /// Does nothing when the target is the current pad. The target pad is saved before the
        /// sheet is removed from the current pad, so the sheet reaches the target file first; the
        /// current pad itself is not saved here.
        /// </summary>
        public static void MoveToPad(int sheetID, string toPad)
        {
            if (!toPad.Equals(CurrentPadName))
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                Pad newpad = new Pad(dbpath + toPad + ".pad");
                newpad.Add(CurrentPad[sheetID]);
                newpad.Save();
                CurrentPad.RemoveAt(sheetID);

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
        }

        /// <summary>
        /// Same as MoveToPad, except that the sheet stays in the current pad.
        /// </summary>
        public static void CopyToPad(int sheetID, string toPad)
        {
            if (!toPad.Equals(CurrentPadName))
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                Pad newpad = new Pad(dbpath + toPad + ".pad");
                newpad.Add(CurrentPad[sheetID]);
                newpad.Save();

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
        }

        /// <summary>
        /// Case-sensitive exact match against AvailablePadNames, so "Default" always exists.
        /// </summary>
        public static bool ExistDatabase(string name)
        {
            List<string> names = AvailablePadNames;
            for (int i = 0; i < names.Count; i++)
                if (names[i].Equals(name)) return true;
            return false;
        }
        /// <summary>
        /// Saves the current pad and makes a pad built from the new name current; it always returns
        /// true.
        /// </summary>
        public static bool AddDatabase(string name)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            CurrentPad.Save();
            CurrentPad = new Pad(dbpath + name + ".pad");

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            return true;
        }
        /// <summary>
        /// Same steps as AddDatabase: save, then make the named pad current.
        /// </summary>
        public static bool SwitchDatabase(string name)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            CurrentPad.Save();
            CurrentPad = new Pad(dbpath + name + ".pad");

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            return true;
        }
        /// <summary>
        /// The "Default" pad is never renamed, yet the call still reports true. A missing old file
        /// also returns true with nothing moved. Any exception from the move, such as a target name
        /// that already exists, returns false.
        /// </summary>
        public static bool RenameDatabase(string oldname, string newname)
        {
            if (!oldname.Equals("Default"))
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                try {
                    if (File.Exists(dbpath + oldname + ".pad"))
                    {
                        // For the open pad, unsaved edits are written first and Filename is
                        // updated after the move, so later saves go to the new path.
                        if (oldname.Equals(CurrentPadName))
                        {
                            CurrentPad.Save();
                            File.Move(dbpath + oldname + ".pad", dbpath + newname + ".pad");
                            CurrentPad.Filename = dbpath + newname + ".pad";
                        }
                        else
                        {
                            File.Move(dbpath + oldname + ".pad", dbpath + newname + ".pad");
                        }
                    }
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    return true;
                }
                catch (Exception)
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    return false;
                }
            }
            else return true;
        }
        public static bool DeleteDatabase(string name)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Default is switched to before the file is deleted, so the pad being removed is
                // saved and released as the current pad, and Default is never deleted.
                if (!name.Equals("Default"))
                {
                    CurrentPad = new Pad(dbpath + defaultdbfile);
                    File.Delete(dbpath + name + ".pad");
                }
                
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                return true;
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                return false;
            }
        }
        public static bool ImportDatabase(string filename)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            try
            {
                // Moves rather than copies the file into the pad folder, keeping only its base
                // name: "\My Documents\Work.txt" becomes dbpath + "Work.pad".
                File.Move(filename, dbpath + Path.GetFileNameWithoutExtension(filename) + ".pad");

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                // The wait cursor is reset before AddDatabase, which sets and clears it again
                // itself.
                return AddDatabase(Path.GetFileNameWithoutExtension(filename));
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                return false;
            }
        }
        public static bool ExportDatabase(string filename)
        {
            return CurrentPad.Save(filename);
        }

        public delegate void AlarmOccurredDelegate(Sheet alarmSheet);
        public static event AlarmOccurredDelegate AlarmOccurred;
        private static Thread t_alarm = null;
        private static bool alarmRunnerEnabled = false;
        public static void StartAlarmThread()
        {
            // Clearing the flag and joining the old thread before starting a new one keeps at most
            // one runner alive; the join can take up to the runner's one-second sleep.
            alarmRunnerEnabled = false;
            if (t_alarm != null) t_alarm.Join();

            t_alarm = new Thread(new ThreadStart(AlarmRunner));
            t_alarm.IsBackground = true;
            t_alarm.Priority = ThreadPriority.BelowNormal;
            alarmRunnerEnabled = true;
            t_alarm.Start();
        }
        /// <summary>
        /// Only clears the flag; the runner ends after its current sleep, and nothing waits for it.
        /// </summary>
        public static void StopAlarmThread()
        {
            alarmRunnerEnabled = false;
        }
        private static void AlarmRunner()
        {
            Sheet[] sheets = Alarm_Sheets;
            int minute = DateTime.Now.Minute;

            while (alarmRunnerEnabled)
            {
                Application.DoEvents();
                Thread.Sleep(1000);
                // The reminder list is refreshed once a minute, in the first pass of each new
                // minute. New reminders can take up to a minute to be noticed.
                if (DateTime.Now.Minute != minute)
                {
                    minute = DateTime.Now.Minute;
                    sheets = Alarm_Sheets;
                }
                if (sheets != null)
                {
                    for (int i = 0; i < sheets.Length; i++)
                    {
                        if (sheets[i] != null)
                        {
                            // Both times are cut to whole minutes, so an alarm at 08:30:40 matches
                            // any pass from 08:30:00 to 08:30:59.
                            DateTime currenttime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
                            DateTime alarmtime = new DateTime(sheets[i].AlarmDateTime.Year, sheets[i].AlarmDateTime.Month, sheets[i].AlarmDateTime.Day, sheets[i].AlarmDateTime.Hour, sheets[i].AlarmDateTime.Minute, 0);
                            if (currenttime == alarmtime && !sheets[i].AlarmHandled && AlarmOccurred != null)
                            {
                                // Marked handled before the event is raised, so later passes in
                                // the same minute skip it. With no subscriber nothing is marked,
                                // and the alarm can still fire if a handler attaches within that
                                // minute.
                                sheets[i].AlarmHandled = true;
                                AlarmOccurred(sheets[i]);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Any earlier alarm for the sheet is cleared first, so a sheet has one notification at
        /// most. It always returns 0.
        /// </summary>
        public static int Alarm_Set(int sheet, DateTime dt)
        {
            Alarm_Remove(sheet);
            CurrentPad[sheet].AlarmSet(dt);

            OpenNETCF.WindowsCE.Notification.Notify.HandleAppNotifications(ConfigManager.homeprog);
            OpenNETCF.WindowsCE.Notification.UserNotificationTrigger trigger = new OpenNETCF.WindowsCE.Notification.UserNotificationTrigger();

            trigger.Application = ConfigManager.homeprog;
            // Produces pad="X" ID="N"; Alarm_Handle finds notifications by the ID="N" part.
            trigger.Arguments = "pad=\"" + CurrentPad[sheet].OwnerPad + "\" ID=\"" + CurrentPad[sheet].ID + "\"";
            // For dt 08:30:00 the trigger window runs from 08:29:50 to 08:30:59.
            trigger.StartTime = dt.Subtract(new TimeSpan(0, 0, 0, 10));
            trigger.EndTime = dt.AddSeconds(59);
            trigger.Type = OpenNETCF.WindowsCE.Notification.NotificationType.Time;

            OpenNETCF.WindowsCE.Notification.UserNotification act = new OpenNETCF.WindowsCE.Notification.UserNotification();
            act.Action = OpenNETCF.WindowsCE.Notification.NotificationAction.Vibrate;

            // If the window has already started, the sheet alarm stays set but no system
            // notification is registered.
            if (trigger.StartTime > DateTime.Now)
                OpenNETCF.WindowsCE.Notification.Notify.SetUserNotification(trigger, act);

            return 0;
        }
        public static bool Alarm_Remove(int sheet)
        {
            CurrentPad[sheet].AlarmRemove();
            int handle = Alarm_Handle(CurrentPad[sheet].ID);
            // True when no notification exists for the sheet or clearing it succeeds.
            return ((handle == -1) || OpenNETCF.WindowsCE.Notification.Notify.ClearUserNotification(handle));
        }
        public static int Alarm_Handle(long SheedID)
        {
            int[] handles = OpenNETCF.WindowsCE.Notification.Notify.GetUserNotificationHandles();
            int handle = -1;
            for (int i = 0; i < handles.Length; i++)
            {
                try
                {
                    // The whole ID argument is matched, so ID 12 does not match a notification for
                    // ID 123. Notifications that cannot be read are skipped.
                    if (OpenNETCF.WindowsCE.Notification.Notify.GetUserNotification(handles[i]).UserNotificationTrigger.Arguments.IndexOf("ID=\"" + SheedID + "\"") != -1)
                    {
                        handle = handles[i];
                        break;
                    }
                }
                catch (Exception) { }
            }
            // The first matching handle, or -1 when none matches.
            return handle;
        }
        public static bool Alarm_Exists(long SheetID)
        {
            int handle = DataManager.Alarm_Handle(SheetID);
            if (handle != -1)
                return true;
            else
                return false;
        }
        public static int[] Alarm_GetHandles()
        {
            int[] handles = OpenNETCF.WindowsCE.Notification.Notify.GetUserNotificationHandles();
            List<int> result = new List<int>();
            for (int i = 0; i < handles.Length; i++)
            {
                try
                {
                    // Keeps notifications whose application path contains ConfigManager.homeprog
                    // as a substring.
                    if (OpenNETCF.WindowsCE.Notification.Notify.GetUserNotification(handles[i]).UserNotificationTrigger.Application.IndexOf(ConfigManager.homeprog) != -1)
                    {
                        result.Add(handles[i]);
                    }
                }
                catch (Exception) { }
            }
            return result.ToArray();
        }

        private static List<Sheet> unloadedAlarms = null;
        private static Thread t_alarmsUnloaded = null;
        private static void Alarm_LoadUnloaded()
        {
            Alarm_LoadUnloadedRunner();
        }
        /// <summary>
        /// Replaces the cache with every alarm-enabled sheet of each pad except the current one,
        /// building every such pad to scan it.
        /// </summary>
        private static void Alarm_LoadUnloadedRunner()
        {
            List<string> names = AvailablePadNames;
            unloadedAlarms = new System.Collections.Generic.List<Sheet>();
            for (int i = 0; i < names.Count; i++)
            {
                if (!names[i].Equals(CurrentPadName))
                {
                    Pad pad = new Pad(dbpath + names[i] + ".pad");
                    if (pad != null)
                    {
                        for (int j = 0; j < pad.Count; j++)
                        {
                            if (pad[j].AlarmEnabled)
                            {
                                unloadedAlarms.Add(pad[j]);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a new array on each read, so the alarm runner works from a snapshot until its
        /// next refresh.
        /// </summary>
        private static Sheet[] Alarm_Sheets
        {
            get
            {
                if (unloadedAlarms == null) unloadedAlarms = new List<Sheet>();
                List<Sheet> result = new List<Sheet>();
                for (int i = 0; i < CurrentPad.Count; i++)
                    if (CurrentPad[i].AlarmEnabled) result.Add(CurrentPad[i]);
                for (int i = 0; i < unloadedAlarms.Count; i++)
                    result.Add(unloadedAlarms[i]);
                return result.ToArray();
            }
        }

    }
}
