/*
 * Plain data holders for a laboratory order response: OrderResponse carries header values such as
 * laboratory, order and patient numbers, a list of diagnosis strings and a list of
 * OrderResponseRequest entries, each describing one requested test with its material and an amount
 * and measure kept as text.
 */
using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    public class OrderResponseRequest
    {
        public string TestIdent { get; set; }
        public string TestLabel { get; set; }
        public string ExampleMaterialIdent { get; set; }
        public string ExampleMaterialIndex { get; set; }
        public string ExampleMaterialLabel { get; set; }
        /// <summary>
        /// The constructor creates this list and the setter is private, so callers always find a
        /// list to add to rather than null.
        /// </summary>
        public List<string> ExampleMaterialSpecification { get; private set; }

        public string Amount { get; set; }
        public string Measure { get; set; }

        public OrderResponseRequest()
        {
            ExampleMaterialSpecification = new List<string>();
        }
    }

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

        /// <summary>
        /// Like Diagnosis, it is filled by adding to the list the constructor creates.
        /// </summary>
        public List<OrderResponseRequest> Requests { get; private set; }

        public OrderResponse()
        {
            Diagnosis = new List<string>();
            Requests = new List<OrderResponseRequest>();
        }
    }
}
