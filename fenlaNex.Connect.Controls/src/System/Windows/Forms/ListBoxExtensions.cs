/*
 * Extension methods that select or clear every item of a list box through a native message.
 */
using fenlaNex.Connect.Windows;


namespace System.Windows.Forms
{
    public static class ListBoxExtensions
    {
        public static void SelectAll(this ListBox list)
        {
            // Sends LB_SETSEL with wParam 1 (select) and lParam -1, which applies the state to all
            // items rather than one index.
            NativeMethods.SendMessage(list.Handle, NativeMethods.LB_SETSEL, (IntPtr)1, (IntPtr)(-1));
        }

        public static void UnselectAll(this ListBox list)
        {
            NativeMethods.SendMessage(list.Handle, NativeMethods.LB_SETSEL, (IntPtr)0, (IntPtr)(-1));
        }
    }
}
