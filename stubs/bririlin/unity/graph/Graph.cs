// Stand-in for the porting framework's animation curves.
namespace bririlin.unity.graph{
	public static class Graph{
		/// <summary>
		/// The value from from to to at step t of duration (t clamped to 0..duration). Type 0 is
		/// linear, which is all the callers use; any other type is a quadratic ease-out.
		/// </summary>
		public static int Easing(int from, int to, int duration, int t, int type){
			if(duration <= 0 || t >= duration){
				return to;
			}
			if(t < 0){
				t = 0;
			}
			long d = duration;
			if(type == 0){
				return (int)(from + (long)(to - from) * t / d);
			}
			long rest = d - t;
			return (int)(from + (long)(to - from) * (d * d - rest * rest) / (d * d));
		}
	}
}
