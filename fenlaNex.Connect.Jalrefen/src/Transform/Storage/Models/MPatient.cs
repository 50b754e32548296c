/*
 * Patient entity for MPatients. The birth date is stored as three nullable columns so that partly
 * known dates fit, and DateOfBirth and BirthDateText are unmapped views over those columns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
    public class MPatient
    {
        public long Id { get; set; }

        public string Firstname { get; set; }

        public string Lastname { get; set; }

        /// <summary>
        /// Reads null when no year is stored. A missing month or day reads as 0, so year 1984 alone
        /// gives DateZero(1984, 0, 0). Setting null clears all three columns.
        /// </summary>
        [NotMapped]
        public DateZero DateOfBirth { get => DateOfBirth_Year.HasValue ? 
                new DateZero(DateOfBirth_Year.Value, DateOfBirth_Month ?? 0, DateOfBirth_Day ?? 0) : 
                null;
            set {
                DateOfBirth_Year = value?.Year;
                DateOfBirth_Month = value?.Month;
                DateOfBirth_Day = value?.Day;
            }
        }

        /// <summary>
        /// The birth date as ddMMyyyy text over the same three columns: "07031984" is 7 March 1984,
        /// "00001984" the year alone. Unknown reads as "", and text of another length clears it.
        /// </summary>
        [NotMapped]
        public string BirthDateText
        {
            get => DateOfBirth?.ToString("ddMMyyyy") ?? "";
            // Positions 0-1 are the day, 2-3 the month and 4-7 the year. Eight characters that are
            // not all digits make int.Parse throw.
            set => DateOfBirth = value?.Length == 8 ? new DateZero(int.Parse(value.Substring(4, 4)), int.Parse(value.Substring(2, 2)), int.Parse(value.Substring(0, 2))) : null;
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
