/*
 * Asks the user to choose a pad for one sheet, whose id is given to the constructor. It then
 * copies or moves that sheet there through DataManager, depending on the checkbox. The Ok item
 * closes only after a pad is selected; otherwise an error box appears and the dialog stays open.
 * Cancel closes without any change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MASPware.Windows.Forms;
using MASPware;
using HandNotes;


namespace HandNotes
{
	/// <summary>
	/// Dieser Dialog wird für das Verschieben eines Sheets verwendet.
	/// </summary>
	public class MoveSheetDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private MASPware.Windows.Forms.DialogHeader DH;
		private System.Windows.Forms.MenuItem MI_action1;
		private System.Windows.Forms.MenuItem MI_action2;
		private PadList padList1;
		private System.Windows.Forms.CheckBox CHB_copyonly;
		private System.Windows.Forms.Panel LEFT;
		private System.Windows.Forms.Panel RIGHT;
		private System.Windows.Forms.Panel BOTTOM;
		private System.Windows.Forms.Panel TOP;

		/// <summary>
		/// Sheet id from the constructor, read only by the Ok handler.
		/// </summary>
		private int SID;

		#region Dispose-------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.MI_action1 = new System.Windows.Forms.MenuItem();
			this.MI_action2 = new System.Windows.Forms.MenuItem();
			this.DH = new MASPware.Windows.Forms.DialogHeader();
			this.padList1 = new HandNotes.PadList();
			this.CHB_copyonly = new System.Windows.Forms.CheckBox();
			this.LEFT = new System.Windows.Forms.Panel();
			this.RIGHT = new System.Windows.Forms.Panel();
			this.BOTTOM = new System.Windows.Forms.Panel();
			this.TOP = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.MI_action1);
			this.mainMenu1.MenuItems.Add(this.MI_action2);
			// 
			// MI_action1
			// 
			this.MI_action1.Text = "Ok";
			this.MI_action1.Click += new System.EventHandler(this.MI_action1_Click);
			// 
			// MI_action2
			// 
			this.MI_action2.Text = "Cancel";
			this.MI_action2.Click += new System.EventHandler(this.MI_action2_Click);
			// 
			// DH
			// 
			this.DH.Dock = System.Windows.Forms.DockStyle.Top;
			this.DH.Location = new System.Drawing.Point(0, 0);
			this.DH.Name = "DH";
			this.DH.Size = new System.Drawing.Size(235, 25);
			this.DH.TabIndex = 0;
			// 
			// padList1
			// 
			this.padList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.padList1.Location = new System.Drawing.Point(5, 30);
			this.padList1.Name = "padList1";
			this.padList1.Size = new System.Drawing.Size(230, 201);
			this.padList1.TabIndex = 1;
			// 
			// CHB_copyonly
			// 
			this.CHB_copyonly.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.CHB_copyonly.Location = new System.Drawing.Point(5, 231);
			this.CHB_copyonly.Name = "CHB_copyonly";
			this.CHB_copyonly.Size = new System.Drawing.Size(230, 32);
			this.CHB_copyonly.TabIndex = 2;
			this.CHB_copyonly.Text = "checkBox1";
			// 
			// LEFT
			// 
			this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
			this.LEFT.Location = new System.Drawing.Point(0, 25);
			this.LEFT.Name = "LEFT";
			this.LEFT.Size = new System.Drawing.Size(5, 238);
			// 
			// RIGHT
			// 
			this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
			this.RIGHT.Location = new System.Drawing.Point(235, 0);
			this.RIGHT.Name = "RIGHT";
			this.RIGHT.Size = new System.Drawing.Size(5, 268);
			// 
			// BOTTOM
			// 
			this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BOTTOM.Location = new System.Drawing.Point(0, 263);
			this.BOTTOM.Name = "BOTTOM";
			this.BOTTOM.Size = new System.Drawing.Size(235, 5);
			// 
			// TOP
			// 
			this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
			this.TOP.Location = new System.Drawing.Point(5, 25);
			this.TOP.Name = "TOP";
			this.TOP.Size = new System.Drawing.Size(230, 5);
			// 
			// MoveSheetDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.padList1);
			this.Controls.Add(this.CHB_copyonly);
			this.Controls.Add(this.TOP);
			this.Controls.Add(this.LEFT);
			this.Controls.Add(this.DH);
			this.Controls.Add(this.BOTTOM);
			this.Controls.Add(this.RIGHT);
			this.Menu = this.mainMenu1;
			this.Name = "MoveSheet";
			this.Text = "HandNotes";
			this.ResumeLayout(false);

		}

		public MoveSheetDialog(int sheetID)
		{
			SID = sheetID;
			InitializeComponent();
            // Set after InitializeComponent, which assigns the placeholder text "checkBox1" that
            // this replaces.
            this.DH.Text = ConfigManager.myLanguageManager.Translate("Move sheet into pad:");
            CHB_copyonly.Text = ConfigManager.myLanguageManager.Translate("Copy only, don't move");
			this.padList1.Focus();
		}

		private void MI_action1_Click(object sender, System.EventArgs e)
		{
			if(padList1.SelectedPad!=null)
			{
				// Checked calls CopyToPad and unchecked calls MoveToPad; both receive the same
				// sheet id and selected pad.
				if(CHB_copyonly.Checked)
					DataManager.CopyToPad(this.SID,padList1.SelectedPad);
				else
					DataManager.MoveToPad(this.SID,padList1.SelectedPad);
				this.Close();
			}
			else
			{
                MessageBox.Show(ConfigManager.myLanguageManager.Translate("Please choose a pad from the list!"), ConfigManager.myLanguageManager.Translate("Error!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Closes without calling DataManager.
		/// </summary>
		private void MI_action2_Click(object sender, System.EventArgs e)
		{
			
			this.Close();
		}
	}
}
