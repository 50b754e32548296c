/*
 * One test line of a result, stored in MRequests: test, sample material and normal range as text,
 * plus a required insert time whose column is NOT NULL.
 */
using System;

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

        public DateTime InsertDate { get; set; }
    }
}
