using bririlin.unity.util;
using java.lang;

namespace data_kasa{
/// <summary>
/// One service (skill) row. While equipped in a tenant slot and switched on, its quality_,
/// topic_, stockMax_ and upkeep_ add to the tenant's parameters.
/// </summary>
public class Service : BaseData{
	/// <summary>
	/// Icon column 16*(kind_+1).
	/// </summary>
	public int kind_;
	public string name_;
	public string explain_;
	public int quality_;
	public int topic_;
	public int stockMax_;
	public int upkeep_;
	/// <summary>
	/// Money, in the skill shop; 0 is not sold there.
	/// </summary>
	public int buy_price_;
	/// <summary>
	/// Hearts to develop it; introducing costs a quarter.
	/// </summary>
	public int challenge_cost_;
	public int challenge_difficult_;

	public Service(int no, string src){
		Load(no, src);
	}

	public void Load(int no, string src){
		int seq_num = 0;
		string[] data_arr = StringUtil.Split(src, "\t");
		id_ = JInteger.ParseInt(data_arr[seq_num++]);
		kind_ = JInteger.ParseInt(data_arr[seq_num++]);
		name_ = data_arr[seq_num++];
		explain_ = data_arr[seq_num++];
		quality_ = JInteger.ParseInt(data_arr[seq_num++]);
		topic_ = JInteger.ParseInt(data_arr[seq_num++]);
		stockMax_ = JInteger.ParseInt(data_arr[seq_num++]);
		upkeep_ = JInteger.ParseInt(data_arr[seq_num++]);
		buy_price_ = JInteger.ParseInt(data_arr[seq_num++]);
		challenge_cost_ = JInteger.ParseInt(data_arr[seq_num++]);
		challenge_difficult_ = JInteger.ParseInt(data_arr[seq_num++]);
	}
}
}
