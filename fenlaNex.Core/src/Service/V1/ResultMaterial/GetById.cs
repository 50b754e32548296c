/*
 * Request and response for reading one result material by id, plus the nested shapes it carries. A
 * material holds its drugs and attachments, and each drug holds its ingredients.
 * ResultMaterialInfo is reused as the entry type of the list response in this namespace.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Common.Result;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultMaterial
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultMaterialId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultMaterialNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ResultMaterialInfo ResultMaterial { get; set; }

        public class ResultMaterialInfo
        {
            public int Id { get; set; }
            public int ResultId { get; set; }
            public string ContainerIdent { get; set; }
            /// <summary>
            /// Nullable, so an absent position is sent as null rather than 0.
            /// </summary>
            public int? Index { get; set; }
            public string Ident { get; set; }
            public string Name { get; set; }
            public string Specification { get; set; }
            public string Localization { get; set; }
            public MaterialType Type { get; set; }
            public string TypeNote { get; set; }
            public string FoodIntakeAtTimeOfMaterialCollection { get; set; }
            /// <summary>
            /// A nullable decimal, so an amount such as 0.1 keeps its exact decimal value instead
            /// of a binary double approximation.
            /// </summary>
            public decimal? Quantity { get; set; }
            public string Unit { get; set; }
            /// <summary>
            /// A duration rather than a point in time, unlike CollectionTime and SampleReceived.
            /// </summary>
            public TimeSpan? CollectionPeriod { get; set; }
            public DateTime? CollectionTime { get; set; }
            public DateTime? SampleReceived { get; set; }
            public string ErrorOrAttentionMessage { get; set; }

            /// <summary>
            /// Neither collection has an initializer, so both are null unless filled in; readers
            /// must allow for null as well as for an empty sequence.
            /// </summary>
            public IEnumerable<ResultMaterialDrugInfo> Drugs { get; set; }
            public IEnumerable<ResultMaterialAttachmentInfo> Attachments { get; set; }
        }

        public class ResultMaterialDrugInfo
        {
            public int Id { get; set; }
            /// <summary>
            /// Defaults to Unknown rather than the enum's zero member, so a drug built without
            /// setting a status reports Unknown.
            /// </summary>
            public StatusOfMedication StatusOfMedication { get; set; } = StatusOfMedication.Unknown;
            public DateTime? TimeOfMedicationIntake { get; set; }
            public string TradeNameOfMedicinalProduct { get; set; }
            public string Recipe { get; set; }
            public string IngredientAmount { get; set; }
            public string UnitOfMeasuredValue { get; set; }
            public DateTime? ValidFrom { get; set; }
            public DateTime? ValidUntil { get; set; }

            /// <summary>
            /// Has no initializer either, so a drug without ingredients may carry null here.
            /// </summary>
            public IEnumerable<ResultMaterialDrugIngredientInfo> Ingredients { get; set; }
        }

        public class ResultMaterialAttachmentInfo
        {
            public int Id { get; set; }
            /// <summary>
            /// The initializer matches the bool default, so an attachment reads false here unless
            /// it is set.
            /// </summary>
            public bool IsExternalResult { get; set; } = false;
            public string Type { get; set; }
            public string FileReference { get; set; }
            /// <summary>
            /// The attachment content travels as Base64 text in this string, while Format and
            /// Encoding are separate plain strings beside it.
            /// </summary>
            public string ContentAsBase64 { get; set; }
            public string Format { get; set; }
            public string Encoding { get; set; }
            public string Description { get; set; }
            public string OriginalFileLocation { get; set; }
            public string LongTermArchivingLocation { get; set; }
            public string ExternalDocumentIdForArchiving { get; set; }
            public DocumentSourceType DocumentSource { get; set; }
        }

        public class ResultMaterialDrugIngredientInfo
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string PharmaCentralNumber { get; set; }
            public string Code { get; set; }
            public string CodeSystem { get; set; }
            public string Amount { get; set; }
            public string Unit { get; set; }
        }
    }
}
