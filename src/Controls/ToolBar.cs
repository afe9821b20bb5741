/*
 * Pop-up panel of 190 by 120 pixels whose icon buttons set the current pad display's pen colour,
 * pen width, eraser or marker mode, sheet ruling and sheet colour. Every wired handler first
 * checks CurrentPadDisplay, inherited from PadDisplayControl, and does nothing while it is null.
 * Otherwise it changes the display, writes colour and sheet choices to ConfigManager as the
 * standard settings, and hides the bar, so one tap applies one setting. The constructor builds and
 * wires the layout in InitializeComponent before calling Localize.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HandNotes.Core;
using static HandNotes.Core.Pad;
using static HandNotes.Core.Sheet;

#endregion

namespace HandNotes.Controls
{
    /// <summary>
    /// A Toolbar with icons for tools
    /// </summary>
    public class ToolBar : PadDisplayControl
    {
        /// <summary>
        /// Buttons are 32 by 32 icons placed on a 35 pixel pitch. Colours sit on the top row at y
        /// 5, pen widths on the middle row at y 41, and sheet choices on the bottom row at y 84.
        /// </summary>
        private OpenNETCF.Windows.Forms.Button2 BTN_color_green;
        private OpenNETCF.Windows.Forms.Button2 BTN_color_red;
        private OpenNETCF.Windows.Forms.Button2 BTN_sheet_lined;
        private OpenNETCF.Windows.Forms.Button2 BTN_color_blue;
        private OpenNETCF.Windows.Forms.Button2 BTN_color_black;
        /// <summary>
        /// TOP, BOTTOM, RIGHT and LEFT are 1 pixel black panels, each docked to one edge, and
        /// together they draw the bar's border.
        /// </summary>
        private Panel TOP;
        private Panel BOTTOM;
        private Panel RIGHT;
        private Panel LEFT;
        private OpenNETCF.Windows.Forms.Button2 BTN_sheet_blank;
        private OpenNETCF.Windows.Forms.Button2 BTN_sheet_white;
        private OpenNETCF.Windows.Forms.Button2 BTN_sheet_yellow;
        private OpenNETCF.Windows.Forms.Button2 BTN_sheet_squared;
        private OpenNETCF.Windows.Forms.Button2 BTN_big;
        private OpenNETCF.Windows.Forms.Button2 BTN_small;
        private OpenNETCF.Windows.Forms.Button2 BTN_medium;
        /// <summary>
        /// SEPA is a 1 pixel black horizontal rule at y 78 that separates the two pen rows from the
        /// sheet row.
        /// </summary>
        private Panel SEPA;
        private OpenNETCF.Windows.Forms.Button2 BTN_rubber;
        /// <summary>
        /// Vertical rule at x 146 spanning the upper two rows, which sets the eraser and marker
        /// column apart.
        /// </summary>
        private Panel panel1;
        private OpenNETCF.Windows.Forms.Button2 BTN_marker;
        /// <summary>
        /// Vertical rule at x 111 below SEPA, which splits the ruling buttons (x 5, 40, 75) from
        /// the sheet colour buttons (x 117, 152).
        /// </summary>
        private Panel panel2;
        /// <summary>
        /// InitializeComponent never assigns this field, and Dispose checks it for null before
        /// disposing it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean all up
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true, that is, on an explicit
            // Dispose call and not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Toolbar
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (ToolBar));
            this.BTN_color_green = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_color_red = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_sheet_lined = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_color_blue = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_color_black = new OpenNETCF.Windows.Forms.Button2();
            this.TOP = new System.Windows.Forms.Panel();
            this.BOTTOM = new System.Windows.Forms.Panel();
            this.RIGHT = new System.Windows.Forms.Panel();
            this.LEFT = new System.Windows.Forms.Panel();
            this.BTN_sheet_blank = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_sheet_white = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_sheet_yellow = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_sheet_squared = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_big = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_small = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_medium = new OpenNETCF.Windows.Forms.Button2();
            this.SEPA = new System.Windows.Forms.Panel();
            this.BTN_rubber = new OpenNETCF.Windows.Forms.Button2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BTN_marker = new OpenNETCF.Windows.Forms.Button2();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // BTN_color_green
            // 
            this.BTN_color_green.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_color_green.BackgroundImage")));
            this.BTN_color_green.Location = new System.Drawing.Point(75, 5);
            this.BTN_color_green.Name = "BTN_color_green";
            this.BTN_color_green.Size = new System.Drawing.Size(32, 32);
            this.BTN_color_green.TabIndex = 0;
            this.BTN_color_green.Click += new System.EventHandler(this.BTN_color_green_Click);
            // 
            // BTN_color_red
            // 
            this.BTN_color_red.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_color_red.BackgroundImage")));
            this.BTN_color_red.Location = new System.Drawing.Point(40, 5);
            this.BTN_color_red.Name = "BTN_color_red";
            this.BTN_color_red.Size = new System.Drawing.Size(32, 32);
            this.BTN_color_red.TabIndex = 1;
            this.BTN_color_red.Click += new System.EventHandler(this.BTN_color_red_Click);
            // 
            // BTN_sheet_lined
            // 
            this.BTN_sheet_lined.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_sheet_lined.BackgroundImage")));
            this.BTN_sheet_lined.Location = new System.Drawing.Point(40, 84);
            this.BTN_sheet_lined.Name = "BTN_sheet_lined";
            this.BTN_sheet_lined.Size = new System.Drawing.Size(32, 32);
            this.BTN_sheet_lined.TabIndex = 2;
            this.BTN_sheet_lined.Click += new System.EventHandler(this.BTN_sheet_lined_Click);
            // 
            // BTN_color_blue
            // 
            this.BTN_color_blue.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_color_blue.BackgroundImage")));
            this.BTN_color_blue.Location = new System.Drawing.Point(110, 5);
            this.BTN_color_blue.Name = "BTN_color_blue";
            this.BTN_color_blue.Size = new System.Drawing.Size(32, 32);
            this.BTN_color_blue.TabIndex = 4;
            this.BTN_color_blue.Click += new System.EventHandler(this.BTN_color_blue_Click);
            // 
            // BTN_color_black
            // 
            this.BTN_color_black.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_color_black.BackgroundImage")));
            this.BTN_color_black.Location = new System.Drawing.Point(5, 5);
            this.BTN_color_black.Name = "BTN_color_black";
            this.BTN_color_black.Size = new System.Drawing.Size(32, 32);
            this.BTN_color_black.TabIndex = 3;
            this.BTN_color_black.Click += new System.EventHandler(this.BTN_color_black_Click);
            // 
            // TOP
            // 
            this.TOP.BackColor = System.Drawing.Color.Black;
            this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOP.Location = new System.Drawing.Point(0, 0);
            this.TOP.Name = "TOP";
            this.TOP.Size = new System.Drawing.Size(190, 1);
            // 
            // BOTTOM
            // 
            this.BOTTOM.BackColor = System.Drawing.Color.Black;
            this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BOTTOM.Location = new System.Drawing.Point(0, 119);
            this.BOTTOM.Name = "BOTTOM";
            this.BOTTOM.Size = new System.Drawing.Size(190, 1);
            // 
            // RIGHT
            // 
            this.RIGHT.BackColor = System.Drawing.Color.Black;
            this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
            this.RIGHT.Location = new System.Drawing.Point(189, 1);
            this.RIGHT.Name = "RIGHT";
            this.RIGHT.Size = new System.Drawing.Size(1, 118);
            // 
            // LEFT
            // 
            this.LEFT.BackColor = System.Drawing.Color.Black;
            this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
            this.LEFT.Location = new System.Drawing.Point(0, 1);
            this.LEFT.Name = "LEFT";
            this.LEFT.Size = new System.Drawing.Size(1, 118);
            // 
            // BTN_sheet_blank
            // 
            this.BTN_sheet_blank.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_sheet_blank.BackgroundImage")));
            this.BTN_sheet_blank.Location = new System.Drawing.Point(5, 84);
            this.BTN_sheet_blank.Name = "BTN_sheet_blank";
            this.BTN_sheet_blank.Size = new System.Drawing.Size(32, 32);
            this.BTN_sheet_blank.TabIndex = 12;
            this.BTN_sheet_blank.Click += new System.EventHandler(this.BTN_sheet_blank_Click);
            // 
            // BTN_sheet_white
            // 
            this.BTN_sheet_white.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_sheet_white.BackgroundImage")));
            this.BTN_sheet_white.Location = new System.Drawing.Point(117, 84);
            this.BTN_sheet_white.Name = "BTN_sheet_white";
            this.BTN_sheet_white.Size = new System.Drawing.Size(32, 32);
            this.BTN_sheet_white.TabIndex = 13;
            this.BTN_sheet_white.Click += new System.EventHandler(this.BTN_sheet_white_Click);
            // 
            // BTN_sheet_yellow
            // 
            this.BTN_sheet_yellow.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_sheet_yellow.BackgroundImage")));
            this.BTN_sheet_yellow.Location = new System.Drawing.Point(152, 84);
            this.BTN_sheet_yellow.Name = "BTN_sheet_yellow";
            this.BTN_sheet_yellow.Size = new System.Drawing.Size(32, 32);
            this.BTN_sheet_yellow.TabIndex = 14;
            this.BTN_sheet_yellow.Click += new System.EventHandler(this.BTN_sheet_yellow_Click);
            // 
            // BTN_sheet_squared
            // 
            this.BTN_sheet_squared.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_sheet_squared.BackgroundImage")));
            this.BTN_sheet_squared.Location = new System.Drawing.Point(75, 84);
            this.BTN_sheet_squared.Name = "BTN_sheet_squared";
            this.BTN_sheet_squared.Size = new System.Drawing.Size(32, 32);
            this.BTN_sheet_squared.TabIndex = 15;
            this.BTN_sheet_squared.Click += new System.EventHandler(this.BTN_sheet_squared_Click);
            // 
            // BTN_big
            // 
            this.BTN_big.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_big.BackgroundImage")));
            this.BTN_big.Location = new System.Drawing.Point(75, 41);
            this.BTN_big.Name = "BTN_big";
            this.BTN_big.Size = new System.Drawing.Size(32, 32);
            this.BTN_big.TabIndex = 22;
            this.BTN_big.Click += new System.EventHandler(this.BTN_big_Click);
            // 
            // BTN_small
            // 
            this.BTN_small.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_small.BackgroundImage")));
            this.BTN_small.Location = new System.Drawing.Point(5, 41);
            this.BTN_small.Name = "BTN_small";
            this.BTN_small.Size = new System.Drawing.Size(32, 32);
            this.BTN_small.TabIndex = 21;
            this.BTN_small.Click += new System.EventHandler(this.BTN_small_Click);
            // 
            // BTN_medium
            // 
            this.BTN_medium.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_medium.BackgroundImage")));
            this.BTN_medium.Location = new System.Drawing.Point(40, 41);
            this.BTN_medium.Name = "BTN_medium";
            this.BTN_medium.Size = new System.Drawing.Size(32, 32);
            this.BTN_medium.TabIndex = 20;
            this.BTN_medium.Click += new System.EventHandler(this.BTN_medium_Click);
            // 
            // SEPA
            // 
            this.SEPA.BackColor = System.Drawing.Color.Black;
            this.SEPA.Location = new System.Drawing.Point(0, 78);
            this.SEPA.Name = "SEPA";
            this.SEPA.Size = new System.Drawing.Size(210, 1);
            // 
            // BTN_rubber
            // 
            this.BTN_rubber.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_rubber.BackgroundImage")));
            this.BTN_rubber.Location = new System.Drawing.Point(152, 5);
            this.BTN_rubber.Name = "BTN_rubber";
            this.BTN_rubber.Size = new System.Drawing.Size(32, 32);
            this.BTN_rubber.TabIndex = 27;
            this.BTN_rubber.Click += new System.EventHandler(this.BTN_rubber_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(146, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 79);
            // 
            // BTN_marker
            // 
            this.BTN_marker.BackgroundImage =
                ((System.Drawing.Image) (resources.GetObject("BTN_marker.BackgroundImage")));
            this.BTN_marker.Location = new System.Drawing.Point(152, 41);
            this.BTN_marker.Name = "BTN_marker";
            this.BTN_marker.Size = new System.Drawing.Size(32, 32);
            this.BTN_marker.TabIndex = 40;
            this.BTN_marker.Click += new System.EventHandler(this.BTN_marker_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(111, 78);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 79);
            // 
            // ToolBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.BTN_marker);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.BTN_rubber);
            this.Controls.Add(this.SEPA);
            this.Controls.Add(this.BTN_big);
            this.Controls.Add(this.BTN_small);
            this.Controls.Add(this.BTN_medium);
            this.Controls.Add(this.BTN_sheet_squared);
            this.Controls.Add(this.BTN_sheet_white);
            this.Controls.Add(this.BTN_sheet_yellow);
            this.Controls.Add(this.BTN_sheet_blank);
            this.Controls.Add(this.LEFT);
            this.Controls.Add(this.RIGHT);
            this.Controls.Add(this.BOTTOM);
            this.Controls.Add(this.TOP);
            this.Controls.Add(this.BTN_color_black);
            this.Controls.Add(this.BTN_color_red);
            this.Controls.Add(this.BTN_color_green);
            this.Controls.Add(this.BTN_color_blue);
            this.Controls.Add(this.BTN_sheet_lined);
            this.Name = "ToolBar";
            this.Size = new System.Drawing.Size(190, 120);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ToolBar()
        {
            // Every button is created and its Click handler attached here, so Localize runs on the
            // finished controls.
            InitializeComponent();
            Localize();
        }

        ///<summary>
        ///</summary>
        public override void Localize()
        {
            // do nothing here
        }

        /// <summary>
        /// Picking a colour also switches back to pen mode, so after the eraser or marker the next
        /// stroke draws ink. The colour is stored as ConfigManager.StdSheetPenColor.
        /// </summary>
        private void BTN_color_black_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.ForeColor = Color.Black;
                CurrentPadDisplay.Mode = PenModes.Pen;
                ConfigManager.StdSheetPenColor = Color.Black;
                this.Hide();
            }
        }

        /// <summary>
        /// Same steps as the black button, using Color.Red.
        /// </summary>
        private void BTN_color_red_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.ForeColor = Color.Red;
                CurrentPadDisplay.Mode = PenModes.Pen;
                ConfigManager.StdSheetPenColor = Color.Red;
                this.Hide();
            }
        }

        /// <summary>
        /// Same steps as the black button, using Color.Green.
        /// </summary>
        private void BTN_color_green_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.ForeColor = Color.Green;
                CurrentPadDisplay.Mode = PenModes.Pen;
                ConfigManager.StdSheetPenColor = Color.Green;
                this.Hide();
            }
        }

        /// <summary>
        /// Same steps as the black button, using Color.Blue.
        /// </summary>
        private void BTN_color_blue_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.ForeColor = Color.Blue;
                CurrentPadDisplay.Mode = PenModes.Pen;
                ConfigManager.StdSheetPenColor = Color.Blue;
                this.Hide();
            }
        }

        /// <summary>
        /// Ruling buttons change only Style and ConfigManager.StdSheetStyle; the pen mode and both
        /// colours are left as they are.
        /// </summary>
        private void BTN_sheet_blank_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Style = SheetStyles.Blank;
                ConfigManager.StdSheetStyle = SheetStyles.Blank;
                this.Hide();
            }
        }

        /// <summary>
        /// Selects SheetStyles.Lines for the display and as the stored standard style.
        /// </summary>
        private void BTN_sheet_lined_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Style = SheetStyles.Lines;
                ConfigManager.StdSheetStyle = SheetStyles.Lines;
                this.Hide();
            }
        }

        /// <summary>
        /// The squared-paper button maps to SheetStyles.Karo.
        /// </summary>
        private void BTN_sheet_squared_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Style = SheetStyles.Karo;
                ConfigManager.StdSheetStyle = SheetStyles.Karo;
                this.Hide();
            }
        }

        /// <summary>
        /// Sheet colour buttons set the display's BackColor and ConfigManager.StdSheetColor; pen
        /// settings are untouched.
        /// </summary>
        private void BTN_sheet_white_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.BackColor = Color.White;
                ConfigManager.StdSheetColor = Color.White;
                this.Hide();
            }
        }

        /// <summary>
        /// Same steps as the white button, using Color.Yellow.
        /// </summary>
        private void BTN_sheet_yellow_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.BackColor = Color.Yellow;
                ConfigManager.StdSheetColor = Color.Yellow;
                this.Hide();
            }
        }

        /// <summary>
        /// Width buttons set Thickness and return to pen mode. Unlike the colour buttons, they
        /// write nothing to ConfigManager.
        /// </summary>
        private void BTN_small_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Thickness = PenThicknesses.small;
                CurrentPadDisplay.Mode = PenModes.Pen;
                this.Hide();
            }
        }

        /// <summary>
        /// The middle button maps to PenThicknesses.normal.
        /// </summary>
        private void BTN_medium_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Thickness = PenThicknesses.normal;
                CurrentPadDisplay.Mode = PenModes.Pen;
                this.Hide();
            }
        }

        /// <summary>
        /// The right width button maps to PenThicknesses.big.
        /// </summary>
        private void BTN_big_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Thickness = PenThicknesses.big;
                CurrentPadDisplay.Mode = PenModes.Pen;
                this.Hide();
            }
        }

        /// <summary>
        /// Switches the display to PenModes.TipEx without changing its colour or thickness, so
        /// those values still apply when a pen button is pressed again.
        /// </summary>
        private void BTN_rubber_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Mode = PenModes.TipEx;
                this.Hide();
            }
        }

        private void BTN_clear_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null &&
                MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you really want to clear this sheet?"),
                                ConfigManager.myLanguageManager.Translate("Are you sure?"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                CurrentPadDisplay.ClearPad();
                this.Hide();
            }
        }

        private void BTN_undo_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Undo();
            }
        }

        /// <summary>
        /// Switches to PenModes.Marker and keeps the current colour and thickness.
        /// </summary>
        private void BTN_marker_Click(object sender, EventArgs e)
        {
            if (CurrentPadDisplay != null)
            {
                CurrentPadDisplay.Mode = PenModes.Marker;
                this.Hide();
            }
        }

    }
}
