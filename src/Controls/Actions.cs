/*
 * Offers four actions on the currently shown pad: mail the visible sheet, export it to an image
 * file, send it over infrared, or receive a sheet over infrared. Each button and its link label
 * run the same handler, and every handler does nothing while CurrentPadDisplay is null. Localize
 * fills the label texts through the language manager. The export handler turns the save dialog's
 * chosen filter into an image format and reports the result in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace HandNotes.Controls
{
	public class Actions : PadDisplayControl
	{
		private System.ComponentModel.IContainer components;

		private OpenNETCF.Windows.Forms.Button2 BTN_email;
		private OpenNETCF.Windows.Forms.Button2 BTN_IR;
		private System.Windows.Forms.LinkLabel LBL_email;
		private System.Windows.Forms.LinkLabel LBL_infrared;
		private OpenNETCF.Windows.Forms.Button2 BTN_IRrec;
		private System.Windows.Forms.LinkLabel LBL_export;
		private OpenNETCF.Windows.Forms.Button2 BTN_export;
		private System.Windows.Forms.SaveFileDialog SFD;
		private System.Windows.Forms.Panel TOP;
		private System.Windows.Forms.Panel BOTTOM;
		private System.Windows.Forms.Panel LEFT;
		private System.Windows.Forms.Panel RIGHT;
		private System.Windows.Forms.LinkLabel LBL_irrec;

		public Actions()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must follow InitializeComponent, since Localize writes to labels that it creates.
			Localize();
		}
		
		public override void Localize()
		{
			LBL_email.Text = ConfigManager.myLanguageManager.Translate("Send via email");
			LBL_infrared.Text = ConfigManager.myLanguageManager.Translate("Send via IR");
			LBL_export.Text = ConfigManager.myLanguageManager.Translate("Export to image");
			LBL_irrec.Text = ConfigManager.myLanguageManager.Translate("Receive via IR");
		}

		private void BTN_email_Click(object sender, System.EventArgs e)
		{
			if(CurrentPadDisplay != null)
			{
				this.CurrentPadDisplay.SendMail();
			}
		}

		private void LBL_email_Click(object sender, System.EventArgs e)
		{
			this.BTN_email_Click(sender, e);
		}

		private void BTN_export_Click(object sender, System.EventArgs e)
		{
			if(CurrentPadDisplay != null)
			{
				// Proposes a default name, e.g. with VisibleSheetID 0 the name is the translated
				// "Sheet" followed by 1.
				SFD.FileName = ConfigManager.myLanguageManager.Translate("Sheet") + (this.CurrentPadDisplay.VisibleSheetID + 1);
				SFD.Filter = "Jpeg|*.jpg" + "|Gif|*.gif" + "|Png|*.png" + "|BMP (" + ConfigManager.myLanguageManager.Translate("Large file!") + ")|*.bmp";

				DialogResult result = SFD.ShowDialog();

				if(result == DialogResult.OK)
				{
					ImageFormat format;

					// FilterIndex is one-based and follows the order of the four filter entries: 1
					// Jpeg, 2 Gif, 3 Png, 4 Bmp.
					switch(SFD.FilterIndex)
					{
						case 1:
							format = ImageFormat.Jpeg;
							break;

						case 2:
							format = ImageFormat.Gif;
							break;

						case 3:
							format = ImageFormat.Png;
							break;

						case 4:
							format = ImageFormat.Bmp;
							break;

						// Any other index falls back to Jpeg and appends ".jpg" to the chosen
						// name.
						default:
							format = ImageFormat.Jpeg;
							SFD.FileName += ".jpg";
							break;
					}

					try
					{
						Cursor.Current = Cursors.WaitCursor;
						Cursor.Show();
						// A false result is turned into an exception so it reaches the same catch
						// as a thrown failure.
						if (!this.CurrentPadDisplay.VisibleSheet.ImageExport(SFD.FileName, format))
							throw new System.IO.IOException(SFD.FileName);
						MessageBox.Show(SFD.FileName, ConfigManager.myLanguageManager.Translate("Export successful!"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					}
					catch (Exception)
					{
						// Every exception shows this message, whatever its cause.
						MessageBox.Show(ConfigManager.myLanguageManager.Translate("Your system does not support this file format. Please try another file format."), ConfigManager.myLanguageManager.Translate("Export failed!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					}
					// Reached after both the success and the failure message, so the wait cursor
					// is always reset.
					Cursor.Current = Cursors.Default;
					Cursor.Hide();
				}
			}
		}

		private void LBL_export_Click(object sender, System.EventArgs e)
		{
			this.BTN_export_Click(sender, e);
		}

		private void BTN_IR_Click(object sender, System.EventArgs e)
		{
			if(CurrentPadDisplay != null)
			{
				IRTransferDialog f = new IRTransferDialog();
				f.SendSheet(CurrentPadDisplay.VisibleSheetID);
				f.Dispose();
				
				// Returns focus to this control after the transfer dialog is disposed.
				this.Focus();
			}
		}

		private void BTN_IRrec_Click(object sender, System.EventArgs e)
		{
			if(CurrentPadDisplay != null)
			{
				// The pad count taken before receiving; if it has grown afterwards, a sheet
				// arrived and the display moves to the last sheet.
				int index = DataManager.CurrentPad.Count;
				IRTransferDialog f = new IRTransferDialog();
				f.ReceiveSheet();
				f.Dispose();
				if(index < DataManager.CurrentPad.Count)
				{
					this.CurrentPadDisplay.Last();
				}
				
				this.Focus();
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit dispose, not from a
			// finalizer.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Actions));
            this.BTN_email = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_IR = new OpenNETCF.Windows.Forms.Button2();
            this.LBL_email = new System.Windows.Forms.LinkLabel();
            this.LBL_infrared = new System.Windows.Forms.LinkLabel();
            this.BTN_IRrec = new OpenNETCF.Windows.Forms.Button2();
            this.LBL_export = new System.Windows.Forms.LinkLabel();
            this.BTN_export = new OpenNETCF.Windows.Forms.Button2();
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.TOP = new System.Windows.Forms.Panel();
            this.BOTTOM = new System.Windows.Forms.Panel();
            this.LEFT = new System.Windows.Forms.Panel();
            this.RIGHT = new System.Windows.Forms.Panel();
            this.LBL_irrec = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // BTN_email
            // 
            this.BTN_email.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_email.BackgroundImage")));
            this.BTN_email.Location = new System.Drawing.Point(3, 3);
            this.BTN_email.Name = "BTN_email";
            this.BTN_email.Size = new System.Drawing.Size(32, 32);
            this.BTN_email.TabIndex = 0;
            this.BTN_email.Click += new System.EventHandler(this.BTN_email_Click);
            // 
            // BTN_IR
            // 
            this.BTN_IR.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_IR.BackgroundImage")));
            this.BTN_IR.Location = new System.Drawing.Point(3, 71);
            this.BTN_IR.Name = "BTN_IR";
            this.BTN_IR.Size = new System.Drawing.Size(32, 32);
            this.BTN_IR.TabIndex = 1;
            this.BTN_IR.Click += new System.EventHandler(this.BTN_IR_Click);
            // 
            // LBL_email
            // 
            this.LBL_email.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_email.ForeColor = System.Drawing.Color.Black;
            this.LBL_email.Location = new System.Drawing.Point(36, 11);
            this.LBL_email.Name = "LBL_email";
            this.LBL_email.Size = new System.Drawing.Size(161, 16);
            this.LBL_email.TabIndex = 3;
            this.LBL_email.Text = "linkLabel1";
            this.LBL_email.Click += new System.EventHandler(this.LBL_email_Click);
            // 
            // LBL_infrared
            // 
            this.LBL_infrared.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_infrared.ForeColor = System.Drawing.Color.Black;
            this.LBL_infrared.Location = new System.Drawing.Point(36, 79);
            this.LBL_infrared.Name = "LBL_infrared";
            this.LBL_infrared.Size = new System.Drawing.Size(161, 16);
            this.LBL_infrared.TabIndex = 4;
            this.LBL_infrared.Text = "linkLabel1";
            this.LBL_infrared.Click += new System.EventHandler(this.BTN_IR_Click);
            // 
            // BTN_IRrec
            // 
            this.BTN_IRrec.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_IRrec.BackgroundImage")));
            this.BTN_IRrec.Location = new System.Drawing.Point(3, 104);
            this.BTN_IRrec.Name = "BTN_IRrec";
            this.BTN_IRrec.Size = new System.Drawing.Size(32, 32);
            this.BTN_IRrec.TabIndex = 6;
            this.BTN_IRrec.Click += new System.EventHandler(this.BTN_IRrec_Click);
            // 
            // LBL_export
            // 
            this.LBL_export.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_export.ForeColor = System.Drawing.Color.Black;
            this.LBL_export.Location = new System.Drawing.Point(36, 45);
            this.LBL_export.Name = "LBL_export";
            this.LBL_export.Size = new System.Drawing.Size(161, 16);
            this.LBL_export.TabIndex = 8;
            this.LBL_export.Text = "linkLabel1";
            this.LBL_export.Click += new System.EventHandler(this.LBL_export_Click);
            // 
            // BTN_export
            // 
            this.BTN_export.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_export.BackgroundImage")));
            this.BTN_export.Location = new System.Drawing.Point(3, 37);
            this.BTN_export.Name = "BTN_export";
            this.BTN_export.Size = new System.Drawing.Size(32, 32);
            this.BTN_export.TabIndex = 7;
            this.BTN_export.Click += new System.EventHandler(this.BTN_export_Click);
            // 
            // TOP
            // 
            this.TOP.BackColor = System.Drawing.Color.Black;
            this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOP.Location = new System.Drawing.Point(0, 0);
            this.TOP.Name = "TOP";
            this.TOP.Size = new System.Drawing.Size(200, 1);
            // 
            // BOTTOM
            // 
            this.BOTTOM.BackColor = System.Drawing.Color.Black;
            this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BOTTOM.Location = new System.Drawing.Point(0, 138);
            this.BOTTOM.Name = "BOTTOM";
            this.BOTTOM.Size = new System.Drawing.Size(200, 1);
            // 
            // LEFT
            // 
            this.LEFT.BackColor = System.Drawing.Color.Black;
            this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
            this.LEFT.Location = new System.Drawing.Point(0, 1);
            this.LEFT.Name = "LEFT";
            this.LEFT.Size = new System.Drawing.Size(1, 137);
            // 
            // RIGHT
            // 
            this.RIGHT.BackColor = System.Drawing.Color.Black;
            this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
            this.RIGHT.Location = new System.Drawing.Point(199, 1);
            this.RIGHT.Name = "RIGHT";
            this.RIGHT.Size = new System.Drawing.Size(1, 137);
            // 
            // LBL_irrec
            // 
            this.LBL_irrec.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.LBL_irrec.ForeColor = System.Drawing.Color.Black;
            this.LBL_irrec.Location = new System.Drawing.Point(36, 112);
            this.LBL_irrec.Name = "LBL_irrec";
            this.LBL_irrec.Size = new System.Drawing.Size(161, 16);
            this.LBL_irrec.TabIndex = 10;
            this.LBL_irrec.Text = "linkLabel1";
            this.LBL_irrec.Click += new System.EventHandler(this.BTN_IRrec_Click);
            // 
            // Actions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.LBL_irrec);
            this.Controls.Add(this.RIGHT);
            this.Controls.Add(this.LEFT);
            this.Controls.Add(this.BOTTOM);
            this.Controls.Add(this.TOP);
            this.Controls.Add(this.LBL_export);
            this.Controls.Add(this.BTN_export);
            this.Controls.Add(this.BTN_IRrec);
            this.Controls.Add(this.LBL_infrared);
            this.Controls.Add(this.LBL_email);
            this.Controls.Add(this.BTN_IR);
            this.Controls.Add(this.BTN_email);
            this.Name = "Actions";
            this.Size = new System.Drawing.Size(200, 139);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
