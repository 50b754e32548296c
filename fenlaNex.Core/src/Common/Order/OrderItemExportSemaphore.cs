/*
 * Hands out one single-slot semaphore per sender id, created on first request and kept for the
 * process lifetime; callers acquire and release it themselves.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace fenlaNex.Core.Common.Order
{
	public static class OrderItemExportSemaphore
	{
		private static readonly ConcurrentDictionary<int, SemaphoreSlim> SemaphoreByKey =
			new ConcurrentDictionary<int, SemaphoreSlim>();

		public static SemaphoreSlim Get(int senderId) => SemaphoreByKey.GetOrAdd(senderId, _ => new SemaphoreSlim(1, 1));
	}
}
