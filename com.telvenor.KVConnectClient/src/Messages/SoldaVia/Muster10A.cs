/*
 * A SoldaVia form PDF whose settable description defaults to
 * SoldaViaConstants.CD_SOLDAVIA_MUSTER_10A, a value SoldaViaLieferungValidator accepts.
 */
using System;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	/// <summary>
	/// Anhang Muster 10A
	/// </summary>
	public class Muster10A : MusterPDF 
	{
		public override String Description { get;set; } = SoldaViaConstants.CD_SOLDAVIA_MUSTER_10A;
			
		public Muster10A(string filename) : base(filename) {}

		public Muster10A(string filename, byte[] content) : base(filename, content) { }
	}
}
