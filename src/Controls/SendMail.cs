/*
 * Lets the user pick one of the configured email accounts and mail the currently visible sheet as
 * an image attachment. The constructor fills the account combo box from an Outlook session and
 * selects the first entry. The send handler exports the visible sheet to a JPEG file, falling back
 * to a bitmap, opens the compose form with that file attached, and then deletes the file if it
 * exists. Both buttons end by hiding the control rather than disposing it.
 */
using System;
using System.IO;
using InTheHand.WindowsMobile.PocketOutlook;
using System.Windows.Forms;
using System.Drawing;
using MASPware.Windows.Forms;
using HandNotes.Controls;

namespace HandNotes.Controls
{
	public class SendMail : PadDisplayControl
	{
		#region Variables

		/// <summary>
		/// Control container object used to manage the GUI and functional components of this module.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox COB_eaccount;
		private System.Windows.Forms.Button BTN_send;
		private System.Windows.Forms.Button BTN_cancel;
		private System.Windows.Forms.Panel BOTTOM;
		private System.Windows.Forms.Panel RIGHT;
		private System.Windows.Forms.Panel LEFT;
		private DialogHeader DH;
		private System.Windows.Forms.Panel TOP;
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor that builds the GUI and fills the list of configured email accounts.
		/// </summary>
		public SendMail()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// The session is used only to read the account names and is disposed once the list is
			// built.
			OutlookSession myOutlook = new OutlookSession();

			COB_eaccount.Items.Clear();
			EmailAccountCollection myEmailAccounts = myOutlook.EmailAccounts;
			for (int i=0; i<myEmailAccounts.Count; i++)
			{
				COB_eaccount.Items.Add(myEmailAccounts[i].Name);
			}
			myEmailAccounts.Dispose();
            // With no accounts the combo box stays empty and SelectedItem stays null, which the
            // send handler reports as an error.
            if (this.COB_eaccount.Items.Count > 0)
            {
                COB_eaccount.SelectedIndex = 0;
            }

			myOutlook.Dispose();

			// localize
			Localize();
		}
		#endregion

		#region Localization

		/// <summary>
		/// Loads and sets the current language labels, captions, etc.
		/// Invoked from every Controls Constructor.
		/// </summary>
		public override void Localize()
		{
			
			DH.Text = ConfigManager.myLanguageManager.Translate("Please choose:");

			BTN_cancel.Text = ConfigManager.myLanguageManager.Translate("Cancel");
			BTN_send.Text = ConfigManager.myLanguageManager.Translate("Proceed");

		}
		#endregion
		
		#region Button OnPress Event Handlers

