/*
 * Gathers the insurance, patient measurement, billing and request data of one order into a single
 * JSON object, composing the other OrderPrepare types: insurance, pregnancy, invoice recipient,
 * first inducer, request lists and additional fields. Every property is optional: null values are
 * omitted from written JSON, and JSON that lacks a property leaves it null, so consumers must
 * check each one before use. Collections start out null rather than empty. Enum-typed properties
 * go through StringEnumConverter and travel as member names.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareOrderDetails
    {
        /// <summary>
        /// This nested object, when null, is left out of the JSON altogether rather than sent as an
        /// empty object.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Insurance", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPrepareInsuranceInfo Insurance { get; set; }

        /// <summary>
        /// StringEnumConverter writes the member name, and a JSON string that names no member of
        /// OrderPrepareOrderDetailsDmpIdentifier makes deserialization throw.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("DmpIdentifier", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareOrderDetailsDmpIdentifier? DmpIdentifier { get; set; }

        /// <summary>
        /// Stored as a full DateTimeOffset, so a day is sent with a time of day and an offset
        /// attached.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("FirstDayOfLastCycle", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? FirstDayOfLastCycle { get; set; }

        /// <summary>
        /// Pregnancy is optional and independent of FirstDayOfLastCycle; nothing here requires one
        /// when the other is set.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Pregnancy", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPreparePregnancyInfo Pregnancy { get; set; }

        /// <summary>
        /// For these string lists, null means the list is absent from the JSON, while an empty list
        /// is written as [].
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ResultAndMedication", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> ResultAndMedication { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Diagnosis", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Diagnosis { get; set; }

        /// <summary>
        /// Height and its measurement date are separate properties, so either can be sent without
        /// the other.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("PatientHeightMeasureDate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? PatientHeightMeasureDate { get; set; }

        /// <summary>
        /// Height and weight are strings, not numbers, so no unit or numeric range is enforced
        /// here, and the text passes through as given.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("PatientHeight", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PatientHeight { get; set; }

        [global::Newtonsoft.Json.JsonProperty("PatientWeightMeasureDate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? PatientWeightMeasureDate { get; set; }

        [global::Newtonsoft.Json.JsonProperty("PatientWeight", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PatientWeight { get; set; }

        /// <summary>
        /// StringEnumConverter reads a name, ignoring case, or an integer; an integer that matches
        /// no member is still accepted and stored as that number.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("SpecialPersonGroup", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareOrderDetailsSpecialPersonGroup? SpecialPersonGroup { get; set; }

        /// <summary>
        /// These nullable flags have three states: true, false and null. Null is left out of the
        /// JSON, so a receiver sees no value rather than false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Accident", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Accident { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Infection", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Infection { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Hurried", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Hurried { get; set; }

        /// <summary>
        /// Phone and fax are plain strings with no format check.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("PhoneNumber", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PhoneNumber { get; set; }

        [global::Newtonsoft.Json.JsonProperty("FaxNumber", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FaxNumber { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ReducedEntitlement", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ReducedEntitlement { get; set; }

        /// <summary>
        /// Sgb116b is another optional three-state flag like Accident.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Sgb116b", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Sgb116b { get; set; }

        /// <summary>
        /// TakingDateTime keeps the offset of the value it was given, and Newtonsoft writes it with
        /// that offset rather than converting it to UTC.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("TakingDateTime", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TakingDateTime { get; set; }

        [global::Newtonsoft.Json.JsonProperty("FeeRegulations", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareOrderDetailsFeeRegulations? FeeRegulations { get; set; }

        /// <summary>
        /// The invoice recipient and the first inducer are nested objects, and null leaves each of
        /// them out of the JSON.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("InvoiceRecipient", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPrepareInvoiceRecipientInfo InvoiceRecipient { get; set; }

        [global::Newtonsoft.Json.JsonProperty("FirstInducer", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPrepareFirstInducerInfo FirstInducer { get; set; }

        /// <summary>
        /// A list of strings like Diagnosis; its contents are not checked here.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("MedicationIntakeAtTimeOfSampling", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> MedicationIntakeAtTimeOfSampling { get; set; }

        /// <summary>
        /// State is an enum, unlike the string Bsnr and Lanr below, and goes through
        /// StringEnumConverter.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("State", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareOrderDetailsState? State { get; set; }

        [global::Newtonsoft.Json.JsonProperty("TreatmentType", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareOrderDetailsTreatmentType? TreatmentType { get; set; }

        /// <summary>
        /// This Bsnr and Lanr sit directly on the order details, apart from the pair inside
        /// FirstInducer, and setting one pair does not fill the other.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Bsnr", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Bsnr { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Lanr", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lanr { get; set; }

        [global::Newtonsoft.Json.JsonProperty("InitialTypeOfTreatment", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareOrderDetailsInitialTypeOfTreatment? InitialTypeOfTreatment { get; set; }

        /// <summary>
        /// AdditionalRecipient is a single string, not a list.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("AdditionalRecipient", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AdditionalRecipient { get; set; }

        /// <summary>
        /// Each OrderPrepareOrderRequest names a Form and its request strings. Null drops the list
        /// from the JSON, while an empty list is written as [].
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("OrderRequests", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderPrepareOrderRequest> OrderRequests { get; set; }

        /// <summary>
        /// The same AdditionalFieldKey may occur twice, because ICollection enforces no uniqueness.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("AdditionalFields", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderPrepareAdditionalFields> AdditionalFields { get; set; }

        /// <summary>
        /// ProcessIdentifier is a free string with no format check here.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ProcessIdentifier", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProcessIdentifier { get; set; }

        /// <summary>
        /// Another nullable flag: null is omitted rather than sent as false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("HasMinersAssociationNumber", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasMinersAssociationNumber { get; set; }
    }
}
