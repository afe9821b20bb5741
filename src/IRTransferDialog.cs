/*
 * Moves sheets between two devices over infrared through a full-screen, borderless dialog.
 * ReceiveSheet or SendSheet sets sheetid and the header text, then StartTransfer shows the dialog.
 * It polls for a device on the UI thread, pumping events with Application.DoEvents so Cancel stays
 * usable, and then runs Receive or Send. On the wire, a 4-byte length from BitConverter is
 * followed by the file bytes, moved in chunks of buffersize. Both directions stage data in one
 * temporary file. Received data is parsed as a Pad, and its sheets are appended to
 * DataManager.CurrentPad.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Text;
using HandNotes.Core;
using MASPware.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace HandNotes
{
	public class IRTransferDialog : System.Windows.Forms.Form
	{
		#region Declarations
		private System.Windows.Forms.Panel PNL_main;
		private System.Windows.Forms.Button BTN_cancel;
		private System.Windows.Forms.Label LBL_status;
		private System.Windows.Forms.ProgressBar PGB;
		private System.Windows.Forms.PictureBox PB_bg;
		private DialogHeader DH;
		private System.Windows.Forms.Panel BOTTOM;
		private System.Windows.Forms.Panel TOP;
		private System.Windows.Forms.Panel LEFT;
		private System.Windows.Forms.Panel RIGHT;
		
		private IrDAListener irListen;
		private IrDAClient irClient;
		private IrDAEndPoint irEndP;
		private System.Net.Sockets.IrDADeviceInfo[] irDevices;
		/// <summary>
		/// Holds the name of the first discovered device; it is used only in status text.
		/// </summary>
		private string device = "";
		/// <summary>
		/// One temporary file beside the pads serves both directions; it is deleted after a
		/// successful send or receive.
		/// </summary>
		private string filename = DataManager.dbpath + "HandNotes.IR";

		/// <summary>
		/// Set only by the Cancel button and read only by the discovery loop, so pressing Cancel
		/// after a device is found has no effect.
		/// </summary>
		private bool canceled = false;
		private int sheetid = -1; //-1 for receiving a sheet, anything else for sending.

		private string irServiceName;
		/// <summary>
		/// Sets the chunk size for both directions. A 600-byte file moves as 256 + 256 + 88 bytes.
		/// </summary>
		private int buffersize = 256;
		private System.ComponentModel.IContainer components;
		#endregion
		
		public IRTransferDialog()
		{
			InitializeComponent();

			this.BTN_cancel.Text = ConfigManager.myLanguageManager.Translate("Cancel");

			// This client is used only for discovery. Send closes it and replaces it with one
			// connected by service name.
			irClient = new IrDAClient();
			// Receive listens under this name and Send connects with it, so both devices must use
			// the same value.
			irServiceName = "MASPwareHandNotes";
		}
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//Do nothing
		}

		private void BTN_cancel_Click(object sender, System.EventArgs e)
		{
			canceled = true;
		}

		public void ReceiveSheet()
		{
			sheetid = -1;
			this.DH.Text = ConfigManager.myLanguageManager.Translate("Receive sheet via infrared");
			StartTransfer();
		}
		public void SendSheet(int sheetid)
		{
			this.sheetid = sheetid;
			this.DH.Text = ConfigManager.myLanguageManager.Translate("Send sheet via infrared");
			StartTransfer();
		}

		/// <summary>
		/// Blocks until the transfer ends or is cancelled, and hides the dialog on every path.
		/// </summary>
		private void StartTransfer()
		{
			this.Update();
			this.Show();

			//Search devices
			int c = 0;
			do
			{
				Application.DoEvents();
				// Even passes (c = 0, 2, ...) show plain text and odd passes add asterisks, so the
				// label blinks while searching.
				if(c%2 == 0)
				{
					LBL_status.Text = ConfigManager.myLanguageManager.Translate("Searching remote device");
				}
				else
				{
					LBL_status.Text = "* " + ConfigManager.myLanguageManager.Translate("Searching remote device") + " *";
				}
				LBL_status.Refresh();
				c++;
				Thread.Sleep(10);
			}
				while (!Discover() && !canceled);
			if(!canceled)
				{
				LBL_status.Text = ConfigManager.myLanguageManager.Translate("Remote device found:") + "\n" + device;
				LBL_status.Refresh();
				System.Threading.Thread.Sleep(250);
				if(sheetid == -1)
				{
					Receive();
				}
				else
				{
					Send();
				}
				
			}
			this.Hide();
		}

		/// <summary>
		/// Asks for at most one device. irDevices is kept because Receive builds its endpoint from
		/// the DeviceID of element 0.
		/// </summary>
		private bool Discover()
		{
			irDevices = irClient.DiscoverDevices(1);	
			if (irDevices.Length == 0)
			{
				return false;
			}
			else
			{
				device = irDevices[0].DeviceName;
				return true;
			}
		}
		
		/// <summary>
		/// Opens the target file first, then listens and blocks in AcceptIrDAClient until the
		/// sender connects. Every failure path closes whatever is open, shows a message and returns
		/// without deleting the file.
		/// </summary>
		private void Receive()
		{
			// Create file to save to:
			System.IO.Stream saveStream;
			try
			{
				saveStream = new System.IO.FileStream(filename,System.IO.FileMode.Create);
			}
			catch(Exception)
			{
				MessageBox.Show("Couldn't open " + filename + " for writing");
				return;
			}

			try
			{
				irEndP = new IrDAEndPoint(irDevices[0].DeviceID, irServiceName);
				irListen = new IrDAListener(irEndP);
				irListen.Start();
			}
			catch(SocketException e)
			{
				MessageBox.Show("Couldn't listen on service " + irServiceName + ": " + e.ErrorCode);
				saveStream.Close();
				return;
			}
			
			LBL_status.Text = ConfigManager.myLanguageManager.Translate("Listening for ") + device;
			LBL_status.Refresh();
			System.Threading.Thread.Sleep(250);
			IrDAClient newClient;
			try
			{
				newClient = irListen.AcceptIrDAClient();
			}
			catch(SocketException e)
			{
				MessageBox.Show("Couldn't accept socket " + e.ErrorCode);
				saveStream.Close();
				irListen.Stop();
				return;
			}
			if(irListen.Pending())
			{
				LBL_status.Text = ConfigManager.myLanguageManager.Translate("Pending from ") + newClient.RemoteMachineName;
			}
			else
			{
				LBL_status.Text = ConfigManager.myLanguageManager.Translate("Receiving from ") + newClient.RemoteMachineName;
			}
			LBL_status.Refresh();
			System.Threading.Thread.Sleep(250);
			System.IO.Stream istream = newClient.GetStream();

			//Receive expected file size:
			byte[] data = new byte[buffersize];
			int bytesToRead = 4;
			while (bytesToRead > 0)
			{
			    // A single read may return fewer than 4 bytes. The offset continues where the last
			    // read stopped: if 3 bytes arrive, the next read fills offset 3 with 1 byte.
			    int len = istream.Read(data, 4 - bytesToRead, bytesToRead);
			    if (len <= 0)
			    {
			        MessageBox.Show("Error reading IR stream: connection closed");
			        istream.Close();
			        saveStream.Close();
			        irListen.Stop();
			        newClient.Close();
			        return;
			    }
			    bytesToRead -= len;
			}
    
    
			bytesToRead = BitConverter.ToInt32(data, 0);
			// A negative length is rejected. A length of zero skips the copy loop and yields an
			// empty file.
			if (bytesToRead < 0)
			{
				MessageBox.Show("Error reading IR stream: invalid size " + bytesToRead);
				istream.Close();
				saveStream.Close();
				irListen.Stop();
				newClient.Close();
				return;
			}
			int totalBytesToRead = bytesToRead;

			//SHow progressbar
			PGB.Maximum = totalBytesToRead;
			PGB.Minimum = 0;
			PGB.Visible = true;
			//Receive bytestream
			try
			{
				while (bytesToRead > 0)
				{
				    // Each read asks for at most the remaining count, so no bytes past the
				    // announced length are consumed. A read of 0 before that count is reached
				    // throws, and the catch below handles it.
				    int len = istream.Read(data, 0, Math.Min(data.Length, bytesToRead));
				    if (len <= 0)
				    {
				        throw new System.IO.EndOfStreamException();
				    }
				    bytesToRead -= len;
				    saveStream.Write(data, 0, len);

	                LBL_status.Text = ConfigManager.myLanguageManager.Translate("Saving") + " " + (totalBytesToRead-bytesToRead) + "/" + totalBytesToRead + " bytes";
					LBL_status.Refresh();
					PGB.Value = totalBytesToRead-bytesToRead;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("Error reading IR stream: " + e.ToString());
				istream.Close();
				saveStream.Close();
				irListen.Stop();
				newClient.Close();
				return;
			}
			//Hide progressbar
			PGB.Visible = false;


			LBL_status.Text = ConfigManager.myLanguageManager.Translate("Sheet received");
			LBL_status.Refresh();
			System.Threading.Thread.Sleep(250);
			istream.Close();
			saveStream.Close();
			irListen.Stop();
			newClient.Close();
			
			//Proces received file
			Pad readpad = new Pad(filename);
			if(readpad.Count > 0)
			{
				LBL_status.Text = ConfigManager.myLanguageManager.Translate("Adding sheet");
				LBL_status.Refresh();
				System.Threading.Thread.Sleep(250);
				for(int k=0;k < readpad.Count; k++)
				{
					Sheet s = readpad[k];
					// Each received sheet is resized to the size this device gives a new sheet
					// before it is added.
					s.Resize(new Sheet().Size);
					DataManager.CurrentPad.Add(s);
				}
			}

			// Errors while deleting the temporary file are ignored.
			try
			{
				if(System.IO.File.Exists(filename))
				{
					System.IO.File.Delete(filename);
				}
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Serializes sheet sheetid into the temporary file, reopens that file for reading, and
		/// then streams it. The transfer starts only if writing the file succeeded.
		/// </summary>
		private void Send()
		{
			bool abort = false;
			try
			{
				// Any failure while writing the sheet is shown and ends the send.
				using (Stream s = File.Create(filename))
					DataManager.CurrentPad[sheetid].ToStreamDB(s);
			}
			catch(Exception e)
			{
				MessageBox.Show("Cannot write " + e.ToString());
				abort = true;
			}
			if(!abort)
			{
				System.IO.Stream saveStream;
				try
				{
					saveStream = new System.IO.FileStream(filename,System.IO.FileMode.Open);
				}
				catch(Exception e)
				{
					MessageBox.Show("Cannot open " + e.ToString());
					return;
				}

				try
				{
					// The connection is made by service name, which must equal the one the
					// receiver listens on. The client used for discovery is closed first.
					irClient.Close();
					irClient = new IrDAClient(irServiceName);
				}
				catch(SocketException e)
				{
					MessageBox.Show("Create socket error: " + e.Message);
					saveStream.Close();
					return;
				}
				System.IO.Stream istream = irClient.GetStream();

				//Send expected file size
				byte[] fileleninbytes = BitConverter.GetBytes((int)saveStream.Length);
				// The length is sent as a 4-byte int, which matches the 4 bytes that Receive reads
				// first.
				istream.Write(fileleninbytes, 0, fileleninbytes.Length);

				//Send data in buffersized packages
				byte[] data = new byte[buffersize];
				int sendlen = (int)saveStream.Length;
				
				int totalBytesToSend = sendlen;
				//Initialize progressbar
				PGB.Maximum = totalBytesToSend;
				PGB.Minimum = 0;
				PGB.Visible = true;

				try
				{
					//Send stream
					while (sendlen > 0)
					{
                        // The status text and progress bar are updated before sendlen is reduced,
                        // so they show the bytes sent before this chunk. For 600 bytes, they read
                        // 0, 256, then 512.
                        LBL_status.Text = ConfigManager.myLanguageManager.Translate("Sending") + " " + (totalBytesToSend-sendlen) + "/" + totalBytesToSend + " bytes";
						LBL_status.Refresh();
						int c = saveStream.Read(data, 0, data.Length);
						istream.Write(data, 0, c);
						PGB.Value = totalBytesToSend-sendlen;
						sendlen -= c;
					}
				}
				catch(Exception e)
				{
					MessageBox.Show("Error sending IR stream: " + e.ToString());
					saveStream.Close();
					istream.Close();
					irClient.Close();
					return;
				}
				//Close streams
				PGB.Visible = false;
				saveStream.Close();
				istream.Close();
				irClient.Close();


				LBL_status.Text = ConfigManager.myLanguageManager.Translate("Sheet sent");
				LBL_status.Refresh();
				System.Threading.Thread.Sleep(250);
				try
				{
					if(System.IO.File.Exists(filename))
					{
						System.IO.File.Delete(filename);
					}
				}
				catch(Exception)
				{
				}
				
				
			}
		}

		/// <summary>
		/// Keeps PNL_main centered. With a 240x240 client area and the 230x130 panel, the location
		/// is (120 - 115, 120 - 65) = (5, 55).
		/// </summary>
		private void IRTransferDialog_Resize(object sender, System.EventArgs e)
		{
			this.PNL_main.Location = new Point(this.Width/2 - this.PNL_main.Width/2, this.Height/2 - this.PNL_main.Height/2);
			}

		#region WinFormsDotNetCode
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds a 230x130 panel with a header docked at the top, a background picture filling the
		/// panel and 1-pixel black borders, inside a maximized form with no border. The constructor
		/// replaces the Cancel text with the translated string.
		/// </summary>
		private void InitializeComponent()
		{
			this.PNL_main = new System.Windows.Forms.Panel();
			this.DH = new DialogHeader();
			this.PGB = new System.Windows.Forms.ProgressBar();
			this.LBL_status = new System.Windows.Forms.Label();
			this.BTN_cancel = new System.Windows.Forms.Button();
			this.PB_bg = new System.Windows.Forms.PictureBox();
			this.TOP = new System.Windows.Forms.Panel();
			this.BOTTOM = new System.Windows.Forms.Panel();
			this.LEFT = new System.Windows.Forms.Panel();
			this.RIGHT = new System.Windows.Forms.Panel();
			this.PNL_main.SuspendLayout();
			this.SuspendLayout();
			// 
			// PNL_main
			// 
			this.PNL_main.BackColor = System.Drawing.SystemColors.Control;
			this.PNL_main.Controls.Add(this.BOTTOM);
			this.PNL_main.Controls.Add(this.DH);
			this.PNL_main.Controls.Add(this.PGB);
			this.PNL_main.Controls.Add(this.LBL_status);
			this.PNL_main.Controls.Add(this.BTN_cancel);
			this.PNL_main.Controls.Add(this.PB_bg);
			this.PNL_main.Controls.Add(this.TOP);
			this.PNL_main.Controls.Add(this.LEFT);
			this.PNL_main.Controls.Add(this.RIGHT);
			this.PNL_main.Location = new System.Drawing.Point(5, 30);
			this.PNL_main.Name = "PNL_main";
			this.PNL_main.Size = new System.Drawing.Size(230, 130);
			// 
			// DH
			// 
			this.DH.Dock = System.Windows.Forms.DockStyle.Top;
			this.DH.Location = new System.Drawing.Point(1, 1);
			this.DH.Name = "DH";
			this.DH.Size = new System.Drawing.Size(228, 25);
			this.DH.TabIndex = 6;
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
			this.BTN_cancel.BackColor = Color.FromArgb(125, 150, 150);
			this.BTN_cancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.BTN_cancel.ForeColor = Color.FromArgb(0,25,25);
			this.BTN_cancel.Location = new System.Drawing.Point(3, 102);
			this.BTN_cancel.Name = "BTN_cancel";
			this.BTN_cancel.Size = new System.Drawing.Size(224, 25);
			this.BTN_cancel.TabIndex = 4;
			this.BTN_cancel.Text = "Abbrechen";
			this.BTN_cancel.Click += new System.EventHandler(this.BTN_cancel_Click);
			// 
			// PB_bg
			// 
			this.PB_bg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PB_bg.Location = new System.Drawing.Point(1, 1);
			this.PB_bg.Name = "PB_bg";
			this.PB_bg.Size = new System.Drawing.Size(228, 129);
			// 
			// TOP
			// 
			this.TOP.BackColor = Color.Black;
			this.TOP.Dock = System.Windows.Forms.DockStyle.Top;
			this.TOP.Location = new System.Drawing.Point(1, 0);
			this.TOP.Name = "TOP";
			this.TOP.Size = new System.Drawing.Size(228, 1);
			// 
			// BOTTOM
			// 
			this.BOTTOM.BackColor = Color.Black;
			this.BOTTOM.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BOTTOM.Location = new System.Drawing.Point(1, 129);
			this.BOTTOM.Name = "BOTTOM";
			this.BOTTOM.Size = new System.Drawing.Size(228, 1);
			// 
			// LEFT
			// 
			this.LEFT.BackColor = Color.Black;
			this.LEFT.Dock = System.Windows.Forms.DockStyle.Left;
			this.LEFT.Location = new System.Drawing.Point(0, 0);
			this.LEFT.Name = "LEFT";
			this.LEFT.Size = new System.Drawing.Size(1, 130);
			// 
			// RIGHT
			// 
			this.RIGHT.BackColor = Color.Black;
			this.RIGHT.Dock = System.Windows.Forms.DockStyle.Right;
			this.RIGHT.Location = new System.Drawing.Point(229, 0);
			this.RIGHT.Name = "RIGHT";
			this.RIGHT.Size = new System.Drawing.Size(1, 130);
			// 
			// IRTransferForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 240);
			this.ControlBox = false;
			this.Controls.Add(this.PNL_main);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "IRTransferForm";
			this.Text = "HandNotes";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.IRTransferDialog_Resize);
			this.PNL_main.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
