/*
 * Lists the pad names from DataManager in an owner-drawn list box and selects the current pad.
 * Refresh rebuilds the items and selection from DataManager, and SelectedPad reads the chosen name
 * back.
 */
using HandNotes.Core;

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HandNotes
{
	/// <summary>
	/// A simple user control to display a list of pads. uses owner-drawn user-control.
	/// </summary>
	public class PadList : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Standard dispose method
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


        /// <summary>
        /// Owner-drawn list box showing the pads
        /// </summary>
        private OpenNETCF.Windows.Forms.ListBox2 LB;
        
		private void InitializeComponent()
		{
            this.LB = new OpenNETCF.Windows.Forms.ListBox2();
            this.SuspendLayout();
            //
			// LB
			//
			this.LB.BackgroundImage = null;
			this.LB.EvenItemColor = System.Drawing.SystemColors.Window;
			this.LB.ItemHeight = 32;
			this.LB.LineColor = System.Drawing.SystemColors.ControlText;
			this.LB.Location = new System.Drawing.Point(0, 0);
			this.LB.Name = "LB";
			this.LB.ShowLines = true;
			this.LB.Size = new System.Drawing.Size(150, 150);
			this.LB.TabIndex = 0;
			this.LB.Text = "listBox21";
			this.LB.WrapText = false;
            this.LB.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.LB.Dock = DockStyle.Fill;
            //
            // PadList
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.LB);
			this.Name = "PadList";
            this.ResumeLayout(false);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PadList()
		{
			InitializeComponent();
			// Filling the list in the constructor requires DataManager's pad names to be available
			// when the control is created.
			Refresh();
		}

        /// <summary>
        /// Regenerates the list content and refreshes the graphics
        /// </summary>
		public override void Refresh()
		{
			// BeginUpdate and EndUpdate batch the clear and refill into one redraw.
			LB.BeginUpdate();
			LB.Items.Clear();

			System.Collections.Generic.List<string> pads = DataManager.AvailablePadNames;
			int index = -1;

			for(int i =0;i<pads.Count;i++)
			{
                OpenNETCF.Windows.Forms.ListItem li = new OpenNETCF.Windows.Forms.ListItem(pads[i]);
				LB.Items.Add(li);
				// If a name occurs twice, the later match is selected.
				if (DataManager.CurrentPadName.Equals(pads[i])) index = i;
			}

			// When the current pad is not in the list, the first entry is selected; an empty list
			// gets no selection.
			if (index>=0)
			{
				LB.SelectedIndex = index;
			}
			else if (LB.Items.Count>0) LB.SelectedIndex=0;

			LB.EndUpdate();

			LB.Focus();
			base.Refresh();
		}


		/// <summary>
		/// gets the currently selected pad
		/// </summary>
		public string SelectedPad
		{
			get
			{
				// Returns null when nothing is selected, which is the case when the list is empty.
				if (LB.SelectedIndex>=0 && LB.SelectedIndex<LB.Items.Count) return LB.Items[LB.SelectedIndex].Text;
				return null;
			}
		}
	}
}
