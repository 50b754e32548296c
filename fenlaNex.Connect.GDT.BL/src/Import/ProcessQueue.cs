using System;
using System.Collections.Generic;
using System.Linq;

namespace fenlaNex.Connect.GDT.BL.Import
{
    /// <summary>
    /// This class defines a queue-like structure, where a every item is added with a timestamp
    /// and will be returned only if after creation a defined expiry time has passed.
    /// A second add/replace of an item will update the timestamp and "resets" the expiry time. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ProcessQueue<T>
    {
        /// <summary>
        /// The time in seconds, a queue item should "live", before GetNext returns the item 
        /// </summary>
        public int ExpiryTimeInSeconds { get; set; } = 1;

        private object queueLock = new object();
        /// <summary>
        /// Keyed by item, so repeated adds collapse into one entry. Events for a path at 0.0 s, 0.4
        /// s and 0.9 s make it due only after 1.9 s.
        /// </summary>
        private Dictionary<T, DateTime> queue = new Dictionary<T, DateTime>();

        /// <summary>
        /// Adds or replaces the item into the queue and sets the timestamp of the item.
        /// </summary>
        /// <param name="item"></param>
        public void AddOrReplace(T item)
        {
            lock (queueLock)
            {
                queue[item] = DateTime.Now;
            }
        }

        /// <summary>
        /// Completely removes the item from the queue, whatever the timestamp is.
        /// </summary>
        /// <param name="item"></param>
        public void Remove(T item)
        {
            lock (queueLock)
            {
                queue.Remove(item);
            }
        }

        /// <summary>
        /// Completely removes all items from the queue.
        /// </summary>
        public void Clear()
        {
            lock (queueLock)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// Returns the first item whith the elapsed "wait-time" and remove this item completely from the queue.
        /// </summary>
        /// <returns></returns>
        public T GetNextAndRemove()
        {
            // The cutoff is taken before locking. The comparison is strict, so an item exactly one
            // expiry old waits for the next call.
            var expiryTimestamp = DateTime.Now.Subtract(TimeSpan.FromSeconds(ExpiryTimeInSeconds));
            T[] keys;
            DateTime timestamp;

            lock (queueLock)
            {
                keys = queue.Keys.ToArray();
                // Dictionary order is unspecified, so "first" means first found among due items,
                // not the oldest.
                foreach (T filePath in keys)
                {
                    timestamp = queue[filePath];
                    if (timestamp < expiryTimestamp)
                    {
                        queue.Remove(filePath);
                        return filePath;
                    }
                }
            }

            // For string items, null means nothing is due yet.
            return default(T);
        }
    }
}
