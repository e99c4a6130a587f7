// A plain stand-in for Unity's Component, for use outside the Unity engine.
namespace UnityEngine
{
	// A part that is attached to a GameObject.
	public class Component
	{
	}
}
