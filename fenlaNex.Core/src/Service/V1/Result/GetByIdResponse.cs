/*
 * Defines the wire shape of a lookup for one result: a status code, a text description and a
 * ResultInfo payload holding the result's fields plus nested patient, sender and laboratory
 * records. ResultInfo is reused as the entry type of the list responses and as the payload of
 * UpdateRequest in this namespace, so adding or renaming a field here changes all of those
 * messages. PatientInfo derives Age from DateOfBirth unless an explicit age was supplied.
 * Newtonsoft.Json attributes route both the reading and the writing of Age through one private
 * property.
 */
using System;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common;
using fenlaNex.Core.Components;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.Result
{
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Success is 0, the enum's default, so a response that is constructed but never given a
        /// Status reports Success.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ResultInfo Result { get; set; }

        public class ResultInfo
        {
            public int Id { get; set; }
            public int SenderId { get; set; }
            /// <summary>
            /// DoctorId and the other nullable ids and dates are sent as null when absent, which
            /// keeps "not set" apart from 0 or DateTime.MinValue.
            /// </summary>
            public int? DoctorId { get; set; }
            public int PatientId { get; set; }
            public int LaboratoryId { get; set; }
            public string Diagnosis { get; set; }
            public string PatInfo { get; set; }
            public string Ident { get; set; }
            public DateTime? LabDate { get; set; }
            public string LabNo { get; set; }
            public DateTime ReportDate { get; set; }
            public string Type { get; set; }
            public string Client { get; set; }
            public string Notes { get; set; }
            public bool AreNotesFormatted { get; set; }
            public int PushCheck { get; set; }
            public DateTime? PushTime { get; set; }
            public DateTime? Taking { get; set; }
            public bool Patho { get; set; }
            public bool IsHighPatho { get; set; }  //high pathocertainty
            public bool IsHurried { get; set; }
            public bool Archived { get; set; }
            public TypeOfResult TypeOfResult { get; set; }
            public DateTime Created { get; set; }
            public PatientInfo Patient { get; set; }
            public string SenderReference { get; set; }
            public int? ConfirmedBy { get; set; }
            public DateTime? Confirmed { get; set; }
            public int? ConfirmedDeviceId { get; set; }
            public DateTime? ConfirmationExported { get; set; }
            public string ValidatedByName { get; set; }
            public string ValidatedByShortcut { get; set; }
            public int? OrderId { get; set; }
            public bool IsEmergency { get; set; }
            public bool DropDataIfExists { get; set; }
            public bool DropDocumentsIfExist { get; set; }
            /// <summary>
            /// The initializer matches the bool default, so a result built without setting this
            /// reads false.
            /// </summary>
            public bool MustBeConfirmed { get; set; } = false;
            public string RetrievalCode { get; set; }

            public SenderInfo Sender { get; set; }
            public LaboratoryInfo Laboratory { get; set; }
            public string SourceLanguageCode { get; set; }       //!< ISO Code des Sprache des Originaldokuments, z.B. de, en, fr
            public string DestinationLanguageCode { get; set; }  //!< Ziel-Sprachencode, z.B. de, en, fr
            public string KisPatientId { get; set; }             //!< Patient-ID im KIS-System
            public string KisVisitNumber { get; set; }           //!< Visitnummer im KIS-System, bezieht sich auf den Station√§ren- oder Ambulanten-Aufenthalt oder Besuch
        }

        public class PatientPregnancyInfo
        {
            public bool? IsPregnant { get; set; }
            public int? Week { get; set; }
            public int? Day { get; set; }
        }

        public class PatientInfo
        {
            public string Title { get; set; }
            public string PreWord { get; set; }
            public string Firstname { get; set; }
            public string Lastname { get; set; }
            public string AddName { get; set; }
            public DateZero DateOfBirth { get; set; }
            public Gender Gender { get; set; }
            public string City { get; set; }
            public string CountryCode { get; set; }
            public string ValidityDate { get; set; }
            public string Number { get; set; }
            public string PostBox { get; set; }
            public string PostBoxCity { get; set; }
            public string PostBoxCountryCode { get; set; }
            public string PostBoxZip { get; set; }
            public string Street { get; set; }
            public string PatNr { get; set; }
            public string Zip { get; set; }
            /// <summary>
            /// Starts as an empty instance, so a newly built PatientInfo has a non-null Pregnancy
            /// whose three values are null; a JSON null for Pregnancy still replaces it with null.
            /// </summary>
            public PatientPregnancyInfo Pregnancy { get; set; } = new PatientPregnancyInfo();

            /// <summary>
            /// Holds an age supplied from outside; while it is null, Age is computed from
            /// DateOfBirth on every read.
            /// </summary>
            private int? _age = null;
            /// <summary>
            /// Excluded from JSON so that Age is not written twice; AgeSetter carries the value
            /// under the same name.
            /// </summary>
            [JsonIgnore]
            public int? Age => _age ?? DateOfBirth.CalculateAge(DateTime.Now);
            /// <summary>
            /// Newtonsoft.Json uses private members marked with JsonProperty, so writing emits the
            /// current Age and reading stores the incoming value in _age. For example, JSON with
            /// "Age": 42 makes Age return 42 whatever DateOfBirth says. With "Age": null, _age
            /// stays null and the age is computed again from the current time at each read.
            /// </summary>
            [JsonProperty("Age")]
            private int? AgeSetter { get => Age; set => _age = value; }
        }
        /// <summary>
        /// SenderInfo and LaboratoryInfo each carry a single text field alongside the numeric
        /// SenderId and LaboratoryId in ResultInfo.
        /// </summary>
        public class SenderInfo
        {
            public string CustomerNo { get; set; }
        }
        public class LaboratoryInfo
        {
            public string LaboratoryName { get; set; }
        }
    }
}
