namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class PrePrintOrder 
    {
        [Newtonsoft.Json.JsonProperty("OrderNumbers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderNumberGeneratorResponse OrderNumbers { get; set; }

        [Newtonsoft.Json.JsonProperty("ReprintAllDocuments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ReprintAllDocuments { get; set; }

        [Newtonsoft.Json.JsonProperty("OrderAction", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderOrderAction? OrderAction { get; set; }

        /// <summary>
        /// Dient der Identifikation der Anforderung im Kontext des anfordernden Systems. Innerhalb der Anforderung muss jede ID eindeutig sein.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; } = 0;

        [Newtonsoft.Json.JsonProperty("OrderGuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OrderGuid { get; set; }

        [Newtonsoft.Json.JsonProperty("Patient", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPatient Patient { get; set; }

        [Newtonsoft.Json.JsonProperty("CorrectionMessages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> CorrectionMessages { get; set; }

        [Newtonsoft.Json.JsonProperty("CommonMessages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CommonMessageInfo> CommonMessages { get; set; }

        [Newtonsoft.Json.JsonProperty("Errors", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderFieldErrors> Errors { get; set; }

        [Newtonsoft.Json.JsonProperty("SelectedRequests", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderSelectedRequest> SelectedRequests { get; set; }

        [Newtonsoft.Json.JsonProperty("ManuallyDeletedSettlementTypes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Collections.Generic.ICollection<ManuallyDeletedSettlementTypes3> ManuallyDeletedSettlementTypes { get; set; }

        [Newtonsoft.Json.JsonProperty("AdditionalMaterials", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderAdditionalMaterial> AdditionalMaterials { get; set; }

        [Newtonsoft.Json.JsonProperty("ManuallyDeletedCollectiveInvoiceTypes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<int> ManuallyDeletedCollectiveInvoiceTypes { get; set; }

        [Newtonsoft.Json.JsonProperty("Freetexts", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderFreetext> Freetexts { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("CurrentStatus", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderCurrentStatus CurrentStatus { get; set; }

        [Newtonsoft.Json.JsonProperty("OrderUsesManualHzvCheck", Required = Newtonsoft.Json.Required.Always)]
        public bool OrderUsesManualHzvCheck { get; set; }

        [Newtonsoft.Json.JsonProperty("IsValid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsValid { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("TypeOfAccount", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderTypeOfAccount TypeOfAccount { get; set; }

        [Newtonsoft.Json.JsonProperty("FeeRegulations", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderFeeRegulations? FeeRegulations { get; set; }

        [Newtonsoft.Json.JsonProperty("Insurance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderInsurance Insurance { get; set; }

        /// <summary>
        /// Versichertennummer
        /// </summary>
        [Newtonsoft.Json.JsonProperty("InsurantNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InsurantNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("InsurantIdent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InsurantIdent { get; set; }

        [Newtonsoft.Json.JsonProperty("BillingVknr", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BillingVknr { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("KindOfInsurance", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderKindOfInsurance KindOfInsurance { get; set; }

        [Newtonsoft.Json.JsonProperty("Wop", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Wop { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("PrivateTariff", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderPrivateTariff PrivateTariff { get; set; }

        [Newtonsoft.Json.JsonProperty("SktAdditionalInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SktAdditionalInfo { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("DmpIdentifier", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderDmpIdentifier DmpIdentifier { get; set; }

        [Newtonsoft.Json.JsonProperty("SpecialPersonGroup", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderSpecialPersonGroup? SpecialPersonGroup { get; set; }

        [Newtonsoft.Json.JsonProperty("InvoiceRecipient", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderInvoiceRecipient InvoiceRecipient { get; set; }

        [Newtonsoft.Json.JsonProperty("IsEmergency", Required = Newtonsoft.Json.Required.Always)]
        public bool IsEmergency { get; set; }

        [Newtonsoft.Json.JsonProperty("IsHurried", Required = Newtonsoft.Json.Required.Always)]
        public bool IsHurried { get; set; }

        [Newtonsoft.Json.JsonProperty("HurriedPhone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HurriedPhone { get; set; }

        [Newtonsoft.Json.JsonProperty("HurriedFax", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HurriedFax { get; set; }

        [Newtonsoft.Json.JsonProperty("TakingDateTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TakingDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty("ServiceQuarter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? ServiceQuarter { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("TypeOfTreatment", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderTypeOfTreatment TypeOfTreatment { get; set; }

        [Newtonsoft.Json.JsonProperty("ExclusionNumberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ExclusionNumberId { get; set; }

        [Newtonsoft.Json.JsonProperty("Diagnosis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Diagnosis { get; set; }

        [Newtonsoft.Json.JsonProperty("InternalNote", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InternalNote { get; set; }

        [Newtonsoft.Json.JsonProperty("IsTransferred", Required = Newtonsoft.Json.Required.Always)]
        public bool IsTransferred { get; set; }

        [Newtonsoft.Json.JsonProperty("FirstInducer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderFirstInducer FirstInducer { get; set; }

        [Newtonsoft.Json.JsonProperty("IsAccident", Required = Newtonsoft.Json.Required.Always)]
        public bool IsAccident { get; set; }

        [Newtonsoft.Json.JsonProperty("IsInfection", Required = Newtonsoft.Json.Required.Always)]
        public bool IsInfection { get; set; }

        /// <summary>
        /// Der §116b-Modus - offizielle Bezeichnung ambulante spezialfachärztliche Versorgung (ASV) - ist eine mögliche Form der ambulanten Erbringung ärztlicher Leistungen durch Fachärzte an Krankenhäusern.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsSgb116b", Required = Newtonsoft.Json.Required.Always)]
        public bool IsSgb116b { get; set; }

        [Newtonsoft.Json.JsonProperty("IsSgb16", Required = Newtonsoft.Json.Required.Always)]
        public bool IsSgb16 { get; set; }

        [Newtonsoft.Json.JsonProperty("ResultAndMedication", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ResultAndMedication { get; set; }

        [Newtonsoft.Json.JsonProperty("AdditionalRecipients", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderAdditionalRecipient> AdditionalRecipients { get; set; }

        [Newtonsoft.Json.JsonProperty("MedicationAtTaking", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MedicationAtTaking { get; set; }

        [Newtonsoft.Json.JsonProperty("AlternateProcedure", Required = Newtonsoft.Json.Required.Always)]
        public bool AlternateProcedure { get; set; }

        [Newtonsoft.Json.JsonProperty("ExaminationReason", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderExaminationReason? ExaminationReason { get; set; }

        [Newtonsoft.Json.JsonProperty("ExaminationReasonSpecification", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderExaminationReasonSpecification? ExaminationReasonSpecification { get; set; }

        [Newtonsoft.Json.JsonProperty("Weight", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Weight { get; set; }

        [Newtonsoft.Json.JsonProperty("Height", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Height { get; set; }

        [Newtonsoft.Json.JsonProperty("Pregnancy", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPregnancy Pregnancy { get; set; }

        [Newtonsoft.Json.JsonProperty("OperationDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? OperationDate { get; set; }

        /// <summary>
        /// Arbeitsunfähig bis.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IncapacityForWorkUntil", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? IncapacityForWorkUntil { get; set; }

        [Newtonsoft.Json.JsonProperty("TransferTo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TransferTo { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonProperty("MethodOfExamination", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PrePrintOrderMethodOfExamination MethodOfExamination { get; set; }

        /// <summary>
        /// Anzahl der Kopien Barcodeetiketten.0 wird problemlos akzeptiert.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AdditionalLabelsCount", Required = Newtonsoft.Json.Required.Always)]
        public int AdditionalLabelsCount { get; set; }

        [Newtonsoft.Json.JsonProperty("HasOtherInvoiceRecipient", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasOtherInvoiceRecipient { get; set; }

        /// <summary>
        /// Id for Abgerechnet über HZV.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SelectedHzvContractId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SelectedHzvContractId { get; set; }

        [Newtonsoft.Json.JsonProperty("UsesComplexServices", Required = Newtonsoft.Json.Required.Always)]
        public bool UsesComplexServices { get; set; }

        [Newtonsoft.Json.JsonProperty("SelectedComplexServiceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SelectedComplexServiceId { get; set; }

        [Newtonsoft.Json.JsonProperty("HasMinersAssociationNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasMinersAssociationNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("RecentOrders", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SelectListItem> RecentOrders { get; set; }

        [Newtonsoft.Json.JsonProperty("AdditionalFieldValues", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderAdditionalFieldValue> AdditionalFieldValues { get; set; }

        [Newtonsoft.Json.JsonProperty("SelectedMicrobiologyItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderMicrobiologyBasketItem> SelectedMicrobiologyItems { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderNumberGeneratorResponse 
    {
        [Newtonsoft.Json.JsonProperty("NumberRangeId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? NumberRangeId { get; set; }

        [Newtonsoft.Json.JsonProperty("AllocationType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderNumberGeneratorResponseAllocationType? AllocationType { get; set; }

        [Newtonsoft.Json.JsonProperty("StartOrderNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? StartOrderNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrentOrderNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? CurrentOrderNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("LaboratoryOrderNumbers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<LaboratoryOrderNumberInfo> LaboratoryOrderNumbers { get; set; }

        [Newtonsoft.Json.JsonProperty("IsExistingOrderNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsExistingOrderNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("OrderNumberAllocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderNumberGeneratorResponseOrderNumberAllocation? OrderNumberAllocation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LaboratoryOrderNumberInfo 
    {
        [Newtonsoft.Json.JsonProperty("OrderNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OrderNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("Prefix", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Prefix { get; set; }

        [Newtonsoft.Json.JsonProperty("SenderPart", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SenderPart { get; set; }

        [Newtonsoft.Json.JsonProperty("RangePart", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? RangePart { get; set; }

        [Newtonsoft.Json.JsonProperty("RangeMin", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? RangeMin { get; set; }

        [Newtonsoft.Json.JsonProperty("RangeMax", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? RangeMax { get; set; }

        [Newtonsoft.Json.JsonProperty("Format", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Format { get; set; }

        [Newtonsoft.Json.JsonProperty("FormName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FormName { get; set; }

        [Newtonsoft.Json.JsonProperty("LaboratoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LaboratoryId { get; set; }

        [Newtonsoft.Json.JsonProperty("FormType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public LaboratoryOrderNumberInfoFormType? FormType { get; set; }

        [Newtonsoft.Json.JsonProperty("SettlementType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public LaboratoryOrderNumberInfoSettlementType? SettlementType { get; set; }

        [Newtonsoft.Json.JsonProperty("SettlementIdent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SettlementIdent { get; set; }

        [Newtonsoft.Json.JsonProperty("CollectiveInvoiceTypeId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CollectiveInvoiceTypeId { get; set; }

        [Newtonsoft.Json.JsonProperty("FormId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? FormId { get; set; }

        [Newtonsoft.Json.JsonProperty("ContainedRequests", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<IOrderRequest> ContainedRequests { get; set; }

        [Newtonsoft.Json.JsonProperty("ContainedMicrobiologyRequests", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderMicrobiologyItemInfo> ContainedMicrobiologyRequests { get; set; }

        [Newtonsoft.Json.JsonProperty("IsSingleRequestOrder", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSingleRequestOrder { get; set; }

        /// <summary>
        /// Wird gesetzt, wenn die Laborauftragsnummer aus einem existierenden Laborauftrag übernommen wurde (Ersatzbedruckung)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ExistingLaboratoryOrderId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ExistingLaboratoryOrderId { get; set; }

        [Newtonsoft.Json.JsonProperty("OrderFreetext", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OrderFreetext { get; set; }

        [Newtonsoft.Json.JsonProperty("FreetextUpdated", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? FreetextUpdated { get; set; }

        [Newtonsoft.Json.JsonProperty("CollaborativeLaboratoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CollaborativeLaboratoryId { get; set; }

        [Newtonsoft.Json.JsonProperty("CollaborativeLaboratoryIdent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CollaborativeLaboratoryIdent { get; set; }

        [Newtonsoft.Json.JsonProperty("ServiceLocationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ServiceLocationId { get; set; }
    }
}
