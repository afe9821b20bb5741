/*
 * Shows eight sheet thumbnails of the current pad in a two-row grid and lets the user move among
 * them or pick one. P1 to P4 form the top row and P5 to P8 the bottom row. Refresh slides the
 * eight-sheet window held in first so that the display's visible sheet falls inside it, then fills
 * each slot and marks the visible one. The key methods and click handlers change VisibleSheetID on
 * the display, and clicks also hide the overview. Slot clicks do nothing until a Refresh has set
 * first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HandNotes.Controls {

	public class SheetsOverview : PadDisplayControl {

		private IContainer components;
		private SheetMiniImage P1;
		private SheetMiniImage P2;
		private SheetMiniImage P8;
		private SheetMiniImage P3;
		private SheetMiniImage P7;
		private SheetMiniImage P4;
		private SheetMiniImage P6;
		private SheetMiniImage P5;
		private Panel TOP;
		private Panel BOTTOM;
		private Panel LEFT;
		private Panel RIGHT;

		/// <summary>
		/// Pad index of the sheet in P1. It stays -1 until a Refresh runs with a display, and the
		/// click handlers test for that.
		/// </summary>
		private int first = -1;

		#region Constructors

		public SheetsOverview() {
			InitializeComponent();
			Localize();
		}

		public override void Localize() {
		}

		#endregion

		#region DisplayHandling

		public override void Refresh() {

			if (CurrentPadDisplay != null) {

				int index = first;

				// The window moves only when the visible sheet leaves first to first + 7. Moving
				// forward puts the visible sheet in P1: first 0 and visible 9 give first 9. Moving
				// back puts it in P8: first 16 and visible 12 give first 5.
				if (first == -1 || CurrentPadDisplay.VisibleSheetID < first || CurrentPadDisplay.VisibleSheetID > first + 7) {

					if (first - CurrentPadDisplay.VisibleSheetID < 0) {
						first = CurrentPadDisplay.VisibleSheetID;
					} else {
						first = CurrentPadDisplay.VisibleSheetID - 7;
					}
				}

				// Moving back near the start can go negative: first 9 and visible 5 give -2, which
				// is clamped to 0, so the window shows sheets 0 to 7.
				if (first < 0) {
					first = 0;
				}

				bool visibleSelected = false;

				index = first;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				// Slots past the end of the pad get -1 and no selection. With first 0, a pad of 3
				// sheets fills P1 to P3 and leaves P4 to P8 empty.
				if (index < DataManager.CurrentPad.Count) {
					P1.SetSheet(index, visibleSelected);
				} else {
					P1.SetSheet(-1, false);
				}

				index++;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				if (index < DataManager.CurrentPad.Count) {
					P2.SetSheet(index, visibleSelected);
				} else {
					P2.SetSheet(-1, false);
				}

				index++;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				if (index < DataManager.CurrentPad.Count) {
					P3.SetSheet(index, visibleSelected);
				} else {
					P3.SetSheet(-1, false);
				}

				index++;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				if (index < DataManager.CurrentPad.Count) {
					P4.SetSheet(index, visibleSelected);
				} else {
					P4.SetSheet(-1, false);
				}

				index++;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				if (index < DataManager.CurrentPad.Count) {
					P5.SetSheet(index, visibleSelected);
				} else {
					P5.SetSheet(-1, false);
				}

				index++;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				if (index < DataManager.CurrentPad.Count) {
					P6.SetSheet(index, visibleSelected);
				} else {
					P6.SetSheet(-1, false);
				}

				index++;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				if (index < DataManager.CurrentPad.Count) {
					P7.SetSheet(index, visibleSelected);
				} else {
					P7.SetSheet(-1, false);
				}

				index++;

				if (index == CurrentPadDisplay.VisibleSheetID) {
					visibleSelected = true;
				} else {
					visibleSelected = false;
				}

				if (index < DataManager.CurrentPad.Count) {
					P8.SetSheet(index, visibleSelected);
				} else {
					P8.SetSheet(-1, false);
				}

				index++;
			}

			base.Refresh();
		}

		public void KeyPressDown() {

			if (CurrentPadDisplay != null) {

				// Adding 4 gives the slot directly below, since each row holds four slots.
				int index = CurrentPadDisplay.VisibleSheetID + 4;

				// The move stays on this page only if the target is inside both the window and the
				// pad. Otherwise it jumps to first + 8, the first sheet of the next page: first 0
				// and visible 5 go to 8, not 9.
				if (index <= first + 7 && index <= DataManager.CurrentPad.Count - 1) {
					CurrentPadDisplay.VisibleSheetID = CurrentPadDisplay.VisibleSheetID + 4;
				} else {

					index = first + 8;

					if (index <= DataManager.CurrentPad.Count - 1) {
						CurrentPadDisplay.VisibleSheetID = index;
					} else {
						SoundManager.ErrorBeep();
					}
				}
			}
		}

		public void KeyPressUp() {

			if (CurrentPadDisplay != null) {

				int index = CurrentPadDisplay.VisibleSheetID - 4;

				// Only the start of the pad limits this. If the new sheet lies before first, the
				// next Refresh moves the window back to include it.
				if (index >= 0) {
					CurrentPadDisplay.VisibleSheetID = CurrentPadDisplay.VisibleSheetID - 4;
				} else {
					SoundManager.ErrorBeep();
				}
			}
		}

		#endregion

		private void P1_Click(object sender, EventArgs e) {

			// Selecting a sheet hides the panel; an empty slot past the end of the pad does nothing.
			if (first != -1 && CurrentPadDisplay != null) {
				CurrentPadDisplay.VisibleSheetID = first;
				Hide();
			}
		}

		private void P2_Click(object sender, EventArgs e) {

			// Slot k selects first + k, and only when that index is below the pad count.
			if (first != -1 && CurrentPadDisplay != null && first + 1 < DataManager.CurrentPad.Count) {
				CurrentPadDisplay.VisibleSheetID = first + 1;
				Hide();
			}
		}

		private void P3_Click(object sender, EventArgs e) {

			if (first != -1 && CurrentPadDisplay != null && first + 2 < DataManager.CurrentPad.Count) {
				CurrentPadDisplay.VisibleSheetID = first + 2;
				Hide();
			}
		}

		private void P4_Click(object sender, EventArgs e) {

			if (first != -1 && CurrentPadDisplay != null && first + 3 < DataManager.CurrentPad.Count) {
				CurrentPadDisplay.VisibleSheetID = first + 3;
				Hide();
			}
		}

		private void P5_Click(object sender, EventArgs e) {

			if (first != -1 && CurrentPadDisplay != null && first + 4 < DataManager.CurrentPad.Count) {
				CurrentPadDisplay.VisibleSheetID = first + 4;
				Hide();
			}
		}

		private void P6_Click(object sender, EventArgs e) {

			if (first != -1 && CurrentPadDisplay != null && first + 5 < DataManager.CurrentPad.Count) {
				CurrentPadDisplay.VisibleSheetID = first + 5;
				Hide();
			}
		}

		private void P7_Click(object sender, EventArgs e) {

			if (first != -1 && CurrentPadDisplay != null && first + 6 < DataManager.CurrentPad.Count) {
				CurrentPadDisplay.VisibleSheetID = first + 6;
				Hide();
			}
		}

		private void P8_Click(object sender, EventArgs e) {

			if (first != -1 && CurrentPadDisplay != null && first + 7 < DataManager.CurrentPad.Count) {
				CurrentPadDisplay.VisibleSheetID = first + 7;
				Hide();
			}
		}

		protected override void Dispose(bool disposing) {

			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the 50x60 thumbnails 51 pixels apart in two rows and docks four 1-pixel black
		/// panels as a frame. The grid position of each slot, not its TabIndex or the order of
		/// adding, matches the first + k offsets used above.
		/// </summary>
		private void InitializeComponent() {
			this.P1 = new HandNotes.Controls.SheetMiniImage();
			this.P2 = new HandNotes.Controls.SheetMiniImage();
			this.P8 = new HandNotes.Controls.SheetMiniImage();
			this.P3 = new HandNotes.Controls.SheetMiniImage();
			this.P7 = new HandNotes.Controls.SheetMiniImage();
			this.P4 = new HandNotes.Controls.SheetMiniImage();
			this.P6 = new HandNotes.Controls.SheetMiniImage();
			this.P5 = new HandNotes.Controls.SheetMiniImage();
			this.TOP = new System.Windows.Forms.Panel();
			this.BOTTOM = new System.Windows.Forms.Panel();
			this.LEFT = new System.Windows.Forms.Panel();
			this.RIGHT = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			//
			// P1
			//
			this.P1.BackColor = System.Drawing.SystemColors.Control;
			this.P1.ForeColor = System.Drawing.Color.Black;
			this.P1.Location = new System.Drawing.Point(3, 3);
			this.P1.Name = "P1";
			this.P1.Size = new System.Drawing.Size(50, 60);
			this.P1.TabIndex = 8;
			this.P1.Click += new System.EventHandler(this.P1_Click);
			//
			// P2
			//
			this.P2.BackColor = System.Drawing.SystemColors.Control;
			this.P2.ForeColor = System.Drawing.Color.Black;
			this.P2.Location = new System.Drawing.Point(54, 3);
			this.P2.Name = "P2";
			this.P2.Size = new System.Drawing.Size(50, 60);
			this.P2.TabIndex = 9;
			this.P2.Click += new System.EventHandler(this.P2_Click);
			//
			// P8
			//
			this.P8.BackColor = System.Drawing.SystemColors.Control;
			this.P8.ForeColor = System.Drawing.Color.Black;
			this.P8.Location = new System.Drawing.Point(156, 64);
			this.P8.Name = "P8";
			this.P8.Size = new System.Drawing.Size(50, 60);
			this.P8.TabIndex = 10;
			this.P8.Click += new System.EventHandler(this.P8_Click);
			//
			// P3
			//
			this.P3.BackColor = System.Drawing.SystemColors.Control;
			this.P3.ForeColor = System.Drawing.Color.Black;
			this.P3.Location = new System.Drawing.Point(105, 3);
			this.P3.Name = "P3";
			this.P3.Size = new System.Drawing.Size(50, 60);
			this.P3.TabIndex = 11;
			this.P3.Click += new System.EventHandler(this.P3_Click);
			//
			// P7
			//
			this.P7.BackColor = System.Drawing.SystemColors.Control;
			this.P7.ForeColor = System.Drawing.Color.Black;
			this.P7.Location = new System.Drawing.Point(105, 64);
			this.P7.Name = "P7";
			this.P7.Size = new System.Drawing.Size(50, 60);
			this.P7.TabIndex = 12;
			this.P7.Click += new System.EventHandler(this.P7_Click);
			//
			// P4
			//
			this.P4.BackColor = System.Drawing.SystemColors.Control;
			this.P4.ForeColor = System.Drawing.Color.Black;
			this.P4.Location = new System.Drawing.Point(156, 3);
			this.P4.Name = "P4";
			this.P4.Size = new System.Drawing.Size(50, 60);
			this.P4.TabIndex = 13;
			this.P4.Click += new System.EventHandler(this.P4_Click);
			//
			// P6
			//
			this.P6.BackColor = System.Drawing.SystemColors.Control;
			this.P6.ForeColor = System.Drawing.Color.Black;
			this.P6.Location = new System.Drawing.Point(54, 64);
			this.P6.Name = "P6";
			this.P6.Size = new System.Drawing.Size(50, 60);
			this.P6.TabIndex = 14;
			this.P6.Click += new System.EventHandler(this.P6_Click);
			//
			// P5
			//
			this.P5.BackColor = System.Drawing.SystemColors.Control;
			this.P5.ForeColor = System.Drawing.Color.Black;
			this.P5.Location = new System.Drawing.Point(3, 64);
			this.P5.Name = "P5";
			this.P5.Size = new System.Drawing.Size(50, 60);
			this.P5.TabIndex = 15;
			this.P5.Click += new System.EventHandler(this.P5_Click);
			//
			// TOP
			//
			this.TOP.BackColor = System.Drawing.Color.Black;
			this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
			this.TOP.Location = new System.Drawing.Point(0, 0);
			this.TOP.Name = "TOP";
			this.TOP.Size = new System.Drawing.Size(209, 1);
			//
			// BOTTOM
			//
			this.BOTTOM.BackColor = System.Drawing.Color.Black;
			this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BOTTOM.Location = new System.Drawing.Point(0, 126);
			this.BOTTOM.Name = "BOTTOM";
			this.BOTTOM.Size = new System.Drawing.Size(209, 1);
			//
			// LEFT
			//
			this.LEFT.BackColor = System.Drawing.Color.Black;
			this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
			this.LEFT.Location = new System.Drawing.Point(0, 1);
			this.LEFT.Name = "LEFT";
			this.LEFT.Size = new System.Drawing.Size(1, 125);
			//
			// RIGHT
			//
			this.RIGHT.BackColor = System.Drawing.Color.Black;
			this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
			this.RIGHT.Location = new System.Drawing.Point(208, 1);
			this.RIGHT.Name = "RIGHT";
			this.RIGHT.Size = new System.Drawing.Size(1, 125);
			//
			// SheetsOverview
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.RIGHT);
			this.Controls.Add(this.LEFT);
			this.Controls.Add(this.BOTTOM);
			this.Controls.Add(this.TOP);
			this.Controls.Add(this.P1);
			this.Controls.Add(this.P2);
			this.Controls.Add(this.P8);
			this.Controls.Add(this.P3);
			this.Controls.Add(this.P7);
			this.Controls.Add(this.P4);
			this.Controls.Add(this.P6);
			this.Controls.Add(this.P5);
			this.Name = "SheetsOverview";
			this.Size = new System.Drawing.Size(209, 127);
			this.ResumeLayout(false);
		}
	}
}
