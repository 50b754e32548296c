using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Ein zusätzliches Feld mit seinen Werten.
    /// </summary>
    public class OrderPrepareAdditionalFields
    {
        /// <summary>
        /// Bezeichner des zusätzlichen Feldes 
        /// </summary>
        public string AdditionalFieldKey { get; set; }
        
        /// <summary>
        /// Liste der dazugehörigen Werte
        /// </summary>
        public List<string> ValueList { get; set; }
    }
}
