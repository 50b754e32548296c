/*
 * Describes a single request: a Status that defaults to Success, and a RequestInfo holding
 * identity, ownership, pricing, display, native-material and localisation data. RequestInfo is
 * also the payload of the create, update, ident lookup and several list contracts in this
 * namespace, so a field added here travels through all of them. Nested IdentInfo,
 * NativeMaterialSettings, RequestInformationFieldInfo and UserDateInfo group related fields.
 * NativeMaterialPriceInfo is declared at namespace level rather than nested.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;
using System.Collections.Generic;
using System;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public GetByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// This is a reference-typed property, so it stays null until assigned, and a
        /// RequestNotFound response may carry no RequestInfo.
        /// </summary>
        public RequestInfo Request { get; set; }

        /// <summary>
        /// This is the shared request shape reused by CreateByTemplateRequest, UpdateByIdRequest,
        /// GetByIdentResponse and the list responses, so changing a member changes all of those
        /// contracts.
        /// </summary>
        public class RequestInfo
        {
            public int Id { get; set; }
            /// <remarks>
            /// Memo: IEC is a laboratory as well, therefore having a LaboratoryId of reference.
            /// </remarks>
            public int? LaboratoryId { get; set; }
            /// <summary>
            /// When this is set and LaboratoryId is null, the request counts as individual to one
            /// sender; see IsIndividualRequest.
            /// </summary>
            public int? SenderId { get; set; }
            /// <summary>
            /// This value is computed on each read and has no setter. It is true only when
            /// LaboratoryId is null and SenderId has a value. For example, LaboratoryId null with
            /// SenderId 5 gives true, LaboratoryId 3 with SenderId 5 gives false, and both null
            /// gives false.
            /// </summary>
            public bool IsIndividualRequest => !LaboratoryId.HasValue && SenderId.HasValue;
            /// <summary>
            /// Groups the internal, external and universal identifier strings. It is null until
            /// assigned.
            /// </summary>
            public IdentInfo Ident { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Nullable, so a request with no price is kept apart from a request priced at 0.
            /// </summary>
            public decimal? Price { get; set; }
            public string Unit { get; set; }
            public bool IsWeightAndHeightRequired { get; set; }
            public string TakingHint { get; set; }
            public string Preanalytics { get; set; }
            public string AdditionalInformationUrl { get; set; }
            public string ClinicalIndication { get; set; }
            public string Assessment { get; set; }
            /// <summary>
            /// Description and value pairs attached to the request. Each entry also repeats the
            /// RequestId of its owner.
            /// </summary>
            public IList<RequestInformationFieldInfo> RequestInformationFields { get; set; }
            public int? InitialDays { get; set; }
            public int? ServiceLocationId { get; set; }
            public bool ShowInElv { get; set; }
            public bool HighlightSearchResult { get; set; }
            public bool IsRequestable { get; set; }
            public bool HasNativeMaterials { get; set; }
            /// <summary>
            /// Holds the per-quantity price settings for native materials. It is set independently
            /// of HasNativeMaterials, so the two are not kept in step by this type.
            /// </summary>
            public IEnumerable<NativeMaterialSettings> NativeMaterialSettings { get; set; }
            /// <summary>
            /// Order during rendering.
            /// </summary>
            /// <remarks>
            /// Memo: For IECs, this should be ordered by LaboratoryId AND Order.
            /// </remarks>
            public int Order { get; set; }
            /// <summary>
            /// Non-nullable, so an instance that never had this set carries DateTime.MinValue.
            /// </summary>
            public DateTime CreatedOn { get; set; }
            /// <summary>
            /// Pairs a nullable date with the id of the user who made the change. The object itself
            /// is null until assigned.
            /// </summary>
            public UserDateInfo ModifiedOn { get; set; }
            public RequestSupport SubjectArea { get; set; }
            public ParameterTypeMask ParameterType { get; set; }
            public bool AdditionalInformationRead { get; set; }
            public bool ShouldCreateSeparateLaboratoryOrder { get; set; }
            public string PrintName { get; set; }
            /// <summary>
            /// A plain int, so it reads 0 when unset.
            /// </summary>
            public int MinimumNativeMaterialQuantity { get; set; }
            public bool IsPvsBilling { get; set; }
            /// <summary>
            /// Both of these initialisers set false, which is already the bool default. They only
            /// make the starting value visible and change no behaviour.
            /// </summary>
            public bool IsPregnancyInformationRequired { get; set; } = false;
            public bool IsDisplayOfAdditionalInformationMandatory { get; set; } = false;
            public bool TriggersPatientInformation { get; set; }
            public int? TimeSpanForAdditionalRequests { get; set; }
            /// <summary>
            /// Active form can only be used for preventive purpose, without a reference to a patient.
            /// </summary>
            public bool OnlyPreventive { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Nullable ids matched by name to the string fields Name, PrintName,
            /// ClinicalIndication, Preanalytics, TakingHint and Assessment. Each can be null on its
            /// own.
            /// </summary>
            public int? MibiParentId { get; set; }
            public int? LocalizedNameId { get; set; }
            public int? LocalizedPrintNameId { get; set; }
            public int? LocalizedClinicalIndicationId { get; set; }
            public int? LocalizedPreanalyticsId { get; set; }
            public int? LocalizedTakingHintId { get; set; }
            public int? LocalizedAssessmentId { get; set; }
        }

        /// <summary>
        /// Three independent strings. The type requires none of them, so any can be null.
        /// </summary>
        public class IdentInfo
        {
            public string Internal { get; set; }
            public string External { get; set; }
            public string Universal { get; set; }
        }

        /// <summary>
        /// Pairs a native material quantity with a non-nullable PriceForQuantity and an optional
        /// AmountOfOriginalMaterial. Its list of per-account-type prices starts as an empty list
        /// rather than null, so entries can be added without a null check.
        /// </summary>
        public class NativeMaterialSettings
        {
            public int QuantityOfNativeMaterials { get; set; }
            public decimal PriceForQuantity { get; set; }
            public decimal? AmountOfOriginalMaterial { get; set; }
            /// <summary>
            /// First the price for the preferred AccountType.
            /// </summary>
            public List<NativeMaterialPriceInfo> NativeMaterialPricesPerAccountType { get; set; } =
                new List<NativeMaterialPriceInfo>();
        }

        /// <summary>
        /// A description and value pair with its own Id and the RequestId of its owner. The two
        /// Localized ids mirror Description and Value.
        /// </summary>
        public class RequestInformationFieldInfo
        {
            public int Id { get; set; }
            public int RequestId { get; set; }
            public string Description { get; set; }
            public string Value { get; set; }
            public int? LocalizedDescriptionId { get; set; }
            public int? LocalizedValueId { get; set; }
        }

        /// <summary>
        /// Date is nullable while UserId is not, so an unset instance reports user 0 with no date.
        /// </summary>
        public class UserDateInfo
        {
            public DateTime? Date { get; set; }
            public int UserId { get; set; }
        }

        /// <summary>
        /// Success is 0, so a response built without setting Status reports Success.
        /// </summary>
        public enum StatusCode
        {
            Success,
            RequestNotFound,
        }
    }

    /// <summary>
    /// The price of one native material quantity under a single AccountType. Because it carries its
    /// own RequestId and QuantityOfNativeMaterials, an entry still identifies its request and tier
    /// when read outside NativeMaterialSettings.
    /// </summary>
    public class NativeMaterialPriceInfo
    {
        public AccountType TypeOfAccount { get; set; }
        public int RequestId { get; set; }
        public int QuantityOfNativeMaterials { get; set; }
        /// <summary>
        /// Nullable, unlike NativeMaterialSettings.PriceForQuantity, so an account type can be
        /// listed without a price.
        /// </summary>
        public decimal? Price { get; set; }
    }
}
