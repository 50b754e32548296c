/*
 * Holds the protocol strings for LDT lab result (Befund) and lab order (Auftrag) messages. These
 * are service identifiers in the form "application;type;version", subjects, content descriptions,
 * segment labels and default body texts. Several values also appear as literals in the LDT
 * validators, and BefundPDF reads CD_PDF_LABOR_BEFUND, so a change here must be made there too.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.LDT3
{
	public abstract class LDT3Constants
	{
		public const String APPLICATON_BEFUND 					= "LDT-Befund";
		/// <summary>
		/// Each CD_ constant here holds the same text as the KVC_SEG_ constant next to it.
		/// </summary>
		public const String CD_LDT_LABOR_BEFUND 					= "LDT-Labor-Befund";
		public const String KVC_SEG_LDT_LABOR_BEFUND 				= "LDT-Labor-Befund";
		public const String CD_PDF_LABOR_BEFUND 					= "PDF-Labor-Befund";
		public const String KVC_SEG_PDF_LABOR_BEFUND 				= "PDF-Labor-Befund";
		public const String DEFAULT_BEFUND_BODY_TEXT 				= "Body des LDT-Befundes";
		/// <summary>
		/// Service identifier of the result delivery. The acknowledgment, trigger and status
		/// identifiers below share its "LDT-Befund" application part.
		/// </summary>
		public const String KVC_DK_LDT_LABOR_BEFUND_LIEFERUNG_V1_0 = "LDT-Befund;Lieferung;V1.0";
		public const String SUBJECT_LDT_LABORBEFUND 				= "LDT-Laborbefund";

		public const String KVC_DK_LDT_LABOR_BEFUND_QUITTUNG_V1_0 = "LDT-Befund;Eingangsbestaetigung;V1.0";
		public const String SUBJECT_LDT_LABORBEFUND_QUITTUNG = "LDT-Laborbefund-Eingangsbestaetigung";


		/// <summary>
		/// Equals the identifier and subject literals checked by LaborBefundTriggerValidator.
		/// </summary>
		public const string KVC_DK_LDT_LABOR_BEFUND_TRIGGER_V1_0 = "LDT-Befund;Trigger;V1.0";
		public const string SUBJECT_LDT_LABORBEFUND_TRIGGER 	= "LDT-Laborbefund-Befundabruf";
		/// <summary>
		/// The token that appears in the default request and status texts, for example twice in
		/// DEFAULT_BEFUNDABRUF_TEXT.
		/// </summary>
		public const String REPLACE_ABSENDER 					= "#Absender#";
		public const String DEFAULT_BEFUNDABRUF_TEXT 			= "Dies ist ein Befundabruf fuer: #Absender#\nBitte versenden Sie alle aktuell vorliegenden Befunde an: #Absender#\n"; 
		/// <summary>
		/// The identifier that AbstractLaborBefundStatusValidator requires for all three status
		/// replies.
		/// </summary>
		public const string KVC_DK_LDT_LABOR_BEFUND_STATUS_V1_0 = "LDT-Befund;Status;V1.0";
		public const string DEFAULT_BEFUNDABRUF_STATUS_1_TEXT 	= "Dies ist die Status-Nachricht fuer eine Befundabruf-Nachricht, die Sie an folgenden\nEmpfaenger gesendet haben: #Absender#\nDie Funktion \"Befund-Abruf\" wird nicht untersützt!\n";
		public const String DEFAULT_BEFUNDABRUF_STATUS_2_TEXT 	= "Dies ist die Status-Nachricht fuer eine Befundabruf-Nachricht, die Sie an folgenden\nEmpfaenger gesendet haben: #Absender#\nEs liegen aktuell keine Befunddaten für den Versand vor.\n";
		public const String DEFAULT_BEFUNDABRUF_STATUS_3_TEXT 	= "Dies ist die Status-Nachricht fuer eine Befundabruf-Nachricht, die Sie an folgenden\nEmpfaenger gesendet haben: #Absender#\nEs liegen aktuell Befunddaten für den Versand vor. Der Versand beginnt unmittelbar.\n"; 
		/// <summary>
		/// Each STATUS_1 to STATUS_3 subject starts with this prefix. Each pairs with
		/// LaborBefundStatus1, 2 and 3Validator and with the DEFAULT_BEFUNDABRUF_STATUS text of the
		/// same number.
		/// </summary>
		public const String SUBJECT_LDT_LABORBEFUND_STATUS_PRE= "LDT-Laborbefund-Status-";
		public const String SUBJECT_LDT_LABORBEFUND_STATUS_1 = "LDT-Laborbefund-Status-nicht-unterstuetzt";
		public const String SUBJECT_LDT_LABORBEFUND_STATUS_2 = "LDT-Laborbefund-Status-keine-Sendung-vorhanden";
		public const String SUBJECT_LDT_LABORBEFUND_STATUS_3 = "LDT-Laborbefund-Status-Sendung-in-Arbeit"; 	
		
		
		/* Labor-Auftrag */
		public const String CD_LDT_LABOR_AUFRAG 					= "LDT-Labor-Auftrag";
		/// <summary>
		/// Order constants follow the same pattern as the result constants: a content description,
		/// a segment label and a default body.
		/// </summary>
		public const String KVC_SEG_LDT_LABOR_AUFTRAG 				= "LDT-Labor-Auftrag";
		public const String DEFAULT_AUFRAG_BODY_TEXT 				= "Body des LDT-Auftrages";
		
		/// <summary>
		/// Order service identifier. Its acknowledgment and status variants below keep the
		/// "LDT-Auftrag;type;V1.0" layout.
		/// </summary>
		public const String KVC_DK_LDT_LABOR_AUFRAG_LIEFERUNG_V1_0 			= "LDT-Auftrag;Lieferung;V1.0";
		public const String SUBJECT_LDT_LABOR_AUFRAG 						= "LDT-Laborauftrag";
		
		public const String KVC_DK_LDT_LABOR_AUFRAG_QUITTUNG_V1_0 			= "LDT-Auftrag;Eingangsbestaetigung;V1.0";
		public const String SUBJECT_LDT_LABOR_AUFRAG_QUITTUNG = "LDT-Laborauftrag-Eingangsbestaetigung";
		
		public const String KVC_DK_LDT_LABOR_AUFRAG_STATUS_V1_0 			= "LDT-Auftrag;Status;V1.0";
		/// <summary>
		/// The angle-bracket parts in the order status texts are literal text, not the #Absender#
		/// token. Only STATUS_3_TEXT contains #Absender#.
		/// </summary>
		public const String DEFAULT_LABOR_AUFRAG_STATUS_1_TEXT 				= "Dies ist die Status-Nachricht.\n\nDas Material für die Durchführung der Analytik\nzum Auftrag <Auftragsnummer des Einsenders> ist\nvollständig im Labor angekommen.\n";
		public const String DEFAULT_LABOR_AUFRAG_STATUS_2_TEXT 				= "Dies ist die Status-Nachricht.\n\nDas Material <Bezeichnung des Materials> für die Durchführung\nder Analytik zum Auftrag <Auftragsnummer des Einsenders> fehlt!\n";
		public const String DEFAULT_LABOR_AUFRAG_STATUS_3_TEXT 				= "Dies ist die Status-Nachricht.\n\nEmpfaenger gesendet haben: #Absender#\n........................ (Text durch Kommunikationspartner zu vereinbaren) ..................................\n";
		public const String SUBJECT_LDT_LABOR_AUFRAG_STATUS_1 				= "LDT-Laborauftrag-Status-Material-vollstaendig";
		public const String SUBJECT_LDT_LABOR_AUFRAG_STATUS_2 				= "LDT-Laborauftrag-Status-Material-fehlt";
		/// <summary>
		/// The STATUS_1, STATUS_2 and STATUS_3 subjects all start with this prefix. STATUS_3 has a
		/// bracketed free-form part after it.
		/// </summary>
		public const String SUBJECT_LDT_LABOR_AUFRAG_STATUS_3_PRE 			= "LDT-Laborauftrag-Status-";
		public const String SUBJECT_LDT_LABOR_AUFRAG_STATUS_3 				= "LDT-Laborauftrag-Status-<Inhalt wird durch Kommunikationspartner festgelegt>";		
		
	}
}
