/*
 * Keeps the application's settings and registration state in static fields, fills them at startup
 * and writes them back to an XML file next to the program. LoadConfigData first reads the device
 * owner name from the registry and then parses the file. The owner name must be read first because
 * the stored registration code is checked against a code calculated from that name. SaveConfigData
 * writes the same element names that LoadConfigData switches on, so the two must be changed
 * together. The version strings, the about dialog and the unregistered-mode message all read the
 * custom-version and registration fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using System.Reflection;

using MASPware;
using MASPware.Windows.Forms;
using HandNotes.Core;

namespace HandNotes
{
	internal partial class ConfigManager
	{
		/// <summary>
		/// While this is empty, the version strings get no bracketed suffix, LangIDs returns the
		/// two-entry list and IsRegistered depends only on the checked code.
		/// </summary>
		private static string customversion = "";
		public static string VersionCustom { get { return customversion; } }

		public const string PL_prodid = "32226";

		public const string major = "3";
		public const string minor = "0";
		public const string patch = "1";
        public const string prodid = "0401";

		/// <summary>
		/// The RPN property replaces every M with "3" and every P with prodid before the expression
		/// is passed to the code evaluator together with the owner name.
		/// </summary>
		private const string RPNstring = "M M * M M c * * + c c * + i key * + P P * + M P M * * + M M * +";
		

		/// <summary>
		/// The language ID of this instance
		/// </summary>
		public static string lang = "EN";

		public static string[] LangIDs
		{
			get
			{
				// Equals compares ordinally and is case-sensitive, so only exactly "PL" or
				// "PL_OTA" gets the three-language list.
				if (VersionCustom.Equals("PL")||VersionCustom.Equals("PL_OTA"))
				{
					return langIDs_PL;
				}
				else
				{
					return langIDs;
				}
			}
		}

		private static string[] langIDs_PL =  new string[] {"EN","DE","FR"};
		private static string[] langIDs = new string[] {"EN","DE"};



		/// <summary>
		/// Our default sheet color used when starting a new pad
		/// </summary>
		public static System.Drawing.Color StdSheetColor = System.Drawing.Color.Yellow;
        /// <summary>
        /// Our default sheet pen color used when starting a new pad
        /// </summary>
        public static System.Drawing.Color StdSheetPenColor = System.Drawing.Color.Black;
        /// <summary>
        /// Our default sheet style used when starting a new pad
        /// </summary>
        public static Sheet.SheetStyles StdSheetStyle = Sheet.SheetStyles.Lines;
		/// <summary>
		/// The current regcodestring which is loaded from and saved to the configfile
		/// </summary>
		public static string regcode = "-";

        /// <summary>
        /// The current ownername which is loaded from the windows mobile Owner registration parameters
        /// </summary>
        public static string ownername = "";

		/// <summary>
		/// Our default thickness in pixels used when starting a new pad
		/// </summary>
		public static int StdThickness = 2;
		/// <summary>
		/// Whether the program starts maximized
		/// </summary>
		public static bool StartMaximized = false;
		
		/// <summary>
		/// our registration status of the currently loaded configfile
		/// </summary>
		private static bool isregistered = false;
		/// <summary>
		/// registration status getter
		/// </summary>
		public static bool IsRegistered
		{
			get
			{
				// The "PL_OTA" custom version counts as registered whatever code was stored or
				// entered.
				if (customversion.CompareTo("PL_OTA")==0)
				{
					return true;
				}
				else
				{
					return isregistered;
				}
			}
		}
		/// <summary>
		/// This string holds the current RPN string being calculated during the mainframe start
		/// </summary>
		private static string RPN { get { return RPNstring.Replace("M","3").Replace("P",prodid); } }

		
		/// <summary>
		/// indicates whether this is the first start
		/// </summary>
		public static bool firststart=true;
		/// <summary>
		/// the installation path of the program, based on the current programs full path
		/// </summary>
		private static string homepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\";
		/// <summary>
		/// the full path of the program file name
		/// </summary>
		public static string homeprog =   Path.GetFullPath(Assembly.GetExecutingAssembly().GetName().CodeBase);

		/// <summary>
		/// the full path to the error log
		/// </summary>
		private static string logfile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\HandNotes.log";
		/// <summary>
		/// the name of the configfile which is based on homepath
		/// </summary>
		static string dbfile = "HandNotes.cfg";

		/// <summary>
		/// The number of the last loaded sheet
		/// </summary>
		public static int LastSheetNum = 0;

		/// <summary>
		/// These four flags are saved as the autoupdate, splash, sounds and antialiasing elements
		/// and read back through PrepareBoolFromLoad.
		/// </summary>
		public static bool autoupdate = true;
		public static bool showsplash = true;
		public static bool soundsenabled = true;
		public static bool useantialiasing = true;

        /// <summary>
        /// One shared translator serves the version text, the message boxes here and the sheet
        /// toolbar's confirmations.
        /// </summary>
        public static MASPware.LanguageManager myLanguageManager = new MASPware.LanguageManager();


        public static string version_short
        {
            get
            {
                // The patch number is not included, so with customversion "PL" this returns "V3.0
                // [PL]".
                if (customversion.Length > 0)
                {
                    return "V" + major + "." + minor + " [" + customversion + "]";
                }
                else
                {
                    return "V" + major + "." + minor;
                }
            }
        }
        
		/// <summary>
		/// Return the version number as a string
		/// </summary>
        public static string version_long
        {
            get
            {
                if (customversion.Length > 0)
                {
                    // Only the word "Version" is translated; the numbers and the suffix are
                    // appended unchanged.
                    return ConfigManager.myLanguageManager.Translate("Version") + " " + major + "." + minor + " [" + customversion + "]";
                }
                else
                {
                    return ConfigManager.myLanguageManager.Translate("Version") + " " + major + "." + minor;
                }
            }
		}

		/// <summary>
		/// Check whether the app is used in unregistered mode and if so, show a messagebox.
		/// </summary>
		public static void ShowUnregRestrictionMessageBox()
		{
			// Does nothing when registered, so callers can call it before every restricted action.
			if (!IsRegistered)
			{
                if (customversion.Length > 0)
                {
                    MessageBox.Show(ConfigManager.myLanguageManager.Translate("Your are using the unregistered demoversion. Loading and saving is disabled. To activate this version, please buy a valid key!"), ConfigManager.myLanguageManager.Translate("Hint"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(ConfigManager.myLanguageManager.Translate("Your are using the unregistered demoversion. Loading and saving is disabled. To activate this version, please buy a valid key at <WEBSITE>."), ConfigManager.myLanguageManager.Translate("Hint"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
			}
		}

		/// <summary>
		/// Detects whether the device screen is bigger than QVGA and returns true if so.
		/// </summary>
		/// <returns>screen bigger than 320x240?</returns>
		public static bool IsVGA
		{
			get
			{
				// Only the width is tested, so a 320-pixel-wide screen counts as not VGA, and any
				// width from 321 up counts as VGA.
				if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width>320) return true;
				else return false;
			}
		}


		/// <summary>
		/// Stores the code before checking it, so SaveConfigData later writes back whatever code
		/// was last passed in, valid or not.
		/// </summary>
		private static bool SetRegistrationCode(string code)
		{
			try
			{
				ConfigManager.regcode = code;
				// The expected code depends on ownername, so a device whose owner name changed no
				// longer matches a previously valid code.
				string regcodetocompare = MASPware.RPNCodeEvaluator.CalculateCode(ownername,RPN);
				if (regcode == regcodetocompare) 
					ConfigManager.isregistered = true;
				else
					ConfigManager.isregistered = false;

				return isregistered;
			}
			catch(Exception)
			{
				// If the calculation throws, regcode is already replaced but isregistered keeps
				// its previous value.
				return false;
			}
		}

        
        /// <summary>
        /// Shows the about dialog and takes over a registration code entered there
        /// </summary>
		public static void ShowAbout()
		{
			Image img;
			AboutForm f;
			// The RPN expression goes to the about form only while unregistered; a registered copy
			// passes null.
			string rn = null;
            if (!IsRegistered)
            {
                rn = RPN;
            }
			// Only the embedded icon resource differs between the two branches; the form is built
			// with the same arguments.
			if (IsVGA)
			{
				img = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.icon_VGA.gif"));
				f = new AboutForm("HandNotes", version_long, img, ConfigManager.VersionCustom,PL_prodid, rn,lang,ConfigManager.ownername);
			}
			else
			{
				img = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.icon_QVGA.gif"));
                f = new AboutForm("HandNotes", version_long, img, ConfigManager.VersionCustom,PL_prodid, rn, lang, ConfigManager.ownername);
			}

            f.ShowDialog();

			// An entered code is taken only while unregistered, and the result is not shown here;
			// callers see it through IsRegistered.
			if (f.RegCode.Length>0 && !ConfigManager.IsRegistered) ConfigManager.SetRegistrationCode(f.RegCode);
			f.Dispose();
		}

		/// <summary>
		/// Only changes the field; the choice is persisted by the next SaveConfigData.
		/// </summary>
		public static void SetLanguage(string lang)
		{
			ConfigManager.lang = lang;
		}


		/// <summary>
		/// Each channel is padded to three digits, so R=5, G=64, B=255 gives "005064255"; alpha is
		/// dropped.
		/// </summary>
		private static string Color2String(System.Drawing.Color col)
		{
			string sOut = "";

			if (col.R<10) sOut += "00" +  col.R;
			else if (col.R<100) sOut += "0" + col.R;
			else sOut+= col.R;

			if (col.G<10) sOut += "00" +  col.G;
			else if (col.G<100) sOut += "0" + col.G;
			else sOut+= col.G;

			if (col.B<10) sOut += "00" +  col.B;
			else if (col.B<100) sOut += "0" + col.B;
			else sOut += col.B;

			return sOut;
		}

		/// <summary>
		/// Reverses Color2String; parsing stops at the first failing channel, keeping earlier ones
		/// and leaving later ones 0, so "255" gives (255,0,0).
		/// </summary>
		private static System.Drawing.Color String2Color(string str)
		{
			int r=0;
			int g=0;
			int b=0;

			try
			{
				r = int.Parse(str.Substring(0,3));
				g = int.Parse(str.Substring(3,3));
				b = int.Parse(str.Substring(6,3));
			}
			catch(Exception){}
			// FromArgb accepts only 0 to 255 per channel, so a larger stored number throws here,
			// outside the try.
			return System.Drawing.Color.FromArgb(r,g,b);
		}

        /// <summary>
        /// Overwrites the whole file with the current values; any failure is swallowed, so the
        /// caller is not told whether anything was saved.
        /// </summary>
        public static void SaveConfigData()
        {
            try
            {
                // homepath ends with a backslash, so the file lies beside the program. UTF-8 keeps
                // non-ASCII characters in pad names and paths.
                XmlTextWriter xtw = new XmlTextWriter(homepath + dbfile, System.Text.Encoding.UTF8);
                xtw.WriteStartElement("DORSAVIA_HandNotes_Config");
                xtw.WriteElementString("regcode", regcode);
                xtw.WriteElementString("lang", lang);
                xtw.WriteElementString("ls", LastSheetNum.ToString());
                // The last pad name and data path of DataManager are saved here too, under the
                // element names dbfile and dbpath.
                xtw.WriteElementString("dbfile", DataManager.lastpad);
                xtw.WriteElementString("dbpath", DataManager.dbpath);
                xtw.WriteElementString("stdthickness", StdThickness.ToString());
                xtw.WriteElementString("stdsheetcolor", Color2String(StdSheetColor));
                xtw.WriteElementString("stdsheetpencolor", Color2String(StdSheetPenColor));
                // The style is saved as its integer value, so changing the order of SheetStyles
                // values changes what existing files load as.
                xtw.WriteElementString("stdsheetstyle", ((int)StdSheetStyle).ToString());
                xtw.WriteElementString("startmax", Functions.PrepareForSave(StartMaximized));
                xtw.WriteElementString("sounds", Functions.PrepareForSave(soundsenabled));
                xtw.WriteElementString("autoupdate", Functions.PrepareForSave(autoupdate));
                xtw.WriteElementString("splash", Functions.PrepareForSave(showsplash));
                xtw.WriteElementString("antialiasing", Functions.PrepareForSave(useantialiasing));
                xtw.WriteEndElement();
                xtw.Flush();
                xtw.Close();
            }
            catch (Exception)
            {
            }
        }
        public static void LoadConfigData()
        {
            // Cleared first so a missing or unreadable registry value leaves an empty name rather
            // than an old one.
            ownername = "";
            try
            {
                byte[] arr;
                string st = "";
                // When the key does not exist, OpenSubKey returns null and the GetValue call
                // throws, which the catch below turns into an empty name.
                arr = (byte[])Registry.CurrentUser
                    .OpenSubKey(@"ControlPanel\Owner")
                    .GetValue("Owner");
                if (arr != null)
                {
                    bool cont = true;
                    int i = 0;
                    bool lastwasnull = false;
                    // Reads at most 73 bytes, skips single zero bytes and stops at two zeros in a
                    // row, so 'A',0,'B',0,0,0 yields "AB"; a shorter array without a double zero
                    // throws, and the catch empties the name.
                    while (cont && i <= 72)
                    {
                        if (arr[i] == 0 && lastwasnull != false)
                        {
                            cont = false;
                        }
                        else
                        {
                            if (arr[i] == 0)
                            {
                                lastwasnull = true;
                            }
                            else
                            {
                                lastwasnull = false;
                                st = st + (char)arr[i];
                            }
                        }
                        i++;
                    }
                    ConfigManager.ownername = st.Trim();
                }
            }
            catch (Exception)
            {
                ConfigManager.ownername = "";
            }
            // firststart stays true only when no config file exists.
            ConfigManager.firststart = true;
            if (File.Exists(homepath + dbfile))
            {
                ConfigManager.firststart = false;
                // An exception ends the whole read, so fields before the bad element keep their
                // loaded values and later ones keep their defaults.
                try
                {
                    XmlTextReader xtr = new XmlTextReader(homepath + dbfile);
                    // With no resolver, references in the file to external resources are not
                    // fetched.
                    xtr.XmlResolver = null;
                    // nt holds the name of the node read before the current one; a text node has
                    // an empty name, so its value is matched against the element that opened it.
                    string nt = "-";
                    while (xtr.Read())
                    {
                        // Element nodes have no value, and an element with empty text produces no
                        // text node, so its field keeps its current value.
                        if (xtr.Value.Length != 0)
                        {
                            switch (nt)
                            {
                                case "regcode":
                                    // Goes through SetRegistrationCode, which needs ownername,
                                    // already read above.
                                    ConfigManager.SetRegistrationCode(xtr.Value);
                                    break;
                                case "lang":
                                    ConfigManager.lang = xtr.Value.Trim();
                                    break;
                                case "ls":
                                    ConfigManager.LastSheetNum = int.Parse(xtr.Value.Trim());
                                    break;
                                case "stdthickness":
                                    ConfigManager.StdThickness = int.Parse(xtr.Value.Trim());
                                    break;
                                case "startmax":
                                    ConfigManager.StartMaximized = Functions.PrepareBoolFromLoad(xtr.Value);
                                    break;
                                case "stdsheetcolor":
                                    ConfigManager.StdSheetColor = String2Color(xtr.Value.Trim());
                                    break;
                                case "stdsheetpencolor":
                                    ConfigManager.StdSheetPenColor = String2Color(xtr.Value.Trim());
                                    break;
                                case "stdsheetstyle":
                                    // The stored integer is cast without a range check, so an
                                    // unknown number becomes an undefined SheetStyles value.
                                    ConfigManager.StdSheetStyle = (Sheet.SheetStyles)int.Parse(xtr.Value.Trim());
                                    break;
                                case "dbfile":
                                    DataManager.lastpad = Functions.PrepareStringFromLoad(xtr.Value.Trim());
                                    break;
                                case "dbpath":
                                    DataManager.dbpath = Functions.PrepareStringFromLoad(xtr.Value.Trim());
                                    break;
                                case "splash":
                                    showsplash = Functions.PrepareBoolFromLoad(xtr.Value);
                                    break;
                                case "sounds":
                                    soundsenabled = Functions.PrepareBoolFromLoad(xtr.Value);
                                    break;
                                case "autoupdate":
                                    autoupdate = Functions.PrepareBoolFromLoad(xtr.Value);
                                    break;
                                case "antialiasing":
                                    useantialiasing = Functions.PrepareBoolFromLoad(xtr.Value);
                                    break;
                            }
                        }
                        nt = xtr.Name;
                    }
                    xtr.Close();
                }
                catch (Exception)
                {
                }
            }
        }

    }
}
