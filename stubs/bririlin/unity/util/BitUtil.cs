// Stand-in for the porting framework's bit-flag utilities.
namespace bririlin.unity.util{
	public static class BitUtil{
		// True when any bit of mask is set in flags.
		public static bool Check(int flags, int mask){
			return (flags & mask) != 0;
		}

		public static int On(int flags, int mask){
			return flags | mask;
		}

		public static int Off(int flags, int mask){
			return flags & ~mask;
		}
	}
}
