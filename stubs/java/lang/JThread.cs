// Stand-in for the Java layer's Thread: runs the given method on its own thread.
using System.Threading;

namespace java.lang{
	public class JThread{
		private Thread thread_;

		public JThread(ThreadStart start){
			// A background thread, so a pending request does not hold the program open at exit.
			thread_ = new Thread(start);
			thread_.IsBackground = true;
		}

		public void Start(){
			thread_.Start();
		}
	}
}
