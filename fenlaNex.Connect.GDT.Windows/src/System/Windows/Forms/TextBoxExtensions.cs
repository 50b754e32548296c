/*
 * Win32 helper that sets a text box's grey placeholder (cue banner) through EM_SETCUEBANNER,
 * hiding it on focus by default.
 */
using fenlaNex.Connect.Windows;

namespace System.Windows.Forms
{
    public static class TextBoxExtensions
    {
        private const int EM_SETCUEBANNER = 0x1501;

        public static void SetPlaceholder(this TextBox control, string text) => SetPlaceholder(control, text, true);

        public static void SetPlaceholder(this TextBox control, string text, bool hideOnFocus)
        {
            if (control == null)
            {
                throw new ArgumentNullException(nameof(control));
            }

            // A wParam of 0 hides the banner while the box has focus; 1 keeps it visible until
            // text is entered.
            NativeMethods.SendMessage(control.Handle, EM_SETCUEBANNER, hideOnFocus ? 0 : 1, text);
        }
    }
}
