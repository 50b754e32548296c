using AppKit;

namespace fenlaNex.Connect.GDT.Mac
{
    /// <summary>
    /// Class for handling message dialogs.
    /// </summary>
    public static class MessageDialogHandler
    {
        /// <summary>
        /// Shows an information dialog
        /// </summary>
        /// <param name="infoText">Text to display in the information dialog</param>
        public static void ShowInfoDialog(string infoText)
        {
            // Disposed after RunModal returns, so the alert is released once the user closes it.
            using (var alert = new NSAlert())
            {
                alert.AlertStyle = NSAlertStyle.Informational;
                alert.MessageText = "Information";
                alert.InformativeText = infoText;
                alert.AddButton("Ok");
                alert.RunModal();
            }
        }

        /// <summary>
        /// Shows an error dialog
        /// </summary>
        /// <param name="infoText">Text to display in the error dialog</param>
        public static void ShowErrorDialog(string infoText)
        {
            using (var alert = new NSAlert())
            {
                // Critical style marks the dialog as an error, unlike the informational one above.
                alert.AlertStyle = NSAlertStyle.Critical;
                alert.MessageText = "Fehler";
                alert.InformativeText = infoText;
                alert.AddButton("Ok");
                alert.RunModal();
            }
        }
    }
}
