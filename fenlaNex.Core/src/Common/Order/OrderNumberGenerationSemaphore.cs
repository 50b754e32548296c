/*
 * Hands out a single-slot semaphore per order number allocation scope, so number generation within
 * one scope runs one at a time. Laboratory allocation locks per laboratory, while KvProIdent and
 * AgendaSoftware share one lock per sender. Semaphores are created on first request and never
 * removed.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Common.Order
{
	public static class OrderNumberGenerationSemaphore
	{
		private static readonly ConcurrentDictionary<string, SemaphoreSlim> SemaphoreByKey =
			new ConcurrentDictionary<string, SemaphoreSlim>();

		private static string GetSemaphoreKey(OrderNumberAllocationType onat, int laboratoryId, int senderId)
		{
			// The prefixes keep laboratory 3 and sender 3 apart, e.g. (Laboratory, 7, 3) gives
			// "laboratory-7" and (AgendaSoftware, 7, 3) gives "sender-3"; any other type throws.
			switch (onat)
			{
				case OrderNumberAllocationType.Laboratory:
					return $"laboratory-{laboratoryId}";
				case OrderNumberAllocationType.KvProIdent:
				case OrderNumberAllocationType.AgendaSoftware:
					return $"sender-{senderId}";
				default:
					throw new InvalidOperationException();
			}
		}

		public static SemaphoreSlim Get(OrderNumberAllocationType onat, int laboratoryId, int senderId) =>
			SemaphoreByKey.GetOrAdd(GetSemaphoreKey(onat, laboratoryId, senderId), _ => new SemaphoreSlim(1, 1));
	}
}
