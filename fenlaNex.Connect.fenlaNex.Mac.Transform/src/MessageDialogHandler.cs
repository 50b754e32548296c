/*
 * Shows blocking macOS alert dialogs with fixed German titles and button labels, one static method
 * per kind of message. Each method builds an NSAlert with a style and title, adds its buttons,
 * runs it modally and disposes it when the method returns. Only ShowAskAndHideDialog reports which
 * button was pressed.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform
{
    using System;
    using AppKit;
    using Foundation;

    public static class MessageDialogHandler
    {
        public static void ShowValidationErrorDialog(string infoText)
        {
            // The using declaration disposes the alert at the end of the method, after RunModal
            // has returned.
            using var alert = new NSAlert
                                  {
                                      AlertStyle = NSAlertStyle.Critical,
                                      MessageText = "Fehler",
                                      InformativeText = infoText
                                  };
            alert.AddButton("Ok");
            // RunModal blocks the calling thread until the user clicks the single button.
            alert.RunModal();
        }

        /// <summary>
        /// Returns true only when the user confirms with the first button; choosing the second
        /// button yields false.
        /// </summary>
        public static bool ShowAskAndHideDialog(string infoText)
        {
            using var alert = new NSAlert
                                  {
                                      AlertStyle = NSAlertStyle.Warning,
                                      MessageText = "Warnung",
                                      InformativeText = infoText
                                  };

            NSButton okButton = alert.AddButton("Ok");
            NSButton abortButton = alert.AddButton("Abbrechen");

            // RunModal returns 1000 for the first added button and 1001 for the second, so the
            // order of the AddButton calls above decides which button means true.
            nint result = alert.RunModal();

            return result == 1000;
        }

        /// <summary>
        /// Shows the same critical alert as ShowValidationErrorDialog.
        /// </summary>
        public static void ShowErrorDialog(string infoText)
        {
            using var alert = new NSAlert
                                  {
                                      AlertStyle = NSAlertStyle.Critical,
                                      MessageText = "Fehler",
                                      InformativeText = infoText
                                  };
            alert.AddButton("Ok");
            alert.RunModal();
        }

        public static void ShowInfoDialog(string infoText)
        {
            using var alert = new NSAlert
                                  {
                                      AlertStyle = NSAlertStyle.Informational,
                                      MessageText = "Information",
                                      InformativeText = infoText
                                  };
            alert.AddButton("Ok");
            alert.RunModal();
        }

        public static void ShowWarnDialog(string infoText)
        {
            using var alert = new NSAlert
                                  {
                                      AlertStyle = NSAlertStyle.Warning,
                                      MessageText = "Warnung",
                                      InformativeText = infoText
                                  };
            alert.AddButton("Ok");
            alert.RunModal();
        }
    }
}
