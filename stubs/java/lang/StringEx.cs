// Stand-in for the Java layer's String helpers: length and a Shift-JIS-sized byte array.
namespace java.lang{
	public static class StringEx{
		public static int Length(string s){
			return s.Length;
		}

		/// <summary>
		/// Sized as Shift-JIS would encode the text: ASCII and half-width katakana take 1 byte,
		/// every other character 2. Callers read only the length (text width = bytes x 6 px),
		/// so the bytes themselves are left 0.
		/// </summary>
		public static byte[] GetBytes(string s){
			int n = 0;
			foreach(char c in s){
				n += (c < 0x80 || (c >= '\uFF61' && c <= '\uFF9F')) ? 1 : 2;
			}
			return new byte[n];
		}
	}
}
