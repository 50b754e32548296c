/*
 * Describes a lookup by code for an order or result, with data-annotation rules on the id, guid
 * and patient's last name and birth date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Class for GetResultByCode
    /// </summary>
#pragma warning disable SA1649 // File name should match first type name
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleType", Justification = "DataTypes")]
    public class GetByCodeRequest
    {
        [Required]
        public GetByCodePatient Patient { get; set; } = new GetByCodePatient();

        /// <summary>
        /// An unset Id stays empty and so fails validation.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Id { get; set; } = "";

        /// <summary>
        /// Guid.Empty still satisfies Required, since a non-nullable value is never null.
        /// </summary>
        [Required]
        public Guid Guid { get; set; }

        /// <summary>
        /// Defaults to Order, the first enum value.
        /// </summary>
        public GetByCodeType Type { get; set; }

        public class GetByCodePatient
        {
            [Required(AllowEmptyStrings = false)]
            public string Lastname { get; set; }

            [Required]
            [DataType(DataType.Date)]
            public DateTime DateOfBirth { get; set; }
        }

        public enum GetByCodeType
        {
            Order,
            Result
        }
    }
#pragma warning restore SA1649 // File name should match first type name
}
