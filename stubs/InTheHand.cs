// Stand-in for the outside library InTheHand: Media hands on to System.Media; the Pocket Outlook
// host is replaced by the environment setting POCKETOUTLOOK_ACCOUNTS (account names separated by
// ';') and the folder in POCKETOUTLOOK_OUTBOX, where a composed message is written.
using System;
using System.Collections.Generic;
using System.IO;

namespace InTheHand.Media
{
    public class Sound
    {
        private System.Media.SoundPlayer player;

        public Sound(Stream stream)
        {
            player = new System.Media.SoundPlayer(stream);
        }

        public void Play()
        {
            player.Play();
        }
    }

    public static class SystemSounds
    {
        public static System.Media.SystemSound Beep
        {
            get { return System.Media.SystemSounds.Beep; }
        }
    }
}

namespace InTheHand.WindowsMobile.PocketOutlook
{
    public class EmailAccount
    {
        public EmailAccount(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class EmailAccountCollection : IDisposable
    {
        private List<EmailAccount> accounts = new List<EmailAccount>();

        internal EmailAccountCollection(string names)
        {
            if (names != null)
                foreach (string name in names.Split(';'))
                    if (name.Trim().Length > 0)
                        accounts.Add(new EmailAccount(name.Trim()));
        }

        public int Count
        {
            get { return accounts.Count; }
        }

        public EmailAccount this[int index]
        {
            get { return accounts[index]; }
        }

        public void Dispose()
        {
        }
    }

    public class OutlookSession : IDisposable
    {
        public EmailAccountCollection EmailAccounts
        {
            get { return new EmailAccountCollection(Environment.GetEnvironmentVariable("POCKETOUTLOOK_ACCOUNTS")); }
        }

        public void Dispose()
        {
        }
    }

    public static class MessagingApplication
    {
        /// <summary>
        /// Writes the message as a text file into the outbox folder, with a copy of each
        /// attachment beside it. Throws when no outbox is set.
        /// </summary>
        public static void DisplayComposeForm(string account, string to, string subject, string body, string[] attachments)
        {
            string outbox = Environment.GetEnvironmentVariable("POCKETOUTLOOK_OUTBOX");
            if (String.IsNullOrEmpty(outbox))
                throw new InvalidOperationException("POCKETOUTLOOK_OUTBOX is not set.");
            Directory.CreateDirectory(outbox);
            string name = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            List<string> lines = new List<string>();
            lines.Add("Account: " + account);
            lines.Add("To: " + to);
            lines.Add("Subject: " + subject);
            foreach (string attachment in attachments)
            {
                string copy = name + "_" + Path.GetFileName(attachment);
                File.Copy(attachment, Path.Combine(outbox, copy));
                lines.Add("Attachment: " + copy);
            }
            lines.Add("");
            lines.Add(body);
            File.WriteAllLines(Path.Combine(outbox, name + ".txt"), lines.ToArray());
        }
    }
}
