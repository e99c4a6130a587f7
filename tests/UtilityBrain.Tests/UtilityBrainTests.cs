/*
 * Tests UtilityBrain's scoring, selection, sorting, recycling, component lookup, failures and
 * logging. Brains are built from tuning considerations with fixed rank, bonus and multiplier
 * values, so each expected score is easy to check by hand. The AddOption helper gives every option
 * a consideration set of its own with the chosen scores. RankedBrain gives three processed options
 * for the ordering tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UtilityBrain;
using Xunit;

namespace UtilityBrainTests
{
	// The jobs of UtilityBrain, through the library as a game calls it. The brain pools its
	// options in one static pool, so these tests stay in one class and run one at a time.
	public class UtilityBrainTests
	{
		[Fact]
		public void ProcessOptionsScoresEachOptionAndLeavesOutZeroMultipliers()
		{
			var brain = new UtilityBrain.UtilityBrain();
			ConsiderationSet scored = brain.AddConsiderationSet("scored");
			scored.Add(new RankTuningConsideration(2));
			scored.Add(new RankTuningConsideration(5));
			scored.Add(new BonusTuningConsideration(1));
			scored.Add(new BonusTuningConsideration(2));
			scored.Add(new MultiplierTuningConsideration(2));
			scored.Add(new MultiplierTuningConsideration(3));
			ConsiderationSet ruledOut = brain.AddConsiderationSet("ruledOut");
			ruledOut.Add(new RankTuningConsideration(9));
			ruledOut.Add(new MultiplierTuningConsideration(0));
			ruledOut.Add(new BonusTuningConsideration(4));
			Option option = brain.AddOption("option", "scored");
			Option zero = brain.AddOption("zero", "ruledOut");

			brain.ProcessOptions(new GameObject());

			// Ranks take the highest (5 of 2 and 5), bonuses add (1 + 2 = 3) and multipliers
			// multiply (2 * 3 = 6).
			Assert.Equal(new object[] { 5, 3f, 6f }, new object[] { option.MaxRank, option.TotalBonus, option.FinalMultiplier });
			// A zero multiplier leaves all three scores at 0, even with rank 9 and bonus 4 added
			// around it, and keeps the option out of the considered list.
			Assert.Equal(new object[] { 0, 0f, 0f }, new object[] { zero.MaxRank, zero.TotalBonus, zero.FinalMultiplier });
			Assert.Equal(2, brain.OptionsCount);
			Assert.Equal(1, brain.ConsideredOptionsCount);
			Assert.Same(option, brain.GetConsideredOptionAt(0));
		}


		[Fact]
		public void GetBestOptionTakesTheHighestRankThenTheHighestWeight()
		{
			var brain = RankedBrain();
			// Both rank-2 options beat the rank-1 option despite its bonus of 10; between them the
			// test expects bonus 3 with multiplier 2 to outweigh bonus 4 with multiplier 1.
			Assert.Equal("high rank, high weight", brain.GetBestOption().Id);

			var empty = new UtilityBrain.UtilityBrain();
			AddOption(empty, "ruled out", 1, 1, 0);
			empty.ProcessOptions(new GameObject());
			Assert.Null(empty.GetBestOption());
		}


		[Fact]
		public void SortOrdersTheConsideredOptionsBestFirst()
		{
			var brain = RankedBrain();

			brain.Sort();

			var ids = new List<string>();
			for (int i = 0; i < brain.ConsideredOptionsCount; i++)
			{
				ids.Add(brain.GetConsideredOptionAt(i).Id);
			}
			Assert.Equal(new[] { "high rank, high weight", "high rank, low weight", "low rank" }, ids);
		}


		[Fact]
		public void ResolveOptionByWeightedRandomPicksInProportionToWeight()
		{
			var brain = new UtilityBrain.UtilityBrain();
			AddOption(brain, "none", 0, 0, 1);
			AddOption(brain, "one", 0, 1, 1);
			AddOption(brain, "three", 0, 3, 1);
			var picks = new Dictionary<string, int> { { "none", 0 }, { "one", 0 }, { "three", 0 } };

			for (int i = 0; i < 2000; i++)
			{
				// No ProcessOptions call comes first. With multipliers of 1 the expected shares
				// follow bonuses 0, 1 and 3, so "three" should get about 3/4 of 2000, or 1500, and
				// the range allows 200 either way.
				picks[brain.ResolveOptionByWeightedRandom(new GameObject()).Id]++;
			}

			Assert.Equal(0, picks["none"]);
			Assert.InRange(picks["three"], 1300, 1700);
		}


		[Fact]
		public void ClearOptionsRecyclesOptionsWithoutTheirParameters()
		{
			var brain = new UtilityBrain.UtilityBrain();
			Option option = brain.AddOption("attack", "set");
			option.AddParameter("target", "enemy");
			Assert.Equal("enemy", option.GetParameter("target"));

			brain.ClearOptions();
			Option reused = brain.AddOption("flee", "set");

			Assert.Equal(1, brain.OptionsCount);
			// The pool hands back the last recycled instance, so the one cleared option returns as
			// the new one.
			Assert.Same(option, reused);
			// Parameters do not survive recycling, so the old key is gone.
			Assert.Throws<KeyNotFoundException>(() => reused.GetParameter("target"));
		}


		[Fact]
		public void ComponentConsiderationReadsTheSubjectsComponent()
		{
			var brain = new UtilityBrain.UtilityBrain();
			brain.AddConsiderationSet("heal").Add(new HealthConsideration());
			brain.AddOption("heal", "heal").AddParameter("factor", 2f);
			var subject = new GameObject();
			subject.AddComponent<Health>().Value = 10f;

			brain.ProcessOptions(subject);

			// Health 10 times factor 2 gives a bonus of 20.
			Assert.Equal(20f, brain.GetBestOption().TotalBonus);

			var other = new UtilityBrain.UtilityBrain();
			other.AddConsiderationSet("heal").Add(new HealthConsideration());
			other.AddOption("heal", "heal").AddParameter("factor", 2f);
			// A subject without a Health component makes processing throw.
			Assert.Throws<InvalidOperationException>(() => other.ProcessOptions(new GameObject()));
		}


		[Fact]
		public void ProcessOptionsFailsForAnUnknownConsiderationSet()
		{
			var brain = new UtilityBrain.UtilityBrain();
			brain.AddOption("lost", "missing");

			// An option naming a set that was never added makes ProcessOptions throw.
			Assert.Throws<InvalidOperationException>(() => brain.ProcessOptions(new GameObject()));
		}


		[Fact]
		public void MarkDebugLogsTheScoresOfEachOption()
		{
			var brain = new UtilityBrain.UtilityBrain();
			AddOption(brain, "attack", 5, 2, 3);
			brain.MarkDebug();
			TextWriter console = Console.Out;
			var log = new StringWriter();
			// Output is captured only while processing and restored in finally, so a failing call
			// cannot leave the console redirected.
			Console.SetOut(log);

			try
			{
				brain.ProcessOptions(new GameObject());
			}
			finally
			{
				Console.SetOut(console);
			}

			// Line endings are normalized so that the expected log of the method name and the
			// option's rank, bonus and multiplier matches on any platform.
			Assert.Equal("AssignOptionScores()\nattack (5, 2, 3)\n", log.ToString().Replace("\r\n", "\n"));
		}


		private static UtilityBrain.UtilityBrain RankedBrain()
		{
			var brain = new UtilityBrain.UtilityBrain();
			AddOption(brain, "low rank", 1, 10, 1);
			AddOption(brain, "high rank, low weight", 2, 4, 1);
			AddOption(brain, "high rank, high weight", 2, 3, 2);
			brain.ProcessOptions(new GameObject());
			return brain;
		}


		// Adds an option with a consideration set of its own that gives it these scores.
		private static void AddOption(UtilityBrain.UtilityBrain brain, string id, int rank, float bonus, float multiplier)
		{
			// The set is named after the option's id, so each option gets its own set.
			ConsiderationSet considerationSet = brain.AddConsiderationSet(id);
			considerationSet.Add(new RankTuningConsideration(rank));
			considerationSet.Add(new BonusTuningConsideration(bonus));
			considerationSet.Add(new MultiplierTuningConsideration(multiplier));
			brain.AddOption(id, id);
		}


		private class Health : Component
		{
			public float Value;
		}


		// Scores the bonus from the subject's health, times the option's "factor" parameter.
		private class HealthConsideration : ComponentConsideration<Health>
		{
			public override void ComputeUtilities(GameObject subject, Option option)
			{
				base.ComputeUtilities(subject, option);
				// The unboxing cast needs the factor stored as a float, as 2f is above.
				Bonus = Component.Value * (float)option.GetParameter("factor");
			}
		}
	}
}
