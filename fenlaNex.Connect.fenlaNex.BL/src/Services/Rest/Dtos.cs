/*
 * Request and answer shapes for the REST clients, written and read with their shared JSON
 * settings. Members left null are omitted, while non-nullable members such as plain enums, ints
 * and bools are always sent, at their zero or false default when unset. Enums cross the wire by
 * member name, so the names matter and the numbers only decide the default. The selection answer
 * types start with empty lists, so a 300 body that lacks a list or sends null for it still yields
 * an empty collection.
 */
using System;
using System.Collections.Generic;

// Hand-written replacements for the lost NSwag DTOs of fenlaNex #web V3: only the operations and members
// the transform plugin uses (Services/V3 in fenlaNex.Connect.ValraRo.TI.BL is an older generation of the
// same shapes). Enums travel by name (the clients serialize with a StringEnumConverter).
namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    /// <summary>
    /// An unset OperatingSystem is sent as "Unknown", the zero member.
    /// </summary>
    public enum LoginRequestOperatingSystem { Unknown = 0, Ios = 1, Android = 2, Windows = 3 }

    public enum LoginRequestLayoutEngine { None = 0, Minimalistic = 1, Full = 2, ExternalApplication = 3 }

    /// <summary>
    /// Body of AuthorizeAsync. OperatingSystem, DocumentFormat, LabelFormat, LabelDpi and
    /// LayoutEngine are non-nullable and always sent; the string members are omitted when null.
    /// </summary>
    public class LoginRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string DeviceKey { get; set; }
        public LoginRequestOperatingSystem OperatingSystem { get; set; }
        public string OperatingSystemVersion { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceName { get; set; }
        public string AdditionalInformation { get; set; }
        public LoginRequestDocumentFormat DocumentFormat { get; set; }
        public LoginRequestLabelFormat LabelFormat { get; set; }
        public int LabelDpi { get; set; }
        public LoginRequestLayoutEngine LayoutEngine { get; set; }
        public string PushConnectionId { get; set; }
    }

    /// <summary>
    /// Result of AuthorizeAsync; RequiresSecondFactor stays null when the answer does not contain
    /// it, which is distinct from false.
    /// </summary>
    public class LoginResponse
    {
        public string Token { get; set; }
        public bool? RequiresSecondFactor { get; set; }
    }

    /// <summary>
    /// Body of Authorize2FAsync; MarkDeviceAsTrusted is always sent, and is false when not set.
    /// </summary>
    public class TwoFactorAuthorizationRequest
    {
        public string Code { get; set; }
        public bool MarkDeviceAsTrusted { get; set; }
    }

    /// <summary>View and View2 must keep the same names with the same values (TransformPlugin casts one to the other).</summary>
    public enum View { Dashboard = 0, ResultOverview = 1, OpenOrder = 2 }

    /// <summary>
    /// As a query value it goes out through ToString, so View2.ResultOverview becomes
    /// "view=ResultOverview".
    /// </summary>
    public enum View2 { Dashboard = 0, ResultOverview = 1, OpenOrder = 2 }

    /// <summary>
    /// JSON body of GetUrlForPatientAsync; Gender is non-nullable and always written, while unset
    /// strings are omitted.
    /// </summary>
    public class RequestUrlForViewPatientInformation
    {
        public string Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string DateOfBirth { get; set; }
        public RequestUrlForViewPatientInformationGender Gender { get; set; }
    }

    /// <summary>
    /// One item of the 300 selection answer of the URL calls, read into the Result of the thrown
    /// FenlaNexApiException.
    /// </summary>
    public class RequestUrlForViewAdditionalIdentification
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// One item of the GetTypes answer.
    /// </summary>
    public class DocumentType
    {
        public string Id { get; set; }
        public string Group { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Body of SaveExportOrderNotificationDocumentAsync; Json.NET writes File as a base64 string,
    /// and a null TimeStamp is left out.
    /// </summary>
    public class SaveExportOrderNotificationDocumentRequest
    {
        public string Path { get; set; }
        public string Extension { get; set; }
        public byte[] File { get; set; }
        public DateTimeOffset? TimeStamp { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// An unset InitStep is sent as "Patient", the zero member.
    /// </summary>
    public enum OrderPrepareRequestInitStep { Patient = 0, OrderData = 1, Requests = 2, Material = 3 }

    /// <summary>
    /// Body of PrepareAsync; SenderIdentifier and DoctorIdentifier are omitted when null, and
    /// InitStep is always sent.
    /// </summary>
    public class OrderPrepareRequest
    {
        public string CreatorIdent { get; set; }
        public string CreatorFriendlyName { get; set; }
        public ICollection<OrderPrepareOrder> Orders { get; set; }
        public string SenderIdentifier { get; set; }
        public string DoctorIdentifier { get; set; }
        public OrderPrepareRequestInitStep InitStep { get; set; }
    }

    /// <summary>
    /// Result of PrepareAsync on 200 or 201; null when the body is empty.
    /// </summary>
    public class OrderPrepareResponse
    {
        public string OrderId { get; set; }
        public string DetailsUrl { get; set; }
    }

    /// <summary>
    /// Result of the selection exception that PrepareAsync throws on 300.
    /// </summary>
    public class OrderPrepareSelectionResponse
    {
        public ICollection<OrderPrepareSelectionSender> Senders { get; set; } = new List<OrderPrepareSelectionSender>();
    }

    /// <summary>
    /// With Flags, the StringEnumConverter reads and writes combined values as comma-separated
    /// names; a name not declared here makes deserialization of the answer throw.
    /// </summary>
    [Flags]
    public enum OrderPrepareSelectionSenderAttributes { None = 0, Preselected = 1 }

    [Flags]
    public enum OrderPrepareSelectionDoctorAttributes { None = 0, Preselected = 1 }

    public class OrderPrepareSelectionSender
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
        public OrderPrepareSelectionSenderAttributes Attributes { get; set; }
        /// <summary>
        /// Starts empty, so a sender without doctors in the answer has an empty list, not null.
        /// </summary>
        public ICollection<OrderPrepareSelectionDoctor> Doctors { get; set; } = new List<OrderPrepareSelectionDoctor>();
    }

    public class OrderPrepareSelectionDoctor
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
        public OrderPrepareSelectionDoctorAttributes Attributes { get; set; }
    }

    /// <summary>One patient's order in an OrderPrepareRequest.</summary>
    public class OrderPrepareOrder
    {
        public OrderPrepareOrderDetails Order { get; set; }
        public OrderPrepareOrderPatient Patient { get; set; }
        public ICollection<OrderPrepareOrderAttachment> Attachments { get; set; }
    }

    /// <summary>
    /// Used as a nullable member in OrderPrepareOrderDetails, so a null State is left out instead
    /// of being sent as "Unknown".
    /// </summary>
    public enum OrderPrepareOrderDetailsState { Unknown = 0, Normal = 1, Important = 2, VeryImportant = 3 }

    /// <summary>
    /// Every member is nullable or a reference, so anything not set is omitted; patient weight and
    /// height are sent as strings.
    /// </summary>
    public class OrderPrepareOrderDetails
    {
        public string Lanr { get; set; }
        public string Bsnr { get; set; }
        public OrderPrepareInsuranceInfo Insurance { get; set; }
        public OrderPrepareInvoiceRecipientInfo InvoiceRecipient { get; set; }
        public OrderPrepareFirstInducerInfo FirstInducer { get; set; }
        public OrderPreparePregnancyInfo Pregnancy { get; set; }
        public ICollection<string> Diagnosis { get; set; }
        public ICollection<string> ResultAndMedication { get; set; }
        public ICollection<string> MedicationIntakeAtTimeOfSampling { get; set; }
        public string ExclusionNumber { get; set; }
        /// <summary>
        /// Nullable flags: null leaves the flag out, which keeps "not stated" apart from false.
        /// </summary>
        public bool? Accident { get; set; }
        public bool? Infection { get; set; }
        public bool? Hurried { get; set; }
        public bool? ReducedEntitlement { get; set; }
        public bool? Sgb116b { get; set; }
        public DateTimeOffset? TakingDateTime { get; set; }
        public DateTimeOffset? FirstDayOfLastCycle { get; set; }
        public OrderPrepareOrderDetailsState? State { get; set; }
        public OrderPrepareOrderDetailsTreatmentType? TreatmentType { get; set; }
        public OrderPrepareOrderDetailsDmpIdentifier? DmpIdentifier { get; set; }
        public OrderPrepareOrderDetailsSpecialPersonGroup? SpecialPersonGroup { get; set; }
        public OrderPrepareOrderDetailsFeeRegulations? FeeRegulations { get; set; }
        public string PatientWeight { get; set; }
        public DateTimeOffset? PatientWeightMeasureDate { get; set; }
        public string PatientHeight { get; set; }
        public DateTimeOffset? PatientHeightMeasureDate { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string AdditionalRecipient { get; set; }
        /// <summary>
        /// Null and empty differ on the wire: null is omitted, while an empty list is sent as [];
        /// the mapper turns empty lists into null.
        /// </summary>
        public ICollection<OrderPrepareOrderRequest> OrderRequests { get; set; }
        public ICollection<OrderPrepareAdditionalFields> AdditionalFields { get; set; }
    }

    public class OrderPrepareOrderRequest
    {
        public string Form { get; set; }
        public ICollection<string> Requests { get; set; }
    }

    public class OrderPrepareAdditionalFields
    {
        public string AdditionalFieldKey { get; set; }
        public ICollection<string> ValueList { get; set; }
    }

    /// <summary>
    /// Gender is nullable here, unlike in RequestUrlForViewPatientInformation and
    /// ScreeningPrepareItem, so an unset value is omitted.
    /// </summary>
    public class OrderPrepareOrderPatient
    {
        public string AdditionalName { get; set; }
        public string PreWord { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string DateOfBirth { get; set; }
        public string Title { get; set; }
        public OrderPrepareOrderPatientGender? Gender { get; set; }
        public OrderPrepareAddress Address { get; set; }
        public OrderPreparePostBox PostBox { get; set; }
        public string ExternalPatientId { get; set; }
        public bool? IsHzvPatient { get; set; }
    }

    public class OrderPrepareAddress
    {
        public string CountryCode { get; set; }
        public string Street { get; set; }
        public string Number { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
    }

    public class OrderPreparePostBox
    {
        public string PostBox { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public string CountryCode { get; set; }
    }

    /// <summary>
    /// Data is written as a base64 string.
    /// </summary>
    public class OrderPrepareOrderAttachment
    {
        public string Name { get; set; }
        public byte[] Data { get; set; }
    }

    public class OrderPrepareFirstInducerInfo
    {
        public string Lanr { get; set; }
        public string Bsnr { get; set; }
    }

    /// <summary>
    /// Sent by name when set; the property that uses it is nullable, so an unset value is omitted.
    /// </summary>
    public enum OrderPrepareInsuranceInfoInsuranceType { Unknown = 0, Member = 1, FamilyInsurance = 2, Pensioner = 3 }

    public enum OrderPrepareInsuranceInfoPrivateTariff { Unknown = 0, Private = 1, Post = 2, KVB = 3 }

    public class OrderPrepareInsuranceInfo
    {
        public string InsurantId { get; set; }
        public string BillingVKNR { get; set; }
        public string HealthInsuranceNumber { get; set; }
        public DateTimeOffset? InsuranceCoverageEnding { get; set; }
        public DateTimeOffset? InsuranceCoverageBeginning { get; set; }
        public string HealthInsuranceName { get; set; }
        public DateTimeOffset? LastReadTimeOfInsuranceCard { get; set; }
        public string InsurantNumber { get; set; }
        public OrderPrepareInsuranceInfoAccountType? AccountType { get; set; }
        public OrderPrepareInsuranceInfoInsuranceType? InsuranceType { get; set; }
        public string Wop { get; set; }
        public string CostCarrierBillingSection { get; set; }
        public OrderPrepareInsuranceInfoPrivateTariff? PrivateTariff { get; set; }
    }

    public class OrderPrepareInvoiceRecipientInfo
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
    }

    /// <summary>
    /// Both durations and the flag are nullable; the mapper leaves the whole object null when there
    /// is no pregnancy information.
    /// </summary>
    public class OrderPreparePregnancyInfo
    {
        public int? DurationWeeks { get; set; }
        public int? DurationDays { get; set; }
        public bool? IsPregnant { get; set; }
    }

    /// <summary>
    /// An unset IdType is sent as "Unknown" because the property is non-nullable.
    /// </summary>
    public enum ScreeningPrepareItemIdType { Unknown = 0, IdCard = 1, Passport = 2, CompanyCard = 3 }

    /// <summary>
    /// JSON body of CreateScreeningOrderAsync; the strings are omitted when null.
    /// </summary>
    public class ScreeningPrepareItem
    {
        public string Title { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string DateOfBirth { get; set; }
        /// <summary>The order model's gender; it goes out by name like ScreeningPrepareItemGender.</summary>
        public global::fenlaNex.Core.Api.V2.Common.Gender Gender { get; set; }
        public string Street { get; set; }
        public string Number { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public string CountryCode { get; set; }
        public string Department { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string IdNumber { get; set; }
        public ScreeningPrepareItemIdType IdType { get; set; }
    }
}
