/*
 * Lists profiles per form. Each entry pairs a FormId with a ProfileInfo taken from the profile
 * GetByIdResponse.
 */
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Profile
{
    public class GetListByMultipleFormIdsResponse : IStatusCodeResponse<GetListByMultipleFormIdsResponse.StatusCode>
    {
        public GetListByMultipleFormIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ProfileForFormInfo[] Entries { get; set; }

        /// <summary>
        /// Keeps the form id next to its profile, so a caller can match each entry back to one of
        /// the FormIds it sent.
        /// </summary>
        public class ProfileForFormInfo
        {
            public int FormId { get; set; }
            public GetByIdResponse.ProfileInfo Profile { get; set; }
        }

        /// <summary>
        /// The only value is Success = 0, the default of an unset Status.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0
        }
    }
}
