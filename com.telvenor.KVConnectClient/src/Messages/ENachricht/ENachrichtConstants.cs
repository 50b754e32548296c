using System;
namespace com.telvenor.KVConnectClient.Messages.ENachricht
{
	/// <summary>
	/// Constants of the eNachricht service; validators compare against these exact strings.
	/// </summary>
	public abstract class ENachrichtConstants
	{
		/**
		 * Kommunikationsdienst eNachricht: Anwendung
		 */		
		public const String APPLICATON="eNachricht";
		
		/**
		 * Kommunikationsdienst eNachricht: Nachricht zum Transport von Arztbriefen, Arztbriefanforderungen, Ueberweisungen, Bescheinigungen u.a.
		 */
		public const string KVC_DK_ENACHRICHT_LIEFERUNG_V2_0 = "eNachricht;Lieferung;V2.0";
		public const string SUBJECT_ENACHRICHT_LIEFERUNG = "eNachricht";	
		
		/**
		 * Kommunikationsdienst eNachricht: Nachricht zur Bestaetigung des Eingangs einer eNachricht beim adressierten Kommunikationsparter des dezentralen Konnektors
		 */
		public const string KVC_DK_ENACHRICHT_QUITTUNG_V2_0 = "eNachricht;Eingangsbestaetigung;V2.0";
		/// <summary>
		/// Subject of the receipt; must equal the value checked by the receipt validator.
		/// </summary>
		public const string SUBJECT_ENACHRICHT_QUITTUNG = "eNachricht-Eingangsbestaetigung";
			
		
	}
}
