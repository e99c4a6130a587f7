/*
 * Sets an option's rank from rankTuning on each pass, with bonus zero and multiplier one, so it
 * can raise the set's max rank without changing weight.
 */
using Common;
using UnityEngine;


namespace UtilityBrain
{
	/// <summary>
	/// Allows for tuning the rank of an option.
	/// </summary>
	[Group("UtilityBrain.General")]
	public class RankTuningConsideration : ConsiderationAdapter
	{
		public NamedInt rankTuning { get; set; }


		public RankTuningConsideration() {}


		public RankTuningConsideration(int rank)
		{
			rankTuning = new NamedInt();
			rankTuning.Name = "rankValue";
			rankTuning.Value = rank;
		}


		public override void ComputeUtilities(GameObject subject, Option option)
		{
			base.ComputeUtilities(subject, option);
			Rank = rankTuning.Value;
		}
	}
}
