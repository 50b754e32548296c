/*
 * Entity for one stored order, mapped by EF to MOrders, with its patient, results, attachments and
 * log entries as related rows. Diagnosis and Icd10Codes are single text columns holding items
 * joined by '|'. The AsList and AsCommaList properties convert to and from that form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
    public class MOrder
    {
        public long Id { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// These lengths match the nvarchar sizes of the legacy MOrders columns.
        /// </summary>
        [MaxLength(9)]
        public string DoctorLanr { get; set; }
        [MaxLength(9)]
        public string DoctorBsnr { get; set; }
        public OrderPrepareAccountType AccountType { get; set; }
        public OrderPrepareInsuranceType InsuranceType { get; set; }
        [MaxLength(64)]
        public string BillingVknr { get; set; }
        public DateTime? ExpiryDate { get; set; }
        [MaxLength(64)]
        public string HealthInsuranceNumber { get; set; }
        [MaxLength(64)]
        public string HealthInsuranceName { get; set; }
        public DmpIdentifier DmpIdentifier { get; set; }
        [MaxLength(5)]
        public string ExclusionNumber { get; set; }
        public string[] DiagnosisAsList { 
            // An empty or null Diagnosis reads as one empty item, not an empty array. Setting
            // ["A","B"] stores "A|B", and setting null throws from string.Join.
            get => (Diagnosis ?? "").Split('|');
            set => Diagnosis = string.Join("|", value); }

        /// <summary>
        /// Display only, not stored. For example, "A|B" reads as "A, B"; setting "A,B" stores "A|B".
        /// </summary>
        [NotMapped]
        public string DiagnosisAsCommaList
        {
            get => (Diagnosis ?? "").Replace("|", ", ");
            // Only commas are replaced, so "A, B" stores "A| B" and that item keeps its leading
            // space.
            set => Diagnosis = value?.Replace(",", "|");
        }
        public string Diagnosis { get; set; }
        public string[] Icd10CodesAsList
        {
            get => (Icd10Codes ?? "").Split('|');
            set => Icd10Codes = string.Join("|", value);
        }
        public string Icd10Codes { get; set; }
        public bool AdditionalRequestAvailable { get; set; }
        public OrderStatus Status { get; set; }
        /// <summary>
        /// The LDT text sent to the CHANNEL when the order was created.
        /// </summary>
        public string InitialContent { get; set; }

        public virtual MPatient Patient { get; set; }
        public virtual IList<MOrderResult> Results { get; set; }
        public virtual IList<MOrderAttachment> Attachments { get; set; } = new List<MOrderAttachment>();
        public virtual IList<MOrderLogData> LogData { get; set; } = new List<MOrderLogData>();

        /// <summary>
        /// A new order starts with an empty patient and empty results, attachments and log lists.
        /// </summary>
        public MOrder()
        {
            Patient = new MPatient();
            Results = new List<MOrderResult>();
        }
    }
}
