/*
 * Drives pad management through the demo's main window, the pad management dialog and DataManager.
 * Each test gets the fresh temporary pad folder and first-start settings that Fixture sets up.
 * Menu and key handlers are called by name through reflection, and each modal box they raise is
 * answered by Fixture.Modal. Some tests check the caption and message it captures. Pads are .pad
 * files in that folder, and the tests expect "Default" to be listed first and to come back as the
 * current pad once the last other pad is deleted.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HandNotes.Core;
using Xunit;

namespace HandNotes.Tests
{
    public class PadTests : Fixture
    {
        [Fact]
        public void PadListIsRefusedInTheDemo()
        {
            Main main = Started();
            // In the demo the pad list menu only shows a hint, captured as the caption and message
            // of the single modal box.
            List<string> shown = Modal(() => Click(main, "MI_padlist_Click"), DialogResult.OK);
            Assert.Equal("Hint: Pad management loading and saving is only available in full version!", Assert.Single(shown));
        }

        [Fact]
        public void PadManagementAddsRenamesAndDeletesPads()
        {
            PadManagmentDialog dialog = new PadManagmentDialog();
            forms.Add(dialog);
            dialog.Show();
            TextBox name = (TextBox)Get(dialog, "TB");

            Click(dialog, "MI_new_Click");
            // A name of only spaces is expected to be refused, leaving just Default; the later "
            // Trip " shows that surrounding spaces are trimmed.
            name.Text = "  ";
            Click(dialog, "MI_save_Click");
            Assert.Equal(new[] { "Default" }, DataManager.AvailablePadNames);
            Click(dialog, "MI_add_Click");
            name.Text = " Trip ";
            Click(dialog, "MI_save_Click");
            Assert.Equal("Trip", DataManager.CurrentPadName);

            Click(dialog, "MI_edit_Click");
            Assert.Equal("Trip", name.Text);
            name.Text = "Travel";
            // Return in the dialog's key handler is expected to save like MI_save_Click, here
            // renaming the current pad from Trip to Travel.
            Call(dialog, "PadManagmentDialog_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "Default", "Travel" }, DataManager.AvailablePadNames);
            Assert.Equal("Travel", DataManager.CurrentPadName);

            // With Default current, the edit and save leave the list unchanged: Default is not
            // renamed.
            DataManager.SwitchDatabase("Default");
            Click(dialog, "MI_edit_Click");
            name.Text = "Renamed";
            Click(dialog, "MI_save_Click");
            Assert.Equal(new[] { "Default", "Travel" }, DataManager.AvailablePadNames);

            DataManager.SwitchDatabase("Travel");
            // Deleting Default while Travel is current reports success, yet both names stay
            // listed.
            Assert.True(DataManager.DeleteDatabase("Default"));
            Assert.Equal(2, DataManager.AvailablePadNames.Count);
            // Deleting the only other pad, which is also current, leaves Default listed and
            // current.
            Assert.True(DataManager.DeleteDatabase("Travel"));
            Assert.Equal(new[] { "Default" }, DataManager.AvailablePadNames);
            Assert.Equal("Default", DataManager.CurrentPadName);
        }

        [Fact]
        public void DefaultIsListedFirst()
        {
            // Empty files are enough to be listed; Zed is written first to show that the other
            // pads are listed alphabetically after Default, not in write order.
            File.WriteAllText(Dir + "Zed.pad", "");
            File.WriteAllText(Dir + "Alpha.pad", "");
            Assert.Equal(new[] { "Default", "Alpha", "Zed" }, DataManager.AvailablePadNames);
            // Lowercase "default" is expected not to count as an existing pad.
            Assert.False(DataManager.ExistDatabase("default"));
        }

        [Fact]
        public void MenuClearsThePadAndRemovesEmptySheets()
        {
            // Written before Started, so Main loads three sheets with an empty one in the middle.
            using (Stream s = File.Create(Dir + "Default.pad"))
                Pad.SheetsToStream(Sheets(true, false, true), s);
            Main main = Started();

            // Yes removes the empty middle sheet (3 to 2); No on clear keeps both, and Yes then
            // leaves one empty sheet.
            Modal(() => Click(main, "MI_padman_removeclearsheets_Click"), DialogResult.Yes);
            Assert.Equal(2, DataManager.CurrentPad.Count);
            Modal(() => Click(main, "MI_padman_clear_Click"), DialogResult.No);
            Assert.Equal(2, DataManager.CurrentPad.Count);
            Modal(() => Click(main, "MI_padman_clear_Click"), DialogResult.Yes);
            Assert.False(Assert.Single(DataManager.CurrentPad).HasContent);
        }

        [Fact]
        public void TrimRemovesEmptySheetsAtTheEndsAndClearupAllOfThem()
        {
            // Trim turns F,T,F,T,F into T,F,T by dropping the empty sheets at both ends; Clearup
            // then drops the inner empty one as well.
            Pad pad = new Pad();
            pad.AddRange(Sheets(false, true, false, true, false));
            pad.Trim();
            Assert.Equal(new[] { true, false, true }, pad.ConvertAll(s => s.HasContent));
            pad.Clearup();
            Assert.Equal(new[] { true, true }, pad.ConvertAll(s => s.HasContent));

            pad = new Pad();
            // A pad of one empty sheet trims to no sheets at all.
            pad.AddRange(Sheets(false));
            pad.Trim();
            Assert.Empty(pad);
        }

        [Fact]
        public void ImportMovesThePadInAndExportIsRefusedInTheDemo()
        {
            Directory.CreateDirectory(Dir + "in");
            using (Stream s = File.Create(Dir + "in/Trip.pad"))
                Pad.SheetsToStream(Sheets(true, false), s);
            // The copy is kept so that a second Trip.pad can be imported once a pad of that name
            // already exists.
            File.Copy(Dir + "in/Trip.pad", Dir + "in/Copy.pad");

            // Import moves the file, so the source disappears, and switches to the pad as Trip
            // with its 2 sheets.
            Assert.True(DataManager.ImportDatabase(Dir + "in/Trip.pad"));
            Assert.False(File.Exists(Dir + "in/Trip.pad"));
            Assert.Equal("Trip", DataManager.CurrentPadName);
            Assert.Equal(2, DataManager.CurrentPad.Count);
            File.Move(Dir + "in/Copy.pad", Dir + "in/Trip.pad");
            Assert.False(DataManager.ImportDatabase(Dir + "in/Trip.pad"));

            // In the demo, export returns true but writes no file.
            Assert.True(DataManager.ExportDatabase(Dir + "out.pad"));
            Assert.False(File.Exists(Dir + "out.pad"));
        }
    }
}
