// A plain stand-in for Unity's GameObject, for use outside the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// An object in the game that holds components.
	public class GameObject
	{
		// Returns the attached component of type T, or null when there is none.
		public T GetComponent<T>() where T : Component
		{
			for (int i = 0; i < components.Count; i++)
			{
				T component = components[i] as T;
				if (component != null)
				{
					return component;
				}
			}

			return null;
		}


		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			components.Add(component);
			return component;
		}


		private readonly List<Component> components = new List<Component>();
	}
}
