// Stand-in for the Java layer's StringBuffer.
using System.Text;

namespace java.lang{
	public class StringBuffer{
		private StringBuilder sb_ = new StringBuilder();

		public StringBuffer Append(string s){
			sb_.Append(s);
			return this;
		}

		public override string ToString(){
			return sb_.ToString();
		}
	}
}
