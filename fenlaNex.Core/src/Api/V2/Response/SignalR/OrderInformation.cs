/*
 * Holds an order's creation time, diagnosis, exclusion number and notes; CreationDateTime is
 * nullable.
 */
using System;

namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public class OrderInformation
    {
        public DateTime? CreationDateTime { get; set; }
        public string Diagnosis { get; set; }
        public string ExclusionNumber { get; set; }
        public string Notes { get; set; }
    }
}
