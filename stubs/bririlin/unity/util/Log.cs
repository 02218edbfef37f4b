// Stand-in for the porting framework's log: writes to standard error.
using System;

namespace bririlin.unity.util{
	public static class Log{
		public static void Info(object o){
			Console.Error.WriteLine(o);
		}
	}
}
