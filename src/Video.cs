using System;
using System.Runtime.InteropServices;

namespace HandNotes
{
    /// <summary>
    /// Switches the device's display power through the display driver.
    /// </summary>
    public class Video
    {
        /// <summary>
        /// Escape code of the display driver that sets the power state.
        /// </summary>
        private const int SETPOWERMANAGEMENT = 6147;

        [DllImport("CoreDll", EntryPoint = "GetDC")]
        private static extern IntPtr GetDC(IntPtr hwnd);
        [DllImport("CoreDll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);
        [DllImport("CoreDll", EntryPoint = "ExtEscape")]
        private static extern int ExtEscape(IntPtr hdc, int nEscape, int cbInput, byte[] lpszInData, int cbOutput, IntPtr lpszOutData);

        /// <summary>
        /// Sends the 12-byte VIDEO_POWER_MANAGEMENT record (Length, DPMSVersion, PowerState) for
        /// the whole screen.
        /// </summary>
        public static void PowerOn()
        {
            byte[] vpm = new byte[12];
            BitConverter.GetBytes(12).CopyTo(vpm, 0);
            BitConverter.GetBytes(1).CopyTo(vpm, 4);
            BitConverter.GetBytes((uint)VideoPowerState.VideoPowerOn).CopyTo(vpm, 8);

            IntPtr hdc = GetDC(IntPtr.Zero);
            ExtEscape(hdc, SETPOWERMANAGEMENT, vpm.Length, vpm, 0, IntPtr.Zero);
            ReleaseDC(IntPtr.Zero, hdc);
        }
    }
}
