using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Xml;
using System.IO;
using Microsoft.Win32;

using HandNotes.Core;

using MASPware;
using MASPware.Windows.Forms;

namespace HandNotes
{
	/// <summary>
	/// Static store for settings, version text and registration state. Settings persist in
	/// HandNotes.cfg in the program directory.
	/// </summary>
	internal class ConfigManager
	{
		#region Fields & public, const Values

		private static string customversion = ""; 	// VersionCustom String ( time bombed or unrestricted versions )

		public const string PL_prodid = "32226";	// Product ID
		public const string major = "3";			// Major Version
		public const string minor = "1";			// Minor Version
		public const string patch = "2";            // Patch Version
		public const string prodid = "0401";		// Product id

		/// <summary>
		/// M is replaced by 3 and P by prodid before use; see RPN.
		/// </summary>
		private const string RPNstring = "M M * M M c * * + c c * + i key * + P P * + M P M * * + M M * +";

		public static string lang = "EN";
		public static Color StdSheetColor = Color.Yellow;
		public static Color StdSheetPenColor = Color.Black;
		public static Sheet.SheetStyles StdSheetStyle = Sheet.SheetStyles.Lines;
		public static Pad.PenThicknesses LastThickness = Pad.PenThicknesses.normal;
		public static string regcode = "-";
		public static string ownername = "";
		public static bool StartMaximized = false;
		private static bool isregistered = false;
		public static bool firststart = true;
		/// <summary>
		/// Directory of the first module, with a trailing backslash, because file names are
		/// appended by plain concatenation.
		/// </summary>
		private static string homepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\";
		public static string homeprog = Path.GetFullPath(Assembly.GetExecutingAssembly().GetName().CodeBase);
		private static string logfile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\HandNotes.log";
		private static string dbfile = "HandNotes.cfg";
		public static int LastSheetNum = 0;
		public static bool autoupdate = false;
		public static bool showsplash = false;
		public static bool soundsenabled = true;
		public static bool useantialiasing = true;
		public static LanguageManager myLanguageManager = new LanguageManager();
		private static string[] langIDs_PL = new string[] { "EN", "DE", "FR", "IT" };
		private static string[] langIDs = new string[] { "EN", "DE" };

		public static string VersionCustom
		{
			get { return ConfigManager.customversion; }
		}

		public static string[] LangIDs
		{
			get
			{
				// Only the PL and PL_OTA custom versions offer the four-language list.
				if (VersionCustom.Equals("PL") || VersionCustom.Equals("PL_OTA"))
					return langIDs_PL;
				else
					return langIDs;
			}
		}

		// Version String ( short, fix )
		public static string version_short
		{
			get
			{
				if (VersionCustom.Length > 0)
					return "V" + ConfigManager.major + "." + ConfigManager.minor + "." + ConfigManager.patch + " [" + VersionCustom + "]";
				else
					return "V" + ConfigManager.major + "." + ConfigManager.minor + "." + ConfigManager.patch;
			}
		}

		// Version String ( long, translated with version signature )
		public static string version_long
		{
			get
			{
				if (VersionCustom.Length > 0)
					return myLanguageManager.Translate("Version") + " " + ConfigManager.major + "." + ConfigManager.minor + "." + ConfigManager.patch + " [" + VersionCustom + "]";
				else
					return myLanguageManager.Translate("Version") + " " + ConfigManager.major + "." + ConfigManager.minor + "." + ConfigManager.patch;
			}
		}

