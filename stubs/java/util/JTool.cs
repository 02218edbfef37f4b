// Stand-in for the Java layer's helper that builds Java-style multi-dimensional arrays.
using System;

namespace java.util{
	public static class JTool{
		/// <summary>
		/// Builds a jagged array of type T with the given sizes, e.g. MakeArray&lt;int[][]&gt;({4, 3})
		/// gives 4 rows of int[3].
		/// </summary>
		public static T MakeArray<T>(int[] dims){
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static Array Make(Type type, int[] dims, int d){
			Type elem = type.GetElementType();
			Array a = Array.CreateInstance(elem, dims[d]);
			if(d + 1 < dims.Length){
				for(int i=0; i<dims[d]; ++i){
					a.SetValue(Make(elem, dims, d + 1), i);
				}
			}
			return a;
		}
	}
}
