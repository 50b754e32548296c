/*
 * Resolves a handler table keyed by type, subtype and version, and applies a request value to an
 * OrderPrepare, either flagging the order as hurried or appending the value to its orders.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    public static partial class Pattern
    {
        private static Dictionary<string, Dictionary<int, Action<OrderPrepare, object>>> patternLookupTable;

        public static Dictionary<int, Action<OrderPrepare, object>> GetPatternForMuster(string type, string subtype, string version)
        {
            Dictionary<int, Action<OrderPrepare, object>> aPattern = null;
            // Parts join without a separator, so "A","BC","1" and "AB","C","1" both form "ABC1".
            string aMuster = type + subtype + version;
            // On a miss, TryGetValue leaves aPattern null, which is returned.
            patternLookupTable.TryGetValue(aMuster, out aPattern);
            return aPattern;
        }

        public static void AddPatternRequestToOrderPrepare(OrderPrepare orderPrepare, object request)
        {
            // A non-string request throws on the cast; a null or whitespace request changes
            // nothing.
            if (!string.IsNullOrWhiteSpace((string)request))
            {
                // Exactly "1" or "01" sets the hurried flag; any other value, such as "10", is
                // added as an order.
                if (((string)request).Equals("1", StringComparison.OrdinalIgnoreCase) || ((string)request).Equals("01", StringComparison.OrdinalIgnoreCase))
                {
                    orderPrepare.Order.Hurried = true;
                }
                else
                {
                    orderPrepare.Order.Orders.Add((string)request);
                }
            }
        }
    }
}
