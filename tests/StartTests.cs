/*
 * Starts the main window under different stored settings. It checks the messages shown, the first
 * sheet, and what is written to and read back from HandNotes.cfg under Home, with pads under Dir.
 * Modal answers every dialog during start or close and returns the texts shown, so message counts
 * reveal which prompts appear. Restart tests close one window, reset ConfigManager fields in
 * memory, then call Started again, so passing assertions prove the values came from the file.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HandNotes.Core;
using Xunit;

namespace HandNotes.Tests
{
    public class StartTests : Fixture
    {
        [Fact]
        public void FirstStartAsksTheLanguageAndShowsTheYellowSheetAndTheDemoMessage()
        {
            ConfigManager.showsplash = true;
            Main main = null;
            // The window is shown and the message loop pumped inside Modal, so dialogs raised
            // during start are answered.
            List<string> shown = Modal(() => { main = new Main(false); main.Show(); Application.DoEvents(); }, DialogResult.OK);

            Assert.Equal(2, shown.Count);
            Assert.StartsWith("Language", shown[0]);
            Assert.Contains("unregistered demoversion", shown[1]);
            PadDisplay sdc = (PadDisplay)Get(main, "SDC");
            Assert.Equal("1/1", sdc.BottomText);
            // The first pad opens on a single yellow sheet.
            Assert.Equal(Color.Yellow.ToArgb(), sdc.VisibleSheet.BackColor.ToArgb());
            main.Dispose();
        }

        [Fact]
        public void StartWithAnArgumentShowsNoMessage()
        {
            // Saving the config first means this start is not a first start.
            ConfigManager.SaveConfigData();
            Main main = null;
            List<string> shown = Modal(() => { main = new Main(true); main.Show(); Application.DoEvents(); }, DialogResult.OK);

            Assert.Empty(shown);
            main.Dispose();
        }

        [Fact]
        public void SaveNowIsRefusedAndSaveAndExitWritesTheSettings()
        {
            Main main = Started();
            // The settings file is deleted so its presence afterwards proves the handler wrote it.
            File.Delete(Home + "HandNotes.cfg");

            List<string> shown = Modal(() => Click(main, "MI_save_Click"), DialogResult.OK);
            Assert.Contains("unregistered demoversion", Assert.Single(shown));

            shown = Modal(() => Click(main, "MI_exit_Click"), DialogResult.OK);
            Assert.Contains("unregistered demoversion", Assert.Single(shown));
            // Exit still writes the settings with the data folder, but Default.pad stays at zero
            // bytes.
            Assert.Contains("<dbpath>" + Dir + "</dbpath>", File.ReadAllText(Home + "HandNotes.cfg"));
            Assert.Equal(0, new FileInfo(Dir + "Default.pad").Length);
        }

        [Fact]
        public void SaveAndMinimizeWritesTheSettings()
        {
            Main main = Started();
            File.Delete(Home + "HandNotes.cfg");
            // SaveDB is called directly with false; minimizing must then write the settings file
            // again.
            Call(main, "SaveDB", false);
            Click(main, "MI_minimize_Click");
            Assert.Contains("<dbpath>" + Dir + "</dbpath>", File.ReadAllText(Home + "HandNotes.cfg"));
        }

        [Fact]
        public void FullScreenComesBackAtTheNextStart()
        {
            Main main = Started();
            // Return turns on full screen and closing saves it. So the start below has no menu
            // even though StartMaximized was cleared in memory.
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Return));
            Modal(() => main.Close(), DialogResult.OK);

            ConfigManager.StartMaximized = false;
            Assert.Null(Started().Menu);
        }

        [Fact]
        public void TrayIconClickShowsTheDemoMessage()
        {
            Main main = Started();
            List<string> shown = Modal(() => Click(main, "NI_Click"), DialogResult.OK);
            Assert.Contains("unregistered demoversion", Assert.Single(shown));
        }

        [Fact]
        public void SettingsAndTheLastSheetSurviveARestart()
        {
            // A pad with three sheets is written first so Last reaches index 2.
            using (Stream s = File.Create(Dir + "Default.pad"))
                Pad.SheetsToStream(new List<Sheet> { new Sheet(), new Sheet(), new Sheet() }, s);
            Main main = Started();
            PadDisplay sdc = (PadDisplay)Get(main, "SDC");
            sdc.Last();
            sdc.Thickness = Pad.PenThicknesses.big;
            sdc.ForeColor = Color.Blue;
            Click(main, "MI_settings_antia_Click");
            Modal(() => main.Close(), DialogResult.OK);

            // Reset in memory, so the assertions can pass only if the next start reads these
            // values back from the saved config.
            ConfigManager.useantialiasing = true;
            ConfigManager.LastSheetNum = 0;
            main = Started();
            sdc = (PadDisplay)Get(main, "SDC");
            Assert.Equal(2, sdc.VisibleSheetID);
            Assert.Equal(Pad.PenThicknesses.big, sdc.Thickness);
            Assert.Equal(Color.Blue.ToArgb(), sdc.ForeColor.ToArgb());
            Assert.False(ConfigManager.useantialiasing);

            // A folder name with a non-ASCII character must survive a save and reload unchanged.
            DataManager.dbpath = Dir + "Bl\u00f6cke/";
            ConfigManager.SaveConfigData();
            ConfigManager.LoadConfigData();
            Assert.Equal(Dir + "Bl\u00f6cke/", DataManager.dbpath);
        }

        [Fact]
        public void ConfigReadEndsAtAMalformedValue()
        {
            // The ls value x is malformed and reading stops there. lang, before it, is taken;
            // splash, after it, is not; and reading a file at all clears firststart.
            File.WriteAllText(Home + "HandNotes.cfg", "<c><lang>DE</lang><ls>x</ls><splash>1</splash></c>");
            ConfigManager.LoadConfigData();

            Assert.False(ConfigManager.firststart);
            Assert.Equal("DE", ConfigManager.lang);
            Assert.False(ConfigManager.showsplash);
        }

        [Fact]
        public void AStoredRegistrationCodeIsRefused()
        {
            // A code read from the file is kept but does not count as registered.
            File.WriteAllText(Home + "HandNotes.cfg", "<c><regcode>123456</regcode></c>");
            ConfigManager.LoadConfigData();

            Assert.Equal("123456", ConfigManager.regcode);
            Assert.False(ConfigManager.IsRegistered);
        }
    }
}
