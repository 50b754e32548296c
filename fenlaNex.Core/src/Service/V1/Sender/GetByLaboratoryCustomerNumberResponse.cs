using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Antwort bei erfolgreicher Suche.
    /// </summary>
    public class GetByLaboratoryCustomerNumberResponse : IStatusCodeResponse<GetByLaboratoryCustomerNumberResponse.StatusCode>
    {
        /// <summary>
        /// Statuscode der Antwort.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Statusbezeichnung der Antwort.
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Gesuchter Sender.
        /// </summary>
        public GetByIdResponse.SenderInfo Sender { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Numbered by position from 0. Sender only carries data when the status is Success.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1. Keep the same order as the sender GetByIdResponse codes, because the two
            /// enums are separate types.
            /// </summary>
            SenderNotFound
        }
    } // class
} // namespace