		#region Send Image per Email
		private void BTN_send_Click(object sender, System.EventArgs e)
		{
			
			// With no current pad display nothing is exported or sent, but the control is still
			// hidden.
			if (CurrentPadDisplay != null)
			{
				if (COB_eaccount.SelectedItem == null)
				{
					MessageBox.Show(ConfigManager.myLanguageManager.Translate("No configured email accounts found!"), ConfigManager.myLanguageManager.Translate("Error!"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}
				else 
				{
					string[] myAttachments = new string[1];
					try
					{
						// The file name uses the one-based sheet number, so VisibleSheetID 0 gives
						// the translated "Sheet" followed by "1.jpg". A false return from
						// ImageExport is turned into an exception so the catch block handles it
						// the same way as a thrown error.
						myAttachments[0] = ConfigManager.myLanguageManager.Translate("Sheet") + (CurrentPadDisplay.VisibleSheetID+1).ToString() + ".jpg";
						if (!CurrentPadDisplay.VisibleSheet.ImageExport(myAttachments[0], System.Drawing.Imaging.ImageFormat.Jpeg))
							throw new IOException(myAttachments[0]);
					}
					catch(Exception)
					{
						// If JPEG export fails, the same base name is retried as a bitmap.
						myAttachments[0] = ConfigManager.myLanguageManager.Translate("Sheet") + (CurrentPadDisplay.VisibleSheetID+1).ToString() + ".bmp";
						// The bitmap export result is not checked, so the compose form is opened
						// with this name either way.
						CurrentPadDisplay.VisibleSheet.ImageExport(myAttachments[0], System.Drawing.Imaging.ImageFormat.Bmp);
					}


					try
					{
						// The third argument repeats the sheet label and number used in the file
						// name, without the extension.
						MessagingApplication.DisplayComposeForm((string)COB_eaccount.SelectedItem, "", ConfigManager.myLanguageManager.Translate("Sheet") + (CurrentPadDisplay.VisibleSheetID+1).ToString(), "--\nDorsaVia HandNotes", myAttachments);
			
						// The exported file is removed only after the compose call returns; if
						// that call throws, the file stays on disk.
						if (File.Exists(myAttachments[0]))
						{
						File.Delete(myAttachments[0]);
						}
					}
					catch (Exception)
					{
						MessageBox.Show(ConfigManager.myLanguageManager.Translate("Sending email failed! Please check your configuration."), ConfigManager.myLanguageManager.Translate("Error!"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}
				}
			}
			// Runs on every path, including after either error message.
			this.Hide();

		}
		#endregion

        #region Cancel
        private void BTN_cancel_Click(object sender, System.EventArgs e)
		{
			this.Hide();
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
            this.COB_eaccount = new System.Windows.Forms.ComboBox();
            this.BTN_send = new System.Windows.Forms.Button();
            this.BTN_cancel = new System.Windows.Forms.Button();
            this.BOTTOM = new System.Windows.Forms.Panel();
            this.RIGHT = new System.Windows.Forms.Panel();
            this.LEFT = new System.Windows.Forms.Panel();
            this.DH = new MASPware.Windows.Forms.DialogHeader();
            this.TOP = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // COB_eaccount
            // 
            this.COB_eaccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.COB_eaccount.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
            this.COB_eaccount.Location = new System.Drawing.Point(3, 31);
            this.COB_eaccount.Name = "COB_eaccount";
            this.COB_eaccount.Size = new System.Drawing.Size(194, 26);
            this.COB_eaccount.TabIndex = 20;
            // 
            // BTN_send
            // 
            this.BTN_send.BackColor = System.Drawing.Color.Black;
            this.BTN_send.ForeColor = System.Drawing.Color.White;
            this.BTN_send.Location = new System.Drawing.Point(3, 101);
            this.BTN_send.Name = "BTN_send";
            this.BTN_send.Size = new System.Drawing.Size(194, 32);
            this.BTN_send.TabIndex = 21;
            this.BTN_send.Click += new System.EventHandler(this.BTN_send_Click);
            // 
            // BTN_cancel
            // 
            this.BTN_cancel.BackColor = System.Drawing.Color.Black;
            this.BTN_cancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.BTN_cancel.ForeColor = System.Drawing.Color.White;
            this.BTN_cancel.Location = new System.Drawing.Point(3, 63);
            this.BTN_cancel.Name = "BTN_cancel";
            this.BTN_cancel.Size = new System.Drawing.Size(194, 32);
            this.BTN_cancel.TabIndex = 22;
            this.BTN_cancel.Click += new System.EventHandler(this.BTN_cancel_Click);
            // 
            // BOTTOM
            // 
            this.BOTTOM.BackColor = System.Drawing.Color.Black;
            this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BOTTOM.Location = new System.Drawing.Point(0, 135);
            this.BOTTOM.Name = "BOTTOM";
            this.BOTTOM.Size = new System.Drawing.Size(200, 1);
            // 
            // RIGHT
            // 
            this.RIGHT.BackColor = System.Drawing.Color.Black;
            this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
            this.RIGHT.Location = new System.Drawing.Point(199, 1);
            this.RIGHT.Name = "RIGHT";
            this.RIGHT.Size = new System.Drawing.Size(1, 134);
            // 
            // LEFT
            // 
            this.LEFT.BackColor = System.Drawing.Color.Black;
            this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
            this.LEFT.Location = new System.Drawing.Point(0, 1);
            this.LEFT.Name = "LEFT";
            this.LEFT.Size = new System.Drawing.Size(1, 134);
            // 
            // DH
            // 
            this.DH.Dock = System.Windows.Forms.DockStyle.Top;
            this.DH.Location = new System.Drawing.Point(1, 1);
            this.DH.Name = "DH";
            this.DH.Size = new System.Drawing.Size(198, 25);
            this.DH.TabIndex = 30;
            // 
            // TOP
            // 
            this.TOP.BackColor = System.Drawing.Color.Black;
            this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOP.Location = new System.Drawing.Point(0, 0);
            this.TOP.Name = "TOP";
            this.TOP.Size = new System.Drawing.Size(200, 1);
            // 
            // SendMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.DH);
            this.Controls.Add(this.LEFT);
            this.Controls.Add(this.RIGHT);
            this.Controls.Add(this.BOTTOM);
            this.Controls.Add(this.BTN_cancel);
            this.Controls.Add(this.BTN_send);
            this.Controls.Add(this.COB_eaccount);
            this.Controls.Add(this.TOP);
            this.Name = "SendMail";
            this.Size = new System.Drawing.Size(200, 136);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
