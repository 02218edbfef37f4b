// Stand-in for the Java layer's Math.
namespace java.lang{
	public static class JMath{
		public static int Abs(int a){
			return a < 0 ? -a : a;
		}
	}
}
