// Stand-in for the engine's PlayerPrefs: kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine{
	public static class PlayerPrefs{
		private static Dictionary<string, int> ints_ = new Dictionary<string, int>();

		public static bool HasKey(string key){
			return ints_.ContainsKey(key);
		}

		public static void SetInt(string key, int value){
			ints_[key] = value;
		}
	}
}
