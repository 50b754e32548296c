/*
 * Looks up a key without throwing on a null dictionary or a missing key.
 */
using System.Collections.Generic;

namespace Telvenor.Core.Utilities
{
    public abstract class Dictionarys
    {
        public static V Find<K, V>(Dictionary<K, V> dict, K key)
        {
            if (dict != null)
            {
                if (dict.ContainsKey(key))
                {
                    return dict[key];
                }
            }

            // Returns default(V) in both cases, such as null for reference types or 0 for int.
            return default(V);
        }
    }
}
