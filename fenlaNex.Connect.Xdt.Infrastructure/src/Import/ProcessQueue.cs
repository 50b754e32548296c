/*
 * Keeps items with the time each was last added and releases one only after it has not been
 * re-added for ExpiryTimeInSeconds. Adding an item again resets its time instead of queuing it
 * twice. One lock guards the dictionary in every method.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace fenlaNex.Connect.Xdt.Infrastructure.Import
{
    public class ProcessQueue<T>
    {
        private readonly object queueLock = new object();
        private Dictionary<T, DateTime> queue = new Dictionary<T, DateTime>();

        public int ExpiryTimeInSeconds { get; set; } = 1;

        public void AddOrReplace(T item)
        {
            lock (queueLock)
            {
                queue[item] = DateTime.Now;
            }
        }

        public void Remove(T item)
        {
            lock (queueLock)
            {
                queue.Remove(item);
            }
        }

        public void Clear()
        {
            lock (queueLock)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// Removes and returns the first key, in dictionary order, that was stamped before now
        /// minus the expiry; otherwise it returns default(T). E.g. with 1 second, an item added at
        /// t is first returned by a call made after t plus 1 second.
        /// </summary>
        public T GetNextAndRemove()
        {
            var expiryBorder =
                DateTime.Now
                    .Subtract(TimeSpan.FromSeconds(ExpiryTimeInSeconds));
            lock (queueLock)
            {
                var keys = queue.Keys.ToArray(); // Create a copy to iterate over
                foreach (var iKey in keys)
                {
                    DateTime value = queue[iKey];
                    if (value < expiryBorder)
                    {
                        queue.Remove(iKey);
                        return iKey;
                    }
                }
            }

            return default(T);
        }
    }
}
