using System;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
    /// <summary>
    /// Antwort auf Get-Anfrage, falls User gefunden wurde.
    /// </summary>
    public class GetCurrentResponse : IStatusCodeResponse<GetCurrentResponse.StatusCode>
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
        /// Aktueller User.
        /// </summary>
        public GetByIdResponse.UserInfo User { get; set; }

        /// <summary>
        /// Environment-Informationen des Users.
        /// </summary>
        public EnvironmentInformation Environment { get; set; }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Members are numbered by position, and Success, which is 0, is also the default of an
            /// unset Status. Keep this order when adding codes.
            /// </summary>
            Success,
            /// <summary>
            /// The numbering matches the user GetByIdResponse codes, but the two enums are separate
            /// types and are not converted into each other.
            /// </summary>
            UserNotFound
        }
        
        /// <summary>
        /// Informationen
        /// </summary>
        public class EnvironmentInformation
        {
            /// <summary>
            /// Aktuell eingestelltes Layout.
            /// </summary>
            public LayoutEngine LayoutEngine { get; set; }

            /// <summary>
            /// Connection Id für SignalR
            /// </summary>
            public string PushConnectionId { get; set; }

            /// <summary>
            /// Das vom Benutzer selektierte Dokumentenformat.
            /// </summary>
            public DocumentFormat DocumentFormat { get; set; }

            /// <summary>
            /// Das vom Benutzer selektierte Labelformat.
            /// </summary>
            public DocumentFormat LabelFormat { get; set; }

            /// <summary>
            /// Das vom Benutzer selektierte Label-DPI.
            /// </summary>
            public int LabelDpi { get; set; }
        }
    } // class
} // namespace
