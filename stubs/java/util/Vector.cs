// Stand-in for the Java layer's Vector: a non-generic list of objects.
using System.Collections.Generic;

namespace java.util{
	public class Vector{
		private List<object> list_ = new List<object>();

		public int Size(){
			return list_.Count;
		}

		public object ElementAt(int index){
			return list_[index];
		}

		// -1 when o is not in the list.
		public int IndexOf(object o){
			return list_.IndexOf(o);
		}

		public void AddElement(object o){
			list_.Add(o);
		}

		// Removes the first element equal to o, if any.
		public void RemoveElement(object o){
			list_.Remove(o);
		}

		public void RemoveAllElements(){
			list_.Clear();
		}
	}
}
