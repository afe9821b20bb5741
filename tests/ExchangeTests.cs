using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using HandNotes.Core;
using Xunit;

namespace HandNotes.Tests
{
    public class ExchangeTests : Fixture
    {
        [Fact]
        public void MailHandsTheSheetAsJpegToTheComposeForm()
        {
            Environment.SetEnvironmentVariable("POCKETOUTLOOK_ACCOUNTS", "Work;Home");
            Environment.SetEnvironmentVariable("POCKETOUTLOOK_OUTBOX", Dir + "outbox");
            try
            {
                PadDisplay display = Display(true);
                display.SendMail();
                object mail = Get(display, "sendMail1");
                Assert.Equal(2, ((ComboBox)Get(mail, "COB_eaccount")).Items.Count);
                Click(mail, "BTN_send_Click");

                string message = File.ReadAllText(Assert.Single(Directory.GetFiles(Dir + "outbox", "*.txt")));
                Assert.Contains("Account: Work", message);
                Assert.Contains("Subject: Sheet1", message);
                byte[] jpeg = File.ReadAllBytes(Assert.Single(Directory.GetFiles(Dir + "outbox", "*Sheet1.jpg")));
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpeg[0], jpeg[1] });
            }
            finally
            {
                Environment.SetEnvironmentVariable("POCKETOUTLOOK_ACCOUNTS", null);
                Environment.SetEnvironmentVariable("POCKETOUTLOOK_OUTBOX", null);
            }
        }

        [Fact]
        public void MailWithoutAccountsSaysSo()
        {
            PadDisplay display = Display(true);
            display.SendMail();
            List<string> shown = Modal(() => Click(Get(display, "sendMail1"), "BTN_send_Click"), DialogResult.OK);
            Assert.Equal("Error!: No configured email accounts found!", Assert.Single(shown));
        }

        [Fact]
        public void SheetExportsToEachImageFormat()
        {
            Sheet sheet = Fixture.Sheets(true)[0];
            ImageFormat[] formats = { ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Bmp };
            string[] magic = { "FFD8", "4749", "8950", "424D" };
            for (int i = 0; i < formats.Length; i++)
            {
                Assert.True(sheet.ImageExport(Dir + i, formats[i]));
                byte[] data = File.ReadAllBytes(Dir + i);
                Assert.Equal(magic[i], data[0].ToString("X2") + data[1].ToString("X2"));
            }
        }

        [Fact]
        public void ExportIntoAMissingFolderSaysItFailed()
        {
            PadDisplay display = Display(true);
            display.ToggleActions();
            object actions = Get(display, "actions1");
            List<string> shown = Modal(() => Click(actions, "BTN_export_Click"), f =>
            {
                foreach (Control c in f.Controls)
                    if (c.Text == "Sheet1") c.Text = Dir + "missing/sheet.jpg";
                foreach (Control c in f.Controls)
                    if (c.Text == "Save") ((Button)c).PerformClick();
                f.DialogResult = DialogResult.OK;
            });
            Assert.StartsWith("Export failed!", shown[1]);
        }

        [Fact]
        public void InfraredSendsTheSheetToTheReceiverWhichAppendsIt()
        {
            Display(true);
            DataManager.CurrentPad[0][0].Add(new System.Drawing.Point(100, 100));
            Transfer(() => { });

            Assert.Equal(2, DataManager.CurrentPad.Count);
            Assert.Equal(DataManager.CurrentPad[0].ID, DataManager.CurrentPad[1].ID);
            Assert.Equal(DataManager.CurrentPad[0][0].ToArray(), Assert.Single(DataManager.CurrentPad[1]).ToArray());
            Assert.False(File.Exists(Dir + "received.IR"));
        }

        [Fact]
        public void AFailedInfraredSendLeavesTheNextOneWorking()
        {
            Display(true);
            Transfer(() => Assert.Contains("Create socket error", Assert.Single(Modal(() => new IRTransferDialog().SendSheet(0), DialogResult.OK))));
            Assert.Equal(2, DataManager.CurrentPad.Count);
        }

        [Fact]
        public void ACutOffInfraredReceiveLeavesTheNextOneWorking()
        {
            Display(true);
            Transfer(() =>
            {
                int port = int.Parse(Environment.GetEnvironmentVariable("IRDA_PORT"));
                Thread sender = new Thread(() =>
                {
                    while (!Listening(port)) Thread.Sleep(50);
                    byte[] cut = new byte[14];
                    BitConverter.GetBytes(1000).CopyTo(cut, 0);
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        client.GetStream().Write(cut, 0, cut.Length);
                    }
                });
                sender.Start();
                IRTransferDialog dialog = Receiver();
                Assert.Contains("Error reading IR stream", Assert.Single(Modal(() => dialog.ReceiveSheet(), DialogResult.OK)));
                dialog.Dispose();
            });
            Assert.Equal(2, DataManager.CurrentPad.Count);
        }

        /// <summary>
        /// A receiving dialog whose temporary file lies in the test folder.
        /// </summary>
        IRTransferDialog Receiver()
        {
            IRTransferDialog dialog = new IRTransferDialog();
            typeof(IRTransferDialog).GetField("filename", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dialog, Dir + "received.IR");
            return dialog;
        }

        /// <summary>
        /// Runs the action, then sends sheet 0 to a receiver in another dialog through the infrared stand-in.
        /// </summary>
        void Transfer(Action beforeReceiving)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Environment.SetEnvironmentVariable("IRDA_PEER", "Peer");
            Environment.SetEnvironmentVariable("IRDA_PORT", port.ToString());
            try
            {
                beforeReceiving();
                Thread receiver = new Thread(() =>
                {
                    IRTransferDialog dialog = Receiver();
                    dialog.ReceiveSheet();
                    dialog.Dispose();
                });
                receiver.IsBackground = true;
                receiver.Start();
                while (!Listening(port)) Thread.Sleep(50);

                IRTransferDialog sender = new IRTransferDialog();
                Assert.Empty(Modal(() => sender.SendSheet(0), DialogResult.OK));
                sender.Dispose();
                Assert.True(receiver.Join(10000));
            }
            finally
            {
                Environment.SetEnvironmentVariable("IRDA_PEER", null);
                Environment.SetEnvironmentVariable("IRDA_PORT", null);
            }
        }

        static bool Listening(int port)
        {
            try
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, port);
                probe.Start();
                probe.Stop();
                return false;
            }
            catch (SocketException)
            {
                return true;
            }
        }

        [Fact]
        public void InfraredDiscoveryEndsOnCancel()
        {
            PadDisplay display = Display(true);
            display.ToggleActions();
            System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer();
            cancel.Interval = 300;
            cancel.Tick += delegate
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                    if (Application.OpenForms[i] is IRTransferDialog) Click(Application.OpenForms[i], "BTN_cancel_Click");
            };
            cancel.Start();
            Click(Get(display, "actions1"), "BTN_IRrec_Click");
            cancel.Dispose();
            Assert.Single(DataManager.CurrentPad);
        }
    }
}
