using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Order;
using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response.Order
{
    /// <summary>
    /// Class for deserialization of the GetOrderInfo response message
    /// </summary>
    public class OrderInfoResponse
    {
        /// <summary>
        /// Gets or sets the order id.
        /// </summary>
        /// <value>
        /// The order id.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the pregnancy.
        /// </summary>
        /// <value>
        /// The pregnancy.
        /// </value>
        public bool? Pregnancy { get; set; }

        /// <summary>
        /// Gets or sets the first day of last cycle.
        /// </summary>
        /// <value>
        /// The first day of last cycle.
        /// </value>
        public DateTime? FirstDayOfLastCycle { get; set; }

        /// <summary>
        /// Gets or sets the patient weight.
        /// </summary>
        /// <value>
        /// The patient weight.
        /// </value>
        public string PatientWeight { get; set; }

        /// <summary>
        /// Gets or sets the patient height.
        /// </summary>
        /// <value>
        /// The patient height.
        /// </value>
        public string PatientHeight { get; set; }

        /// <summary>
        /// Gets or sets the dmp ident.
        /// </summary>
        /// <value>
        /// The dmp ident.
        /// </value>
        public DmpIdentifier DMPIdent { get; set; }

        /// <summary>
        /// Gets or sets the specific person group.
        /// </summary>
        /// <value>
        /// The specific person group.
        /// </value>
        public string SpecificPersonGroup { get; set; }

        /// <summary>
        /// Gets or sets the diagnosis.
        /// </summary>
        /// <value>
        /// The diagnosis.
        /// </value>
        public string Diagnosis { get; set; }

        /// <summary>
        /// Gets or sets the result or medication.
        /// </summary>
        /// <value>
        /// The result or medication.
        /// </value>
        public string ResultAndMedication { get; set; }

        /// <summary>
        /// Gets or sets the medication at taking.
        /// </summary>
        /// <value>
        /// The medication at taking.
        /// </value>
        public string MedicationAtTaking { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [accident].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [accident]; otherwise, <c>false</c>.
        /// </value>
        public bool Accident { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [infection].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [infection]; otherwise, <c>false</c>.
        /// </value>
        public bool Infection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [hurried].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [hurried]; otherwise, <c>false</c>.
        /// </value>
        public bool Hurried { get; set; }

        /// <summary>
        /// Gets or sets the hurried phone.
        /// </summary>
        /// <value>
        /// The hurried phone.
        /// </value>
        public string HurriedPhone { get; set; }

        /// <summary>
        /// Gets or sets the hurried fax.
        /// </summary>
        /// <value>
        /// The hurried fax.
        /// </value>
        public string HurriedFax { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [emergency].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [emergency]; otherwise, <c>false</c>.
        /// </value>
        public bool Emergency { get; set; }

        /// <summary>
        /// Gets or sets the order additional recipient (copy recipient) informations.
        /// </summary>
        /// <value>
        /// The order additional recipient information.
        /// </value>
        public List<AdditionalRecipientResponse> AdditionalRecipients { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ser].
        /// </summary>
        /// <value>
        ///  <c>true</c> if [ser]; otherwise, <c>false</c>.
        /// </value>
        public bool SER { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [s GB16].
        /// </summary>
        /// <value>
        ///  <c>true</c> if [s GB16]; otherwise, <c>false</c>.
        /// </value>
        public bool SBG16 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [s GB116 b].
        /// </summary>
        /// <value>
        ///  <c>true</c> if [s GB116 b]; otherwise, <c>false</c>.
        /// </value>
        public bool SGB116b { get; set; }

        /// <summary>
        /// Gets or sets the taking.
        /// </summary>
        /// <value>
        /// The taking.
        /// </value>
        public DateTime? Taking { get; set; }

        /// <summary>
        /// Gets or sets the bsnr sender.
        /// </summary>
        /// <value>
        /// The bsnr sender.
        /// </value>
        public string BSNRSender { get; set; }

        /// <summary>
        /// Gets or sets the lanr sender.
        /// </summary>
        /// <value>
        /// The lanr sender.
        /// </value>
        public string LANRSender { get; set; }

        /// <summary>
        /// Gets or sets the bsnr first inducer.
        /// </summary>
        /// <value>
        /// The bsnr first inducer.
        /// </value>
        public string BSNRFirstInducer { get; set; }

        /// <summary>
        /// Gets or sets the lanr first inducer.
        /// </summary>
        /// <value>
        /// The lanr first inducer.
        /// </value>
        public string LANRFirstInducer { get; set; }

        /// <summary>
        /// Gets or sets the insurance.
        /// </summary>
        /// <value>
        /// The insurance.
        /// </value>
        public string Insurance { get; set; }

        /// <summary>
        /// Gets or sets the last read day insurance card.
        /// </summary>
        /// <value>
        /// The last read day insurance card.
        /// </value>
        public DateTime? LastReadDayInsuranceCard { get; set; }

        /// <summary>
        /// Gets or sets the insurance start.
        /// </summary>
        /// <value>
        /// The insurance start.
        /// </value>
        public DateTime? InsuranceStart { get; set; }

        /// <summary>
        /// Gets or sets the insurance end.
        /// </summary>
        /// <value>
        /// The insurance end.
        /// </value>
        public DateTime? InsuranceEnd { get; set; }

        /// <summary>
        /// Gets or sets the insurance ident.
        /// </summary>
        /// <value>
        /// The insurance ident.
        /// </value>
        public string InsuranceIdent { get; set; }

        /// <summary>
        /// Gets or sets the insurance print name.
        /// </summary>
        /// <value>
        /// The insurance print name.
        /// </value>
        public string InsurancePrintName { get; set; }

        /// <summary>
        /// Gets or sets the insurant number.
        /// </summary>
        /// <value>
        /// The insurant number.
        /// </value>
        public string InsurantNumber { get; set; }

        /// <summary>
        /// Gets or sets the insurant ident.
        /// </summary>
        /// <value>
        /// The insurant ident.
        /// </value>
        public string InsurantIdent { get; set; }

        /// <summary>
        /// Gets or sets the fee regulations.
        /// </summary>
        /// <value>
        /// The fee regulations.
        /// </value>
        public FeeRegulations FeeRegulations { get; set; }

        /// <summary>
        /// Gets or sets the insurance provider settlement section.
        /// </summary>
        /// <value>
        /// The insurance provider settlement section.
        /// </value>
        public InsuranceProviderSettlementSection InsuranceProviderSettlementSection { get; set; }

        /// <summary>
        /// Gets or sets the insurance provider settlement area.
        /// </summary>
        /// <value>
        /// The insurance provider settlement area.
        /// </value>
        public InsuranceProviderSettlementArea InsuranceProviderSettlementArea { get; set; }

        /// <summary>
        /// Gets or sets the billing vknr.
        /// </summary>
        /// <value>
        /// The billing vknr.
        /// </value>
        public string BillingVknr { get; set; }

        /// <summary>
        /// Gets or sets the billing area.
        /// </summary>
        /// <value>
        /// The billing area.
        /// </value>
        public string BillingArea { get; set; }

        /// <summary>
        /// Gets or sets the SKT additional information.
        /// </summary>
        /// <value>
        /// The SKT additional information.
        /// </value>
        public string SktAdditionalInfo { get; set; }

        /// <summary>
        /// Gets or sets the kind of insurance.
        /// </summary>
        /// <value>
        /// The kind of insurance.
        /// </value>
        public string KindOfInsurance { get; set; }

        /// <summary>
        /// Gets or sets the wop.
        /// </summary>
        /// <value>
        /// The wop.
        /// </value>
        public string Wop { get; set; }

        /// <summary>
        /// Gets or sets the type of account.
        /// </summary>
        /// <value>
        /// The type of account.
        /// </value>
        public string TypeOfAccount { get; set; }

        /// <summary>
        /// Gets or sets the pregnancy week.
        /// </summary>
        /// <value>
        /// The pregnancy week.
        /// </value>
        public int? PregnancyWeek { get; set; }

        /// <summary>
        /// Gets or sets the pregnancy day.
        /// </summary>
        /// <value>
        /// The pregnancy day.
        /// </value>
        public int? PregnancyDay { get; set; }

        /// <summary>
        /// Gets or sets the private tariff.
        /// </summary>
        /// <value>
        /// The private tariff.
        /// </value>
        public string PrivateTariff { get; set; }

        /// <summary>
        /// Gets or sets the firstname invoice recipient.
        /// </summary>
        /// <value>
        /// The firstname invoice recipient.
        /// </value>
        public string FirstnameInvoiceRecipient { get; set; }

        /// <summary>
        /// Gets or sets the name invoice recipient.
        /// </summary>
        /// <value>
        /// The name invoice recipient.
        /// </value>
        public string NameInvoiceRecipient { get; set; }

        /// <summary>
        /// Gets or sets the title invoice recipient.
        /// </summary>
        /// <value>
        /// The title invoice recipient.
        /// </value>
        public string TitleInvoiceRecipient { get; set; }

        /// <summary>
        /// Gets or sets the city invoice recipient.
        /// </summary>
        /// <value>
        /// The city invoice recipient.
        /// </value>
        public string CityInvoiceRecipient { get; set; }

        /// <summary>
        /// Gets or sets the zip invoice recipient.
        /// </summary>
        /// <value>
        /// The zip invoice recipient.
        /// </value>
        public string ZipInvoiceRecipient { get; set; }

        /// <summary>
        /// Gets or sets the street invoice recipient.
        /// </summary>
        /// <value>
        /// The street invoice recipient.
        /// </value>
        public string StreetInvoiceRecipient { get; set; }

        /// <summary>
        /// Gets or sets the country code invoice recipient.
        /// </summary>
        /// <value>
        /// The country code invoice recipient.
        /// </value>
        public string CountryCodeInvoiceRecipient { get; set; }

        /// <summary>
        /// Gets or sets the type of treatment.
        /// </summary>
        /// <value>
        /// The type of treatment.
        /// </value>
        public string TypeOfTreatment { get; set; }

        /// <summary>
        /// Gets or sets the exclusion number.
        /// </summary>
        /// <value>
        /// The exclusion number.
        /// </value>
        public string ExclusionNumber { get; set; }

        /// <summary>
        /// The Order Date.
        /// </summary>
        public DateTime? OrderDate { get; set; }

        /// <summary>
        /// The date of measuring the weight.
        /// </summary>
        public DateTime? PatientWeightMeasureDate { get; set; }

        /// <summary>
        /// The date of measuring the height.
        /// </summary>
        public DateTime? PatientHeightMeasureDate { get; set; }

        /// <summary>
        /// The Team Number of the inducer from whom the order was requested.
        /// </summary>
        public string AsvTeamNumberFirstInducer { get; set; }

        /// <summary>
        /// The reason for the examination.
        /// </summary>
        public ExaminationReason? ExaminationReason { get; set; }

        /// <summary>
        /// The specification of the reason for the examination.
        /// </summary>
        public ExaminationReasonSpecification? ExaminationReasonSpecification { get; set; }

        /// <summary>
        /// The calculated birth.
        /// </summary>
        public DateTime? PregnancyCalculatedBirth { get; set; }

        /// <summary>
        /// Gets or sets the retrieval code.
        /// </summary>
        /// <value>
        /// The retrieval code.
        /// </value>
        public Guid? RetrievalCode { get; set; }

        /// <summary>
        /// Gets or sets the order hexadecimal code.
        /// </summary>
        /// <value>
        /// The order hexadecimal code.
        /// </value>
        public string OrderHexCode { get; set; }
    }

    /// <summary>
    /// Class for deserialization of the order additional recipient in the GetOrderInfo response message
    /// </summary>
    public class AdditionalRecipientResponse
    {
        /// <summary>
        /// Gets or sets the type of the order additional recipient.
        /// </summary>
        /// <value>
        /// The type of the order additional recipient.
        /// </value>
        public AdditionalRecipientType Type { get; set; }

        /// <summary>
        /// Gets or sets the recipient.
        /// </summary>
        /// <value>
        /// The recipient.
        /// </value>
        public string Recipient { get; set; }
    }
}
