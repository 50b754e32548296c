using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to prepare orders. Both a single Order and an Orders array are carried.
    /// </summary>
    public class OrderPrepareRequest
    {
        /// <summary>
        /// Authentication starts as an empty instance and Order starts as null. Orders is left null
        /// unless a caller sets it.
        /// </summary>
        public OrderPrepareRequest()
        {
            Authentication = new OrderPrepareAuthentication();
            Order = null;
        }

        /// <summary>
        /// Login data together with the creator ident, type and friendly name.
        /// </summary>
        public OrderPrepareAuthentication Authentication { get; set; }

        /// <summary>
        /// Single order to prepare. It is null by default.
        /// </summary>
        public OrderPrepare Order { get; set; }

        /// <summary>
        /// Several orders to prepare in one request.
        /// </summary>
        public OrderPrepare[] Orders { get; set; }

        /// <summary>
        /// senderIdent for logins that are not of creatorType practitioner
        /// </summary>
        public string SenderIdentifier { get; set; }

        /// <summary>
        /// doctorIdent for logins of creatorType Hospitalstation
        /// (doctor that requests order through central orderentry)
        /// </summary>
        public string DoctorIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the init step.
        /// </summary>
        /// <value>
        /// The init step.
        /// </value>
        public InitStep InitStep { get; set; }
    }
}
