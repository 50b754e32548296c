/*
 * Defines the request and response for reading one order by id. The request carries a token and
 * OrderId. The response carries a StatusCode, a description and an OrderInfo tree with nested
 * sender, patient, insurance and other sections. OrderInfo is the shared order shape: the GetList,
 * GetListByMultipleOrderGuid, GetListByPatientId and GetListBySenderId responses return arrays of
 * it, and UpdateByIdRequest sends it back for changes. Most nested sections start as new
 * instances. The patient's Age goes through a private JSON property, so an age read from incoming
 * data overrides the one computed from DateOfBirth.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// Token satisfies INeedTokenRequest, and OrderId names the single order to load.
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int OrderId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// The numeric values are part of the contract. Success is 0, so a response whose Status is
        /// never assigned reads as Success.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            OrderNotFound = 1,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Order has no initializer, so it stays null unless the handler fills it.
        /// </summary>
        public OrderInfo Order { get; set; }

        /// <summary>
        /// The four list responses and UpdateByIdRequest reuse this class, so adding, renaming or
        /// retyping a member changes all of those contracts at once.
        /// </summary>
        public class OrderInfo
        {
            public int Id { get; set; }
            public string Diagnosis { get; set; }
            public string ResultAndMedication { get; set; }
            public string MedicationAtTaking { get; set; }
            public bool IsAccident { get; set; }
            public bool IsInfection { get; set; }
            public bool IsEmergency { get; set; }
            /// <summary>
            /// AdditionalRecipients has no initializer, unlike the section objects further down, so
            /// it is null on a new OrderInfo and must be checked before iterating.
            /// </summary>
            public List<OrderAdditionalRecipientInfo> AdditionalRecipients { get; set; }
            public bool IsSER { get; set; }
            public bool IsSgb16 { get; set; }
            public bool IsSgb116b { get; set; }
            public DateTime? TakingDateTime { get; set; }
            public bool IsTransferred { get; set; }
            /// <summary>
            /// IsValid is nullable, which gives it a third state, null, besides true and false.
            /// </summary>
            public bool? IsValid { get; set; }
            public string BillingArea { get; set; }
            public string InsurantNumber { get; set; }
            public string InsurantIdent { get; set; }
            public InsuranceProviderSettlementSection InsuranceProviderSettlementSection { get; set; }
            public InsuranceProviderSettlementArea InsuranceProviderSettlementArea { get; set; }
            public KindOfInsurance KindOfInsurance { get; set; }
            public string SktAdditionalInfo { get; set; }
            public string BillingVknr { get; set; }
            public string Wop { get; set; }
            public AccountType TypeOfAccount { get; set; }
            public PrivateTariff PrivateTariff { get; set; }
            public int State { get; set; }
            public DateTime? Created { get; set; }
            public CreationOrigin CreationOrigin { get; set; }
            public DateTime? LastModified { get; set; }
            public DateTime? Approved { get; set; }
            public DateTime? SendingBlockedUntil { get; set; }
            public DateTime? Sent { get; set; }
            public DateTime? ResultReceived { get; set; }
            public DateTime? Canceled { get; set; }
            public TypeOfTreatment TypeOfTreatment { get; set; }
            public int? ExclusionNumberId { get; set; }
            public string InternalNote { get; set; }
            public bool AlternateProcedure { get; set; }
            /// <summary>
            /// A new OrderInfo reports ExaminationMethod.Unknown until a method is assigned,
            /// whatever numeric value that member has.
            /// </summary>
            public ExaminationMethod MethodOfExamination { get; set; } = ExaminationMethod.Unknown;
            /// <summary>
            /// ExaminationReason and its specification are nullable enums, so null means no value
            /// rather than the enum's first member.
            /// </summary>
            public ExaminationReason? ExaminationReason { get; set; }
            public ExaminationReasonSpecification? ExaminationReasonSpecification { get; set; }
            public string AsvTeamNumberFirstInducer { get; set; }
            public string MultipleOrderGuid { get; set; }
            /// <summary>
            /// DebuggerBrowsable Never hides this backing field, so debugger views show the value
            /// once, through OperationDate. The same holds for _incapacityForWorkUntil.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private DateTime? _operationDate;
            public DateTime? OperationDate { get => _operationDate; set => _operationDate = value; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private DateTime? _incapacityForWorkUntil;
            public DateTime? IncapacityForWorkUntil { get => _incapacityForWorkUntil; set => _incapacityForWorkUntil = value; }
            public int AdditionalLabelsCount { get; set; }
            public CurrentOrderStatus CurrentStatus { get; set; }
            public bool HasOtherInvoiceRecipient { get; set; }
            public int? SelectedHzvContractId { get; set; }
            public string RetrievalCode { get; set; }
            public fenlaNex.Core.Common.Request.SettlementTypeOptionsMask SettlementTypeOptions { get; set; }
            public int[] ManuallyDeletedCollectiveInvoiceTypes { get; set; }
            public int? ApprovedBy { get; set; }
            public int? OrderTemplateId { get; set; }
            public string OrderHexCode { get; set; }
            public bool OrderUsesManualHzvCheck { get; set; }
            public int KtabValidationHashCode { get; set; }
            public bool UsesComplexServices { get; set; }
            public int? SelectedComplexServiceId { get; set; }
            public TypeOfTreatment InitialTypeOfTreatment { get; set; }
            public bool IsPvsRelevant { get; set; }
            public bool HasMinersAssociationNumber { get; set; }
            public string OrderGuid { get; set; }
            public bool CanPreprintOrder { get; set; }
            public bool CanPreprintLabels { get; set; }
            public string KisPatientId { get; set; }
            public string KisVisitNumber { get; set; }

            /// <summary>
            /// Each section starts as a fresh instance, so nested members such as Patient.Lastname
            /// can be set on a new OrderInfo without creating the section first. TransferTo starts
            /// null.
            /// </summary>
            public OrderSenderInfo Sender { get; set; } = new OrderSenderInfo();
            public OrderPatientInfo Patient { get; set; } = new OrderPatientInfo();
            public OrderHurriedInfo Hurried { get; set; } = new OrderHurriedInfo();
            public OrderDoctorInfo Doctor { get; set; } = new OrderDoctorInfo();
            public OrderFirstInducerInfo FirstInducer { get; set; } = new OrderFirstInducerInfo();
            public OrderInvoiceRecipientInfo InvoiceRecipient { get; set; } = new OrderInvoiceRecipientInfo();
            /// <summary>
            /// FeeRegulations is a plain enum value, not a section object, and starts at
            /// FeeRegulations.Unknown.
            /// </summary>
            public FeeRegulations FeeRegulations { get; set; } = FeeRegulations.Unknown;
            public OrderExternalCreatorInfo ExternalCreator { get; set; } = new OrderExternalCreatorInfo();
            public OrderDoctorStampInfo DoctorStamp { get; set; } = new OrderDoctorStampInfo();
            public OrderInsuranceInfo Insurance { get; set; } = new OrderInsuranceInfo();
            public string TransferTo { get; set; } = null;
        }

        public class OrderSenderInfo
        {
            public int Id { get; set; }
            public string Lanr { get; set; }
            public string Bsnr { get; set; }
            public int? CollaborativeLaboratoryId { get; set; }
            public int ClientId { get; set; }
            public bool UseElvMultipleSelection { get; set; }
            /// <summary>
            /// This is true only when Bsnr is non-null and begins with "00". "00123" gives true,
            /// "10023" gives false, and a null Bsnr falls through ?? to false. It has no setter, so
            /// incoming data cannot assign it; change Bsnr instead.
            /// </summary>
            public bool IsSgb116b => Bsnr?.StartsWith("00") ?? false;
            public bool IsHospitalSender { get; set; }
            /// <summary>
            /// A new sender reports OrderEntryMaskVersion.Version1 until another version is
            /// assigned.
            /// </summary>
            public OrderEntryMaskVersion OrderEntryMaskVersion { get; set; } = OrderEntryMaskVersion.Version1;
        }

        public class OrderPatientInfo
        {
            public int? Id { get; set; }
            public string Weight { get; set; }
            public string Height { get; set; }
            public DmpIdentifier DmpIdentifier { get; set; }
            public SpecialPersonGroup SpecialPersonGroup { get; set; }
            public string AdditionalName { get; set; }
            public string PreWord { get; set; }
            public string Firstname { get; set; }
            public string Lastname { get; set; }
            /// <summary>
            /// DateOfBirth feeds the fallback in Age whenever no explicit age has been stored.
            /// </summary>
            public DateZero DateOfBirth { get; set; }
            public string Title { get; set; }
            public Gender Gender { get; set; }
            public string ExternalNumber { get; set; }
            public string ValidityDate { get; set; }
            public bool IsHzvPatient { get; set; }
            public DateTime? WeightMeasureDate { get; set; }
            public DateTime? HeightMeasureDate { get; set; }
            public string PhoneNumber { get; set; }
            public string Email { get; set; }
            public string KisPatientId { get; set; }

            /// <summary>
            /// Newtonsoft.Json reads and writes "Age" through this private property. Writing emits
            /// the value of Age, whether explicit or computed. Reading stores into _age, so an age
            /// in incoming JSON replaces the computed one. A serialize-then-deserialize round trip
            /// therefore freezes the age computed at serialization time into _age.
            /// </summary>
            [JsonProperty("Age")]
            private int? AgeSetter { get => Age; set => _age = value; }

            /// <summary>
            /// _age stays null unless set through AgeSetter. A JSON "Age": null also leaves it
            /// null, so the computed age is kept.
            /// </summary>
            private int? _age = null;
            /// <summary>
            /// JsonIgnore keeps this public getter out of JSON and leaves the "Age" name to
            /// AgeSetter. With no setter here, AgeSetter is the only way to store an age.
            /// </summary>
            [JsonIgnore]
            public int? Age
            {
                get
                {
                    // An explicit _age wins: with _age = 42 this returns 42 whatever DateOfBirth
                    // holds. Otherwise the value is recomputed on every read against the local
                    // DateTime.Now, so the result depends on the clock at the moment of the read.
                    return _age ?? DateOfBirth.CalculateAge(DateTime.Now);
                }

            }

            public string Department { get; set; }

            public class PatientPregnancyInfo
            {
                /// <summary>
                /// Every pregnancy field is nullable, so each can be left unset independently of
                /// the others.
                /// </summary>
                public bool? IsPregnant { get; set; }
                public int? Week { get; set; }
                public int? Day { get; set; }
                public DateTime? FirstDayOfLastCycle { get; set; }
                public DateTime? CalculatedBirth { get; set; }
            }
            /// <summary>
            /// Pregnancy, and further down Address and PostBox, start as fresh instances like the
            /// order's sections, so their members can be set directly on a new patient.
            /// </summary>
            public PatientPregnancyInfo Pregnancy { get; set; } = new PatientPregnancyInfo();

            public class PostBoxInfo
            {
                public string PostBox { get; set; }
                public string Zip { get; set; }
                public string City { get; set; }
                public string CountryCode { get; set; }
            }
            public class PatientAddressInfo
            {
                public string Street { get; set; }
                public string Number { get; set; }
                public string Zip { get; set; }
                public string City { get; set; }
                public string CountryCode { get; set; }
            }

            public PatientAddressInfo Address { get; set; } = new PatientAddressInfo();
            public PostBoxInfo PostBox { get; set; } = new PostBoxInfo();
        }

        public class OrderHurriedInfo
        {
            public bool IsHurried { get; set; }
            public string Phone { get; set; }
            public string Fax { get; set; }
        }

        public class OrderDoctorInfo
        {
            public int? Id { get; set; }
            public string Fullname { get; set; }
        }

        public class OrderFirstInducerInfo
        {
            public string Lanr { get; set; }
            public string Bsnr { get; set; }
        }

        public class OrderInsuranceInfo
        {
            public string Ident { get; set; }
            public string Name { get; set; }
            public string PrintName { get; set; }

            public DateTime? LastReadDayOfInsuranceCard { get; set; }
            public DateTime? InsuranceStart { get; set; }
            public DateTime? InsuranceEnd { get; set; }
        }

        public class OrderInvoiceRecipientInfo
        {
            public string Title { get; set; }
            public string Firstname { get; set; }
            public string Name { get; set; }
            public string Street { get; set; }
            public string Zip { get; set; }
            public string City { get; set; }
            public string CountryCode { get; set; }
        }

        public class OrderExternalCreatorInfo
        {
            public string Ident { get; set; }
            public string Name { get; set; }
            public DateTime? ExportDate { get; set; }
        }

        public class OrderDoctorStampInfo
        {
            public int? Id { get; set; }
            public string Text { get; set; }
        }

        public class OrderAdditionalRecipientInfo
        {
            public int? Id { get; set; }
            public AdditionalRecipientType Type { get; set; }
            public string Recipient { get; set; }
        }
    }
}
