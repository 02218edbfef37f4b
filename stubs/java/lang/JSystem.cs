// Stand-in for the Java layer's System: array copy and the wall clock.
using System;

namespace java.lang{
	public static class JSystem{
		public static void Arraycopy(object src, int srcPos, object dst, int dstPos, int len){
			Array.Copy((Array)src, srcPos, (Array)dst, dstPos, len);
		}

		public static long CurrentTimeMillis(){
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
