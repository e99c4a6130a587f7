using System;

namespace Common
{
	// Names the group that a class belongs to, such as "UtilityBrain.General".
	public class GroupAttribute : Attribute
	{
		public GroupAttribute(string name)
		{
			this.name = name;
		}


		/// <summary>
		/// Fixed at construction; the attribute offers no setter.
		/// </summary>
		public string Name { get { return name; } }

		private readonly string name;
	}
}
