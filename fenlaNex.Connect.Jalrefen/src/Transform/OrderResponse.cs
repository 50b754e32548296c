/*
 * Holds one order response as plain data: the order's header fields, its diagnosis texts and one
 * OrderResponseRequest per requested test.
 */
using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    public class OrderResponse
    {
        public DateTime? CreationDateTime { get; set; }
        public string Laboratory { get; set; }
        public string LaboratoryName { get; set; }
        public string CustomerNumber { get; set; }
        public string OrderIdent { get; set; }
        public string OrderNumber { get; set; }
        public string PatientNumber { get; set; }
        public string ExclusionNumber { get; set; }
        public List<string> Diagnosis { get; private set; }

        public List<OrderResponseRequest> Requests { get; private set; }

        /// <summary>
        /// Both lists are created here and their setters are private, so callers fill them and
        /// never meet null.
        /// </summary>
        public OrderResponse()
        {
            Diagnosis = new List<string>();
            Requests = new List<OrderResponseRequest>();
        }
    }
}
