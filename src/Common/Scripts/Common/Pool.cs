using System.Collections.Generic;

namespace Common
{
	// Keeps recycled instances for reuse, so that they need not be created again.
	public class Pool<T> where T : new()
	{
		// Returns a recycled instance, or a new one when none is left.
		public T Request()
		{
			return stack.Count > 0 ? stack.Pop() : new T();
		}


		public void Recycle(T item)
		{
			// Items come back as recycled; the caller clears each one and recycles it only once.
			stack.Push(item);
		}


		private readonly Stack<T> stack = new Stack<T>();
	}
}
