using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// HandNotes sheet alarm dialog class
/// </summary>
namespace HandNotes
{
	/// <summary>
	/// Shows the due sheet's image and sounds the alarm every 2000 ms until the user picks Switch
	/// to or Close; the caller reads Switch afterwards.
	/// </summary>
	public class AlarmDialog : System.Windows.Forms.Form
	{
		#region Variables

		/// <summary>
		/// 	Used to hold the passed sheet object.
		/// </summary>
		private HandNotes.Core.Sheet AlarmSheet;

		/// <summary>
		/// Boolean to evaluate wether the user has clicked the switch button or not.
		/// </summary>
		private bool switcher = false;

		/// <summary>
		/// Control container object used to manage the GUI and functional components of this module.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem MI_action1;
		private System.Windows.Forms.MenuItem MI_action2;
		private MASPware.Windows.Forms.DialogHeader DH;
		private System.Windows.Forms.PictureBox PB;
		private System.Windows.Forms.Timer myTimer;
        #endregion

        #region Constructor

        /// <summary>
		/// Constructor building the GUI from the Forms Designer. Dependent on the specified
        /// <see cref="HandNotes.Core.Sheet"/> object specifying the sheet to be alarmed.
		/// </summary>
		/// <param name="alarmSheet">The sheet to be alarmed</param>
		public AlarmDialog(HandNotes.Core.Sheet alarmSheet)
		{
			// Must run first: the translated captions below overwrite the designer texts,
			// including "Menu" on the second menu item.
			InitializeComponent();
			this.DH.Text = ConfigManager.myLanguageManager.Translate("Sheet alarm notification");
			this.MI_action1.Text = ConfigManager.myLanguageManager.Translate("Switch to");
			this.MI_action2.Text = ConfigManager.myLanguageManager.Translate("Close");
			AlarmSheet = alarmSheet;
			// The image is taken once here and is not refreshed while the dialog is open.
			PB.Image = alarmSheet.Image();
 		}
        #endregion

        #region Properties

        /// <summary>
        /// Boolean Property to test whether or not the user selected the switch menu.
        /// </summary>
        public bool Switch
		{
			// Stays false when the dialog is closed by any path other than the Switch to item.
			get
			{
				return switcher;
			}
		}
        #endregion

        #region MenuItem Event Handlers

        #region Switch
        private void MI_action1_Click(object sender, System.EventArgs e)
		{
			// The flag is set before Close so it is already true when the caller regains control.
			this.myTimer.Enabled = false;
			switcher = true;
			this.Close();
		}
        #endregion

        #endregion

        #region Dialog Event Handlers

        #region Dialog Load
        private void AlarmDialog_Load(object sender, System.EventArgs e)
		{
			// Started on Load rather than in the constructor, so no alarm sounds before the dialog
			// is shown.
			this.myTimer.Enabled = true;
		}
        #endregion

        #region Menu Button Clicked
        private void MI_action2_Click(object sender, System.EventArgs e)
		{
			this.myTimer.Enabled = false;
			this.Close();
		}
        #endregion

        #region Alarm Timer Tick
        private void myTimer_Tick(object sender, System.EventArgs e)
		{
			SoundManager.Alarm();
		}
        #endregion

        #region Dialog Closing
        private void AlarmDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Covers closes that bypass both menu handlers, so the alarm never outlives the
			// dialog.
			this.myTimer.Enabled = false;
        }
        #endregion

        #endregion

        #region Clean Up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion

        #region Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.MI_action1 = new System.Windows.Forms.MenuItem();
            this.MI_action2 = new System.Windows.Forms.MenuItem();
            this.DH = new MASPware.Windows.Forms.DialogHeader();
            this.PB = new System.Windows.Forms.PictureBox();
            this.myTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.MI_action1);
            this.mainMenu1.MenuItems.Add(this.MI_action2);
            // 
            // MI_action1
            // 
            this.MI_action1.Text = "Switch to";
            this.MI_action1.Click += new System.EventHandler(this.MI_action1_Click);
            // 
            // MI_action2
            // 
            this.MI_action2.Text = "Menu";
            this.MI_action2.Click += new System.EventHandler(this.MI_action2_Click);
            // 
            // DH
            // 
            this.DH.Dock = System.Windows.Forms.DockStyle.Top;
            this.DH.Location = new System.Drawing.Point(0, 0);
            this.DH.Name = "DH";
            this.DH.Size = new System.Drawing.Size(240, 25);
            this.DH.TabIndex = 0;
            // 
            // PB
            // 
            this.PB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PB.Location = new System.Drawing.Point(0, 0);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(240, 268);
            // 
            // myTimer
            // 
            this.myTimer.Interval = 2000;
            this.myTimer.Tick += new System.EventHandler(this.myTimer_Tick);
            //
            // AlarmDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.DH);
            this.Controls.Add(this.PB);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AlarmDialog";
            this.Text = "HandNotes";
            this.Load += new System.EventHandler(this.AlarmDialog_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AlarmDialog_Closing);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
