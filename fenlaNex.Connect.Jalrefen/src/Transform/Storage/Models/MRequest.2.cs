/*
 * Entity for one requested test in an order result, holding test and material identifiers and
 * normal-value text and limits, all kept as strings, plus an insert date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
    public class MRequest
    {
		public long Id { get; set; }

		public string TestIdent { get; set; }
		public string TestLabel { get; set; }

		public string ExampleMaterialIdent { get; set; }
		public string ExampleMaterialIndex { get; set; }
		public string ExampleMaterialLabel { get; set; }
		
		public string NormalValueText { get; set; }
		public string NormalValueLowerLimit { get; set; }
		public string NormalValueUpperLimit { get; set; }

		/// <summary>
		/// This is non-nullable, so its column is NOT NULL.
		/// </summary>
		public DateTime InsertDate { get; set; }
    }
}
