// Stand-in for the porting framework's stream utilities: big-endian numbers and UTF-8 strings.
using System.IO;
using System.Text;
using java.io;

namespace bririlin.unity.util{
	public static class StreamUtil{
		public static void WriteInt(OutputStream os, int v){
			Write(os, v, 4);
		}

		public static void WriteShort(OutputStream os, short v){
			Write(os, v, 2);
		}

		public static void WriteLong(OutputStream os, long v){
			Write(os, v, 8);
		}

		public static int ReadInt(InputStream s){
			return (int)Read(s, 4);
		}

		public static short ReadShort(InputStream s){
			return (short)Read(s, 2);
		}

		public static long ReadLong(InputStream s){
			return Read(s, 8);
		}

		// The UTF-8 byte count as an int, then the bytes; null is written as length -1.
		public static void WriteString(OutputStream os, string v){
			if(v == null){
				WriteInt(os, -1);
				return;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(v);
			WriteInt(os, bytes.Length);
			foreach(byte b in bytes){
				os.Write(b);
			}
		}

		public static string ReadString(InputStream s){
			int len = ReadInt(s);
			if(len < 0){
				return null;
			}
			byte[] bytes = new byte[len];
			for(int i=0; i<len; ++i){
				bytes[i] = (byte)Read(s, 1);
			}
			return Encoding.UTF8.GetString(bytes);
		}

		// Highest byte first.
		private static void Write(OutputStream os, long v, int n){
			for(int i=n-1; i>=0; --i){
				os.Write((int)(v >> (i * 8)) & 0xFF);
			}
		}

		private static long Read(InputStream s, int n){
			long v = 0;
			for(int i=0; i<n; ++i){
				int b = s.Read();
				if(b < 0){
					throw new EndOfStreamException();
				}
				v = (v << 8) | (long)b;
			}
			return v;
		}
	}
}
