// Stand-in for the Java layer's String.valueOf.
namespace java.lang{
	public static class JString{
		// Java writes a null reference as "null".
		public static string ValueOf(object o){
			return o == null ? "null" : o.ToString();
		}
	}
}
