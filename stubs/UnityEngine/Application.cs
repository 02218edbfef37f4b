// Stand-in for the engine's Application: a browser open is printed instead.
using System;

namespace UnityEngine{
	public static class Application{
		public static void OpenURL(string url){
			Console.WriteLine("OPEN URL " + url);
		}
	}
}
