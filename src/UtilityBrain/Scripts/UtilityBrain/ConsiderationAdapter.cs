using UnityEngine;

namespace UtilityBrain
{
	// Base class for most considerations. Derived classes override ComputeUtilities,
	// call the base first to reset the values, then set Rank, Bonus and Multiplier.
	public abstract class ConsiderationAdapter : IConsideration
	{
		public virtual int Rank
		{
			get { return rank; }
			protected set { rank = value; }
		}


		public virtual float Bonus
		{
			get { return bonus; }
			protected set { bonus = value; }
		}


		public virtual float Multiplier
		{
			get { return multiplier; }
			protected set { multiplier = value; }
		}


		/// <summary>
		/// Neutral defaults: int.MinValue never wins the max rank, bonus 0 adds nothing, and
		/// multiplier 1 leaves the product unchanged.
		/// </summary>
		public virtual void ComputeUtilities(GameObject subject, Option option)
		{
			rank = int.MinValue;
			bonus = 0f;
			multiplier = 1f;
		}


		private int rank;
		private float bonus;
		private float multiplier;
	}
}
