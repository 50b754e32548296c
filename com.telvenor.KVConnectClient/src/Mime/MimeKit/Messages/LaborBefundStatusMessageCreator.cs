/*
 * Three creators, each binding the shared status conversion in
 * AbstractLaborBefundStatusMessageCreator to one status type by supplying the empty instance that
 * CreateMessage then fills from the MIME headers and text body.
 */
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Messages.ENachricht;
using com.telvenor.KVConnectClient.Messages.LDT3;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
	/// <summary>
	/// Creator für LaborBefundStatus
	/// </summary>
	public class LaborBefundStatus3MessageCreator : AbstractLaborBefundStatusMessageCreator<LaborBefundStatus3>
	{
		/// <summary>
		/// Called by the inherited CreateMessage before UpdateMessageBase, so it must return a new
		/// instance on each call.
		/// </summary>
		public override LaborBefundStatus3 CreateNewBaseMessage()
		{
			return new LaborBefundStatus3();
		}
	}

	/// <summary>
	/// Creator für LaborBefundStatus
	/// </summary>
	public class LaborBefundStatus2MessageCreator : AbstractLaborBefundStatusMessageCreator<LaborBefundStatus2>
	{
		public override LaborBefundStatus2 CreateNewBaseMessage()
		{
			return new LaborBefundStatus2();
		}
	}

	/// <summary>
	/// Creator für LaborBefundStatus
	/// </summary>
	public class LaborBefundStatus1MessageCreator : AbstractLaborBefundStatusMessageCreator<LaborBefundStatus1>
	{
		public override LaborBefundStatus1 CreateNewBaseMessage()
		{
			return new LaborBefundStatus1();
		}
	}
}
