/*
 * A small framed toolbar with three image buttons that act on the inherited CurrentPadDisplay, and
 * each does nothing while that is null. The left and right buttons shift the visible sheet and
 * keep focus on this control. The third opens the move dialog for the visible sheet, refreshes the
 * display's sheet selection once the dialog closes, and hides this control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HandNotes.Controls
{
	/// <summary>
	/// This user control moves the current sheet within the pad or into another pad
	/// </summary>
	public class Mover : PadDisplayControl
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Standard dispose method
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// The four black panels are each docked to one edge at 1 pixel thick and together draw the
		/// frame.
		/// </summary>
		private System.Windows.Forms.Panel TOP;
		private System.Windows.Forms.Panel BOTTOM;
		private System.Windows.Forms.Panel LEFT;
		private System.Windows.Forms.Panel RIGHT;
		private OpenNETCF.Windows.Forms.Button2 BTN_moveleft;
		private OpenNETCF.Windows.Forms.Button2 BTN_moveright;
		private OpenNETCF.Windows.Forms.Button2 BTN_movetopad;
		/// <summary>
		/// Buttons are 32x32 at x = 3, 41, 79 inside the 1-pixel frame of the 114x38 control.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mover));
			this.TOP = new System.Windows.Forms.Panel();
			this.BOTTOM = new System.Windows.Forms.Panel();
			this.LEFT = new System.Windows.Forms.Panel();
			this.RIGHT = new System.Windows.Forms.Panel();
			this.BTN_moveleft = new OpenNETCF.Windows.Forms.Button2();
			this.BTN_moveright = new OpenNETCF.Windows.Forms.Button2();
			this.BTN_movetopad = new OpenNETCF.Windows.Forms.Button2();
			this.SuspendLayout();
			// 
			// TOP
			// 
			this.TOP.BackColor = System.Drawing.Color.Black;
			this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
			this.TOP.Location = new System.Drawing.Point(0, 0);
			this.TOP.Name = "TOP";
			this.TOP.Size = new System.Drawing.Size(114, 1);
			// 
			// BOTTOM
			// 
			this.BOTTOM.BackColor = System.Drawing.Color.Black;
			this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BOTTOM.Location = new System.Drawing.Point(0, 37);
			this.BOTTOM.Name = "BOTTOM";
			this.BOTTOM.Size = new System.Drawing.Size(114, 1);
			// 
			// LEFT
			// 
			this.LEFT.BackColor = System.Drawing.Color.Black;
			this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
			this.LEFT.Location = new System.Drawing.Point(0, 1);
			this.LEFT.Name = "LEFT";
			this.LEFT.Size = new System.Drawing.Size(1, 36);
			// 
			// RIGHT
			// 
			this.RIGHT.BackColor = System.Drawing.Color.Black;
			this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
			this.RIGHT.Location = new System.Drawing.Point(113, 1);
			this.RIGHT.Name = "RIGHT";
			this.RIGHT.Size = new System.Drawing.Size(1, 36);
			// 
			// BTN_moveleft
			// 
			this.BTN_moveleft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_moveleft.BackgroundImage")));
			this.BTN_moveleft.Location = new System.Drawing.Point(3, 3);
			this.BTN_moveleft.Name = "BTN_moveleft";
			this.BTN_moveleft.Size = new System.Drawing.Size(32, 32);
			this.BTN_moveleft.TabIndex = 1;
			this.BTN_moveleft.Click += new System.EventHandler(this.BTN_moveleft_Click);
			// 
			// BTN_moveright
			// 
			this.BTN_moveright.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_moveright.BackgroundImage")));
			this.BTN_moveright.Location = new System.Drawing.Point(41, 3);
			this.BTN_moveright.Name = "BTN_moveright";
			this.BTN_moveright.Size = new System.Drawing.Size(32, 32);
			this.BTN_moveright.TabIndex = 2;
			this.BTN_moveright.Click += new System.EventHandler(this.BTN_moveright_Click);
			// 
			// BTN_movetopad
			// 
			this.BTN_movetopad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_movetopad.BackgroundImage")));
			this.BTN_movetopad.Location = new System.Drawing.Point(79, 3);
			this.BTN_movetopad.Name = "BTN_movetopad";
			this.BTN_movetopad.Size = new System.Drawing.Size(32, 32);
			this.BTN_movetopad.TabIndex = 3;
			this.BTN_movetopad.Click += new System.EventHandler(this.BTN_movetopad_Click);
			// 
			// Mover
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.BTN_movetopad);
			this.Controls.Add(this.BTN_moveright);
			this.Controls.Add(this.BTN_moveleft);
			this.Controls.Add(this.RIGHT);
			this.Controls.Add(this.LEFT);
			this.Controls.Add(this.BOTTOM);
			this.Controls.Add(this.TOP);
			this.Name = "Mover";
			this.Size = new System.Drawing.Size(114, 38);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Mover()
		{
			InitializeComponent();
			// Localize runs after InitializeComponent so that the controls it would relabel
			// already exist.
			Localize();
		}

		/// <summary>
		/// The buttons carry only images, so there is nothing to translate.
		/// </summary>
		public override void Localize()
		{
		}

		/// <summary>
		/// Moving left and right keeps the panel shown, so a sheet can be moved several places.
		/// </summary>
		private void BTN_moveleft_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null) CurrentPadDisplay.MoveLeft();
			this.Focus();
		}

		private void BTN_moveright_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null) CurrentPadDisplay.MoveRight();
			this.Focus();
		}

		/// <summary>
		/// The dialog moves or copies the visible sheet; the display then shows what is left, the
		/// first sheet when the moved one was last.
		/// </summary>
		private void BTN_movetopad_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null)
			{
				MoveSheetDialog dialog = new MoveSheetDialog(CurrentPadDisplay.VisibleSheetID);
				dialog.ShowDialog();
				// ShowDialog does not dispose the form when it closes, so it is disposed here.
				dialog.Dispose();
				// This assigns the property its own current value so that its setter runs again
				// after the dialog.
				CurrentPadDisplay.VisibleSheetID = CurrentPadDisplay.VisibleSheetID;
				this.Hide();
			}
		}
	}
}
