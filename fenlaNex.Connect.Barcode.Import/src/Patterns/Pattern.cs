/*
 * Finds the per-field actions for a form by its type, subtype and version in a shared lookup
 * table, and supplies one action that writes a request code into an order.
 */
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    public static partial class Pattern
    {
        public static Dictionary<int, Action<OrderPrepare, object>> GetPatternForMuster(string type, string subtype, string version)
        {
            Dictionary<int, Action<OrderPrepare, object>> pattern = null;
            // The parts are joined without a separator, so "A"+"BC" and "AB"+"C" give the same
            // key.
            string key = type + subtype + version;
            // Leaves pattern null when no key matches, so unknown combinations return null.
            patternLookupTable.TryGetValue(key, out pattern);
            return pattern;
        }

        public static void AddPatternRequestToOrderPrepare(OrderPrepare orderPrepare, object request)
        {
            // A non-string request makes the cast throw; null or blank adds nothing.
            if (!string.IsNullOrWhiteSpace((string)request))
            {
                // "1" or "01" only marks the order hurried and is not added to Orders.
                if (((string)request).Equals("1", StringComparison.OrdinalIgnoreCase) ||
                    ((string)request).Equals("01", StringComparison.OrdinalIgnoreCase))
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
