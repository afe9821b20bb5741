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
            Assert.False(sheet.ImageExport(Dir + "missing/sheet.png", ImageFormat.Png));
        }

        [Fact]
        public void InfraredSendsTheSheetToTheReceiverWhichAppendsIt()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Environment.SetEnvironmentVariable("IRDA_PEER", "Peer");
            Environment.SetEnvironmentVariable("IRDA_PORT", port.ToString());
            try
            {
                PadDisplay display = Display(true);
                Thread receiver = new Thread(() =>
                {
                    IRTransferDialog dialog = new IRTransferDialog();
                    typeof(IRTransferDialog).GetField("filename", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dialog, Dir + "received.IR");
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

                Assert.Equal(2, DataManager.CurrentPad.Count);
                Assert.Equal(DataManager.CurrentPad[0].ID, DataManager.CurrentPad[1].ID);
                Assert.Single(DataManager.CurrentPad[1]);
                Assert.False(File.Exists(Dir + "received.IR"));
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
