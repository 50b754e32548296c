/*
 * Shows the plugin's modal AppKit alerts. Each method builds an NSAlert the same way: it sets the
 * style, a German title and the caller's text, adds the buttons, then blocks in RunModal until the
 * user answers. The using block disposes the native alert once RunModal returns. Three methods
 * only inform the user and return nothing, while ShowAskAndHideDialog adds a cancel button and
 * reports which button was pressed.
 */
using System;

using AppKit;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac
{
    public static class MessageDialogHandler
    {
        #region Öffentliche Methoden

        public static void ShowWarnDialog(string infoText)
        {
            using (NSAlert messageDialog = new NSAlert())
            {
                messageDialog.AlertStyle = NSAlertStyle.Warning;
                messageDialog.MessageText = "Warnung";
                messageDialog.InformativeText = infoText;
                messageDialog.AddButton("Ok");

                messageDialog.RunModal();
            }
        }

        public static void ShowErrorDialog(string infoText)
        {
            using (NSAlert messageDialog = new NSAlert())
            {
                messageDialog.AlertStyle = NSAlertStyle.Critical;
                messageDialog.MessageText = "Fehler";
                messageDialog.InformativeText = infoText;
                messageDialog.AddButton("Ok");

                messageDialog.RunModal();
            }
        }

        public static bool ShowAskAndHideDialog(string infoText)
        {
            using (NSAlert messageDialog = new NSAlert())
            {
                messageDialog.AlertStyle = NSAlertStyle.Warning;
                messageDialog.MessageText = "Warnung";
                messageDialog.InformativeText = infoText;
                NSButton buttonOk = messageDialog.AddButton("Ok");
                NSButton buttonCancel = messageDialog.AddButton("Abbrechen");

                // RunModal returns 1000 (NSAlertFirstButtonReturn) for the first added button, so
                // true means "Ok" was pressed; "Abbrechen" is the second button, so it yields 1001
                // and gives false.
                nint ret = messageDialog.RunModal();
                return ret == 1000;
            }
        }

        public static void ShowValidationErrorDialog(string infoText)
        {
            using (NSAlert messageDialog = new NSAlert())
            {
                messageDialog.AlertStyle = NSAlertStyle.Critical;
                messageDialog.MessageText = "Fehler";
                messageDialog.InformativeText = infoText;
                messageDialog.AddButton("Ok");

                messageDialog.RunModal();
            }
        }

        #endregion Öffentliche Methoden
    }
}
