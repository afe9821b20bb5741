// Stand-in for the maker's update checker MASPware.Updater. The newest version is read from the
// URL in the environment setting MASPWARE_UPDATE_URL (file:// or a loopback http://), as a text
// "major.minor.patch".
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace MASPware.Updater
{
    public static class UpdateManager
    {
        public enum UpdateResult
        {
            Sucess_UpdateFound,
            Sucess_NoUpdateFound,
            Failed_NoConnection
        }

        public static bool IsConnected()
        {
            return ReadNewestVersion() != null;
        }

        /// <summary>
        /// Compares the newest version with major.minor.patch and names a newer one in a message.
        /// </summary>
        public static UpdateResult DoUpdateCheck(string productID, string customVersion, int major, int minor, int patch, string lang, bool soundsEnabled, bool onStartup)
        {
            Version newest = ReadNewestVersion();
            if (newest == null)
                return UpdateResult.Failed_NoConnection;
            if (newest <= new Version(major, minor, patch))
                return UpdateResult.Sucess_NoUpdateFound;

            MessageBox.Show("Version " + newest + " is available.", "Update", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            return UpdateResult.Sucess_UpdateFound;
        }

        /// <summary>
        /// Null when the setting is unset, the source is not a file or loopback address, or it
        /// cannot be read or parsed.
        /// </summary>
        private static Version ReadNewestVersion()
        {
            string url = Environment.GetEnvironmentVariable("MASPWARE_UPDATE_URL");
            if (String.IsNullOrEmpty(url))
                return null;
            try
            {
                Uri uri = new Uri(url);
                string text;
                if (uri.IsFile)
                    text = File.ReadAllText(uri.LocalPath);
                else if (uri.Scheme == Uri.UriSchemeHttp && uri.IsLoopback)
                    using (WebClient client = new WebClient())
                        text = client.DownloadString(uri);
                else
                    return null;

                string[] parts = text.Trim().Split('.');
                if (parts.Length != 3)
                    return null;
                return new Version(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
