/*
 * Extension methods that set a text box's cue (placeholder) text through a native message,
 * optionally keeping it visible while focused.
 */
using System;
using fenlaNex.Connect.Windows;

namespace System.Windows.Forms
{
    public static class TextBoxExtensions
    {
        public static void SetPlaceholder(this TextBox control, string text)
        {
            // Defaults to hiding the cue text once the box has focus.
            SetPlaceholder(control, text, true);
        }

        public static void SetPlaceholder(this TextBox control, string text, bool hideOnFocus)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            
            // wParam 0 hides the cue when focused and 1 keeps it shown; the call needs the window
            // handle, so it reads Handle.
            NativeMethods.SendMessage(control.Handle, NativeMethods.EM_SETCUEBANNER, (IntPtr)(hideOnFocus ? 0 : 1), text);
        }
    }
}
