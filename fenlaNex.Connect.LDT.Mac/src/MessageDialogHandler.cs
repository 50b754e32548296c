namespace fenlaNex.Connect.LDT.Mac
{
	using AppKit;

	/// <summary>
	/// Stellt Methoden für Meldungs- und Dialogfenster bereit.
	/// </summary>
	public static class MessageDialogHandler
	{
		/// <summary>
		/// Zeigt ein Popup mit einer Informationsnachricht
		/// </summary>
		/// <param name="infoText">Der in das Popup anzuzeigende Informationstext</param>
		public static void ShowInfoDialog(string infoText)
		{
			// RunModal blocks until the user clicks Ok. Disposal then releases the native alert.
			using (NSAlert alert = new NSAlert())
			{
				alert.AlertStyle = NSAlertStyle.Informational;
				alert.MessageText = "Information";
				alert.InformativeText = infoText;
				alert.AddButton("Ok");
				alert.RunModal();
			}
		}

		/// <summary>
		/// Zeigt ein Popup mit einer Fehlernachricht
		/// </summary>
		/// <param name="infoText">Die in das Popup anzuzeigende Fehlernachricht</param>
		public static void ShowErrorDialog(string infoText)
		{
			using (NSAlert alert = new NSAlert())
			{
				// The Critical style sets error pop-ups apart from the informational ones.
				alert.AlertStyle = NSAlertStyle.Critical;
				alert.MessageText = "Fehler";
				alert.InformativeText = infoText;
				alert.AddButton("Ok");
				alert.RunModal();
			}
		}
	}
}
