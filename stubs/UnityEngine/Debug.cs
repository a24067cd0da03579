// Stand-in for the Unity engine: the console log, as a line on standard error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void LogWarning(object message, Object context)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}
	}
}
