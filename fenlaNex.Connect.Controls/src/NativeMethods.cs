using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace fenlaNex.Connect.Windows
{
    /// <summary>
    /// The user32 messages that the control extensions send. Where user32 does not exist (Mono on
    /// Linux or macOS) the list selection is done through the managed control, and the cue banner,
    /// which only Windows draws, is left out.
    /// </summary>
    internal static class NativeMethods
    {
        public const int EM_SETCUEBANNER = 0x1501;
        public const int LB_SETSEL = 0x0185;

        private static bool HasUser32 => Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessageUser32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessageUser32(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (HasUser32)
            {
                return SendMessageUser32(hWnd, msg, wParam, lParam);
            }

            // LB_SETSEL with index -1 sets the state of every item.
            if (msg == LB_SETSEL && Control.FromHandle(hWnd) is ListBox list)
            {
                for (int index = 0; index < list.Items.Count; index++)
                {
                    if (lParam == (IntPtr)(-1) || lParam == (IntPtr)index)
                    {
                        list.SetSelected(index, wParam != IntPtr.Zero);
                    }
                }
            }

            return IntPtr.Zero;
        }

        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam)
        {
            return HasUser32 ? SendMessageUser32(hWnd, msg, wParam, lParam) : IntPtr.Zero;
        }
    }
}
