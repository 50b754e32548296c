/*
 * Answers a single patient lookup with a Status, its description and, in Patient, the patient
 * record. The PatientInfo shape is reused by the patient create and update requests and by the
 * patient list responses. Age is worked out from DateOfBirth each time it is read, unless a value
 * for it came in through JSON. In that case the stored value is returned instead.
 */
using System;
using Newtonsoft.Json;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Success is 0, so a new response reads as Success until Status is set to something else.
        /// </summary>
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public PatientInfo Patient { get; set; }

        public class PatientInfo
        {
            public int Id { get; set; }
            public int SenderId { get; set; }
            public string AddName { get; set; }
            public string PreWord { get; set; }
            public string Firstname { get; set; }
            public string Lastname { get; set; }
            public bool IsHzvPatient { get; set; }
            public DateZero DateOfBirth { get; set; }
            public string Title { get; set; }
            public Gender Gender { get; set; }
            public string PatientNumber { get; set; }
            public string CountryCode { get; set; }
            public string Street { get; set; }
            public string Number { get; set; }
            public string City { get; set; }
            public string Zip { get; set; }
            public string PostBox { get; set; }
            public string PostBoxZip { get; set; }
            public string PostBoxCity { get; set; }
            public string PostBoxCountryCode { get; set; }
            public string ValidityDate { get; set; }
            public string InsurantIdent { get; set; }
            public DateTime? ModifiedOn { get; set; }
            public DateTime? DeletedOn { get; set; }
            /// <summary>
            /// Stores an Age that arrived through deserialization. While it stays null, every read
            /// of Age computes the value again.
            /// </summary>
            private int? _age = null;
            /// <summary>
            /// Json.NET skips this property, so the age is written only once, under the name Age,
            /// through AgeSetter below.
            /// </summary>
            [JsonIgnore]
            public int? Age {
                // Returns the stored value when there is one. Otherwise it asks DateOfBirth for
                // the age at the current local time, so a computed result depends on when it is
                // read.
                get { return _age ?? DateOfBirth.CalculateAge(DateTime.Now); }
            }
            /// <summary>
            /// Json.NET uses this private property because of the attribute. Serializing reads Age,
            /// stored or computed, and writes it as Age. Deserializing puts the incoming number
            /// into _age, and from then on Age returns it. An explicit null in the JSON sets _age
            /// back to null, so Age is computed again.
            /// </summary>
            [JsonProperty("Age")]
            private int? AgeSetter { get => Age; set => _age = value; }
            public string InsuranceIdent { get; set; }
            public AccountType AccountType { get; set; }
            public bool IsVivyPatient { get; set; }
            public string PhoneNumber { get; set; }
            public string Email { get; set; }
        }

        /// <summary>
        /// Status values. 0 is the enum default as well as Success, so a freshly built response
        /// already reports success.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Patienten-Info nicht gefunden
            /// </summary>
            PatientNotFound = 1
        }
    }
}
