using System;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
    /// <summary>
    /// Antwort auf Get-Anfrage, falls User gefunden wurden.
    /// </summary>
    public class GetListOnlineResponse : IStatusCodeResponse<GetListOnlineResponse.StatusCode>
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
        /// User Online Information.
        /// </summary>
        public OnlineInfo[] Entries { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// This is the only member, so every instance reports Success, which is 0 and also the
            /// default value.
            /// </summary>
            Success
        }

        /// <summary>
        /// Informationen über einen Online User.
        /// </summary>
        public class OnlineInfo
        {
            /// <summary>
            /// Datenbank Id, also der Verweis auf den User.
            /// </summary>
            public int UserId { get; set; }

            /// <summary>
            /// Datenbank Id des Gerätes, das der User verwendet.
            /// </summary>
            public int DeviceId { get; set; }

            /// <summary>
            /// Client-Version des Users.
            /// </summary>
            public LayoutEngine LayoutEngine { get; set; }

            /// <summary>
            /// Connection Id für SignalR
            /// </summary>
            public string PushConnectionId { get; set; }
            
            /// <summary>
            /// Dokumenttyp des Users.
            /// </summary>
            public DocumentFormat DocumentFormat { get; set; }

            /// <summary>
            /// Zeitpunkt an welchem der Token des Users erstellt wurde.
            /// </summary>
            public DateTime IssuedOn { get; set; }

            /// <summary>
            /// Zeitpunkt an welchem der Token des Users verfällt.
            /// </summary>
            public DateTime ExpiresOn { get; set; }
        }
    } // class
} // namespace
