/*
 * Drives the main window's settings, update, about and registration screens through their menu
 * handlers. It checks the ConfigManager values and the menu state that follow. Modal answers each
 * dialog, either by scripting its controls or by giving the result to return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HandNotes.Tests
{
    public class SettingsTests : Fixture
    {
        [Fact]
        public void SettingsMenuTogglesTheSettingsAndLanguageRetranslates()
        {
            Main main = Started();
            MenuItem splash = (MenuItem)Get(main, "MI_settings_showsplash");
            // Asserting true after one click assumes the started window had the splash setting
            // off.
            Click(main, "MI_settings_showsplash_Click");
            Assert.True(ConfigManager.showsplash);
            Assert.True(splash.Checked);
            // For sounds and auto-update only agreement between setting and checkmark is asserted,
            // so either resulting state passes.
            Click(main, "MI_settings_soundsenabled_Click");
            Assert.Equal(ConfigManager.soundsenabled, ((MenuItem)Get(main, "MI_settings_soundsenabled")).Checked);
            Click(main, "MI_autoupdatestart_Click");
            Assert.Equal(ConfigManager.autoupdate, ((MenuItem)Get(main, "MI_autoupdatestart")).Checked);

            PadDisplay sdc = (PadDisplay)Get(main, "SDC");
            // The quick controls are opened before switching language, so an existing panel's
            // label can be checked for retranslation too.
            sdc.ToggleQuickControls();
            Modal(() => Click(main, "MI_lang_Click"), chooser =>
            {
                ((ListBox)Get(chooser, "list")).SelectedIndex = 1;
                chooser.DialogResult = DialogResult.OK;
            });
            Assert.Equal("DE", ConfigManager.lang);
            Assert.Equal("Notizblockverwaltung", ((MenuItem)Get(main, "MI_padmanagement")).Text);
            Assert.Equal("Schreibwerkzeuge", ((Control)Get(Get(sdc, "quickControls1"), "LBL_tools")).Text);
            // Text with no translation comes back unchanged.
            Assert.Equal("Not translated", ConfigManager.myLanguageManager.Translate("Not translated"));
        }

        [Fact]
        public void UpdateCheckAsksThenTellsTheResult()
        {
            Main main = Started();
            // Without the URL override the check first asks before connecting, and answering Yes
            // ends in a connection failure hint: two messages.
            List<string> shown = Modal(() => Click(main, "MI_checkforupdate_Click"), DialogResult.Yes);
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("Question: Do you want to establish an internet connection?", shown[0]);
            Assert.Equal("Hint: Failed to connect!", shown[1]);

            File.WriteAllText(Dir + "version", "3.0.1");
            // AbsoluteUri turns the local path into a file URI that the update lookup reads. With
            // it set, no question is asked, leaving one message.
            Environment.SetEnvironmentVariable("MASPWARE_UPDATE_URL", new Uri(Dir + "version").AbsoluteUri);
            try
            {
                shown = Modal(() => Click(main, "MI_checkforupdate_Click"), DialogResult.OK);
                Assert.Equal("Hint: You are using the latest version!", Assert.Single(shown));
                // A higher version in the file is reported with its number.
                File.WriteAllText(Dir + "version", "3.2.0");
                shown = Modal(() => Click(main, "MI_checkforupdate_Click"), DialogResult.OK);
                Assert.Contains("3.2.0", Assert.Single(shown));
            }
            finally
            {
                // Cleared in finally so a failed assertion does not leave the override set for
                // later tests.
                Environment.SetEnvironmentVariable("MASPWARE_UPDATE_URL", null);
            }
        }

        [Fact]
        public void AboutTakesARegistrationCodeAndTheCheckRefusesIt()
        {
            Main main = Started();
            Modal(() => Click(main, "MI_about_Click"), about =>
            {
                // Every text box in the about dialog's first control gets the code.
                Control lines = about.Controls[0];
                foreach (Control c in lines.Controls)
                    if (c is TextBox) c.Text = "4711";
                about.DialogResult = DialogResult.OK;
            });
            // The code is stored even though IsRegistered stays false for it.
            Assert.Equal("4711", ConfigManager.regcode);
            Assert.False(ConfigManager.IsRegistered);
        }

        [Fact]
        public void RegistrationAndKeyInfoScreensOpen()
        {
            Form register = new RegisterForm();
            Form keys = new KeyInfoForm();
            forms.Add(register);
            forms.Add(keys);
            register.Show();
            keys.Show();
            Assert.True(register.Visible && keys.Visible);
            Assert.Equal("Previous page", ((Label)Get(Get(keys, "KIC"), "LBL_left")).Text);
        }
    }
}
