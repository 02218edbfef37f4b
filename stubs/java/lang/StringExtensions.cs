// Stand-in for the Java layer's string extensions (Java's substring).
namespace java.lang{
	public static class StringExtensions{
		// Java substring(begin): the rest of the string from begin.
		public static string SubstringJ(this string s, int begin){
			return s.Substring(begin);
		}
	}
}
