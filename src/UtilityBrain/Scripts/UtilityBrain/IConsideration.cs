/*
 * Contract for one scoring factor: compute first, then read rank, bonus and multiplier.
 */
using UnityEngine;

namespace UtilityBrain
{
	public interface IConsideration
	{
		int Rank { get; }
		float Bonus { get; }
		float Multiplier { get; }
		void ComputeUtilities(GameObject subject, Option option);
	}
}
