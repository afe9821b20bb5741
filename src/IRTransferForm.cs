/*
 * Runs an infrared sheet exchange with a nearby device, blocking the UI thread until it finishes.
 * A caller picks the mode with ReceiveSheet or SendSheet, which set sheetid (-1 means receive) and
 * call StartTransfer. StartTransfer shows the form, keeps searching for a device while pumping UI
 * events so Cancel can be clicked, and then hands off to Receive or Send. Both sides use the same
 * wire format: a 4-byte BitConverter length prefix, followed by the raw bytes of a temporary file
 * at filename, which DataManager writes or reads and which is deleted afterwards.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Reflection;

namespace HandNotes
{
	public class IRTransferForm : Form
	{
		private IrDAListener irListen;
		private IrDAClient irClient;
		private IrDAEndPoint irEndP;
		private IrDADeviceInfo[] irDevices;
		/// <summary>
		/// Set by the Cancel button and read only by the search loop in StartTransfer, so clicking
		/// Cancel has no effect once a transfer has begun.
		/// </summary>
		private bool canceled;
		private string irServiceName;
		private string device = "";
		/// <summary>
		/// Chunk size for both directions; in Receive the same buffer also holds the 4-byte length
		/// header, so it must be at least 4.
		/// </summary>
		private int buffersize;
		/// <summary>
		/// Staging file shared by Send and Receive; each deletes it when done and ignores any error
		/// from the delete.
		/// </summary>
		private string filename = "/HandNotes.IR";
		/// <summary>
		/// -1 selects receive mode in StartTransfer; any other value is the sheet to send.
		/// </summary>
		private int sheetid = -1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel PNL_main;
		private System.Windows.Forms.Label LBL_header;
		private System.Windows.Forms.Button BTN_cancel;
		private System.Windows.Forms.Label LBL_status;
		private System.Windows.Forms.ProgressBar PGB;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox PB_bg;

		public IRTransferForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// Center dialog
			CenterPanel();
			//
			irClient = new IrDAClient();
			// Both devices must use this name, because the receiver listens on it and the sender
			// connects to it.
			irServiceName = "MASPwareHandNotes";
			buffersize = 256;
		}

		// ------------------------------------------------------------------
		// Center Panel
		// ------------------------------------------------------------------
		private void CenterPanel()
		{
			// Center panel
			BTN_cancel.Text = LanguageManager.GetText("Cancel");

			// Screens wider than 320 pixels get the VGA background; all others get the QVGA one.
			if (Screen.PrimaryScreen.Bounds.Width > 320)
			{
				this.PB_bg.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(HandNotes.IRTransferForm), "_graphics.IRTransferForm_BG_VGA.gif"));
			}
			else
			{
				this.PB_bg.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(HandNotes.IRTransferForm), "_graphics.IRTransferForm_BG_QVGA.gif"));
			}
			// Centres the panel using the form size at construction time, so the result depends on
			// the size the form has then.
			PNL_main.Location = new Point(this.Width / 2 - PNL_main.Width / 2, this.Height / 2 - PNL_main.Height / 2);

		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Skips background painting entirely, so the base class draws nothing behind the
			// controls.
			return;
		}

		// ------------------------------------------------------------------
		// BTN_cancel_Click
		// ------------------------------------------------------------------
		private void BTN_cancel_Click(object sender, System.EventArgs e)
		{
			canceled = true;
		}

		// ------------------------------------------------------------------
		// ReceiveSheet
		// ------------------------------------------------------------------
		public void ReceiveSheet()
		{
			sheetid = -1;	// Receive mode
			LBL_header.Text = LanguageManager.GetText("Receive sheet");
			StartTransfer();
		}

		// ------------------------------------------------------------------
		// SendSheet
		// ------------------------------------------------------------------
		public void SendSheet(int sheetid)
		{
			this.sheetid = sheetid;	// Send mode
			LBL_header.Text = LanguageManager.GetText("Send sheet");
			StartTransfer();
		}

		// ------------------------------------------------------------------
		// StartTransfer
		// ------------------------------------------------------------------
		private void StartTransfer()
		{
			Update();
			this.Show();
			int i = 0;
			do
			{
				// DoEvents lets the Cancel click run between discovery attempts; without it
				// canceled would never become true during the search.
				System.Windows.Forms.Application.DoEvents();
				// Even passes show the plain text and odd passes add " *", so the indicator blinks
				// as i counts 0, 1, 2, ...
				if (i % 2 == 0)
				{
					LBL_status.Text = LanguageManager.GetText("Searching remote device");
				}
				else
				{
					LBL_status.Text = LanguageManager.GetText("Searching remote device")+ " *";
				}
				LBL_status.Refresh();
				i++;
				Thread.Sleep(10);
			} while (!Discover()
					&& canceled == false);

			if (canceled == false)
			{
				LBL_status.Text = LanguageManager.GetText("Remote device found:") + "\n" + device;
				LBL_status.Refresh();
				Thread.Sleep(250);
				// The mode comes only from sheetid, which ReceiveSheet or SendSheet set before
				// this method is called.
				if (sheetid == -1)
				{
					Receive();
				}
				else
				{
					Send();
				}
			}
			// Reached on every path: success, cancel, or any early return inside Receive or Send.
			this.Hide();
		}

		// ------------------------------------------------------------------
		// Discover
		// ------------------------------------------------------------------
		private bool Discover()
		{
			// Requests at most one device, and only the first entry is used afterwards.
			irDevices = irClient.DiscoverDevices(1);
			if (irDevices.Length == 0)
			{
				return false;
			}
			device = irDevices[0].DeviceName;
			return true;
		}

		// ------------------------------------------------------------------
		// Receive
		// ------------------------------------------------------------------
		private void Receive()
		{
			Stream fileStream;

			try
			{
				fileStream = new FileStream(filename, FileMode.Create);
			}
			catch (Exception)
			{
				MessageBox.Show("Couldn't open " + filename + " for writing");
				return;
			}
			try
			{
				// Listens under the service name; the other side's Send connects to it.
				irEndP = new IrDAEndPoint(irDevices[0].DeviceID, irServiceName);
				irListen = new IrDAListener(irEndP);
				irListen.Start();
			}
			catch (SocketException e)
			{
				MessageBox.Show("Couldn't listen on service " + irServiceName + ": " + e.ErrorCode);
				fileStream.Close();
				return;
			}

			LBL_status.Text = LanguageManager.GetText("Listening for ") + device;
			LBL_status.Refresh();
			Thread.Sleep(250);

			IrDAClient newClient;

			try
			{
				newClient = irListen.AcceptIrDAClient();
			}
			catch (SocketException e)
			{
				MessageBox.Show("Couldn't accept socket " + e.ErrorCode);
				fileStream.Close();
				irListen.Stop();
				return;
			}

			// Pending only changes the status wording; the transfer goes ahead either way.
			if (irListen.Pending())
			{
				LBL_status.Text = LanguageManager.GetText("Pending from ") + newClient.RemoteMachineName;
			}
			else
			{
				LBL_status.Text = LanguageManager.GetText("Receiving from ") + newClient.RemoteMachineName;
			}
			LBL_status.Refresh();
			Thread.Sleep(250);

			Stream stream = newClient.GetStream();
			byte[] buffer = new byte[buffersize];
			// Counts down the header bytes still missing; each read fills the buffer at offset 4 -
			// bytes.
			int bytes = 4;

			while (bytes > 0)
			{
				// A partial read advances the offset, e.g. 3 bytes received leaves bytes = 1, so
				// the next read fills only offset 3.
				int received = stream.Read(buffer, 4 - bytes, bytes);
				if (received <= 0)
				{
					MessageBox.Show("Error reading IR stream: connection closed");
					stream.Close();
					fileStream.Close();
					irListen.Stop();
					newClient.Close();
					return;
				}
				bytes -= received;
			}

			// Decoded in this machine's byte order, matching the sender's BitConverter.GetBytes.
			bytes = BitConverter.ToInt32(buffer, 0);
			int bytestotal = bytes;
			PGB.Maximum = bytestotal;
			PGB.Minimum = 0;
			PGB.Visible = true;
			try
			{
				while (bytes > 0)
				{
					// Reads up to a full buffer each pass; with a 600-byte sheet, reads of 256,
					// 256 and 88 show 256/600, 512/600 and 600/600.
					int received = stream.Read(buffer, 0, buffer.Length);
					if (received <= 0)
					{
						throw new EndOfStreamException();
					}
					bytes -= received;
					fileStream.Write(buffer, 0, received);
					LBL_status.Text = LanguageManager.GetText("Saving") + " " + (bytestotal - bytes).ToString() + "/" + bytestotal.ToString() + " bytes";
					LBL_status.Refresh();
					PGB.Value = bytestotal - bytes;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("Error reading IR stream: " + e.ToString());
				stream.Close();
				fileStream.Close();
				irListen.Stop();
				newClient.Close();
				return;
			}
			PGB.Visible = false;
			LBL_status.Text = LanguageManager.GetText("Sheet received");
			LBL_status.Refresh();
			Thread.Sleep(250);
			stream.Close();
			fileStream.Close();
			irListen.Stop();
			newClient.Close();

			// The file is parsed only after all streams are closed. A null result adds nothing,
			// and each sheet is rescaled to the current screen size before it is added.
			List<Sheet> sheets = DataManager.FileToSheets(filename);
			if (sheets != null)
			{
				LBL_status.Text = LanguageManager.GetText("Adding sheet");
				LBL_status.Refresh();
				Thread.Sleep(250);
				// Resize sheet to screen resolution
				for (int i = 0; i < sheets.Count; i++)
				{
					Sheet newsheet = (Sheet)sheets[i];
					Size newsize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
					newsheet.Resize(newsize);
					// Add sheet
					DataManager.SheetsAdd(newsheet);
				}
			}
			try
			{
				if (File.Exists(filename))
				{
					File.Delete(filename);
				}
			}
			catch (Exception)
			{
			}

		}

		// ------------------------------------------------------------------
		// Send
		// ------------------------------------------------------------------
		private void Send()
		{
			// SheetToFile returns null on success; any other result skips the send and shows no
			// message.
			string error = DataManager.SheetToFile(sheetid, filename);
			if (error == null)
			{
				Stream fileStream;
				try
				{
					fileStream = new FileStream(filename, FileMode.Open);
				}
				catch (Exception e)
				{
					MessageBox.Show("Cannot open " + e.ToString());
					return;
				}
				try
				{
					// Replaces the client used for discovery with one connected to whichever
					// device offers irServiceName.
					irClient = new IrDAClient(irServiceName);
				}
				catch (SocketException e)
				{
					MessageBox.Show("Create socket error: " + e.Message);
					fileStream.Close();
					return;
				}
				Stream stream = irClient.GetStream();
				// The length is sent first so the receiver knows how many bytes follow.
				byte[] length = BitConverter.GetBytes((int)fileStream.Length);
				stream.Write(length, 0, length.Length);
				byte[] buffer = new byte[buffersize];
				int bytes = (int)fileStream.Length;
				int bytestotal = bytes;
				PGB.Maximum = bytestotal;
				PGB.Minimum = 0;
				PGB.Visible = true;
				try
				{
					while (bytes > 0)
					{
						// The label is updated before each chunk is sent, so it trails by one
						// chunk: for 600 bytes it shows 0/600, 256/600 and 512/600.
						LBL_status.Text = LanguageManager.GetText("Sending") + " " + (bytestotal - bytes).ToString() + "/" + bytestotal.ToString() + " bytes";
						LBL_status.Refresh();
						int count = fileStream.Read(buffer, 0, buffer.Length);
						stream.Write(buffer, 0, count);
						PGB.Value = bytestotal - bytes;
						// The byte count left is reduced by what Read actually returned, so a
						// short final chunk ends the loop exactly at zero.
						bytes -= count;
					}
				}
				catch (Exception e)
				{
					MessageBox.Show("Error sending IR stream: " + e.ToString());
					fileStream.Close();
					stream.Close();
					irClient.Close();
					return;
				}
				PGB.Visible = false;
				fileStream.Close();
				stream.Close();
				irClient.Close();
				LBL_status.Text = LanguageManager.GetText("Sheet sent");
				LBL_status.Refresh();
				Thread.Sleep(250);
				try
				{
					if (File.Exists(filename))
					{
						File.Delete(filename);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal; the base class is called in every
			// case.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// ------------------------------------------------------------------
		// Windows Form Designer generated code
		// ------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.PNL_main = new System.Windows.Forms.Panel();
			this.PGB = new System.Windows.Forms.ProgressBar();
			this.LBL_status = new System.Windows.Forms.Label();
			this.BTN_cancel = new System.Windows.Forms.Button();
			this.LBL_header = new System.Windows.Forms.Label();
			this.PB_bg = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.PNL_main.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// PNL_main
			// 
			this.PNL_main.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.PNL_main.Controls.Add(this.panel1);
			this.PNL_main.Controls.Add(this.PGB);
			this.PNL_main.Controls.Add(this.LBL_status);
			this.PNL_main.Controls.Add(this.BTN_cancel);
			this.PNL_main.Controls.Add(this.PB_bg);
			this.PNL_main.Location = new System.Drawing.Point(5, 30);
			this.PNL_main.Name = "PNL_main";
			this.PNL_main.Size = new System.Drawing.Size(230, 130);
			// 
			// PGB
			// 
			this.PGB.Location = new System.Drawing.Point(3, 78);
			this.PGB.Name = "PGB";
			this.PGB.Size = new System.Drawing.Size(224, 20);
			this.PGB.Visible = false;
			// 
			// LBL_status
			// 
			this.LBL_status.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Italic);
			this.LBL_status.Location = new System.Drawing.Point(1, 32);
			this.LBL_status.Name = "LBL_status";
			this.LBL_status.Size = new System.Drawing.Size(228, 67);
			this.LBL_status.Text = "Searching...";
			this.LBL_status.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// BTN_cancel
			// 
			this.BTN_cancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(200)));
			this.BTN_cancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.BTN_cancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(25)), ((System.Byte)(25)));
			this.BTN_cancel.Location = new System.Drawing.Point(3, 102);
			this.BTN_cancel.Name = "BTN_cancel";
			this.BTN_cancel.Size = new System.Drawing.Size(224, 25);
			this.BTN_cancel.TabIndex = 4;
			this.BTN_cancel.Text = "Abbrechen";
			this.BTN_cancel.Click += new System.EventHandler(this.BTN_cancel_Click);
			// 
			// LBL_header
			// 
			this.LBL_header.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.LBL_header.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.LBL_header.Location = new System.Drawing.Point(0, 5);
			this.LBL_header.Name = "LBL_header";
			this.LBL_header.Size = new System.Drawing.Size(197, 25);
			this.LBL_header.Text = "Receive sheet";
			this.LBL_header.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PB_bg
			// 
			this.PB_bg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PB_bg.Location = new System.Drawing.Point(0, 0);
			this.PB_bg.Name = "PB_bg";
			this.PB_bg.Size = new System.Drawing.Size(230, 130);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(100)), ((System.Byte)(50)));
			this.panel1.Controls.Add(this.LBL_header);
			this.panel1.Location = new System.Drawing.Point(32, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(197, 30);
			// 
			// IRTransferForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 240);
			this.ControlBox = false;
			this.Controls.Add(this.PNL_main);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "IRTransferForm";
			this.Text = "HandNotes";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.PNL_main.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

	}
}
