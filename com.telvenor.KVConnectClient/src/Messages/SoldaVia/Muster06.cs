/*
 * A SoldaVia form PDF whose settable description defaults to
 * SoldaViaConstants.CD_SOLDAVIA_MUSTER_06, a value SoldaViaLieferungValidator accepts.
 */
using System;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	/// <summary>
	/// Anhang Muster 06
	/// </summary>
	public class Muster06 : MusterPDF
	{
		public override String Description { get;set; } = SoldaViaConstants.CD_SOLDAVIA_MUSTER_06;

		public Muster06(string filename) : base(filename) { }
		
		public Muster06(string filename, byte[] content) : base(filename, content) {}
	}
}
