/*
 * Exercises the pad display's drawing, navigation, overview and sheet-editing panels. It feeds the
 * display synthetic mouse events and calls its panel click handlers by name. Display sets up one
 * sheet per argument, and the counts asserted below show that true gives a sheet with content and
 * false an empty one. Pad contents live in DataManager.CurrentPad and settings in ConfigManager,
 * so assertions read both the display and those globals.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HandNotes.Controls;
using HandNotes.Core;
using Xunit;

namespace HandNotes.Tests
{
    public class SheetTests : Fixture
    {
        /// <summary>
        /// The handler name suffix picks Down, Move or Up, and the event always carries one click
        /// and no wheel delta.
        /// </summary>
        static void Mouse(PadDisplay display, string what, MouseButtons button, int x, int y)
        {
            Call(display, "OnMouse" + what, new MouseEventArgs(button, 1, x, y, 0));
        }

        /// <summary>
        /// xy holds x,y pairs: the first is the press, the last the release, and everything between
        /// becomes moves. So 10,10,20,20,30,10 gives down at (10,10), a move to (20,20) and up at
        /// (30,10). A single pair presses and releases at one point.
        /// </summary>
        static void Stroke(PadDisplay display, params int[] xy)
        {
            Mouse(display, "Down", MouseButtons.Left, xy[0], xy[1]);
            for (int i = 2; i < xy.Length - 2; i += 2)
                Mouse(display, "Move", MouseButtons.Left, xy[i], xy[i + 1]);
            Mouse(display, "Up", MouseButtons.Left, xy[xy.Length - 2], xy[xy.Length - 1]);
        }

        [Fact]
        public void DrawingStoresPenRubberAndMarkerStrokes()
        {
            PadDisplay display = Display();
            display.ForeColor = Color.Red;
            display.Thickness = Pad.PenThicknesses.big;
            // A move with no button held must not start a line, and neither must the stray release
            // below: the sheet ends with exactly three strokes.
            Mouse(display, "Move", MouseButtons.None, 5, 5);
            Stroke(display, 10, 10, 20, 20, 30, 10);
            display.Mode = Pad.PenModes.TipEx;
            Stroke(display, 10, 10, 30, 30);
            display.Mode = Pad.PenModes.Marker;
            Stroke(display, 40, 40, 50, 50);
            Mouse(display, "Up", MouseButtons.Left, 60, 60);

            Sheet sheet = display.VisibleSheet;
            Assert.Equal(3, sheet.Count);
            // Every point of the gesture, release point included, is stored in order, while the
            // buttonless move to (5,5) is not.
            Assert.Equal(new[] { new Point(10, 10), new Point(20, 20), new Point(30, 10) }, sheet[0].ToArray());
            Assert.Equal(Color.Red.ToArgb(), sheet[0].MyColor.ToArgb());
            Assert.Equal(Pad.PenThicknesses.big, sheet[0].Thickness);
            Assert.True(sheet[1].RubberMode);
            Assert.True(sheet[2].MarkerMode);
        }

        [Fact]
        public void AntialiasingSettingChangesTheDrawnStroke()
        {
            PadDisplay display = Display();
            // The line runs along y=50, so Column's slice at x=50 crosses it.
            Stroke(display, 10, 50, 100, 50);
            List<int> column = Column(display);
            ConfigManager.useantialiasing = false;
            // Switching antialiasing off and redrawing must change at least one pixel of that
            // slice.
            display.Redraw();
            Assert.NotEqual(column, Column(display));
        }

        static List<int> Column(PadDisplay display)
        {
            // Reads the display's private back buffer, so the result reflects the last draw, not
            // the screen. It samples the 11 pixels from y=45 to y=55 at x=50.
            Bitmap buffer = (Bitmap)Get(display, "buffer");
            List<int> column = new List<int>();
            for (int y = 45; y < 56; y++) column.Add(buffer.GetPixel(50, y).ToArgb());
            return column;
        }

        [Fact]
        public void ToolBarSetsPenAndSheet()
        {
            PadDisplay display = Display();
            display.ToggleToolBar();
            object toolBar = Get(display, "toolBar1");

            Click(toolBar, "BTN_color_red_Click");
            Assert.Equal(Color.Red, display.ForeColor);
            // The colour button also sets the stored default pen colour for sheets.
            Assert.Equal(Color.Red, ConfigManager.StdSheetPenColor);
            Click(toolBar, "BTN_small_Click");
            Assert.Equal(Pad.PenThicknesses.small, display.Thickness);
            Click(toolBar, "BTN_rubber_Click");
            Assert.Equal(Pad.PenModes.TipEx, display.Mode);
            Click(toolBar, "BTN_marker_Click");
            Assert.Equal(Pad.PenModes.Marker, display.Mode);
            Click(toolBar, "BTN_color_blue_Click");
            // Picking a colour while in marker mode switches back to the plain pen.
            Assert.Equal(Pad.PenModes.Pen, display.Mode);
            Click(toolBar, "BTN_sheet_squared_Click");
            Assert.Equal(Sheet.SheetStyles.Karo, display.VisibleSheet.Style);
            Click(toolBar, "BTN_sheet_white_Click");
            Assert.Equal(Color.White, display.VisibleSheet.BackColor);
            // After choosing a sheet background the toolbar is no longer shown.
            Assert.False(toolBar is Control && ((Control)toolBar).Visible);
        }

        [Fact]
        public void NavigationBarTurnsPages()
        {
            PadDisplay display = Display(true, true, true);
            display.ToggleNavigationBar();
            object bar = Get(display, "navigationBar1");

            Click(bar, "BTN_last_Click");
            // BottomText is 1-based "current/total" while VisibleSheetID is 0-based, so the last
            // of three sheets shows 3/3 and stepping left gives ID 1.
            Assert.Equal("3/3", display.BottomText);
            Click(bar, "BTN_left_Click");
            Assert.Equal(1, display.VisibleSheetID);
            Click(bar, "BTN_first_Click");
            Assert.Equal(0, display.VisibleSheetID);
            Click(bar, "BTN_right_Click");
            Assert.Equal(1, display.VisibleSheetID);
            Click(bar, "BTN_overview_Click");
            Assert.True(display.SheetsOverviewVisible);
        }

        [Fact]
        public void KeysTurnPagesOpenPanelsAndToggleFullScreen()
        {
            Main main = Started();
            PadDisplay sdc = (PadDisplay)Get(main, "SDC");
            // One stroke gives the only sheet content, so Right can append a second sheet (2/2).
            Mouse(sdc, "Down", MouseButtons.Left, 10, 10);
            Mouse(sdc, "Up", MouseButtons.Left, 20, 20);

            // The sender is passed as null; the handler acts on the key alone.
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Right));
            Assert.Equal("2/2", sdc.BottomText);
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Left));
            Assert.Equal(0, sdc.VisibleSheetID);
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Up));
            Assert.True(sdc.SheetsOverviewVisible);
            // Return closes the overview when it is open. Otherwise it toggles full screen,
            // dropping the main menu and setting StartMaximized, and a second Return brings the
            // menu back.
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.False(sdc.SheetsOverviewVisible);
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Down));
            // Down opens the quick controls panel.
            Assert.True(((Control)Get(sdc, "quickControls1")).Visible);
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Null(main.Menu);
            Assert.True(ConfigManager.StartMaximized);
            Call(main, "Main_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.NotNull(main.Menu);
        }

        [Fact]
        public void PressingOnTheSheetTakesTheKeysBackFromAPanel()
        {
            PadDisplay display = Display();
            display.ToggleToolBar();
            ((Control)Get(Get(display, "toolBar1"), "BTN_color_red")).Focus();
            Stroke(display, 10, 10, 20, 20);
            Assert.True(display.Focused);
        }

        [Fact]
        public void NextAppendsASheetOnlyAfterOneWithContent()
        {
            PadDisplay display = Display(true);
            // The display's style is used for the sheet Next appends.
            display.Style = Sheet.SheetStyles.Blank;
            display.Next();
            Assert.Equal(2, DataManager.CurrentPad.Count);
            Assert.Equal(Sheet.SheetStyles.Blank, display.VisibleSheet.Style);
            // The appended sheet is empty, so this Next appends nothing. The view stays on index
            // 1, which LastSheetNum records.
            display.Next();
            Assert.Equal(2, DataManager.CurrentPad.Count);
            Assert.Equal(1, ConfigManager.LastSheetNum);
            display.First();
            // Previous on the first sheet stays at 0.
            display.Previous();
            Assert.Equal(0, display.VisibleSheetID);
        }

        [Fact]
        public void OverviewShowsSheetsAndMovesByRows()
        {
            // With ten sheets the overview moves in rows of four: Down goes 0 to 4 to 8, stays at
            // 8 because no row starts at 12, and Up returns to 4.
            PadDisplay display = Display(true, true, true, true, true, true, true, true, true, true);
            display.ToggleSheetsOverview();
            SheetsOverview overview = display.SheetsOverview;

            overview.KeyPressDown();
            Assert.Equal(4, display.VisibleSheetID);
            overview.KeyPressDown();
            Assert.Equal(8, display.VisibleSheetID);
            overview.KeyPressDown();
            Assert.Equal(8, display.VisibleSheetID);
            // At sheet 8 the overview page starts at 8, so slot P3 would be sheet 10, which does
            // not exist. The click changes nothing and the overview stays open.
            Click(overview, "P3_Click");
            Assert.Equal(8, display.VisibleSheetID);
            overview.KeyPressUp();
            Assert.Equal(4, display.VisibleSheetID);
            // Back at 4 the page starts at 0 again, since a page holds two rows, so P2 is sheet 1.
            // Choosing it selects that sheet and closes the overview.
            Click(overview, "P2_Click");
            Assert.Equal(1, display.VisibleSheetID);
            Assert.False(display.SheetsOverviewVisible);
        }

        [Fact]
        public void OverviewPagePastTheFirstShowsItsOwnSheets()
        {
            // Eleven sheets give the second page, starting at sheet 8, content in slot P1. Sheet 8
            // is made plain white so its thumbnail centre can be checked by colour.
            PadDisplay display = Display(true, true, true, true, true, true, true, true, true, true, true);
            DataManager.CurrentPad[8].BackColor = Color.White;
            DataManager.CurrentPad[8].Style = Sheet.SheetStyles.Blank;
            display.ToggleSheetsOverview();
            Control first = (Control)Get(display.SheetsOverview, "P1");
            // Waiting on the first page's thumbnail first means the later wait is for the page
            // change.
            Thumbnail(first);
            display.SheetsOverview.KeyPressDown();
            display.SheetsOverview.KeyPressDown();
            Bitmap image = Thumbnail(first);
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(image.Width / 2, image.Height / 2).ToArgb());

            Sheet sheet = DataManager.CurrentPad[9];
            // The sheet already holds a setup stroke, so the added lines are indexes 1 and 2.
            sheet.Add(new LineSet(new Point(400, 400)) { new Point(500, 400) });
            sheet[1].Thickness = Pad.PenThicknesses.big;
            sheet.Add(new LineSet(new Point(100, 300)) { new Point(300, 300) });
            sheet[2].MarkerMode = true;
            // At half size the marker line at y=300 lands on y=150, covering (100,150). The point
            // (100,100) maps to (200,200) on the sheet, which no line touches, so it shows the
            // background.
            Bitmap half = (Bitmap)sheet.Image(new Size(sheet.Size.Width / 2, sheet.Size.Height / 2), false, true);
            Assert.Equal(sheet.MarkerColor.ToArgb(), half.GetPixel(100, 150).ToArgb());
            Assert.Equal(sheet.BackColor.ToArgb(), half.GetPixel(100, 100).ToArgb());
        }

        /// <summary>
        /// Thumbnails load in the background. This pumps the message loop up to 100 times with 20
        /// ms pauses, about two seconds, until an image exists and loading has ended. It then
        /// returns whatever image is there, possibly null.
        /// </summary>
        static Bitmap Thumbnail(Control slot)
        {
            for (int i = 0; i < 100 && (Get(slot, "myImage") == null || (bool)Get(slot, "loading")); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return (Bitmap)Get(slot, "myImage");
        }

        [Fact]
        public void SheetActionsChangeTheVisibleSheet()
        {
            PadDisplay display = Display(true);
            // The setup sheet already has a stroke, so undoing this one leaves exactly one.
            Stroke(display, 1, 1, 2, 2);
            display.ToggleSheetModifications();
            object actions = Get(display, "sheetModification1");

            Click(actions, "BTN_undo_Click");
            Assert.Single(display.VisibleSheet);
            // Answering No keeps the sheet's content and Yes empties it.
            Modal(() => Click(actions, "BTN_clear_Click"), DialogResult.No);
            Assert.Single(display.VisibleSheet);
            Modal(() => Click(actions, "BTN_clear_Click"), DialogResult.Yes);
            Assert.Empty(display.VisibleSheet);
            // The sheet needs content again before Insert adds a sheet, since Insert adds nothing
            // after an empty sheet.
            Stroke(display, 1, 1, 2, 2);
            Click(actions, "BTN_insert_Click");
            Assert.Equal("2/2", display.BottomText);
            // Delete asks once, and Yes removes the inserted sheet.
            List<string> asked = Modal(() => Click(actions, "BTN_delete_Click"), DialogResult.Yes);
            Assert.StartsWith("Are you sure?", Assert.Single(asked));
            Assert.Equal("1/1", display.BottomText);
            Click(actions, "BTN_alarm_Click");
            Assert.True(display.AlarmEnterVisible);
            Click(actions, "BTN_move_Click");
            Assert.True(((Control)Get(display, "mover1")).Visible);
        }

        [Fact]
        public void MoverMovesTheSheetWithinAndIntoAnotherPad()
        {
            // A second pad in the data folder gives the move-to-pad dialog another entry.
            new Pad(Dir + "Other.pad");
            PadDisplay display = Display(true, false);
            Sheet first = DataManager.CurrentPad[0];
            display.ToggleMover();
            object mover = Get(display, "mover1");

            Click(mover, "BTN_moveright_Click");
            Assert.Same(first, DataManager.CurrentPad[1]);
            Assert.Equal(1, display.VisibleSheetID);
            Click(mover, "BTN_moveleft_Click");
            Assert.Same(first, DataManager.CurrentPad[0]);
            Modal(() => Click(mover, "BTN_movetopad_Click"), dialog =>
            {
                // SelectedIndex is set by reflection on the pad list's inner LB control. The first
                // action then moves the visible sheet out, leaving one sheet in the current pad.
                Call(Get(Get(dialog, "padList1"), "LB"), "set_SelectedIndex", 1);
                Click(dialog, "MI_action1_Click");
            });
            Assert.Single(DataManager.CurrentPad);
            Assert.Equal("1/1", display.BottomText);
        }

        [Fact]
        public void InsertDeleteAndMovesKeepToThePad()
        {
            // With one empty sheet, Insert, the moves and Delete all keep the pad at one sheet and
            // index 0.
            PadDisplay display = Display(false);
            display.Insert();
            Assert.Single(DataManager.CurrentPad);
            display.MoveLeft();
            Assert.Equal(0, display.VisibleSheetID);
            display.MoveRight();
            Assert.Equal(0, display.VisibleSheetID);
            display.Delete();
            Assert.Single(DataManager.CurrentPad);
            Assert.Equal(0, display.VisibleSheetID);

            // The added line gives the sheet content, so the first Insert appends. The new sheet
            // is empty, so the second adds nothing and the count is 2.
            DataManager.CurrentPad[0].Add(new LineSet(new Point(1, 1)) { new Point(2, 2) });
            display.Insert();
            display.Insert();
            Assert.Equal(2, DataManager.CurrentPad.Count);
            display.Last();
            // Deleting the last sheet moves the view to index 0, the one remaining.
            display.Delete();
            Assert.Equal(0, display.VisibleSheetID);
        }

        [Fact]
        public void QuickControlsOpenEachPanel()
        {
            PadDisplay display = Display(true);
            display.ToggleQuickControls();
            object quick = Get(display, "quickControls1");

            Click(quick, "LBL_tools_Click");
            Assert.True(((Control)Get(display, "toolBar1")).Visible);
            Click(quick, "BTN_navigation_Click");
            Assert.True(((Control)Get(display, "navigationBar1")).Visible);
            Click(quick, "LBL_action_Click");
            Assert.True(((Control)Get(display, "sheetModification1")).Visible);
            Click(quick, "BTN_actions_Click");
            Assert.True(((Control)Get(display, "actions1")).Visible);
            // By the end the toolbar opened first is hidden again.
            Assert.False(((Control)Get(display, "toolBar1")).Visible);
        }
    }
}
