/*
 * Shows modal alerts for information, errors and warnings. Each method builds an alert with the
 * given text and a single button, blocks in RunModal until the user dismisses it, then releases
 * the alert through using.
 */
namespace fenlaNex.Connect.ManualDataInput.Mac
{
    using AppKit;


    public static class MessageDialogHandler
    {
        public static void ShowInfoDialog(string infoText)
        {
            using var d = new NSAlert();
            d.AlertStyle = NSAlertStyle.Informational;
            d.MessageText = "Information";
            d.InformativeText = infoText;
            d.AddButton("Ok");
            d.RunModal();
        }


        /// <summary>
        /// Only the alert style and the fixed heading differ among the three methods.
        /// </summary>
        public static void ShowErrorDialog(string infoText)
        {
            using var d = new NSAlert();
            d.AlertStyle = NSAlertStyle.Critical;
            d.MessageText = "Fehler";
            d.InformativeText = infoText;
            d.AddButton("Ok");
            d.RunModal();
        }


        public static void ShowWarnDialog(string infoText)
        {
            using var d = new NSAlert();
            d.AlertStyle = NSAlertStyle.Warning;
            d.MessageText = "Warnung";
            d.InformativeText = infoText;
            d.AddButton("Ok");
            d.RunModal();
        }
    }
}
