// A plain stand-in for Unity's Debug, for use outside the Unity engine.
using System;

namespace UnityEngine
{
	// Writes log messages to the console.
	public static class Debug
	{
		public static void Log(object message)
		{
			// Writes to System.Console, unlike Unity, whose log goes to its own console.
			Console.WriteLine(message);
		}
	}
}
