// Stand-in for the porting framework's language settings; only Japanese texts ship.
using System;

namespace bririlin.unity.util{
	public static class Language{
		// "ja-JP" unless the setting GAME_LANGUAGE names another.
		public static string GetLanguageCode(){
			string code = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
			return string.IsNullOrEmpty(code) ? "ja-JP" : code;
		}

		public static bool Japanese(){
			return GetLanguageCode() == "ja-JP";
		}

		// No other language's texts ship, so the key is its own text.
		public static string TranslateText(string key, bool flag){
			return key;
		}
	}
}
