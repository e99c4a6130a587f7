using Common;

namespace UtilityBrain
{
	/// <summary>
	/// Allows for tuning the multiplier of an option.
	/// </summary>
	[Group("UtilityBrain.General")]
	public class MultiplierTuningConsideration : ConsiderationAdapter
	{
		public NamedFloat multiplierToSet { get; set; }


		public MultiplierTuningConsideration() {}


		public MultiplierTuningConsideration(float multiplierToSet)
		{
			this.multiplierToSet = new NamedFloat();
			this.multiplierToSet.Name = "multiplierToSet";
			this.multiplierToSet.Value = multiplierToSet;
		}


		public override void ComputeUtilities(UnityEngine.GameObject subject, Option option)
		{
			base.ComputeUtilities(subject, option);
			// A value tolerantly equal to zero makes the set rule the option out. Null after the
			// parameterless constructor.
			Multiplier = multiplierToSet.Value;

			// Ensure this doesn't throw off the max rank
			Rank = int.MinValue;
		}
	}
}
