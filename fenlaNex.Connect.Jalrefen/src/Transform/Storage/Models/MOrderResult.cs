/*
 * One lab result for an order, mapped to MOrderResults. It holds the order number, creation time,
 * laboratory and the MRequest rows it owns, and the constructor starts Requests empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
    public class MOrderResult
    {
        public long Id { get; set; }
        [MaxLength(64)]
        public string OrderNumber { get; set; }

        public DateTime? CreationDateTime { get; set; }
        public string LaboratoryIdent { get; set; }
        public string LaboratoryName { get; set; }

        public virtual IList<MRequest> Requests { get; set; }

        public MOrderResult()
        {
            Requests = new List<MRequest>();
        }
    }
}
