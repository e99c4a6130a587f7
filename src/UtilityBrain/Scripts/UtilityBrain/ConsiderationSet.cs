/*
 * Scores an option by running each stored consideration in insertion order and combining the
 * results: the highest rank, the sum of bonuses and the product of multipliers are written to the
 * option.
 */
using UnityEngine;
using Common;

namespace UtilityBrain
{
	// A named group of considerations that scores the options referring to it.
	public class ConsiderationSet
	{
		private readonly string id;
		private readonly SimpleList<IConsideration> considerationList;

		public ConsiderationSet(string id)
		{
			this.id = id;
			considerationList = new SimpleList<IConsideration>(DEFAULT_CONSIDERATION_COUNT);
		}

		public void Add(IConsideration consideration)
		{
			considerationList.Add(consideration);
		}

		public string Id { get { return id; } }

		public void AssignUtilityValues(GameObject subject, Option option)
		{
			int maxRank = int.MinValue;
			float totalBonus = 0f;
			float finalMultiplier = 1f;

			IConsideration[] buffer = considerationList.Buffer;
			for (int i = 0; i < considerationList.Count; i++)
			{
				IConsideration consideration = buffer[i];
				consideration.ComputeUtilities(subject, option);

				// A multiplier that is zero within tolerance ends the loop at once and writes rank
				// 0, so the considerations after it are not computed.
				if (Comparison.TolerantEquals(consideration.Multiplier, 0f))
				{
					// A zero multiplier rules the option out entirely.
					option.SetUtilityValues(0, 0f, 0f);
					return;
				}

				if (consideration.Rank > maxRank)
				{
					maxRank = consideration.Rank;
				}

				totalBonus += consideration.Bonus;
				finalMultiplier *= consideration.Multiplier;
			}

			// Example: ranks 2 and 5, bonuses 1 and 3, and multipliers 2 and 0.5 give rank 5,
			// bonus 4 and multiplier 1.
			option.SetUtilityValues(maxRank, totalBonus, finalMultiplier);
		}




		private const int DEFAULT_CONSIDERATION_COUNT = 1;
	}
}
