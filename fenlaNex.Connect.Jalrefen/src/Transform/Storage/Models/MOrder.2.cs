/*
 * Entity for a stored order: doctor and billing fields, diagnoses and ICD-10 codes, the patient,
 * results and attachments. Diagnosis and Icd10Codes are each stored as a single string joined with
 * '|', and the list properties split or join that string on access.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
	public class MOrder
	{
		public long Id { get; set; }

		public string Token { get; set; }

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
		
		/// <summary>
		/// For example, a Diagnosis of "A|B" gives ["A","B"], while a null Diagnosis gives one
		/// empty string rather than an empty array.
		/// </summary>
		public string[] DiagnosisAsList
		{
			get => (Diagnosis ?? "").Split(new char[] { '|' });
			set => Diagnosis = string.Join("|", value);
		}

		[NotMapped]
		public string DiagnosisAsCommaList
		{
			// This is a display form only: "A|B" becomes "A, B".
			get => (Diagnosis ?? "").Replace("|", ", ");
		}
		
		public string Diagnosis { get; set; }

		public string[] Icd10CodesAsList
		{
			get => (Icd10Codes ?? "").Split(new char[] { '|' });
			set => Icd10Codes = string.Join("|", value);
		}

		public string Icd10Codes { get; set; }
		
		public bool AdditionalRequestAvailable { get; set; }
		
		public virtual MPatient Patient { get; set; }

		public virtual IList<MOrderResult> Results { get; set; }
		public virtual IList<MOrderAttachment> Attachments { get; set; } = new List<MOrderAttachment>();

		/// <summary>
		/// Every new order starts with an empty patient and empty result and attachment lists, so
		/// the navigation properties are not null before loading.
		/// </summary>
		public MOrder()
		{
			Patient = new MPatient();
			Results = new List<MOrderResult>();
		}
	} 
}
