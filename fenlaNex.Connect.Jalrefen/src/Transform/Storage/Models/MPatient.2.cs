/*
 * Entity for a patient's personal, address and pregnancy data.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
	public class MPatient
	{
		public long Id { get; set; }

		public string Firstname { get; set; }
		public string Lastname { get; set; }

		/// <summary>
		/// Marked NotMapped, so EF stores only the three birth-date parts below.
		/// </summary>
		[NotMapped]
		public DateZero DateOfBirth
		{
			// The birth date is stored as three nullable columns and rebuilt here. No year gives
			// null, and a missing month or day becomes 0, so a year of 1980 alone gives
			// DateZero(1980, 0, 0).
			get => !DateOfBirth_Year.HasValue ? null : new DateZero(DateOfBirth_Year.Value, DateOfBirth_Month ?? 0, DateOfBirth_Day ?? 0);
			set
			{
				// Assigning null clears all three columns.
				DateOfBirth_Year = value?.Year;
				DateOfBirth_Month = value?.Month;
				DateOfBirth_Day = value?.Day;
			}
		}

		public int? DateOfBirth_Year { get; set; }
		public int? DateOfBirth_Month { get; set; }
		public int? DateOfBirth_Day { get; set; }

		public Gender Gender { get; set; }

		public string InsurantNumber { get; set; }

		public string ExternalPatientId { get; set; }
		
		public string City { get; set; }
		public string Zip { get; set; }
		public string Street { get; set; }
		public long PregnancyWeek { get; set; }
		public long PregnancyCycle { get; set; }

		public string Title { get; set; }
	}
}
