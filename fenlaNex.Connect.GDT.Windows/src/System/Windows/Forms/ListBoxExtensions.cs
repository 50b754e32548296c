/*
 * Win32 helpers that select or deselect all items of a multi-selection list box by sending
 * LB_SETSEL with index -1.
 */
using fenlaNex.Connect.Windows;

namespace System.Windows.Forms
{
	public static class ListBoxExtensions
    {
        private const int LB_SETSEL = 0x0185;

        public static void SelectAll(this ListBox list) => NativeMethods.SendMessage(list.Handle, LB_SETSEL, 1, -1);
        public static void UnselectAll(this ListBox list) => NativeMethods.SendMessage(list.Handle, LB_SETSEL, 0, -1);
    }
}
