// Stand-in for the Java layer's OutputStream: writes bytes to a .NET stream.
namespace java.io{
	public class OutputStream{
		private System.IO.Stream stream_;

		public OutputStream(System.IO.Stream s){
			stream_ = s;
		}

		// Writes the low 8 bits of b.
		public void Write(int b){
			stream_.WriteByte((byte)b);
		}

		public void Close(){
			stream_.Dispose();
		}
	}
}