		/// <summary>
		/// Show Messagebox, if program is unregistered ( useful if user tries to save or load files )
		/// </summary>
		public static void ShowUnregRestrictionMessageBox()
		{
            if (IsRegistered == false)
            {
                if(customversion.Length > 0)
                    MessageBox.Show(myLanguageManager.Translate("Your are using the unregistered demoversion. Loading and saving is disabled. To activate this version, please buy a valid key!"), myLanguageManager.Translate("Hint"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                else
                    MessageBox.Show(myLanguageManager.Translate("Your are using the unregistered demoversion. Loading and saving is disabled. To activate this version, please buy a valid key at <WEBSITE>."), myLanguageManager.Translate("Hint"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
		}

		// New: VGA Support via Methode, so we dont need to recompile anymore if we change VGA/QVGA support globally
		public static bool IsVGA
		{
			get
			{
				// Only widths above 320 pixels count as VGA, so a 320-wide screen gets the QVGA
				// resources.
				if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width > 320)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// gets the status: is the current programm version registered ?
		/// </summary>
		public static bool IsRegistered
		{
			get
			{
                // The PL_OTA build counts as registered whatever code is stored.
                if (ConfigManager.customversion.CompareTo("PL_OTA") == 0) { return true; }
				return ConfigManager.isregistered;
			}
		}

		// Registration code formula ( RPN ), evaluated with the owner name and compared to regcode
		private static string RPN
		{
			get { return RPNstring.Replace("M", "3").Replace("P", ConfigManager.prodid); }
		}

		/// <summary>
		/// Set registered code and check
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		private static bool SetRegistrationCode(string code)
		{
			try
			{
				// The code is stored even when it does not match, so SaveConfigData writes back
				// whatever was last entered.
				ConfigManager.regcode = code;
				// The expected code depends on ownername, so the owner name must be loaded before
				// this runs.
				string regcode2 = RPNCodeEvaluator.CalculateCode(ownername, RPN);

				if (ConfigManager.regcode == regcode2)
				{
					ConfigManager.isregistered = true;
				}
				else
				{
					ConfigManager.isregistered = false;
				}

				return ConfigManager.isregistered;
			}
			catch (Exception)
			{
				// After an exception, isregistered keeps its previous value while regcode already
				// holds the new code.
				return false;
			}
		}

		#endregion

		#region AboutForm
		/// <summary>
		/// Created once and reused, so the version text, owner name and formula passed at first
		/// creation stay unchanged.
		/// </summary>
		static AboutForm			aboutForm = null;

		public static void ShowAbout()
		{
			string regRPN = null;
			// The formula is handed to the about form only while unregistered.
			if (IsRegistered == false)
				regRPN = RPN;

			if (aboutForm == null)
			{
				if (IsVGA == true)
					aboutForm = new AboutForm("HandNotes", ConfigManager.version_long, new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.icon_VGA.gif")), ConfigManager.VersionCustom, ConfigManager.PL_prodid, regRPN, lang, ownername);
				else
					aboutForm = new AboutForm("HandNotes", ConfigManager.version_long, new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.icon_QVGA.gif")), ConfigManager.VersionCustom, ConfigManager.PL_prodid, regRPN, lang, ownername);
			}

			aboutForm.ShowDialog();
			
			// A code is checked only when one was entered and the program is still unregistered.
			if (aboutForm.RegCode.Length > 0 && IsRegistered == false)
				ConfigManager.SetRegistrationCode(aboutForm.RegCode);
		}
		#endregion

		#region SETTINGS methods

		/// <summary>
		/// called during handnotes start, used to forcibly load a language at startup
		/// when the supplied languageselection => nonvalid ( see public static LanguageSelection.CheckLanguageValidity ( ) )
		/// </summary>
		/// <param name="lang"></param>
		public static void SetLanguage(string lang)
		{
			ConfigManager.lang = lang;
		}

		// function col2str
		private static string Color2String(Color col)
		{
			string empty = "";

			// Each channel is zero-padded to three digits. For example, (5, 60, 200) gives
			// "005060200", always nine characters.
			if (col.R < 10)
			{
				empty += "00" + col.R;
			}
			else if (col.R < 100)
			{
				empty += "0" + col.R;
			}
			else
			{
				empty += col.R;
			}

			if (col.G < 10)
			{
				empty += "00" + col.G;
			}
			else if (col.G < 100)
			{
				empty += "0" + col.G;
			}
			else
			{
				empty += col.G;
			}

			if (col.B < 10)
			{
				empty += "00" + col.B;
			}
			else if (col.B < 100)
			{
				empty += "0" + col.B;
			}
			else
			{
				empty += col.B;
			}


			return empty;
		}

		// function str2col
		private static Color String2Color(string str)
		{
			int R = 0;
			int G = 0;
			int B = 0;

			// If a part fails to parse, channels read before it are kept and the rest stay 0. A
			// short or empty string gives black.
			try
			{
				R = int.Parse(str.Substring(0, 3));
				G = int.Parse(str.Substring(3, 3));
				B = int.Parse(str.Substring(6, 3));
			}
			catch (Exception)
			{
			}

			return Color.FromArgb(R, G, B);
		}


		// SAVE SETTINGS

		/// <summary>
		/// save current configuration data and settings ( called on exit )
		/// </summary>
		public static void SaveConfigData()
		{
			try
			{
				// No Formatting is set, so elements are written without whitespace between them.
				// LoadConfigData relies on this when it pairs text nodes with names.
				XmlTextWriter textWriter = new XmlTextWriter(homepath + ConfigManager.dbfile, System.Text.Encoding.ASCII);

				textWriter.WriteStartElement("MASPWARE_HandNotes_Config");
				textWriter.WriteElementString("regcode", regcode);
				textWriter.WriteElementString("lang", lang);
				textWriter.WriteElementString("ls", LastSheetNum.ToString());
				textWriter.WriteElementString("dbfile", DataManager.lastpad);
				textWriter.WriteElementString("dbpath", DataManager.dbpath);
				textWriter.WriteElementString("stdsheetcolor", ConfigManager.Color2String(StdSheetColor));
				textWriter.WriteElementString("stdsheetpencolor", ConfigManager.Color2String(StdSheetPenColor));
				textWriter.WriteElementString("stdsheetstyle", ((int)StdSheetStyle).ToString());
				textWriter.WriteElementString("lastthickness", ((int)LastThickness).ToString());
				textWriter.WriteElementString("startmax", Functions.PrepareForSave(StartMaximized));
				textWriter.WriteElementString("sounds", Functions.PrepareForSave(soundsenabled));
				textWriter.WriteElementString("autoupdate", Functions.PrepareForSave(autoupdate));
				textWriter.WriteElementString("splash", Functions.PrepareForSave(showsplash));
				textWriter.WriteElementString("antialiasing", Functions.PrepareForSave(useantialiasing));

				textWriter.WriteEndElement();
				textWriter.Flush();
				textWriter.Close();
			}
			catch (Exception)
			{
			}
		}

		// LOAD SETTINGS

		public static void LoadConfigData()
		{
			// The owner name is read before the config file because the stored regcode is checked
			// against it.
			ownername = "";
			try
			{
				// Get OwnerName
				// get the registry key
				byte[] os;
				string ownerStr = "";

				// A missing key or value throws inside the try and leaves ownername empty.
				os = (byte[])Registry.CurrentUser.OpenSubKey("ControlPanel\\Owner").GetValue("Owner");

				if (os != null)
				{
					// Each nonzero byte becomes one char. A single zero byte is skipped and two
					// zeros in a row end the name. For example, 'A',0,'B',0,0 gives "AB". At most
					// indexes 0 to 72 are examined.
					bool looprunning = true;
					int i = 0;

					bool zeroWasLast = false;
					while (looprunning && i <= 72)
					{
						if (os[i] == 0 && zeroWasLast != false)
						{
							looprunning = false;
						}
						else if (os[i] == 0)
						{
							zeroWasLast = true;
						}
						else
						{
							zeroWasLast = false;
							ownerStr += (char)os[i];
						}

						i++;
					}

					ownername = ownerStr.Trim();
				}
			}
			catch (Exception)
			{
				ownername = "";
			}

			// firststart stays true only when no config file exists.
			firststart = true;

			if (File.Exists(homepath + ConfigManager.dbfile))
			{
				firststart = false;

				try
				{
					// load xml
					XmlTextReader textReader = new XmlTextReader(homepath + ConfigManager.dbfile);
					textReader.XmlResolver = null;
					// vname holds the name of the previously read node. A text node has an empty
					// name but a value, so its value is matched against the element name read just
					// before it.
					string vname = "-";

					while (textReader.Read())
					{
						// Start and end elements have an empty value and only update vname.
						if (textReader.Value.Length > 0)
						{
							switch (vname)
							{
								case "regcode":
									SetRegistrationCode(textReader.Value);
									break;

								case "lang":
									lang = textReader.Value.Trim();
									break;

								case "ls":
									// A value that fails to parse ends the whole load. Entries
									// read earlier keep their new values, and later ones keep
									// their defaults.
									LastSheetNum = int.Parse(textReader.Value.Trim());
									break;

								case "startmax":
									StartMaximized = Functions.PrepareBoolFromLoad(textReader.Value);
									break;

								case "stdsheetcolor":
									StdSheetColor = ConfigManager.String2Color(textReader.Value.Trim());
									break;

								case "stdsheetpencolor":
									StdSheetPenColor = ConfigManager.String2Color(textReader.Value.Trim());
									break;

								case "stdsheetstyle":
									StdSheetStyle = (Sheet.SheetStyles)int.Parse(textReader.Value.Trim());
									break;

								case "lastthickness":
									LastThickness = (Pad.PenThicknesses)int.Parse(textReader.Value.Trim());
									break;

								case "dbfile":
									DataManager.lastpad = Functions.PrepareStringFromLoad(textReader.Value.Trim());
									break;

								case "dbpath":
									DataManager.dbpath = Functions.PrepareStringFromLoad(textReader.Value.Trim());
									break;

								case "splash":
									showsplash = Functions.PrepareBoolFromLoad(textReader.Value);
									break;		

								case "sounds":
									soundsenabled = Functions.PrepareBoolFromLoad(textReader.Value);
									break;

								case "autoupdate":
									autoupdate = Functions.PrepareBoolFromLoad(textReader.Value);
									break;

								case "antialiasing":
									useantialiasing = Functions.PrepareBoolFromLoad(textReader.Value);
									break;

								default:
									break;
							}
						}

						vname = textReader.Name;
					}

					textReader.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion

	}
}
