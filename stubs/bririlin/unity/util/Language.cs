// Stand-in for the porting framework's language settings; only Japanese texts ship.
using System;
using System.Collections.Generic;
using System.IO;

namespace bririlin.unity.util{
	public static class Language{
		// Texts by key from res/translate.txt, one "key TAB text" a line; read on first use.
		private static Dictionary<string, string> texts_;

		// "ja-JP" unless the setting GAME_LANGUAGE names another.
		public static string GetLanguageCode(){
			string code = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
			return string.IsNullOrEmpty(code) ? "ja-JP" : code;
		}

		public static bool Japanese(){
			return GetLanguageCode() == "ja-JP";
		}

		// A key with no entry is its own text.
		public static string TranslateText(string key, bool flag){
			if(texts_ == null){
				texts_ = new Dictionary<string, string>();
				foreach(string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "res", "translate.txt"))){
					string[] kv = line.Split('\t');
					if(kv.Length == 2){
						texts_[kv[0]] = kv[1];
					}
				}
			}
			string text;
			return texts_.TryGetValue(key, out text) ? text : key;
		}
	}
}
