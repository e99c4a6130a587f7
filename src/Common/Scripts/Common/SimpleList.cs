using System;

namespace Common
{
	// A growable list that exposes its backing array, so that callers can loop over it
	// without an enumerator. Only the first Count items of Buffer are valid.
	public class SimpleList<T>
	{
		public SimpleList() : this(DEFAULT_CAPACITY) {}


		public SimpleList(int capacity)
		{
			buffer = new T[capacity];
		}


		public void Add(T item)
		{
			if (count == buffer.Length)
			{
				// Doubles capacity; Max(1, ...) lets a list made with capacity 0 grow to 1, then
				// 2, then 4.
				Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
			}

			buffer[count++] = item;
		}


		public void Clear()
		{
			// Clears only the used slots so Buffer holds no stale references; capacity stays.
			Array.Clear(buffer, 0, count);
			count = 0;
		}


		public T this[int index] { get { return buffer[index]; } }
		public int Count { get { return count; } }
		public T[] Buffer { get { return buffer; } }

		private T[] buffer;
		private int count;

		private const int DEFAULT_CAPACITY = 4;
	}
}
