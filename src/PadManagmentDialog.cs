/*
 * Manages the list of pads through a three-state mode. Default shows the list with the default
 * menu, while Add and Edit disable the list, show a name text box and swap in a Save/Cancel menu.
 * Menu handlers set myMode and then call Reformat, which alone applies the layout for that mode.
 * Save passes the trimmed name to DataManager to add or rename a pad, and Delete asks for
 * confirmation first. Closing the form makes the selected pad, if any, the active one through
 * SwitchDatabase.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MASPware.Windows.Forms;

namespace HandNotes
{
	/// <summary>
	/// Dialog zum Verwalten der Notizblöcke.
	/// </summary>
	public class PadManagmentDialog : System.Windows.Forms.Form
	{
		#region local variables---------------------------------------------

		/// <summary>
		/// Starts at Default; every change must be followed by Reformat, since only Reformat
		/// updates the controls and menu to match.
		/// </summary>
		private Mode myMode=Mode.Default;
		private System.ComponentModel.IContainer components;
		private MainMenu DefaultMenu;
		private MenuItem MI_new;
		private MenuItem MI_menu;
		private MenuItem MI_add;
		private MenuItem MI_edit;
		private MenuItem MI_delete;
		private MenuItem menuItem4;
		private MenuItem MI_close;
		private TextBox TB;
		private MainMenu AddEditMenu;
		private MenuItem MI_save;
		private MenuItem MI_cancel;
		private System.Windows.Forms.Panel PNL_main;
		private MASPware.Windows.Forms.DialogHeader DH;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel PNL_sepa;
		private PadList padList1;
		//---------------------------------------------------------------------

        #endregion

        #region constructor/destructor----------------------------------------

        public PadManagmentDialog()
		{
			// Translations run after InitializeComponent because the designer assigns the English
			// texts that these overwrite.
			InitializeComponent();
            
            // Translation
            this.DH.Text = ConfigManager.myLanguageManager.Translate("Notepad management");
            this.MI_add.Text = ConfigManager.myLanguageManager.Translate("Add");
            this.MI_cancel.Text = ConfigManager.myLanguageManager.Translate("Cancel");
            this.MI_delete.Text = ConfigManager.myLanguageManager.Translate("Delete");
            this.MI_close.Text = ConfigManager.myLanguageManager.Translate("Close");
            this.MI_edit.Text = ConfigManager.myLanguageManager.Translate("Edit");
            this.MI_new.Text = ConfigManager.myLanguageManager.Translate("New");
            this.MI_save.Text = ConfigManager.myLanguageManager.Translate("Save");
            this.MI_menu.Text = ConfigManager.myLanguageManager.Translate("Menu");
		}
		#endregion

		#region code----------------------------------------------------------
		/// <summary>
		/// This method modfies the layout of the form and switches
		/// between the different modes.
		/// </summary>
		private void Reformat()
		{
			if(myMode==Mode.Default)
			{
				padList1.Enabled=true;
				TB.Visible=false;
				PNL_sepa.Visible=false;
				this.Menu=DefaultMenu;
			    this.padList1.Refresh();
			}

			if(myMode==Mode.Add)
			{
				padList1.Enabled=false;
				TB.Visible=true;
				PNL_sepa.Visible=true;
				// Cleared so a name typed in an earlier Add or Edit does not reappear.
				TB.Text="";
				this.Menu=AddEditMenu;
                TB.Focus();
            }

			if(myMode==Mode.Edit)
			{
				padList1.Enabled=false;
				TB.Visible=true;
				PNL_sepa.Visible=true;
				// Prefills the current name; MI_edit_Click only enters Edit when a pad is
				// selected.
				TB.Text=padList1.SelectedPad;
				this.Menu=AddEditMenu;
                TB.Focus();
            }
		}

        // ********************* EVENT-CODE ***************************************

        #region Eventhandling-------------------------------------------------------

        private void MI_close_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void MI_cancel_Click(object sender, System.EventArgs e)
        {
		    myMode=Mode.Default;
		    Reformat();
		}

        private void MI_save_Click(object sender, System.EventArgs e)
        {
            // A name that is empty after trimming, such as three spaces, saves nothing but still
            // returns to Default, acting like Cancel.
            if (TB.Text.Trim().Length > 0)
            {
                if (myMode == Mode.Add)
                    DataManager.AddDatabase(TB.Text.Trim());

                // Rename needs a selected pad as the old name; without one nothing is renamed.
                if (myMode == Mode.Edit)
                    if (padList1.SelectedPad != null)
                        DataManager.RenameDatabase(padList1.SelectedPad,TB.Text.Trim());
                
            }
		    myMode=Mode.Default;
		    Reformat();
		}

        /// <summary>
        /// New on the menu bar and Add in the submenu both start Add mode the same way.
        /// </summary>
        private void MI_new_Click(object sender, System.EventArgs e)
        {
		    myMode=Mode.Add;
		    Reformat();
		}

        private void MI_add_Click(object sender, System.EventArgs e)
        {
		    myMode=Mode.Add;
		    Reformat();
		}

        private void MI_edit_Click(object sender, System.EventArgs e)
        {
		    if(padList1.SelectedPad!=null)
            {
			    myMode=Mode.Edit;
			    Reformat();
		    }
		    else
			    MessageBox.Show(ConfigManager.myLanguageManager.Translate("Please select a pad first!"), ConfigManager.myLanguageManager.Translate("Pad selection missing"), 
                    MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
	    }

        private void MI_delete_Click(object sender, System.EventArgs e)
        {
            if (padList1.SelectedPad != null)
            {
                // Button2 (No) is the default, so the default answer keeps the pad.
                DialogResult answer = MessageBox.Show(ConfigManager.myLanguageManager.Translate("Do you really want to delete this pad?"), ConfigManager.myLanguageManager.Translate("Are you sure?"), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (answer == DialogResult.Yes)
                {
                    DataManager.DeleteDatabase(padList1.SelectedPad);
                    // Delete is only on DefaultMenu, so myMode is already Default and Reformat
                    // just re-applies that layout.
                    padList1.Refresh();
                    Reformat();
                }
            }
            else
            {
                MessageBox.Show(ConfigManager.myLanguageManager.Translate("Please select a pad first!"), ConfigManager.myLanguageManager.Translate("Pad selection missing"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void PadManagmentDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, whether from the Close item, Return in Default mode or the
            // window itself. The selected pad becomes the active database, and with none selected
            // nothing switches.
            if (padList1.SelectedPad != null)
                DataManager.SwitchDatabase(padList1.SelectedPad);
        }

		/// <summary>
		/// KeyPreview is set, so the form sees Return before the list or text box; marking it
		/// handled keeps it from reaching them. In Add and Edit it saves the typed name like the
		/// Save item; otherwise closing runs the Closing handler.
		/// </summary>
		private void PadManagmentDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Return:
					e.Handled=true;
					if(myMode!=Mode.Default)
						MI_save_Click(sender, e);
					else
						Close();
					break;
			}
		}

		private void PadManagmentDialog_Load(object sender, System.EventArgs e)
		{
			// Applies the Default layout on first show, hiding the text box and separator that the
			// designer leaves visible.
			this.Reformat();
	    }
		#endregion

		#region Windows Form Designer generated code -----------------

		/// <summary>
		/// Within PNL_main the controls added later dock first: TB takes the top, PNL_sepa sits
		/// below it as a 5-pixel gap, and padList1 fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.DefaultMenu = new System.Windows.Forms.MainMenu();
			this.MI_new = new System.Windows.Forms.MenuItem();
			this.MI_menu = new System.Windows.Forms.MenuItem();
			this.MI_add = new System.Windows.Forms.MenuItem();
			this.MI_edit = new System.Windows.Forms.MenuItem();
			this.MI_delete = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.MI_close = new System.Windows.Forms.MenuItem();
			this.TB = new System.Windows.Forms.TextBox();
			this.AddEditMenu = new System.Windows.Forms.MainMenu();
			this.MI_save = new System.Windows.Forms.MenuItem();
			this.MI_cancel = new System.Windows.Forms.MenuItem();
			this.PNL_main = new System.Windows.Forms.Panel();
			this.PNL_sepa = new System.Windows.Forms.Panel();
			this.DH = new MASPware.Windows.Forms.DialogHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.padList1 = new HandNotes.PadList();
			this.PNL_main.SuspendLayout();
			this.SuspendLayout();
			// 
			// DefaultMenu
			// 
			this.DefaultMenu.MenuItems.Add(this.MI_new);
			this.DefaultMenu.MenuItems.Add(this.MI_menu);
			// 
			// MI_new
			// 
			this.MI_new.Text = "New";
			this.MI_new.Click += new System.EventHandler(this.MI_new_Click);
			// 
			// MI_menu
			// 
			this.MI_menu.MenuItems.Add(this.MI_add);
			this.MI_menu.MenuItems.Add(this.MI_edit);
			this.MI_menu.MenuItems.Add(this.MI_delete);
			this.MI_menu.MenuItems.Add(this.menuItem4);
			this.MI_menu.MenuItems.Add(this.MI_close);
			this.MI_menu.Text = "Menu";
			// 
			// MI_add
			// 
			this.MI_add.Text = "Add";
			this.MI_add.Click += new System.EventHandler(this.MI_add_Click);
			// 
			// MI_edit
			// 
			this.MI_edit.Text = "Edit";
			this.MI_edit.Click += new System.EventHandler(this.MI_edit_Click);
			// 
			// MI_delete
			// 
			this.MI_delete.Text = "Delete";
			this.MI_delete.Click += new System.EventHandler(this.MI_delete_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
			// 
			// MI_close
			// 
			this.MI_close.Text = "Close";
			this.MI_close.Click += new System.EventHandler(this.MI_close_Click);
			// 
			// TB
			// 
			this.TB.Dock = System.Windows.Forms.DockStyle.Top;
			this.TB.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.TB.Location = new System.Drawing.Point(0, 0);
			this.TB.Name = "TB";
			this.TB.Size = new System.Drawing.Size(230, 23);
			this.TB.TabIndex = 1;
			// 
			// AddEditMenu
			// 
			this.AddEditMenu.MenuItems.Add(this.MI_save);
			this.AddEditMenu.MenuItems.Add(this.MI_cancel);
			// 
			// MI_save
			// 
			this.MI_save.Text = "Save";
			this.MI_save.Click += new System.EventHandler(this.MI_save_Click);
			// 
			// MI_cancel
			// 
			this.MI_cancel.Text = "Cancel";
			this.MI_cancel.Click += new System.EventHandler(this.MI_cancel_Click);
			// 
			// PNL_main
			// 
			this.PNL_main.Controls.Add(this.padList1);
			this.PNL_main.Controls.Add(this.PNL_sepa);
			this.PNL_main.Controls.Add(this.TB);
			this.PNL_main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PNL_main.Location = new System.Drawing.Point(5, 30);
			this.PNL_main.Name = "PNL_main";
			this.PNL_main.Size = new System.Drawing.Size(230, 153);
			// 
			// PNL_sepa
			// 
			this.PNL_sepa.Dock = System.Windows.Forms.DockStyle.Top;
			this.PNL_sepa.Location = new System.Drawing.Point(0, 23);
			this.PNL_sepa.Name = "PNL_sepa";
			this.PNL_sepa.Size = new System.Drawing.Size(230, 5);
			// 
			// DH
			// 
			this.DH.Dock = System.Windows.Forms.DockStyle.Top;
			this.DH.Location = new System.Drawing.Point(0, 0);
			this.DH.Name = "DH";
			this.DH.Size = new System.Drawing.Size(240, 25);
			this.DH.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 25);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 5);
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 183);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 5);
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 30);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(5, 153);
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel4.Location = new System.Drawing.Point(235, 30);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(5, 153);
			// 
			// padList1
			// 
			this.padList1.BackColor = System.Drawing.SystemColors.Window;
			this.padList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.padList1.Location = new System.Drawing.Point(0, 28);
			this.padList1.Name = "padList1";
			this.padList1.Size = new System.Drawing.Size(230, 125);
			this.padList1.TabIndex = 5;
			// 
			// PadManagmentDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 188);
			this.Controls.Add(this.PNL_main);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.DH);
			this.KeyPreview = true;
			this.Menu = this.DefaultMenu;
			this.MinimizeBox = false;
			this.Name = "PadManagmentDialog";
			this.Text = "HandNotes";
			this.Load += new System.EventHandler(this.PadManagmentDialog_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PadManagmentDialog_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PadManagmentDialog_KeyDown);
			this.PNL_main.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		//---------------------------------------------------------------------

		#region enums -------------
		private enum Mode : int
		{
			/// <summary>
			/// Default shows the list; Add and Edit both show the text box, differing only in its
			/// initial text and the DataManager call on Save.
			/// </summary>
			Default=0,
			Add=1,
			Edit=2
		}

        #endregion

        #region Dispose-------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only components is disposed here; the child controls are released by base.Dispose.
            if( disposing )
            {
               if(components != null)
                 components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #endregion
	
	}
}
