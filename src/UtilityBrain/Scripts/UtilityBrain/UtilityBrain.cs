/*
 * Keeps pooled options and a map of consideration sets keyed by id, and chooses among the options
 * after scoring them. ProcessOptions must run before reading considered options: it scores every
 * option through the set named by its ConsiderationSetId, then keeps those with a positive final
 * multiplier. Choosing is by rank then weight, through GetBestOption or Sort with
 * GetConsideredOptionAt, or by a roulette draw weighted by Weight.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace UtilityBrain
{
	// Holds the Options and the ConsiderationSets that score them. Each Option refers to a
	// ConsiderationSet by its Id. After processing, Options with a multiplier above zero are
	// considered and can be picked by rank and weight, or by weighted random.
	public class UtilityBrain
	{
		public UtilityBrain()
		{
			options = new SimpleList<Option>();
			considerationSetMap = new Dictionary<string, ConsiderationSet>();
		}


		/// <summary>
		/// The option comes from a static pool shared by every brain and is reinitialized, so it
		/// may be a reused instance.
		/// </summary>
		public Option AddOption(string optionId, string considerationSetId)
		{
			var option = NewOption(optionId, considerationSetId);
			options.Add(option);
			return option;
		}

		
		/// <summary>
		/// Parameters are cleared before recycling so a pooled option carries none into its next
		/// use.
		/// </summary>
		public void ClearOptions()
		{
			for (int i = 0; i < options.Count; i++)
			{
				options[i].ClearParameters();
				RecycleOption(options[i]);
			}

			options.Clear();
		}


		private static Option NewOption(string optionId, string considerationSetId)
		{
			Option option = OPTION_POOL.Request();
			option.Init(optionId, considerationSetId);
			return option;
		}


		private static void RecycleOption(Option option)
		{
			OPTION_POOL.Recycle(option);
		}


		public ConsiderationSet AddConsiderationSet(string considerationSetId)
		{
			var considerationSet = new ConsiderationSet(considerationSetId);
			// Adding a set whose id already exists replaces the earlier set in the map.
			considerationSetMap[considerationSet.Id] = considerationSet;
			return considerationSet;
		}


		public Option ResolveOptionByWeightedRandom(GameObject subject)
		{
			ProcessOptions(subject);
			return SelectOptionByWeightedRandom();
		}


		/// <summary>
		/// Scoring must come first because ResolveConsideredOptions filters on the FinalMultiplier
		/// that AssignOptionScores writes.
		/// </summary>
		public void ProcessOptions(GameObject subject)
		{
			AssignOptionScores(subject);
			ResolveConsideredOptions();
		}


		/// <summary>
		/// The order holds until the next ProcessOptions rebuilds the considered list.
		/// </summary>
		public void Sort()
		{
			consideredOptions.Sort(DescendingOrderComparison);
		}


		public int ConsideredOptionsCount { get { return consideredOptions.Count; } }
		public int OptionsCount { get { return options.Count; } }

		public void MarkDebug()
		{
			debug = true;
		}


		public Option GetConsideredOptionAt(int index) {return consideredOptions[index];}
		// Returns the considered option with the highest rank, then the highest weight.
		// This is O(n), unlike Sort() which is O(n log n).
		public Option GetBestOption() {
			if (ConsideredOptionsCount == 0) {
				return null;
			}

			var maxOption = consideredOptions[0];
			for (int i = 1; i < consideredOptions.Count; i++) {
				var candidate = consideredOptions[i];
				// A negative result means the candidate has a higher rank, or the same rank and a
				// higher weight; on a full tie the earlier option stays.
				if (DescendingOrderComparison(candidate, maxOption) < 0) {
					maxOption = candidate;
				}
			}

			return maxOption;
		}


		#region Private member functions

		private void AssignOptionScores(GameObject subject)
		{
			maxRank = int.MinValue;

			if (debug)
			{
				Debug.Log("AssignOptionScores()");
			}

			for (int i = 0; i < options.Count; i++)
			{
				Option option = options[i];
				ConsiderationSet considerationSet = null;
				// Every option's ConsiderationSetId must have been added through
				// AddConsiderationSet before processing.
				Assertion.Assert(considerationSetMap.TryGetValue(option.ConsiderationSetId, out considerationSet));
				considerationSet.AssignUtilityValues(subject, option);

				if (option.MaxRank > maxRank)
				{
					maxRank = option.MaxRank;
				}

				if (debug)
				{
					Debug.Log(string.Format("{0} ({1}, {2}, {3})", option.Id,
						option.MaxRank, option.TotalBonus, option.FinalMultiplier));
				}
			}
		}


		// Select all options which are non-zero
		private void ResolveConsideredOptions()
		{
			consideredOptions.Clear();

			for (int i = 0; i < options.Count; i++)
			{
				var option = options[i];
				// Options ruled out by a zero multiplier were given a multiplier of 0, so they
				// never enter the considered list.
				if (option.FinalMultiplier > 0f)
				{
					consideredOptions.Add(option);
				}
			}
		}


		private Option SelectOptionByWeightedRandom()
		{
			// Pick the option that is weighted random among considered options
			float totalWeights = GetTotalWeights();
			roulette.Clear();

			for (int i = 0; i < consideredOptions.Count; i++)
			{
				var option = consideredOptions[i];
				// Each share is the option's weight over the total; for example, weights 1 and 3
				// give shares 0.25 and 0.75.
				roulette.Add(option, option.Weight / totalWeights);
			}

			return roulette.SelectRandom();
		}


		private float GetTotalWeights()
		{
			float totalWeight = 0f;

			for (int i = 0; i < consideredOptions.Count; i++)
			{
				totalWeight += consideredOptions[i].Weight;
			}

			return totalWeight;
		}


		// Do the ranks match?
		// If so, check the weights
		// Sorted descending
		private static int DescendingOrderComparison(Option a, Option b)
		{
			// Example: rank 3 with weight 1 sorts before rank 2 with weight 10, because rank is
			// compared first.
			if (a.MaxRank > b.MaxRank)
			{
				return -1;
			}

			if (a.MaxRank < b.MaxRank)
			{
				return 1;
			}

			if (a.Weight > b.Weight)
			{
				return -1;
			}

			if (a.Weight < b.Weight)
			{
				return 1;
			}

			return 0;
		}

		#endregion


		#region Private members

		private static readonly Pool<Option> OPTION_POOL = new Pool<Option>();

		private SimpleList<Option> options;
		private List<Option> consideredOptions = new List<Option>();
		private Dictionary<string, ConsiderationSet> considerationSetMap;
		private Roulette<Option> roulette = new Roulette<Option>();
		private bool debug;
		private int maxRank;

		#endregion
	}
}
