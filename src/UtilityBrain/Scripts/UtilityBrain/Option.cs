using System.Collections.Generic;

namespace UtilityBrain
{
	public class Option
	{
		public string Id { get { return id; } }
		public string ConsiderationSetId { get { return considerationSetId; } }

		public void AddParameter(string key, object value)
		{
			if (parameters == null)
			{
				parameters = new Dictionary<string, object>();
			}

			parameters[key] = value;
		}


		public object GetParameter(string key)
		{
			// Throws if the key was never added, and also if no parameter was ever added, because
			// the dictionary is created lazily.
			return parameters[key];
		}


		public void ClearParameters()
		{
			if (parameters != null)
			{
				parameters.Clear();
			}
		}

		// Scores

		public void SetUtilityValues(int rank, float bonus, float multiplier)
		{
			// Weight is bonus times multiplier, so bonus 5 and multiplier 2 give weight 10.
			maxRank = rank;
			totalBonus = bonus;
			finalMultiplier = multiplier;
		}


		// The highest rank accumulated across all considerations
		public int MaxRank { get { return maxRank; } }
		// The total of all Bonuses accumulated across all considerations
		public float TotalBonus { get { return totalBonus; } }
		// The product of all Multipliers accumulated across all considerations
		public float FinalMultiplier { get { return finalMultiplier; } }

		/// <summary>
		/// Weight = Bonus * Multiplier
		/// </summary>
		public float Weight { get { return TotalBonus * FinalMultiplier; } }


		public Option() {}

		/// <summary>
		/// Options are pooled and reused, so parameters left from an earlier use are cleared.
		/// Scores stay until the next scoring pass overwrites them.
		/// </summary>
		public void Init(string id, string considerationSetId)
		{
			this.id = id;
			this.considerationSetId = considerationSetId;

			if (parameters != null)
			{
				parameters.Clear();
			}
		}

		private string id;
		private string considerationSetId;
		private Dictionary<string, object> parameters;
		private int maxRank;
		private float totalBonus;
		private float finalMultiplier;
	}
}
