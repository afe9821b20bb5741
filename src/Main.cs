/*
 * Hosts the main window of a notepad application whose sheets are drawn with a pen, shown in the
 * PadDisplay control SDC. The constructor runs startup in a fixed order: configuration, language,
 * an optional update check and the last pad, optionally showing a splash form on its own thread
 * that receives status text through Invoke. Settings live in static ConfigManager fields; menu
 * handlers flip them and call Reformat to mirror them as checkmarks, while Localize rewrites menu
 * texts from the LanguageManager. Saving goes through SaveDB, which runs SaveMethod directly or
 * from a worker thread that hands it back to the UI thread. Alarms from DataManager open a dialog
 * and can jump to the alarmed sheet through SwitchTo.
 */
using System;

using System.Windows.Forms;

using System.Runtime.InteropServices;
using MASPware.Updater;
using System.Resources;
using System.IO;
using System.Drawing;

namespace HandNotes
{
    /// <summary>
    /// The form owns the tray icon, the menus and SDC; its keyboard handling relies on KeyPreview
    /// being set in InitializeComponent.
    /// </summary>
    public class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set from the constructor argument; when true the splash is skipped, and Main_Load
        /// minimizes instead of showing the registration message and starting sounds.
        /// </summary>
        private bool startMinimized = false;
        /// <summary>
        /// Runs StartSplashscreen with its own message loop; as a background thread it cannot keep
        /// the process alive.
        /// </summary>
        private System.Threading.Thread splashThread = null;
        /// <summary>
        /// Written by the splash thread and polled by the constructor until it is non-null;
        /// StopSplashscreen sets it back to null after closing.
        /// </summary>
        private MASPware.Windows.Forms.SplashForm splashForm = null;
        /// <summary>
        /// Holds the last non-blocking save thread so the next SaveDB can wait for it; null until
        /// the first such save.
        /// </summary>
        private System.Threading.Thread t_saving = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu MENU_nextprev;
        private System.Windows.Forms.MenuItem MI_menu;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem MI_exit;
        private System.Windows.Forms.MenuItem MI_about;
        private System.Windows.Forms.MenuItem MI_lang;
        private System.Windows.Forms.MenuItem menuItem4;
        private PadDisplay SDC;
        private System.Windows.Forms.SaveFileDialog SFD;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem MI_minimize;
        private OpenNETCF.Windows.Forms.NotifyIcon NI;
        private System.Windows.Forms.MenuItem MI_padmanagement;
        private System.Windows.Forms.MenuItem MI_padlist;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem MI_import;
        private System.Windows.Forms.MenuItem MI_export;
        private System.Windows.Forms.OpenFileDialog OFD;
        private System.Windows.Forms.MenuItem MI_settings;
        private System.Windows.Forms.MenuItem MI_settings_showsplash;
        private System.Windows.Forms.MenuItem MI_settings_soundsenabled;
        private System.Windows.Forms.MenuItem MI_settings_antia;
        private System.Windows.Forms.MenuItem MI_padman_clear;
        private System.Windows.Forms.MenuItem MI_padman_removeclearsheets;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem MI_action1;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem MI_checkforupdate;
        private System.Windows.Forms.MenuItem MI_autoupdatestart;
        private System.Windows.Forms.MenuItem MI_save;

