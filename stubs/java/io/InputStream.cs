// Stand-in for the Java layer's InputStream: reads bytes from a .NET stream.
namespace java.io{
	public class InputStream{
		private System.IO.Stream stream_;

		public InputStream(System.IO.Stream s){
			stream_ = s;
		}

		// The next byte, or -1 at the end.
		public int Read(){
			return stream_.ReadByte();
		}

		public void Close(){
			stream_.Dispose();
		}
	}
}
