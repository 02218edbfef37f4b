using bririlin.unity.util;
using java.lang;
using main;

namespace data_kasa{
/// <summary>
/// One customer row, plus the customer's state in the running game (regular_info down to
/// flg_inRivalDepart), which PlayerData resets; the saves keep regular_info and num_comeDepart.
/// </summary>
public class Customer : BaseData{
	// The named requesters; they never walk in as visitors.
	public const int ID_SOFUKO   = 0;
	public const int ID_BRIRILIN = 1;
	public const int ID_ABUFARA  = 2;
	public const int ID_TINPANG  = 3;
	/// <summary>
	/// The first customer index that appears as a visitor.
	/// </summary>
	public const int CLERK_OFFSET = 4;

	public string name_;
	public int imgId_;
	public string job_;
	public int apartArea_id_;
	/// <summary>
	/// The area task_lv whose completion finds this customer; -1 is known from the start.
	/// </summary>
	public int appearApart_taskId_;
	/// <summary>
	/// Favourite tenant kinds (KIND_NAME indices), best first.
	/// </summary>
	public int[] hobby_;
	/// <summary>
	/// [0] is the number of visits after which the customer becomes a regular.
	/// </summary>
	public int[] toRegular_numCome;
	public string toRegular_hintParam;
	/// <summary>
	/// Hint pages separated by TAB.
	/// </summary>
	public string toRegular_hint;
	public int regular_chipModelId;
	public int regularBonus_id_;
	public int regularBonus_param_;
	public int[] regular_commentId;

	/// <summary>
	/// 1 regular, 0 one-off.
	/// </summary>
	public int regular_info;
	public int num_comeDepart;
	public bool flg_inDepart;
	public bool flg_inRivalDepart;

	public Customer(int no, string src){
		Load(no, src);
	}

	/// <summary>
	/// Every column is read by position; list columns are comma lists, and \t in the hint stands
	/// for a TAB.
	/// </summary>
	public void Load(int no, string src){
		int seq_num = 0;
		string[] data_arr = StringUtil.Split(src, "\t");
		id_ = JInteger.ParseInt(data_arr[seq_num++]);
		name_ = data_arr[seq_num++];
		imgId_ = JInteger.ParseInt(data_arr[seq_num++]);
		job_ = data_arr[seq_num++];
		apartArea_id_ = JInteger.ParseInt(data_arr[seq_num++]);
		appearApart_taskId_ = JInteger.ParseInt(data_arr[seq_num++]);
		hobby_ = AppData.GetIntArray(data_arr[seq_num++]);
		toRegular_numCome = AppData.GetIntArray(data_arr[seq_num++]);
		toRegular_hintParam = data_arr[seq_num++];
		toRegular_hint = data_arr[seq_num++].Replace("\\t", "\t");
		regular_chipModelId = JInteger.ParseInt(data_arr[seq_num++]);
		regularBonus_id_ = JInteger.ParseInt(data_arr[seq_num++]);
		regularBonus_param_ = JInteger.ParseInt(data_arr[seq_num++]);
		regular_commentId = AppData.GetIntArray(data_arr[seq_num++]);
	}
}
}
