/*
 * Provides the bar of navigation buttons shown at the bottom of the screen, which forwards each
 * button press to the PadDisplay that directly contains it. Every handler first reads
 * CurrentPadDisplay; when the bar is not directly inside a PadDisplay, that value is null and no
 * command is sent. The first, previous, next, last and delete handlers then give focus back to the
 * bar. The overview, insert and move handlers instead hide the bar, but only after a command was
 * actually sent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MASPware.Windows.Forms;

namespace HandNotes.Controls
{
	///<summary>
	///The bar at the bottom of the screen.
	///</summary>
	public class NavigationBar : PadDisplayControl
	{
		#region Declarations

		private System.ComponentModel.IContainer components;
        private OpenNETCF.Windows.Forms.Button2 BTN_left;
        private OpenNETCF.Windows.Forms.Button2 BTN_right;
        private OpenNETCF.Windows.Forms.Button2 BTN_info;
        private OpenNETCF.Windows.Forms.Button2 BTN_first;
        private OpenNETCF.Windows.Forms.Button2 BTN_last;
		private System.Windows.Forms.Panel LEFT;
		private System.Windows.Forms.Panel RIGHT;
		private System.Windows.Forms.Panel TOP;
		private System.Windows.Forms.Panel BOTTOM;
		#endregion

		#region Constructor / Destructor

		public NavigationBar()
		{
			InitializeComponent();

			Localize();
		}

		#endregion

		#region utility

		public override void Localize()
		{
			
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// CurrentPadDisplay matches the parent's exact type, so a parent that derives from
		/// PadDisplay also yields null here.
		/// </summary>
		private void BTN_first_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.First();
			}
			this.Focus();
		}

		private void BTN_left_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.Previous();
			}
			this.Focus();
		}

		/// <summary>
		/// BTN_info is wired to this handler. When a pad display is present, it toggles the sheets
		/// overview and hides the bar; unlike the navigation handlers, it does not take focus back.
		/// </summary>
		private void BTN_overview_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.ToggleSheetsOverview();
				this.Hide();
			}
		}

		private void BTN_right_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.Next();
			}
			this.Focus();
		}

		private void BTN_last_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.Last();
			}
			this.Focus();
		}

		/// <summary>
		/// The null check comes first and short-circuits, so without a pad display the question is
		/// never asked. Button2 ("No") is the default answer, so dismissing the dialog keeps the
		/// sheet.
		/// </summary>
		private void BTN_delete_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null && 
				MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you really want to delete this sheet? This will remove this sheet from the current pad."),
				ConfigManager.myLanguageManager.Translate("Are you sure?"),MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.CurrentPadDisplay.Delete();
			}
			this.Focus();
		}


		/// <summary>
		/// Like the overview and move handlers, this hides the bar only when a pad display received
		/// the command.
		/// </summary>
		private void BTN_insert_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.Insert();
				this.Hide();
			}
		}
		private void BTN_move_Click(object sender, System.EventArgs e)
		{
			if(this.CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.ToggleMover();
				this.Hide();
			}
		}
		#endregion

        #region OpenCF generated
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The five 32-pixel buttons sit at x = 3, 41, 79, 117 and 155, each 6 pixels apart, within
        /// a 190x38 bar. The four 1-pixel black panels are docked to the edges to form a border.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationBar));
            this.BTN_left = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_right = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_info = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_first = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_last = new OpenNETCF.Windows.Forms.Button2();
            this.BOTTOM = new System.Windows.Forms.Panel();
            this.TOP = new System.Windows.Forms.Panel();
            this.RIGHT = new System.Windows.Forms.Panel();
            this.LEFT = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // BTN_left
            // 
            this.BTN_left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_left.BackgroundImage")));
            this.BTN_left.Location = new System.Drawing.Point(41, 3);
            this.BTN_left.Name = "BTN_left";
            this.BTN_left.Size = new System.Drawing.Size(32, 32);
            this.BTN_left.TabIndex = 0;
            this.BTN_left.TabStop = false;
            this.BTN_left.Click += new System.EventHandler(this.BTN_left_Click);
            // 
            // BTN_right
            // 
            this.BTN_right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_right.BackgroundImage")));
            this.BTN_right.Location = new System.Drawing.Point(117, 3);
            this.BTN_right.Name = "BTN_right";
            this.BTN_right.Size = new System.Drawing.Size(32, 32);
            this.BTN_right.TabIndex = 1;
            this.BTN_right.TabStop = false;
            this.BTN_right.Click += new System.EventHandler(this.BTN_right_Click);
            // 
            // BTN_info
            // 
            this.BTN_info.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_info.BackgroundImage")));
            this.BTN_info.Location = new System.Drawing.Point(79, 3);
            this.BTN_info.Name = "BTN_info";
            this.BTN_info.Size = new System.Drawing.Size(32, 32);
            this.BTN_info.TabIndex = 2;
            this.BTN_info.TabStop = false;
            this.BTN_info.Click += new System.EventHandler(this.BTN_overview_Click);
            // 
            // BTN_first
            // 
            this.BTN_first.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_first.BackgroundImage")));
            this.BTN_first.Location = new System.Drawing.Point(3, 3);
            this.BTN_first.Name = "BTN_first";
            this.BTN_first.Size = new System.Drawing.Size(32, 32);
            this.BTN_first.TabIndex = 3;
            this.BTN_first.TabStop = false;
            this.BTN_first.Click += new System.EventHandler(this.BTN_first_Click);
            // 
            // BTN_last
            // 
            this.BTN_last.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_last.BackgroundImage")));
            this.BTN_last.Location = new System.Drawing.Point(155, 3);
            this.BTN_last.Name = "BTN_last";
            this.BTN_last.Size = new System.Drawing.Size(32, 32);
            this.BTN_last.TabIndex = 4;
            this.BTN_last.TabStop = false;
            this.BTN_last.Click += new System.EventHandler(this.BTN_last_Click);
            // 
            // BOTTOM
            // 
            this.BOTTOM.BackColor = System.Drawing.Color.Black;
            this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BOTTOM.Location = new System.Drawing.Point(0, 37);
            this.BOTTOM.Name = "BOTTOM";
            this.BOTTOM.Size = new System.Drawing.Size(190, 1);
            // 
            // TOP
            // 
            this.TOP.BackColor = System.Drawing.Color.Black;
            this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOP.Location = new System.Drawing.Point(0, 0);
            this.TOP.Name = "TOP";
            this.TOP.Size = new System.Drawing.Size(190, 1);
            // 
            // RIGHT
            // 
            this.RIGHT.BackColor = System.Drawing.Color.Black;
            this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
            this.RIGHT.Location = new System.Drawing.Point(189, 1);
            this.RIGHT.Name = "RIGHT";
            this.RIGHT.Size = new System.Drawing.Size(1, 36);
            // 
            // LEFT
            // 
            this.LEFT.BackColor = System.Drawing.Color.Black;
            this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
            this.LEFT.Location = new System.Drawing.Point(0, 1);
            this.LEFT.Name = "LEFT";
            this.LEFT.Size = new System.Drawing.Size(1, 36);
            // 
            // NavigationBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LEFT);
            this.Controls.Add(this.RIGHT);
            this.Controls.Add(this.TOP);
            this.Controls.Add(this.BOTTOM);
            this.Controls.Add(this.BTN_first);
            this.Controls.Add(this.BTN_left);
            this.Controls.Add(this.BTN_right);
            this.Controls.Add(this.BTN_info);
            this.Controls.Add(this.BTN_last);
            this.Name = "NavigationBar";
            this.Size = new System.Drawing.Size(190, 38);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
