/*
 * Shared id and bit flags for every parsed table row.
 */
using bririlin.unity.util;

namespace data_kasa{
public class BaseData{
	public int id_;
	public int flag_;
	public BaseData(){
	}
	public bool Check(int bit){
		if((flag_ & bit)==0){
			return false;
		}
		return true;
	}
}
}
