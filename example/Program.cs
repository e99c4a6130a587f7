/*
 * Sets up a soldier at a quarter health and a brain whose three options each name a consideration
 * set built from rank, bonus, multiplier and health scoring. It then processes, sorts and prints
 * the considered options, reports the best one and a weighted random pick, and finally clears the
 * options.
 */
using System;
using UnityEngine;
using UtilityBrain;

namespace Example
{
	// The subject's health, from 0 to 1.
	public class Health : Component
	{
		public float Value;
	}


	// Scores an option higher the more the subject lacks health, times the option's "urgency".
	public class LowHealthConsideration : ComponentConsideration<Health>
	{
		public override void ComputeUtilities(GameObject subject, Option option)
		{
			base.ComputeUtilities(subject, option);
			// With health 0.25 and urgency 4 this gives (1 - 0.25) * 4 = 3; the unboxing cast
			// works only because the parameter is stored as a float, as 4f is below.
			Bonus = (1f - Component.Value) * (float)option.GetParameter("urgency");
		}
	}


	// A game's script that lets a UtilityBrain choose what a wounded soldier does.
	public static class Program
	{
		public static void Main()
		{
			var soldier = new GameObject();
			soldier.AddComponent<Health>().Value = 0.25f;

			var brain = new UtilityBrain.UtilityBrain();
			ConsiderationSet attack = brain.AddConsiderationSet("attack");
			attack.Add(new RankTuningConsideration(1));
			attack.Add(new BonusTuningConsideration(2f));
			ConsiderationSet heal = brain.AddConsiderationSet("heal");
			heal.Add(new RankTuningConsideration(1));
			heal.Add(new LowHealthConsideration());
			heal.Add(new MultiplierTuningConsideration(1.5f));
			ConsiderationSet flee = brain.AddConsiderationSet("flee");
			flee.Add(new RankTuningConsideration(2));
			flee.Add(new BonusTuningConsideration(1f));
			// Multiplier 0 keeps Flee out of the considered options despite its rank 2, as the
			// tests show for zero multipliers.
			flee.Add(new MultiplierTuningConsideration(0f));

			brain.AddOption("Attack", "attack");
			brain.AddOption("Heal", "heal").AddParameter("urgency", 4f);
			brain.AddOption("Flee", "flee");

			brain.ProcessOptions(soldier);
			brain.Sort();
			// Prints 2 of 3 here, since Flee is not considered.
			Console.WriteLine("Considered {0} of {1} options, best first:", brain.ConsideredOptionsCount, brain.OptionsCount);
			for (int i = 0; i < brain.ConsideredOptionsCount; i++)
			{
				Option option = brain.GetConsideredOptionAt(i);
				Console.WriteLine("  {0}: rank {1}, weight {2}", option.Id, option.MaxRank, option.Weight);
			}

			Console.WriteLine("Best: {0}", brain.GetBestOption().Id);
			Console.WriteLine("Weighted random: {0}", brain.ResolveOptionByWeightedRandom(soldier).Id);
			brain.ClearOptions();
		}
	}
}
