/*
 * Defines the token-authenticated request for one laboratory contact and the response carrying
 * LaboratoryContactInfo. That record is also used by the create, update and list messages for
 * contacts. Status is Success or ContactNotFound.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;
using System;

namespace fenlaNex.Core.Service.V1.LaboratoryContact
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryContactId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public LaboratoryContactInfo LaboratoryContact { get; set; }

        public class LaboratoryContactInfo
        {
            /// <summary>
            /// Created and Modified are non-nullable DateTime values, so they read
            /// DateTime.MinValue when they are never set.
            /// </summary>
            public DateTime Created { get; set; }
            public bool Deleted { get; set; }
            public string Fax { get; set; }
            public string Email { get; set; }
            public int Id { get; set; }
            public int LaboratoryId { get; set; }
            public DateTime Modified { get; set; }
            public string Title { get; set; }
            public string Firstname { get; set; }
            public string Name { get; set; }
            public int Order { get; set; }
            public string Phone { get; set; }
            /// <summary>
            /// Picture is a raw byte array and may be null.
            /// </summary>
            public byte[] Picture { get; set; }
            public string Position { get; set; }
            public bool ShouldBeExported { get; set; }
            /// <summary>
            /// This Status is the contact's PersonStatus, not the response's StatusCode, even
            /// though both properties share the name inside GetByIdResponse.
            /// </summary>
            public PersonStatus Status { get; set; }
        }

        public enum StatusCode
        {
            Success,
            ContactNotFound,
        }
    }
}
