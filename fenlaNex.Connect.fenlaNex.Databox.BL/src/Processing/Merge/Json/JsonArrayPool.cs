using System;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge.Json
{
	/// <summary>
	/// Char buffers for the JSON reader and writer, shared by all calls so large responses do not
	/// allocate new buffers each time.
	/// </summary>
	public sealed class JsonArrayPool : IArrayPool<char>
	{
		private const int MaximumPooledArrays = 16;

		private static readonly ConcurrentBag<char[]> Pool = new ConcurrentBag<char[]>();

		public char[] Rent(int minimumLength)
		{
			// A pooled buffer that is too small is dropped.
			while (Pool.TryTake(out char[] array))
			{
				if (array.Length >= minimumLength)
				{
					return array;
				}
			}
			return new char[minimumLength];
		}

		public void Return(char[] array)
		{
			if (array != null && Pool.Count < MaximumPooledArrays)
			{
				Pool.Add(array);
			}
		}
	}
}
