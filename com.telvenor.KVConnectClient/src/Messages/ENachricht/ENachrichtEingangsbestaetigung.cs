/*
 * An eNachricht acknowledgment message. Its constructor sets the subject and service identifier
 * that ENachrichtEingangsbestaetigungValidator later checks.
 */
using System;
using MimeKit;

namespace com.telvenor.KVConnectClient.Messages.ENachricht
{
	/// <summary>
	/// Nachricht Eingangsbestätigung eNachricht
	/// </summary>
	public class ENachrichtEingangsbestaetigung : MDNMessage 
	{
		public override String Anwendung {
			get { return ENachrichtConstants.APPLICATON; }
		}

		//Konstruktor
		public ENachrichtEingangsbestaetigung() : base()
		{
			Subject = ENachrichtConstants.SUBJECT_ENACHRICHT_QUITTUNG;
			
			Dienstkennung = ENachrichtConstants.KVC_DK_ENACHRICHT_QUITTUNG_V2_0;
		}
	}
}
