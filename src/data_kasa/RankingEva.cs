using bririlin.unity.util;
using java.lang;

namespace data_kasa{
/// <summary>
/// One rank step: the national rank aimed at and the targets for the next star. The row index is
/// depart_lv (or ranking_step).
/// </summary>
public class RankingEva{
	public int goal_older;
	/// <summary>
	/// Monthly sales in 万.
	/// </summary>
	public int monthRankUp_term_income;
	public int monthRankUp_term_tenantRootNum;
	public int monthRankUp_term_regularNum;
	/// <summary>
	/// The chip model that must stand in the store.
	/// </summary>
	public int monthRankUp_term_tenantId;

	public RankingEva(int no, string src){
		Load(no, src);
	}

	/// <summary>
	/// Tab-separated, no id column: goal rank, sales, shop count, regulars, model id.
	/// </summary>
	public void Load(int no, string src){
		int seq_num = 0;
		string[] data_arr = StringUtil.Split(src, "\t");
		goal_older = JInteger.ParseInt(data_arr[seq_num++]);
		monthRankUp_term_income = JInteger.ParseInt(data_arr[seq_num++]);
		monthRankUp_term_tenantRootNum = JInteger.ParseInt(data_arr[seq_num++]);
		monthRankUp_term_regularNum = JInteger.ParseInt(data_arr[seq_num++]);
		monthRankUp_term_tenantId = JInteger.ParseInt(data_arr[seq_num++]);
	}
}
}
