/*
 * Describes a result by laboratory order number and date; only TypeOfResult is marked Required,
 * and DropDocumentsIfExist defaults to false.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Api.V2.Common
{
    public class ResultInfo
    {
        public string LaboratoryOrderNumber { get; set; }

        public DateTime? LaboratoryDate { get; set; }

        [Required]
        public TypeOfResult TypeOfResult { get; set; }

        public bool DropDocumentsIfExist { get; set; } = false;
    }
}
