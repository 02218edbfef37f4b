// Stand-in for the engine's Debug log: writes to standard error.
using System;

namespace UnityEngine{
	public static class Debug{
		public static void LogWarning(object message){
			Console.Error.WriteLine(message);
		}
	}
}
