namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	public abstract class SoldaViaConstants
	{
		/* Kommunikationsdienst SoldaVia: Anwendung */
		public const string APPLICATON = "SoldaVia";

		public const string CD_SOLDAVIA_MUSTER_06 = "Muster06";
		public const string CD_SOLDAVIA_MUSTER_10 = "Muster10";
		public const string CD_SOLDAVIA_MUSTER_10A = "Muster10A";

		/// <summary>
		/// The count placeholder is expected to be replaced with the number of attached PDFs, e.g.
		/// "2 PDF im Anhang".
		/// </summary>
		public const string DEFAULT_TEXT_ANTEIL = "#COUNT_PDF# PDF im Anhang";
		public const string REPLACE_PDF_COUNT = "#COUNT_PDF#";
		
		/* Kommunikationsdienst SoldaVia: Nachricht zum Transport von SoldaVia-Formularen */
		public const string KVC_DK_SOLDAVIA_LIEFERUNG_V1_0 = "SoldaVia;Lieferung;V1.0";
		public const string SUBJECT_SOLDAVIA_LIEFERUNG = "SoldaVia";

		/* Segment-Kennzeichen für die PDF-Datenanlage */
		public const string KVC_SEG_SOLDAVIA_PDF = "SoldaVia-PDF";		
		
		/* Kommunikationsdienst SoldaVia: Nachricht zur Bestaetigung des Eingangs von SoldaVia-Formularen beim adressierten Kommunikationsparter des dezentralen Konnektors */
		public const string KVC_DK_SOLDAVIA_QUITTUNG_V1_0 = "SoldaVia;Eingangsbestaetigung;V1.0";
		public const string SUBJECT_SOLDAVIA_QUITTUNG = "SoldaVia-Eingangsbestaetigung";
	}
}
