/*
 * Defines the token-authenticated request for one form by id and the response that carries its
 * FormInfo. FormInfo is the form description that the create, update and list messages elsewhere
 * in this namespace also use as their payload. The response's Status is Success or FormNotFound,
 * with StatusDescription alongside it.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Form;
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Form
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int FormId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public FormInfo Form { get; set; }

        /// <summary>
        /// Nullable ints such as LaboratoryId, InvestigationTypeId, DocumentId and the Mibi
        /// document ids may be absent, while plain ints and bools read 0 and false when a sender
        /// leaves them out.
        /// </summary>
        public class FormInfo
        {
            public int Id { get; set; }
            public int? LaboratoryId { get; set; }
            public string Name { get; set; }
            public string DisplayName { get; set; }
            public FormSubgroup Subgroup { get; set; }
            public string BackgroundColorAsHex { get; set; }
            public int Columns { get; set; }
            public int? InvestigationTypeId { get; set; }
            public FeatureInfo Features { get; set; }
            public string FreetextNotice { get; set; }
            public int? DocumentId { get; set; }
            public bool IsPrintable { get; set; }
            public RequestSupport Type { get; set; }
            public AccountType AccountTypes { get; set; }
            public Spacing Spacing { get; set; }
            public string ColumnSort { get; set; }
            public int? RequestDirectoryId { get; set; }
            public bool AllowSubsequentRequests { get; set; }
            public string RequestHintColor { get; set; }
            public BillingInformation? BillingInformation { get; set; }
            /// <summary>
            /// Property initialisers give every newly built FormInfo ElvSearchPosition.Hidden, a
            /// FeeRate of 1 and RequestDisplayOptions.None, so an object filled only in part still
            /// reports these values rather than the enum or numeric zero.
            /// </summary>
            public ElvSearchPosition PositionOfElvSearch { get; set; } = ElvSearchPosition.Hidden;
            /// <summary>
            /// Because FeeRate is a decimal, a rate such as 1.15 stays exact, which a double would
            /// not guarantee.
            /// </summary>
            public decimal FeeRate { get; set; } = 1;
            public RequestDisplayOptions RequestDisplay { get; set; } = RequestDisplayOptions.None;
            public System.DateTime? DeletedOn { get; set; }
            public int? DeletedBy { get; set; }
            public bool AllowExtendedElvSearch { get; set; }
            public bool AllowOrderCancellation { get; set; }
            public int? MibiDocumentIdForPanelPatient { get; set; }
            public int? MibiDocumentIdForPrivatePatient { get; set; }
            public int? MibiDocumentIdForOtherInvoiceRecipient { get; set; }
            public int? MibiDocumentIdForSender { get; set; }
            public bool IsRequestsOnFormOnlySelected { get; set; }
            public bool AllowInputOfMibiCombinations { get; set; }
            public int? LocalizedStringNameId { get; set; }
            public int? LocalizedStringDisplayNameId { get; set; }
        }

        public class FeatureInfo
        {
            /// <summary>
            /// AllowFreetext starts at FreetextVisibility.Never, and each bool feature here starts
            /// false.
            /// </summary>
            public FreetextVisibility AllowFreetext { get; set; } = FreetextVisibility.Never;
            public bool ShouldShowPrices { get; set; }
            public bool ShouldShowMaterials { get; set; }
            public bool AllowSenderProfiles { get; set; }
            public bool ShouldMarkersSet { get; set; }
        }

        /// <summary>
        /// Success is the first member and so has the value 0, which a new response holds before
        /// Status is assigned.
        /// </summary>
        public enum StatusCode
        {
            Success,
            FormNotFound,
        }
    }
}
