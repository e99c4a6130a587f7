using UnityEngine;
using Common;


namespace UtilityBrain
{
	// Some considerations require a specific component from the subject. This helper
	// caches it on first use and asserts that it was found.
	[Group("UtilityBrain.General")]
	public abstract class ComponentConsideration<T> : ConsiderationAdapter
		where T : Component
	{
		public override void ComputeUtilities(GameObject subject, Option option)
		{
			base.ComputeUtilities(subject, option);

			// The lookup runs only once, so the component found on the first subject is reused for
			// every later subject.
			if (component == null)
			{
				component = subject.GetComponent<T>();
				Assertion.AssertNotNull(component);
			}
		}


		// A handle to the cached component.
		protected T Component { get { return component; } }
		private T component;
	}
}
