/*
 * Holds the result of looking up one laboratory: a status code, a status text, and a
 * LaboratoryInfo with the laboratory's settings. LaboratoryInfo groups related settings into
 * nested classes for address, contact data, order number rules, units, result display, site,
 * settlement types and contact persons. GetListResponse returns an array of LaboratoryInfo, and
 * UpdateByIdRequest sends one back for an update. Adding, renaming or retyping a property here
 * therefore changes the read, list and update contracts together.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    /// <summary>
    /// Callers should check Status first, because only StatusCode.Success promises that Laboratory
    /// is filled.
    /// </summary>
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Enumeration of possible status codes for this instance.
        /// All possible status codes have to be explicitly noted with a value.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Returned when the request has been completed successfully.
            /// Such instance's <see cref="GetByIdResponse.Laboratory"/>
            /// is guaranteed to be initialized.
            /// </summary>
            Success = 0,

            /// <summary>
            /// Returned if the requested <see cref="Common.Laboratory.Laboratory"/> could not be found.
            /// In such a case the caller should probably stop processing any data
            /// and assume that no laboratory exists.
            /// </summary>
            LaboratoryNotFound = 1
        }

        /// <summary>
        /// Details status information of the 
        /// execution of this operation. Expect
        /// StatusCode.Success on conventional
        /// execution.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Description of the one of the possible
        /// error codes.
        /// This property is informative and has not to
        /// be used for verification. Altering
        /// </summary>
        public string StatusDescription { get; set; }


        /// <summary>
        /// Retrieved information of the laboratory. This 
        /// property is guaranteed to be initialized if 
        /// <see cref="Status"/> is equal to <see cref="StatusCode.Success"/>
        /// </summary>
        public LaboratoryInfo Laboratory { get; set; }

        /// <summary>
        /// The same record is both the read result and the input of UpdateByIdRequest. Any property
        /// added here is also something a client can send back in an update.
        /// </summary>
        public class LaboratoryInfo
        {
            /// <summary>
            /// This is the laboratory's numeric key. UpdateByIdResponse declares LaboratoryNotFound
            /// for an update that names no existing laboratory.
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// An update can be rejected with
            /// UpdateByIdResponse.StatusCode.LaboratoryIdentAlreadyUsed, so this value is expected
            /// to be unique among laboratories.
            /// </summary>
            public string Ident { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public AddressInfo Address { get; set; }
            public ContactInfo Contact { get; set; }
            public string Language { get; set; }
            /// <summary>
            /// UpdateByIdResponse declares OrderNumberLengthInvalid and OrderNumberFormatInvalid,
            /// which relate to OrderNumberInfo.Length and OrderNumberInfo.Format.
            /// </summary>
            public OrderNumberInfo OrderNumber { get; set; }
            /// <summary>
            /// This is nullable. Null means no default section is set, which is not the same as a
            /// section id of 0.
            /// </summary>
            public int? DefaultSectionId { get; set; }
            public bool CanResultDocumentsDownloaded { get; set; }
            public DocumentDownloadViewOptions ResultDocumentDownloadView { get; set; }
            public UnitsInfo Units { get; set; }
            public LabelMode LabelMode { get; set; }
            public bool UseNewLabelForSubsequentDocuments { get; set; }
            public RequestSupport RequestSupport { get; set; }
            public SubsequentRequestStopType SubsequentRequestStop { get; set; }
            public bool AllowSubsequentRequests { get; set; }
            public bool PrintOnlySubsequentRequests { get; set; }
            public bool AllowAdditionalMaterials { get; set; }
            /// <summary>
            /// This is nullable, so "no limit given" (null) stays distinct from an explicit 0
            /// hours.
            /// </summary>
            public int? MaximumSubsequentRequestHours { get; set; }
            public ResultDisplayInfo ResultDisplay { get; set; }
            public SiteInfo Site { get; set; }
            public string RequestDirectoryUrl { get; set; }
            public bool FocusAdditionalFields { get; set; }
            public bool AllowPrintBeforeFinalized { get; set; }
            public SampleCalculation SampleCalculation { get; set; }
            public ResultDocumentArchivingBehavior ResultDocumentArchivingBehavior { get; set; }
            /// <summary>
            /// UpdateByIdResponse declares ResultDocumentArchivePathNotSpecified, so an update can
            /// be refused when this path is missing.
            /// </summary>
            public string ResultDocumentArchivePath { get; set; }
            public OrderGenerationOptions OrderGeneration { get; set; }
            public LocalizationSortOrder LocalizationSortOrder { get; set; }
            public string AdditionalMaterialLabel { get; set; }
            public string AdditionalMaterialName { get; set; }
            public string KvConnectAddress { get; set; }
            public int MaxTakingHoursInPast { get; set; }
            public AllowOrderCancellationType AllowOrderCancellationType { get; set; }
            public int MaxOrderCancellationTime { get; set; }
            public CancelRequestStopType CancelStopType { get; set; }
            public int? CostEstimateDocumentId { get; set; }
            /// <summary>
            /// The dictionary holds at most one SettlementTypeInfo per SettlementType key. Each
            /// value also repeats its type in SettlementTypeInfo.SettlementType.
            /// </summary>
            public IDictionary<SettlementType, SettlementTypeInfo> SettlementTypeInformation { get; set; }
            /// <summary>
            /// Nothing here initializes this sequence, so it is null unless it is set.
            /// </summary>
            public IEnumerable<LaboratoryContactInfo> LaboratoryContacts { get; set; }
            public bool HzvUsesCollaborativeLaboratoryCoreData { get; set; }
            public bool AllowFreetextOrders { get; set; }
            public int? FreetextMaterialId { get; set; }
            public FreetextMaterialUsage FreetextMaterialUsage { get; set; }
            public int? CancellationDocumentId { get; set; }
            public bool AllowPrintMaterialLabelsAfterFinalized { get; set; }
            public string KimAddress { get; set; }
            public bool UseDefinedMaterialLabels { get; set; }
            /// <summary>
            /// The initializer gives a new or deserialized object HumanMedicine when no value is
            /// supplied, instead of the enum's zero value.
            /// </summary>
            public LaboratoryType LaboratoryType { get; set; } = LaboratoryType.HumanMedicine;
        }

        /// <summary>
        /// This is a list entry for LaboratoryContacts. None of its strings carry validation
        /// attributes.
        /// </summary>
        public class LaboratoryContactInfo
        {
            public string Firstname { get; set; }
            public string Name { get; set; }
            public string Title { get; set; }
            public string Email { get; set; }
            public string Phone { get; set; }
            public string Fax { get; set; }
        }

        /// <summary>
        /// Only ResultHeading carries validation attributes in this class.
        /// </summary>
        public class ResultDisplayInfo
        {
            public bool PathoValueInRedAndBold { get; set; }
            public bool ShowLaboratoryTestIdent { get; set; }
            public NumberFormat ResultNumberFormat { get; set; }
            public bool ApplyOrderHurriedToResult { get; set; }
            public bool MapOrderEmergencyAsResultHurried { get; set; }
            public bool ApplyOrderEmergencyToResult { get; set; }
            /// <summary>
            /// These DataAnnotations attributes take effect only where a validator runs on the
            /// object. In that case, null, empty or whitespace-only text fails Required, and a
            /// heading of 256 characters fails MaxLength(255).
            /// </summary>
            [Required]
            [MaxLength(255)]
            public string ResultHeading { get; set; }
        }

        public class AddressInfo
        {
            public string Street { get; set; }
            public string HouseNumber { get; set; }
            public string AddressSupplement { get; set; }
            public string CountryCode { get; set; }
            public string Zip { get; set; }
            public string City { get; set; }
        }

        public class ContactInfo
        {
            public string Website { get; set; }
            public string Email { get; set; }
            public string Phone { get; set; }
            public string Fax { get; set; }
        }

        /// <summary>
        /// Groups the settings that an update checks with OrderNumberLengthInvalid and
        /// OrderNumberFormatInvalid.
        /// </summary>
        public class OrderNumberInfo
        {
            public string Format { get; set; }
            /// <summary>
            /// This is a plain int, so it is 0 when it is not supplied.
            /// </summary>
            public int Length { get; set; }
            public string LocationIdent { get; set; }
            public OrderNumberAllocation Allocation { get; set; }
        }

        public class UnitsInfo
        {
            public string Weight { get; set; }
            public string Height { get; set; }
            public string Material { get; set; }
        }

        public class SiteInfo
        {
            public string Bsnr { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// This is the value type of SettlementTypeInformation. DocumentId is a non-nullable int
        /// and reads 0 when unset.
        /// </summary>
        public class SettlementTypeInfo
        {
            public int DocumentId { get; set; }
            public SettlementType SettlementType { get; set; }
            public bool ShouldCreateSeparateOrder { get; set; }
        }
    }
}
