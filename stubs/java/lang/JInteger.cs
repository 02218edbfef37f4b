// Stand-in for the Java layer's Integer: parsing and the boxed int that Vectors hold.
using System.Globalization;

namespace java.lang{
	public class JInteger{
		private int value_;

		public JInteger(int value){
			value_ = value;
		}

		public int IntValue(){
			return value_;
		}

		/// <summary>
		/// Accepts a leading sign; surrounding spaces and a CR left by CRLF tables are ignored.
		/// </summary>
		public static int ParseInt(string s){
			return int.Parse(s.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
