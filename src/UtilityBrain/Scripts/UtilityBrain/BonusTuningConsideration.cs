/*
 * Adds a fixed bonus, read from bonusToSet on every scoring pass, to an option while leaving its
 * multiplier at one.
 */
using Common;
using UnityEngine;


namespace UtilityBrain
{
	/// <summary>
	/// Allows for tuning the bonus of an option.
	/// </summary>
	[Group("UtilityBrain.General")]
	public class BonusTuningConsideration : ConsiderationAdapter
	{
		public NamedFloat bonusToSet { get; set; }


		public BonusTuningConsideration() {}


		public BonusTuningConsideration(float bonusToSet)
		{
			this.bonusToSet = new NamedFloat();
			this.bonusToSet.Name = "bonusToSet";
			this.bonusToSet.Value = bonusToSet;
		}


		public override void ComputeUtilities(GameObject subject, Option option)
		{
			base.ComputeUtilities(subject, option);
			Bonus = bonusToSet.Value;
			// int.MinValue never wins the max-rank comparison in ConsiderationSet, so this
			// consideration leaves the option's rank alone.
			Rank = int.MinValue;
		}
	}
}
