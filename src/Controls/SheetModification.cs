/*
 * Shows a narrow toolbar of six icon buttons inside a one-pixel black frame made from four docked
 * panels, each acting on the inherited CurrentPadDisplay. Every handler does nothing while no pad
 * display is set. Clear and delete ask for confirmation with No as the default button. Clear,
 * insert and delete hide the bar after acting, undo keeps it open, and move and alarm only toggle
 * a mode on the display.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HandNotes.Controls
{
	/// <summary>
	/// This user control can be used to modify the current sheet
	/// </summary>
	public class SheetModification : PadDisplayControl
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
		private System.Windows.Forms.Panel TOP;
		private System.Windows.Forms.Panel BOTTOM;
		private System.Windows.Forms.Panel LEFT;
		private System.Windows.Forms.Panel RIGHT;
		private OpenNETCF.Windows.Forms.Button2 BTN_clear;
		private OpenNETCF.Windows.Forms.Button2 BTN_undo;
		private OpenNETCF.Windows.Forms.Button2 BTN_insert;
		private OpenNETCF.Windows.Forms.Button2 BTN_delete;
		private OpenNETCF.Windows.Forms.Button2 BTN_move;
		private OpenNETCF.Windows.Forms.Button2 BTN_alarm;
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetModification));
			this.TOP = new System.Windows.Forms.Panel();
			this.BOTTOM = new System.Windows.Forms.Panel();
			this.LEFT = new System.Windows.Forms.Panel();
			this.RIGHT = new System.Windows.Forms.Panel();
			this.BTN_clear = new OpenNETCF.Windows.Forms.Button2();
			this.BTN_undo = new OpenNETCF.Windows.Forms.Button2();
			this.BTN_insert = new OpenNETCF.Windows.Forms.Button2();
			this.BTN_delete = new OpenNETCF.Windows.Forms.Button2();
			this.BTN_move = new OpenNETCF.Windows.Forms.Button2();
			this.BTN_alarm = new OpenNETCF.Windows.Forms.Button2();
			this.SuspendLayout();
			// 
			// TOP
			// 
			this.TOP.BackColor = System.Drawing.Color.Black;
			this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
			this.TOP.Location = new System.Drawing.Point(0, 0);
			this.TOP.Name = "TOP";
			this.TOP.Size = new System.Drawing.Size(230, 1);
			// 
			// BOTTOM
			// 
			this.BOTTOM.BackColor = System.Drawing.Color.Black;
			this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BOTTOM.Location = new System.Drawing.Point(0, 37);
			this.BOTTOM.Name = "BOTTOM";
			this.BOTTOM.Size = new System.Drawing.Size(230, 1);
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
			this.RIGHT.Location = new System.Drawing.Point(229, 1);
			this.RIGHT.Name = "RIGHT";
			this.RIGHT.Size = new System.Drawing.Size(1, 36);
			// 
			// BTN_clear
			// 
			this.BTN_clear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_clear.BackgroundImage")));
			this.BTN_clear.Location = new System.Drawing.Point(3, 3);
			this.BTN_clear.Name = "BTN_clear";
			this.BTN_clear.Size = new System.Drawing.Size(32, 32);
			this.BTN_clear.TabIndex = 7;
			this.BTN_clear.Click += new System.EventHandler(this.BTN_clear_Click);
			// 
			// BTN_undo
			// 
			this.BTN_undo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_undo.BackgroundImage")));
			this.BTN_undo.Location = new System.Drawing.Point(41, 3);
			this.BTN_undo.Name = "BTN_undo";
			this.BTN_undo.Size = new System.Drawing.Size(32, 32);
			this.BTN_undo.TabIndex = 8;
			this.BTN_undo.Click += new System.EventHandler(this.BTN_undo_Click);
			// 
			// BTN_insert
			// 
			this.BTN_insert.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_insert.BackgroundImage")));
			this.BTN_insert.Location = new System.Drawing.Point(79, 3);
			this.BTN_insert.Name = "BTN_insert";
			this.BTN_insert.Size = new System.Drawing.Size(32, 32);
			this.BTN_insert.TabIndex = 9;
			this.BTN_insert.Click += new System.EventHandler(this.BTN_insert_Click);
			// 
			// BTN_delete
			// 
			this.BTN_delete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_delete.BackgroundImage")));
			this.BTN_delete.Location = new System.Drawing.Point(194, 3);
			this.BTN_delete.Name = "BTN_delete";
			this.BTN_delete.Size = new System.Drawing.Size(32, 32);
			this.BTN_delete.TabIndex = 10;
			this.BTN_delete.Click += new System.EventHandler(this.BTN_delete_Click);
			// 
			// BTN_move
			// 
			this.BTN_move.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_move.BackgroundImage")));
			this.BTN_move.Location = new System.Drawing.Point(118, 3);
			this.BTN_move.Name = "BTN_move";
			this.BTN_move.Size = new System.Drawing.Size(32, 32);
			this.BTN_move.TabIndex = 11;
			this.BTN_move.Click += new System.EventHandler(this.BTN_move_Click);
			// 
			// BTN_alarm
			// 
			this.BTN_alarm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(@"BTN_alarm.BackgroundImage")));
			this.BTN_alarm.Location = new System.Drawing.Point(156, 3);
			this.BTN_alarm.Name = "BTN_alarm";
			this.BTN_alarm.Size = new System.Drawing.Size(32, 32);
			this.BTN_alarm.TabIndex = 16;
			this.BTN_alarm.Click += new System.EventHandler(this.BTN_alarm_Click);
			// 
			// SheetModification
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.BTN_alarm);
			this.Controls.Add(this.BTN_move);
			this.Controls.Add(this.BTN_delete);
			this.Controls.Add(this.BTN_insert);
			this.Controls.Add(this.BTN_undo);
			this.Controls.Add(this.BTN_clear);
			this.Controls.Add(this.RIGHT);
			this.Controls.Add(this.LEFT);
			this.Controls.Add(this.BOTTOM);
			this.Controls.Add(this.TOP);
			this.Name = "SheetModification";
			this.Size = new System.Drawing.Size(230, 38);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SheetModification()
		{
			// Localize runs after InitializeComponent so that any labels it would set already
			// exist.
			InitializeComponent();
			Localize();
		}

		/// <summary>
		/// This function sets all multi-language labels (none here so far) to the defined language.
		/// </summary>
		public override void Localize()
		{
		}

		private void BTN_clear_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null)
			{
				// Button2 is the default, so confirming with the default answer keeps the sheet.
				if (MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you really want to clear this sheet?"), ConfigManager.myLanguageManager.Translate("Are you sure?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					CurrentPadDisplay.ClearPad();
					this.Hide();
				}
			}
		}

		private void BTN_undo_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null) CurrentPadDisplay.Undo();
			// The bar stays visible after undo and takes focus back, so undo can be pressed again
			// at once.
			this.Focus();
		}

		private void BTN_insert_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null)
			{
				CurrentPadDisplay.Insert();
				this.Hide();
			}
		}

		private void BTN_move_Click(object sender, System.EventArgs e)
		{
			// Leaves the bar open, since the same button switches the mover off again.
			if (CurrentPadDisplay != null) CurrentPadDisplay.ToggleMover();
		}

		private void BTN_delete_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null)
			{
				if (MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you really want to delete this sheet? This will remove this sheet from the current pad."), ConfigManager.myLanguageManager.Translate("Are you sure?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					CurrentPadDisplay.Delete();
					this.Hide();
				}
			}
		}

		private void BTN_alarm_Click(object sender, System.EventArgs e)
		{
			if (CurrentPadDisplay != null) CurrentPadDisplay.ToggleAlarm();
		}
	}
}
