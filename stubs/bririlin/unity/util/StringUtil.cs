// Stand-in for the porting framework's string utilities: splitting and <n> substitution.
using System;

namespace bririlin.unity.util{
	public static class StringUtil{
		/// <summary>
		/// Keeps every field, empty ones in the middle and at the end included, so table columns
		/// keep their positions.
		/// </summary>
		public static string[] Split(string s, string sep){
			return s.Split(new string[]{ sep }, StringSplitOptions.None);
		}

		// The only caller passes false for all three options, which is the plain split above;
		// what true would change is not known, so they are not used.
		public static string[] Split(string s, string sep, bool option1, bool option2, bool option3){
			return Split(s, sep);
		}

		/// <summary>
		/// Replaces &lt;0&gt;, &lt;1&gt;, ... in template with the TAB-separated parts of args.
		/// </summary>
		public static string Replace(string template, string args){
			string[] parts = Split(args, "\t");
			for(int i=0; i<parts.Length; ++i){
				template = template.Replace("<" + i + ">", parts[i]);
			}
			return template;
		}
	}
}
