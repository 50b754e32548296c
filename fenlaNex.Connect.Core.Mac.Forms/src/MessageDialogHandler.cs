using AppKit;

namespace fenlaNex.Connect.Core.Mac.Forms
{
    /// <summary>
    /// Modal NSAlert helpers. Each call blocks until the user dismisses the alert.
    /// </summary>
    public static class MessageDialogHandler
    {
        #region Public Methods

        public static void ShowErrorDialog(string infoText)
            => ShowDialog(infoText, "Fehler", NSAlertStyle.Critical);

        public static void ShowInfoDialog(string infoText)
            => ShowDialog(infoText, "Information", NSAlertStyle.Informational);

        public static void ShowWarnDialog(string infoText)
            => ShowDialog(infoText, "Warnung", NSAlertStyle.Warning);

        #endregion

        #region Private Methods

        /// <summary>
        /// Zeigt einen modalen Dialog im OSX an.
        /// </summary>
        /// <param name="message">Die Nachricht, die im Dialog angezeigt wird</param>
        /// <param name="caption">Title des Fensters</param>
        /// <param name="style">Der Dialog-Stye</param>
        private static void ShowDialog(string message, string caption, NSAlertStyle style, string okButtonCaption = null)
        {
			// The caption becomes the bold message text and the message becomes the detail text.
			using (var alert = new NSAlert
			{
				AlertStyle = style,
				MessageText = caption,
				InformativeText = message
			})
			{
                alert.AddButton(okButtonCaption ?? "Ok");

				alert.RunModal();
            }
		}

		public static bool ShowOkCancelDialog(string infoText, string captionText)
		{			
			using (var alert = new NSAlert
			{
				AlertStyle = NSAlertStyle.Informational,
				MessageText = captionText,
				InformativeText = infoText
			})
			{
				alert.AddButton("Ok");
				alert.AddButton("Abbrechen");

				// 1000 is NSAlertFirstButtonReturn, so only Ok yields true. Abbrechen yields
				// false.
				var result = alert.RunModal();

				//will return true if the number 1 button is pressed on the modal form.
				return (result == 1000);
			}
        }

        #endregion
    }
}
