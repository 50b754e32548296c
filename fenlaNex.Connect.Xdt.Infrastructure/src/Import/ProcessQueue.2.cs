/*
 * Holds items with the time they were last added, and hands one back only once it has gone
 * unchanged for ExpiryTimeInSeconds, so repeated adds keep postponing it. All dictionary access
 * shares one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace fenlaNex.Connect.Xdt.Infrastructure.Import;

public class ProcessQueue<T>
{
    private readonly object queueLock = new object();

    private Dictionary<T, DateTime> queue = new Dictionary<T, DateTime>();

    public int ExpiryTimeInSeconds { get; set; } = 1;

    public void AddOrReplace(T item)
    {
        lock (queueLock)
        {
            // Re-adding an existing item overwrites its time and restarts its wait.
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

    public T GetNextAndRemove()
    {
        // With the default 1, an item added at time t becomes eligible once t is earlier than now
        // minus one second.
        DateTime threshold = DateTime.Now.Subtract(TimeSpan.FromSeconds(ExpiryTimeInSeconds));
        T[] items;
        lock (queueLock)
        {
            items = queue.Keys.ToArray();
            foreach (T i in items)
            {
                DateTime time = queue[i];
                if (time < threshold)
                {
                    queue.Remove(i);
                    return i;
                }
            }
        }

        // Returned when nothing has expired; it matches a stored default item.
        return default(T);
    }
}