       /// <summary>
       /// Functions from the CE core library, used by Minimize to find this window by its title and
       /// minimize it.
       /// </summary>
       [DllImport("CoreDll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string className, string WindowsName);
       [DllImport("CoreDll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
      

        

        /// <summary>
        /// The order matters: config must load before the language choice and splash decision,
        /// translations must be registered before any Translate call, and InitializeComponent must
        /// run before NI and SDC are touched.
        /// </summary>
        public Main(bool startMinimized)
        {
            this.startMinimized = startMinimized;

            ConfigManager.LoadConfigData();

            // On first start the user picks a language before anything is translated; the chosen
            // id becomes the target of the LanguageManager created below.
            if (ConfigManager.firststart)
            {
                MASPware.Windows.Forms.LanguageChooserDialog lcd = new MASPware.Windows.Forms.LanguageChooserDialog(ConfigManager.LangIDs);
                lcd.ShowDialog();

                ConfigManager.lang = lcd.SelectedLanguage;

                lcd.Dispose();
            }
            // The splash is shown only if it is enabled in the config and the app is not starting
            // minimized.
            bool showsplash = true;
            if (!ConfigManager.showsplash) showsplash = false;
            if (startMinimized) showsplash = false;
            if (showsplash)
            {
                //startscreen
                splashThread = new System.Threading.Thread(new System.Threading.ThreadStart(StartSplashscreen));
                splashThread.IsBackground = true;
                splashThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                splashThread.Start();

                // Waits for the splash thread to create splashForm, polling every 200 ms. count
                // reaches 11 after about 2.2 seconds; then the thread is aborted and showsplash
                // becomes false, which ends the loop and skips every later status update.
                int count = 0;
                while (splashForm == null && showsplash == true)
                {
                    System.Threading.Thread.Sleep(200);
                    count++;
                    if (count > 10)
                    {
                        splashThread.Abort();
                        showsplash = false;
                    }
                }
            }

            // Status text goes through Invoke because splashForm belongs to the splash thread.
            if (showsplash)
                splashForm.Invoke(splashForm.dUpdateStatus, "Init...");

            //init lang
            ConfigManager.myLanguageManager = new MASPware.LanguageManager("EN", ConfigManager.lang);
            // Each language is read from an embedded resource stream; "EN" is the base language
            // given to the constructor and ConfigManager.lang the target.
            ConfigManager.myLanguageManager.AddTranslation("EN", System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._translations.EN"));
            ConfigManager.myLanguageManager.AddTranslation("DE", System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._translations.DE"));
            ConfigManager.myLanguageManager.AddTranslation("FR", System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._translations.FR"));

            // With VersionCustom equal to "PL_OTA" no update check runs, neither here nor from the
            // menu.
            if (!ConfigManager.VersionCustom.Equals("PL_OTA"))
            {
                if (ConfigManager.autoupdate)
                {
                    if (showsplash)
                        splashForm.Invoke(splashForm.dUpdateStatus, ConfigManager.myLanguageManager.Translate("Updatecheck..."));

                    // The version parts are strings and must parse as integers, otherwise
                    // Int32.Parse throws and the constructor fails. The final true is passed at
                    // startup; the menu check passes false.
                    MASPware.Updater.UpdateManager.DoUpdateCheck(ConfigManager.prodid,
                                       ConfigManager.VersionCustom,
                                       Int32.Parse(ConfigManager.major),
                                       Int32.Parse(ConfigManager.minor),
                                       Int32.Parse(ConfigManager.patch),
                                       ConfigManager.lang,
                                       ConfigManager.soundsenabled,
                                       true);
                }
            }

            //database
            if (showsplash)
                splashForm.Invoke(splashForm.dUpdateStatus, ConfigManager.myLanguageManager.Translate("Loading sheets") + "...");
            
            // The last pad is opened only if its file exists under dbpath; otherwise
            // DataManager.CurrentPad keeps whatever it already holds, and the code below reads it
            // either way.
            if (File.Exists(DataManager.dbpath + DataManager.lastpad))
            {
                DataManager.CurrentPad = new HandNotes.Core.Pad(DataManager.dbpath + DataManager.lastpad);
            }

            if (showsplash)
                splashForm.Invoke(splashForm.dUpdateStatus, ConfigManager.myLanguageManager.Translate("Preparing start") + "...");



            InitializeComponent();
           
            // The alarm handler is hooked only after InitializeComponent, since it may call
            // SwitchTo, which uses SDC.
            DataManager.AlarmOccurred += new DataManager.AlarmOccurredDelegate(DataManager_AlarmOccurred);

            // The 32x32 icon is chosen on VGA screens, the 16x16 one otherwise.
            if (ConfigManager.IsVGA)
                NI.Icon = new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.handnotes_icon_32x32.ico"));
            else
                NI.Icon = new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.handnotes_icon_16x16.ico"));


            


            //GUI laden
            Localize();


            // Clamps the saved sheet index to the pad's last sheet: LastSheetNum 5 with 3 sheets
            // becomes 2. With an empty pad, Count - 1 is -1, so -1 is stored and handed to SDC.
            if (ConfigManager.LastSheetNum > DataManager.CurrentPad.Count - 1) ConfigManager.LastSheetNum = DataManager.CurrentPad.Count - 1;

            SDC.VisibleSheetID = ConfigManager.LastSheetNum;


            //last penconfig
            SDC.Thickness = HandNotes.Core.LineSet.parseThicknessValue(ConfigManager.StdThickness);
            // Restores the pen thickness and colour stored by SaveMethod; the thickness is kept as
            // an int in the config and parsed back into SDC's thickness value.
            SDC.ForeColor = ConfigManager.StdSheetPenColor;


            // A failure to show the tray icon is swallowed, so startup continues without it.
            try
            {
                NI.Visible = true;
            }
            catch (Exception)
            {

            }

            // Syncs the settings checkmarks with the loaded config.
            Reformat();
            
            // Full screen comes back as the user left it.
            if (ConfigManager.StartMaximized)
                ToggleFullscreen();

            // The empty status is sent last, then the splash is closed and its thread joined
            // before the constructor returns.
            if (showsplash)
            {
                splashForm.Invoke(splashForm.dUpdateStatus, ""); // 100% Showing Status
                StopSplashscreen();
            }
        }

        /// <summary>
        /// Runs on splashThread. splashForm is assigned before Application.Run starts the message
        /// loop, which blocks this thread until the splash closes. The bitmap is chosen by screen
        /// resolution.
        /// </summary>
        void StartSplashscreen()
        {
            if (ConfigManager.IsVGA)
            {
                splashForm = new MASPware.Windows.Forms.SplashForm(5, "HandNotes", ConfigManager.version_long,
                                                  new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.icon_VGA.gif")));
            }
            else
            {
                splashForm = new MASPware.Windows.Forms.SplashForm(5, "HandNotes", ConfigManager.version_long,
                                                  new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HandNotes._graphics.icon_QVGA.gif")));
            }
            System.Windows.Forms.Application.Run(splashForm);
        }
        /// <summary>
        /// Asks the splash thread to close its form through Invoke and waits for the thread to end.
        /// If Invoke or Join throws, the thread is aborted; either way splashForm is cleared.
        /// </summary>
        void StopSplashscreen()
        {
            try
            {
                splashForm.Invoke(new EventHandler(splashForm.CloseSplashscreen));
                splashThread.Join();
            }
            catch
            {
                //without an invoke, the splash would not be able to close; we must kill it then
                splashThread.Abort();
            }
            finally
            {
                splashForm = null;
            }
        }
        /// <summary>
        /// Signature of SwitchTo, used to marshal it onto the UI thread from the alarm handler.
        /// </summary>
        public delegate void d_SwitchTo(long sheetID,string padname);
        /// <summary>
        /// Handles DataManager.AlarmOccurred. It may run on a thread other than the UI thread,
        /// which is why SwitchTo is marshalled when InvokeRequired. The display is powered on
        /// before the modal AlarmDialog appears, and the form jumps to the alarmed sheet and its
        /// owning pad only if the user chose to switch.
        /// </summary>
        void DataManager_AlarmOccurred(HandNotes.Core.Sheet alarmSheet)
        {
            //dialog stellen

               AlarmDialog ad = new AlarmDialog(alarmSheet);
               Video.PowerOn();
               ad.ShowDialog();
               if (ad.Switch)
               {
                   if (this.InvokeRequired)
                   {
                       this.Invoke(new d_SwitchTo(SwitchTo), alarmSheet.ID, alarmSheet.OwnerPad);
                   }
                   else
                   {
                       SwitchTo(alarmSheet.ID, alarmSheet.OwnerPad);
                    }
               }
               ad.Dispose();
           
        }
        
        /// <summary>
        /// Switches the database when padname differs from the current one, then searches the
        /// sheets linearly for sheetID and shows the matching index. Example: IDs 7, 12, 30 and
        /// sheetID 12 give index 1. If no sheet matches, sheet 0 is shown and the window is not
        /// activated.
        /// </summary>
        public void SwitchTo(long sheetID,string padname)
        {
            if (!padname.Equals(DataManager.CurrentPadName))
            {
                DataManager.SwitchDatabase(padname);
            }

            bool f = false;
            for (int i = 0; i < DataManager.CurrentPad.Count; i++)
            {
                if (DataManager.CurrentPad[i].ID == sheetID)
                {
                    SDC.VisibleSheetID = i;
                    f = true;
                    break;
                }
            }
            if (!f)
            {
                SDC.VisibleSheetID = 0;
                return;
            }
            Activate();
        }

        /// <summary>
        /// Replaces the designer texts with translations and lets SDC translate its own controls.
        /// Called at startup and after a language change.
        /// </summary>
        private void Localize()
        {

            MI_action1.Text = ConfigManager.myLanguageManager.Translate("Action");



            MI_padmanagement.Text = ConfigManager.myLanguageManager.Translate("Notepad management");
            MI_padlist.Text = ConfigManager.myLanguageManager.Translate("Notepad list") + "...";
            MI_export.Text = ConfigManager.myLanguageManager.Translate("Export notepad");
            MI_import.Text = ConfigManager.myLanguageManager.Translate("Import notepad");
            MI_settings.Text = ConfigManager.myLanguageManager.Translate("Settings");
            MI_settings_showsplash.Text = ConfigManager.myLanguageManager.Translate("Show splash");
            MI_settings_soundsenabled.Text = ConfigManager.myLanguageManager.Translate("Sounds enabled");
            MI_settings_antia.Text = ConfigManager.myLanguageManager.Translate("Use antialiasing");
            MI_about.Text = ConfigManager.myLanguageManager.Translate("About");
            MI_exit.Text = ConfigManager.myLanguageManager.Translate("Save and Exit");
            MI_lang.Text = ConfigManager.myLanguageManager.Translate("Language");

            MI_menu.Text = ConfigManager.myLanguageManager.Translate("Menu");
            MI_minimize.Text =  ConfigManager.myLanguageManager.Translate("Save and Minimize");
            MI_save.Text = ConfigManager.myLanguageManager.Translate("Save database now!");
            
            MI_padman_clear.Text = ConfigManager.myLanguageManager.Translate("Clear notepad (removes all sheets!)");
            MI_padman_removeclearsheets.Text = ConfigManager.myLanguageManager.Translate("Remove empty sheets");

            MI_autoupdatestart.Text = ConfigManager.myLanguageManager.Translate("Autoupdate on startup");
            MI_checkforupdate.Text = ConfigManager.myLanguageManager.Translate("Search for update now!");

            SDC.Localize();
        }

        /// <summary>
        /// Mirrors four ConfigManager flags into the Checked state of their menu items; each
        /// settings toggle handler calls it after flipping its flag.
        /// </summary>
        private void Reformat()
        {
            if (ConfigManager.showsplash) 
                MI_settings_showsplash.Checked   = true;
            else
                MI_settings_showsplash.Checked = false;





            if (ConfigManager.soundsenabled) 
                MI_settings_soundsenabled.Checked = true;
            else
                MI_settings_soundsenabled.Checked = false;
            
              if (ConfigManager.useantialiasing) 
                MI_settings_antia.Checked        = true;   
            else
                MI_settings_antia.Checked = false;

            if (ConfigManager.autoupdate)
                MI_autoupdatestart.Checked = true;
            else
                MI_autoupdatestart.Checked = false;

       }
        /// <summary>
        /// Full screen is the state without menu; the window state is not asked, since it reads
        /// back only once the window manager has applied it. StartMaximized is taken from the
        /// result, so the next start matches what the user left.
        /// </summary>
        private void ToggleFullscreen()
        {
            // A null Menu marks full screen, so the two states swap on each call.
            if (Menu != null)
            {
               WindowState = System.Windows.Forms.FormWindowState.Maximized;

               Menu = null;

            }
            else
            {
                WindowState = System.Windows.Forms.FormWindowState.Normal;


                Menu = MENU_nextprev;
            }

            if (Menu == null)
                ConfigManager.StartMaximized = true;
            else
                ConfigManager.StartMaximized = false;
        }
        private void Pad_Deactivate(object sender, System.EventArgs e)
        {

        }

        private void Pad_Activated(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// The native handle is looked up by the form's current title rather than taken from the
        /// form, then passed to ShowWindow.
        /// </summary>
        public void Minimize()
        {
            //hide window to tray
            IntPtr hwnd = FindWindow(null, this.Text);

            // Mimimize window :
            ShowWindow(hwnd, 6);
        }
        /// <summary>
        /// A tray icon tap brings the form forward, then calls ShowUnregRestrictionMessageBox.
        /// </summary>
        private void NI_Click(object sender, System.EventArgs e)
        {
            this.Activate();
            ConfigManager.ShowUnregRestrictionMessageBox();
        }

        /// <summary>
        /// Closing is never cancelled here; the tray icon is hidden and a blocking save runs, so
        /// the data is written before the form goes away.
        /// </summary>
        private void Pad_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ConfigManager.ShowUnregRestrictionMessageBox();

            NI.Visible = false;
            SaveDB(true);
            
        }

        /// <summary>
        /// Close raises Closing, so Pad_Closing does the save.
        /// </summary>
        private void MI_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If the about dialog changed the registration state, a non-blocking save is started so
        /// the UI stays responsive.
        /// </summary>
        private void MI_about_Click(object sender, EventArgs e)
        {
            bool oldreg = ConfigManager.IsRegistered;
            ConfigManager.ShowAbout();
            if (oldreg != ConfigManager.IsRegistered) 
                SaveDB(false);
        }

        /// <summary>
        /// Saves with blocking before minimizing, so the data is written while the window is
        /// hidden.
        /// </summary>
        private void MI_minimize_Click(object sender, EventArgs e)
        {
            SaveDB(true);
            Minimize();
            
        }

        /// <summary>
        /// Only registered users can open the pad list. If the dialog switched the current pad, SDC
        /// jumps to that pad's first sheet.
        /// </summary>
        private void MI_padlist_Click(object sender, EventArgs e)
        {
            if (ConfigManager.IsRegistered == false)
            {
                MessageBox.Show(ConfigManager.myLanguageManager.Translate("Pad management loading and saving is only available in full version!"),
                    ConfigManager.myLanguageManager.Translate("Hint"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            string oldpad = DataManager.CurrentPadName;

            PadManagmentDialog pmd = new PadManagmentDialog();
            pmd.ShowDialog();

            if (!oldpad.Equals(DataManager.CurrentPadName))
            {
                SDC.First();
            }
        }

        /// <summary>
        /// The boolean from ImportDatabase picks the message; on success SDC jumps to the first
        /// sheet, and on failure the file name is appended to the text.
        /// </summary>
        private void MI_import_Click(object sender, EventArgs e)
        {
            OFD.Filter = "HandNotes Pad|*.pad";
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                if (DataManager.ImportDatabase(OFD.FileName))
                {
                    SDC.First();
                    MessageBox.Show(ConfigManager.myLanguageManager.Translate("Import successful!"),
                        ConfigManager.myLanguageManager.Translate("Done!"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else MessageBox.Show(ConfigManager.myLanguageManager.Translate("Import of file failed! Please recheck file.") + " " + OFD.FileName,
                    ConfigManager.myLanguageManager.Translate("Failed!"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The boolean from ExportDatabase picks the message; the displayed sheet does not change.
        /// </summary>
        private void MI_export_Click(object sender, EventArgs e)
        {
            SFD.Filter = "HandNotes Pad|*.pad";
            if (SFD.ShowDialog() == DialogResult.OK)
            {
                if (DataManager.ExportDatabase(SFD.FileName))
                {

                    MessageBox.Show(ConfigManager.myLanguageManager.Translate("Export successful!"),
                        ConfigManager.myLanguageManager.Translate("Done!"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else MessageBox.Show(ConfigManager.myLanguageManager.Translate("Export of file failed! Please recheck save permissions.") + " " + SFD.FileName,
                    ConfigManager.myLanguageManager.Translate("Failed!"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Each settings toggle flips its flag and calls Reformat to update the checkmark; the
        /// value is written with the config on the next save.
        /// </summary>
        private void MI_settings_showsplash_Click(object sender, EventArgs e)
        {
            ConfigManager.showsplash = !ConfigManager.showsplash;

            Reformat();
        }

        private void MI_settings_soundsenabled_Click(object sender, EventArgs e)
        {
            ConfigManager.soundsenabled = !ConfigManager.soundsenabled;
            Reformat();
        }

        /// <summary>
        /// Antialiasing also makes SDC redraw, so the change is visible at once.
        /// </summary>
        private void MI_settings_antia_Click(object sender, EventArgs e)
        {
            ConfigManager.useantialiasing = !ConfigManager.useantialiasing;
            Reformat();
            SDC.Redraw();
        }

        private void MI_padman_clear_Click(object sender, EventArgs e)
        {

            // Button2 (No) is the default, so clearing needs a deliberate Yes. Afterwards SDC
            // returns to the first sheet.
            if (MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you really want to remove all sheets of this notepad?"),
                ConfigManager.myLanguageManager.Translate("Caution!"), MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DataManager.CurrentPad.Clear();

                SDC.First();
            }


        }

        private void MI_padman_removeclearsheets_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you really want to remove empty sheets?"),
                ConfigManager.myLanguageManager.Translate("Caution!"), MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // After Clearup the display returns to the first sheet, since sheet indices may
                // have shifted.
                DataManager.CurrentPad.Clearup();

                SDC.First();
            }
        }

        /// <summary>
        /// The left menu key toggles SDC's quick controls, the same as Down when the overview is
        /// closed.
        /// </summary>
        private void MI_action1_Click(object sender, EventArgs e)
        {
            SDC.ToggleQuickControls();
        }

        /// <summary>
        /// Unlike at first start, the LanguageManager already exists, so its target is switched
        /// with SetTargetID before Localize re-translates the menus.
        /// </summary>
        private void MI_lang_Click(object sender, EventArgs e)
        {
            MASPware.Windows.Forms.LanguageChooserDialog lcd = new MASPware.Windows.Forms.LanguageChooserDialog(ConfigManager.LangIDs);
            lcd.ShowDialog();

            ConfigManager.lang = lcd.SelectedLanguage;
            ConfigManager.myLanguageManager.SetTargetID(ConfigManager.lang);

            lcd.Dispose();

            Localize();

        }

        /// <summary>
        /// KeyPreview lets the form see keys before SDC. While the alarm entry is visible, arrow
        /// keys are left unhandled. Up and Down move within the sheets overview when it is open;
        /// otherwise Up opens it and Down toggles the quick controls. Left and Right page through
        /// sheets, and Return closes an open overview or else toggles full screen.
        /// </summary>
        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                if (SDC.AlarmEnterVisible)
                {
                    e.Handled = false;
                    return;
                }

                // Moving within the open overview does not set Handled.
                if (SDC.SheetsOverviewVisible)
                {
                    SDC.SheetsOverview.KeyPressUp();
                }
                else
                {
                    SDC.ToggleSheetsOverview();
                    e.Handled = true;
                }
            }


            if (e.KeyCode == Keys.Down)
            {
                if (SDC.AlarmEnterVisible)
                {
                    e.Handled = false;
                    return;
                }

                if (SDC.SheetsOverviewVisible)
                {
                    SDC.SheetsOverview.KeyPressDown();
                }
                else
                {
                    SDC.ToggleQuickControls();
                    e.Handled = true;
                }
            }

            if (e.KeyCode == Keys.Left)
            {
                if (SDC.AlarmEnterVisible)
                {
                    e.Handled = false;
                    return;
                }

                SDC.Previous();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Right)
            {
                if (SDC.AlarmEnterVisible)
                {
                    e.Handled = false;
                    return;
                }

                SDC.Next();
                e.Handled = true;
            }

            // With the overview open, Return only hides it and leaves Handled false.
            if (e.KeyCode == Keys.Return)
            {
                if (SDC.SheetsOverviewVisible)
                {
                    SDC.SheetsOverview.Visible = false;
                    return;
                }

                ToggleFullscreen();
                e.Handled = true;
            }
        }
        


        /// <summary>
        /// Without a connection the user is asked first, with No as default. Only two results
        /// produce a message: no update found and no connection; any other result shows nothing
        /// from this method.
        /// </summary>
        private void MI_checkforupdate_Click(object sender, EventArgs e)
        {
            if (!ConfigManager.VersionCustom.Equals("PL_OTA"))
            {

                bool go = true;

                if (!MASPware.Updater.UpdateManager.IsConnected())
                {
                    DialogResult res = MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you want to establish an internet connection? (This may cause additional charges!)"),
                   ConfigManager.myLanguageManager.Translate("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (res == DialogResult.No)
                    {
                        go = false;
                    }
                }
                if (go)
                {
                    MASPware.Updater.UpdateManager.UpdateResult res = MASPware.Updater.UpdateManager.DoUpdateCheck(ConfigManager.prodid,
                                                       ConfigManager.VersionCustom,
                                                       Int32.Parse(ConfigManager.major),
                                                       Int32.Parse(ConfigManager.minor),
                                                       Int32.Parse(ConfigManager.patch),
                                                       ConfigManager.lang,
                                                       ConfigManager.soundsenabled,
                                                       false);
                    if (res == MASPware.Updater.UpdateManager.UpdateResult.Sucess_NoUpdateFound)
                    {
                        MessageBox.Show(ConfigManager.myLanguageManager.Translate("You are using the latest version!"),
                                    ConfigManager.myLanguageManager.Translate("Hint"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }

                    if (res == MASPware.Updater.UpdateManager.UpdateResult.Failed_NoConnection)
                    {
                        MessageBox.Show(ConfigManager.myLanguageManager.Translate("Failed to connect!"),
                                 ConfigManager.myLanguageManager.Translate("Hint"),
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
            }

        }

        /// <summary>
        /// Takes effect at the next start, where the constructor reads autoupdate.
        /// </summary>
        private void MI_autoupdatestart_Click(object sender, EventArgs e)
        {
            ConfigManager.autoupdate = !ConfigManager.autoupdate;
            Reformat();
        }


        /// <summary>
        /// Joins any earlier non-blocking save first, so two saves never run at once. Messages are
        /// processed while waiting, because that save waits in Invoke for this thread. t_saving is
        /// never reset, but joining a finished thread returns at once.
        /// </summary>
        void SaveDB(bool block)
        {
            if (t_saving != null)
            {
                while (!t_saving.Join(50)) Application.DoEvents();
            }

            // The blocking save runs on the calling thread with a wait cursor shown. The other
            // path starts a foreground thread, so the process stays alive until that save
            // finishes.
            if (block)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                System.Windows.Forms.Cursor.Show();

                SavingRunner();

                System.Windows.Forms.Cursor.Current = Cursors.Default;
                System.Windows.Forms.Cursor.Hide();
            }
            else
            {
                t_saving = new System.Threading.Thread(new System.Threading.ThreadStart(SavingRunner));
                t_saving.IsBackground = false;
                t_saving.Priority = System.Threading.ThreadPriority.BelowNormal;
                t_saving.Start();
            }
        }
        /// <summary>
        /// Delegate used to marshal SaveMethod onto the UI thread.
        /// </summary>
        delegate void d_SavingRunner();

        /// <summary>
        /// Called directly on the UI thread or as the body of t_saving. On the worker it invokes
        /// SaveMethod on the UI thread and blocks until it returns, so SaveMethod always reads SDC
        /// on the thread that owns it.
        /// </summary>
        void SavingRunner()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new d_SavingRunner(SaveMethod));
                return;
            }

            SaveMethod();
        }
        /// <summary>
        /// Pen settings and the visible sheet are copied into the config before SaveConfigData, so
        /// they are persisted together with it. The config is written before the pad.
        /// </summary>
        void SaveMethod()
        {
            ConfigManager.LastSheetNum = SDC.VisibleSheetID;
            ConfigManager.StdSheetPenColor = SDC.ForeColor;
            ConfigManager.StdSheetColor = SDC.BackColor;
            ConfigManager.StdThickness = (int)HandNotes.Core.LineSet.ConvertToThicknessValue(SDC.Thickness);
            ConfigManager.StdSheetStyle = SDC.Style;

            ConfigManager.SaveConfigData();
            DataManager.CurrentPad.Save();
        }
        /// <summary>
        /// Manual save is limited to registered users; it blocks, then confirms with a message.
        /// </summary>
        private void MI_save_Click(object sender, EventArgs e)
        {
            if (!ConfigManager.IsRegistered)
            {
                ConfigManager.ShowUnregRestrictionMessageBox();
                return;
            }
            SaveDB(true);
            MessageBox.Show(ConfigManager.myLanguageManager.Translate("Saving database completed!"),
                   ConfigManager.myLanguageManager.Translate("Done."),
                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// When started minimized, the window is minimized as soon as it loads, and the
        /// registration message and SoundManager startup are skipped.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            if (!startMinimized)
            {
                if (!ConfigManager.IsRegistered)
                    ConfigManager.ShowUnregRestrictionMessageBox();
                SoundManager.Startup();
            }
            else
            {
                Minimize();
            }
        }

        /// <summary>
        /// Components are released only on an explicit dispose, then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two top-level menu items, MI_action1 and MI_menu, with pad management and
        /// settings submenus under MI_menu. Most texts set here are replaced by Localize.
        /// KeyPreview is set so Main_KeyDown sees keys first, and Closing is wired to Pad_Closing
        /// for the save on exit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.MENU_nextprev = new System.Windows.Forms.MainMenu();
            this.MI_action1 = new System.Windows.Forms.MenuItem();
            this.MI_menu = new System.Windows.Forms.MenuItem();
            this.MI_about = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.MI_padmanagement = new System.Windows.Forms.MenuItem();
            this.MI_padlist = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.MI_padman_clear = new System.Windows.Forms.MenuItem();
            this.MI_padman_removeclearsheets = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.MI_import = new System.Windows.Forms.MenuItem();
            this.MI_export = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.MI_settings = new System.Windows.Forms.MenuItem();
            this.MI_lang = new System.Windows.Forms.MenuItem();
            this.MI_settings_showsplash = new System.Windows.Forms.MenuItem();
            this.MI_settings_soundsenabled = new System.Windows.Forms.MenuItem();
            this.MI_settings_antia = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.MI_checkforupdate = new System.Windows.Forms.MenuItem();
            this.MI_autoupdatestart = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.MI_save = new System.Windows.Forms.MenuItem();
            this.MI_minimize = new System.Windows.Forms.MenuItem();
            this.MI_exit = new System.Windows.Forms.MenuItem();
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.NI = new OpenNETCF.Windows.Forms.NotifyIcon();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.SDC = new PadDisplay();
            this.SuspendLayout();
            // 
            // MENU_nextprev
            // 
            this.MENU_nextprev.MenuItems.Add(this.MI_action1);
            this.MENU_nextprev.MenuItems.Add(this.MI_menu);
            // 
            // MI_action1
            // 
            this.MI_action1.Text = "Tools";
            this.MI_action1.Click += new System.EventHandler(this.MI_action1_Click);
            // 
            // MI_menu
            // 
            this.MI_menu.MenuItems.Add(this.MI_about);
            this.MI_menu.MenuItems.Add(this.menuItem3);
            this.MI_menu.MenuItems.Add(this.MI_padmanagement);
            this.MI_menu.MenuItems.Add(this.menuItem5);
            this.MI_menu.MenuItems.Add(this.MI_settings);
            this.MI_menu.MenuItems.Add(this.menuItem4);
            this.MI_menu.MenuItems.Add(this.MI_save);
            this.MI_menu.MenuItems.Add(this.MI_minimize);
            this.MI_menu.MenuItems.Add(this.MI_exit);
            this.MI_menu.Text = "Menu";
            // 
            // MI_about
            // 
            this.MI_about.Text = "Über";
            this.MI_about.Click += new System.EventHandler(this.MI_about_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // MI_padmanagement
            // 
            this.MI_padmanagement.MenuItems.Add(this.MI_padlist);
            this.MI_padmanagement.MenuItems.Add(this.menuItem11);
            this.MI_padmanagement.MenuItems.Add(this.MI_padman_clear);
            this.MI_padmanagement.MenuItems.Add(this.MI_padman_removeclearsheets);
            this.MI_padmanagement.MenuItems.Add(this.menuItem1);
            this.MI_padmanagement.MenuItems.Add(this.MI_import);
            this.MI_padmanagement.MenuItems.Add(this.MI_export);
            this.MI_padmanagement.Text = "Pad Management";
            // 
            // MI_padlist
            // 
            this.MI_padlist.Text = "Auswahlliste...";
            this.MI_padlist.Click += new System.EventHandler(this.MI_padlist_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // MI_padman_clear
            // 
            this.MI_padman_clear.Text = "EMpty current pad";
            this.MI_padman_clear.Click += new System.EventHandler(this.MI_padman_clear_Click);
            // 
            // MI_padman_removeclearsheets
            // 
            this.MI_padman_removeclearsheets.Text = "Remove emtpy sheets";
            this.MI_padman_removeclearsheets.Click += new System.EventHandler(this.MI_padman_removeclearsheets_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // MI_import
            // 
            this.MI_import.Text = "Importieren";
            this.MI_import.Click += new System.EventHandler(this.MI_import_Click);
            // 
            // MI_export
            // 
            this.MI_export.Text = "Exportieren";
            this.MI_export.Click += new System.EventHandler(this.MI_export_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // MI_settings
            // 
            this.MI_settings.MenuItems.Add(this.MI_checkforupdate);
            this.MI_settings.MenuItems.Add(this.MI_autoupdatestart);
            this.MI_settings.MenuItems.Add(this.menuItem6);
            this.MI_settings.MenuItems.Add(this.MI_lang);
            this.MI_settings.MenuItems.Add(this.MI_settings_showsplash);
            this.MI_settings.MenuItems.Add(this.MI_settings_soundsenabled);
            this.MI_settings.MenuItems.Add(this.MI_settings_antia);
            this.MI_settings.Text = "Settings";
            // 
            // MI_lang
            // 
            this.MI_lang.Text = "Sprache";
            this.MI_lang.Click += new System.EventHandler(this.MI_lang_Click);
            // 
            // MI_settings_showsplash
            // 
            this.MI_settings_showsplash.Text = "Show splash";
            this.MI_settings_showsplash.Click += new System.EventHandler(this.MI_settings_showsplash_Click);
            // 
            // MI_settings_soundsenabled
            // 
            this.MI_settings_soundsenabled.Text = "Sounds enabled";
            this.MI_settings_soundsenabled.Click += new System.EventHandler(this.MI_settings_soundsenabled_Click);
            // 
            // MI_settings_antia
            // 
            this.MI_settings_antia.Text = "Use antialiasing";
            this.MI_settings_antia.Click += new System.EventHandler(this.MI_settings_antia_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // MI_checkforupdate
            // 
            this.MI_checkforupdate.Text = "Check for new version";
            this.MI_checkforupdate.Click += new System.EventHandler(this.MI_checkforupdate_Click);
            // 
            // MI_autoupdatestart
            // 
            this.MI_autoupdatestart.Text = "Auto Update on startup";
            this.MI_autoupdatestart.Click += new System.EventHandler(this.MI_autoupdatestart_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // MI_save
            // 
            this.MI_save.Text = "Save";
            this.MI_save.Click += new System.EventHandler(this.MI_save_Click);
            // 
            // MI_minimize
            // 
            this.MI_minimize.Text = "Minimize";
            this.MI_minimize.Click += new System.EventHandler(this.MI_minimize_Click);
            // 
            // MI_exit
            // 
            this.MI_exit.Text = "Beenden";
            this.MI_exit.Click += new System.EventHandler(this.MI_exit_Click);
            // 
            // NI
            // 
            this.NI.Text = "MASPware HandNotes";
            this.NI.Click += new System.EventHandler(this.NI_Click);
            // 
            // OFD
            // 
            this.OFD.FileName = "openFileDialog1";
            // 
            // SDC
            // 
            this.SDC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SDC.Location = new System.Drawing.Point(0, 0);
            this.SDC.Name = "SDC";
            this.SDC.Size = new System.Drawing.Size(240, 268);
            this.SDC.TabIndex = 1;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.SDC);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.MENU_nextprev;
            this.Name = "Main";
            this.Text = "HandNotes";
            this.Deactivate += new System.EventHandler(this.Pad_Deactivate);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Activated += new System.EventHandler(this.Pad_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Pad_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
