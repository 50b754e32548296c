/*
 * A SoldaVia acknowledgment message. Its constructor sets the subject and service identifier that
 * SoldaViaEingangsbestaetigungValidator checks.
 */
using System;
using MimeKit;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	/// <summary>
	/// Nachricht Eingangsbestätigung SoldaVia
	/// </summary>
	public class SoldaViaEingangsbestaetigung : MDNMessage 
	{
		public override String Anwendung {
			get { return SoldaViaConstants.APPLICATON; }
		}

		//Konstruktor
		public SoldaViaEingangsbestaetigung() : base()
		{
			Subject = SoldaViaConstants.SUBJECT_SOLDAVIA_QUITTUNG;
			
			Dienstkennung = SoldaViaConstants.KVC_DK_SOLDAVIA_QUITTUNG_V1_0;
		}
	}
}
