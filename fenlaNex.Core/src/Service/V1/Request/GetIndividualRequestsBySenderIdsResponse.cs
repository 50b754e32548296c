/*
 * Returns individual requests grouped under a KeyInfo made of sender id and form id. Each entry
 * wraps a RequestInfo with an IsFavorite flag. KeyInfo compares by value through its Equals and
 * GetHashCode overrides, which is what lets a newly built key with the same ids find its group in
 * the ILookup. Success is the only status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using System.Linq;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetIndividualRequestsBySenderIdsResponse :
        IStatusCodeResponse<GetIndividualRequestsBySenderIdsResponse.StatusCode>
    {
        public GetIndividualRequestsBySenderIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <remarks>
        /// Memo: Please sort by the provided SenderIds.
        /// </remarks>
        public ILookup<KeyInfo, IndividualRequestInfo> Entries { get; set; }

        public class KeyInfo
        {
            /// <summary>
            /// Both ids are get-only and fixed here in the constructor, so a key's hash cannot
            /// change while the key sits in the lookup.
            /// </summary>
            public KeyInfo(int senderId, int formId)
            {
                SenderId = senderId;
                FormId = formId;
            }

            public int FormId { get; }
            public int SenderId { get; }

            /// <summary>
            /// Two keys are equal when both FormId and SenderId match. A null argument gives false,
            /// the same instance short-circuits to true, and any object that is not a KeyInfo gives
            /// false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (ReferenceEquals(this, obj))
                    return true;

                return obj is KeyInfo &&
                       ((KeyInfo)obj).FormId == FormId &&
                       ((KeyInfo)obj).SenderId == SenderId;
            }

            /// <summary>
            /// The unchecked block makes the multiplication wrap on overflow instead of throwing,
            /// even in a checked build. For example, FormId 2 and SenderId 5 give 2 × 397 = 794,
            /// and 794 ^ 5 = 799. Equal keys always give equal hashes because Equals compares the
            /// same two ids.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    var hashCode = FormId;
                    hashCode = (hashCode * 397) ^ SenderId;
                    return hashCode;
                }
            }
        }

        public class IndividualRequestInfo
        {
            public GetByIdResponse.RequestInfo Request { get; set; }
            public bool IsFavorite { get; set; }
        }

        public enum StatusCode
        {
            Success,
        }
    }
}
