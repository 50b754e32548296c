/*
 * Describes one requested test inside an OrderResponse: the test, its sample material and an
 * amount with its measure, all as text.
 */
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
        public List<string> ExampleMaterialSpecification { get; private set; }

        public string Amount { get; set; }
        public string Measure { get; set; }

        /// <summary>
        /// The specification list exists from construction and can only be filled, not replaced.
        /// </summary>
        public OrderResponseRequest()
        {
            ExampleMaterialSpecification = new List<string>();
        }
    }
}
