using System;

namespace Common
{
	// Float comparisons that allow for rounding errors.
	public static class Comparison
	{
		public static bool TolerantEquals(float a, float b)
		{
			// Absolute tolerance with strict less-than: 0.00005 apart is equal, 0.0002 apart is
			// not.
			return Math.Abs(a - b) < EPSILON;
		}


		private const float EPSILON = 0.0001f;
	}
}
