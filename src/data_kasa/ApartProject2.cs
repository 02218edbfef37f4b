/*
 * Parses one tab-separated row of the investment project table. ApartArea.SetTaskData groups these
 * rows by area_id_, and ApartArea reads the term lists, event_id_, event_param_, block_id_, c_id
 * and flag_.
 */
using main;
using java.lang;
using bririlin.unity.util;

namespace data_kasa{
	public class ApartProject2: BaseData{
		public const int FLAG_INIT = 1;
		public const int FLAG_PLEASE = 2;

		public string name_;
		public int area_id_;
		public int block_id_;
		public int task_id_;
		public string comment_;
		public int c_id;

		public string name_request_;
		public int cost_;
		public int develop_term_;
		public int event_id_;

		/// <summary>
		/// Parallel lists: Update_week reads term_tenantLv_[i] for term_tenantId_[i], so both lists
		/// need the same length.
		/// </summary>
		public int[] term_tenantId_;
		public int[] term_tenantLv_;
		public int event_param_;

		public ApartProject2(int no, string src){
			Load(no, src);
		}

		/// <summary>
		/// Leaves every field at its default.
		/// </summary>
		public ApartProject2(){

		}
		public void Load(int no, string src){
			int seq_num = 0;
			string[] data_arr = StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(data_arr[seq_num++]);
			name_ = data_arr[seq_num++];
			area_id_ = JInteger.ParseInt(data_arr[seq_num++]);
			block_id_ = JInteger.ParseInt(data_arr[seq_num++]);
			task_id_ = JInteger.ParseInt(data_arr[seq_num++]);
			comment_ = data_arr[seq_num++];
			c_id = JInteger.ParseInt(data_arr[seq_num++]);
			name_request_ = data_arr[seq_num++];
			cost_ = JInteger.ParseInt(data_arr[seq_num++]);
			develop_term_ = JInteger.ParseInt(data_arr[seq_num++]);
			// The two term columns come before event_id_ in the row, which differs from the order
			// the fields are declared in.
			term_tenantId_ = AppData.GetIntArray( data_arr[seq_num++] );
			term_tenantLv_ = AppData.GetIntArray( data_arr[seq_num++] );
			event_id_ = JInteger.ParseInt(data_arr[seq_num++]);
			event_param_ = JInteger.ParseInt(data_arr[seq_num++]);

			flag_ = JInteger.ParseInt(data_arr[seq_num++]);
		}
	}
}
