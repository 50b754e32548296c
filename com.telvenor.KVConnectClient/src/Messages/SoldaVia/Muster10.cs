/*
 * A SoldaVia form PDF whose settable description defaults to
 * SoldaViaConstants.CD_SOLDAVIA_MUSTER_10, a value SoldaViaLieferungValidator accepts.
 */
using System;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	/// <summary>
	/// Anhang Muster 10
	/// </summary>
	public class Muster10 : MusterPDF
	{
		public override String Description { get; set; } = SoldaViaConstants.CD_SOLDAVIA_MUSTER_10;

		public Muster10(string filename) : base(filename) { }
		
		public Muster10(string filename, byte[] content) : base(filename, content) {}
	}
}
