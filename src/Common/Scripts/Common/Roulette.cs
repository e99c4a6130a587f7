using System;
using System.Collections.Generic;

namespace Common
{
	// Picks one of its items at random, each with a chance in proportion to its weight.
	// An item of weight 0 is never picked.
	public class Roulette<T>
	{
		public void Clear()
		{
			items.Clear();
			weights.Clear();
			totalWeight = 0f;
		}


		public void Add(T item, float weight)
		{
			items.Add(item);
			weights.Add(weight);
			totalWeight += weight;
		}


		// Returns the default of T when there is no item of positive weight.
		public T SelectRandom()
		{
			// target lies in [0, totalWeight). With weights 1 and 3, a target of 2.5 passes the
			// first item (2.5 - 1 = 1.5) and stops at the second.
			float target = (float)random.NextDouble() * totalWeight;
			T selected = default(T);

			for (int i = 0; i < items.Count; i++)
			{
				// Weights of 0 or less are never picked.
				if (weights[i] > 0f)
				{
					// The last item of positive weight also catches rounding errors.
					selected = items[i];
					if (target < weights[i])
					{
						break;
					}

					target -= weights[i];
				}
			}

			return selected;
		}


		private readonly List<T> items = new List<T>();
		private readonly List<float> weights = new List<float>();
		private readonly Random random = new Random();
		private float totalWeight;
	}
}
