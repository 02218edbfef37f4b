/*
 * Parses one tab-separated row of the clerk table into fields, reading the columns strictly in
 * order.
 */
using UnityEngine;
using bririlin.unity.util;
using form;
using game_kasa;
using java.lang;

namespace data_kasa{
public class Clerk : BaseData{

	public const int FLAG_INIT      = 1;

	public string name_;
	public int imgId_;
	public int sebId_walk;
	public int sebId_action;

	public string comeFrom_;
	public string age_;
	public int tender_;
	public int sharp_;
	public int contract_;
	public int salary_;

	public int    bonus_tenantKind_;
	public int    bonus_param_;

	public string explain_;

	public int talkId_employ_;
	public int talkId_sack_;
	
	/// <summary>
	/// Load does not read needHeartNum_, so it keeps its default of 0 unless something else assigns
	/// it.
	/// </summary>
	public int needHeartNum_;
	public int appear_lv_;

	public Clerk(int no, string src){
		Load(no, src);
	}
	/// <summary>
	/// A static value shared by every Clerk instance, starting at 0.
	/// </summary>
	public static int DISCOVER_RARESKILL = 0;
	/// <summary>
	/// Columns in order: id, name, three ids, two texts, four numbers, the two bonus values,
	/// explanation, two talk ids, appear_lv_ and flag_.
	/// </summary>
	public void Load(int no, string src){
		int seq_num = 0;
		string[] data_arr = StringUtil.Split(src, "\t");
		id_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		name_ = data_arr[seq_num];
		seq_num++;
		imgId_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		sebId_walk = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		sebId_action = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		comeFrom_ = data_arr[seq_num];
		seq_num++;
		age_ = data_arr[seq_num];
		seq_num++;
		tender_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		sharp_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		contract_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		salary_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;

		bonus_tenantKind_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		bonus_param_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;

		explain_ = data_arr[seq_num];
		seq_num++;
		
		talkId_employ_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		talkId_sack_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		appear_lv_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		flag_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
	}
}
}
