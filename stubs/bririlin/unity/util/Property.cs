// Stand-in for the porting framework's save record: three arrays written and read through StreamUtil.
using java.io;

namespace bririlin.unity.util{
	public class Property{
		public int[] ints;
		public long[] lngs;
		public string[] strs;

		public Property(int nInts, int nLngs, int nStrs){
			ints = new int[nInts];
			lngs = new long[nLngs];
			strs = new string[nStrs];
		}

		// Each array goes out as its length, then its elements.
		public void Serialize(OutputStream os){
			StreamUtil.WriteInt(os, ints.Length);
			foreach(int v in ints){
				StreamUtil.WriteInt(os, v);
			}
			StreamUtil.WriteInt(os, lngs.Length);
			foreach(long v in lngs){
				StreamUtil.WriteLong(os, v);
			}
			StreamUtil.WriteInt(os, strs.Length);
			foreach(string v in strs){
				StreamUtil.WriteString(os, v);
			}
		}

		public void Deserialize(InputStream s){
			ints = new int[StreamUtil.ReadInt(s)];
			for(int i=0; i<ints.Length; ++i){
				ints[i] = StreamUtil.ReadInt(s);
			}
			lngs = new long[StreamUtil.ReadInt(s)];
			for(int i=0; i<lngs.Length; ++i){
				lngs[i] = StreamUtil.ReadLong(s);
			}
			strs = new string[StreamUtil.ReadInt(s)];
			for(int i=0; i<strs.Length; ++i){
				strs[i] = StreamUtil.ReadString(s);
			}
		}
	}
}
