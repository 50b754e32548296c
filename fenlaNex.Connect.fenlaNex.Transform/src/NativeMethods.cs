using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace fenlaNex.Connect.fenlaNex.Transform.Processing
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindowNative(IntPtr hWnd);

        /// <summary>Brings the window to the front; without user32 (Mono on Linux) by activating its form.</summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return SetForegroundWindowNative(hWnd);
            var form = Control.FromHandle(hWnd) as Form;
            form?.Activate();
            return form != null;
        }
    }
}
