/*
 * Answers a single profile lookup with a Status, its description and the profile record. The
 * ProfileInfo shape is reused by both profile list responses.
 */
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Profile
{
    public class GetByIdResponse: IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public GetByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ProfileInfo Profile { get; set; }

        public class ProfileInfo
        {
            public int Id { get; set; }
            /// <summary>
            /// Nullable, so a profile can carry no sender id. In PatientInfo, by contrast, SenderId
            /// is a plain int.
            /// </summary>
            public int? SenderId { get; set; }
            public string Name { get; set; }
            public string MarkerPosition { get; set; }
            public TypeOfTreatment TypeOfTreatment { get; set; }
        }

        /// <summary>
        /// Success = 0 is the default, and ProfileNotFound = 1 is the only other outcome.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Profil nicht gefunden
            /// </summary>
            ProfileNotFound = 1
        }
    }
}
