using System;

namespace Common
{
	// Checks that always run, and throw when they fail.
	public static class Assertion
	{
		public static void Assert(bool expression)
		{
			if (!expression)
			{
				throw new InvalidOperationException("Assertion failed");
			}
		}


		/// <summary>
		/// Fails with the same bare "Assertion failed" message.
		/// </summary>
		public static void AssertNotNull(object pointer)
		{
			Assert(pointer != null);
		}
	}
}
