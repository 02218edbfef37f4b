/*
 * Parses one tab-separated row describing a placeable model: paired stats, three-entry level-up
 * tables, sizes, screen offsets and point data. sort_ keeps the row position passed as no.
 * GetNumNextLvUp and GetLvUpBonus turn the level tables into capped linear values. ApartArea reads
 * name_ through apdat_.chipModels_K_ and matches tenant chips by id_.
 */
using game_kasa;
using bririlin.unity.util;
using java.lang;
using main;

namespace data_kasa{
public class ChipModel : BaseData{
	public const int CATEGORY_ENVIRONMENT = 0;
	public const int CATEGORY_WORKSHOP    = 1;
	public const int CATEGORY_SIGHTSEEING = 2;

	public const int FLAG_INIT  			= 1;
	public const int FLAG_CONTINUE   		= 2;
	public const int FLAG_TRAIN   			= 4;
	public const int FLAG_HELI     			= 8;
	public const int FLAG_BUS     			= 16;
	public const int FLAG_BUILD_ONLY_GROUND = 32;
	public const int FLAG_BUILD_ONLY_UNDERG = 64;

	public int sort_;
	public string name_;
	public string base_name_;
	public int build_cost_;
	public int buy_price_;
	public int num_itemEquip;
	public int rareItem_id;

	public int[]   like_floor;
	public int season_id;



	public int kind_;
	public int category_;
	public int img_;
	public int seb_;
	public int frame_;
	public int type_;

	public int size_yoko_;
	public int size_tate_;
	public int[][] mpoint_data;
	
	public int haveNum_;
	public string explain_;
	public int proc_id_;
	public int regiIcon_id_;
	public int getItemIcon_id_;
	public int[] fukidashi_id_;
	public int store_lv_;
	public int getHeart_min_;
	public int getHeart_max_;
	public int removal_;
	
	public int buildWait_;
	/// <summary>
	/// Each two-entry stat array takes two consecutive columns, in declaration order.
	/// </summary>
	public int[]   quality_ = new int[2];
	public int[]   topic_ = new int[2];
	public int[]   serving_ = new int[2];
	public int[]   romance_ = new int[2];
	public int[]   income_ = new int[2];
	public int[]   upkeep_ = new int[2];
	public int[]   stock_ = new int[2];
	public int[]   necess_lvUpNum = new int[3];
	public int[]   bonus_lvUp = new int[3];

	public int[]   service_id = new int[5];
	public int[]   screen_offset = new int[4];

	public ChipModel(){
	}

	public ChipModel(int no, string src){
		Load(no, src);
	}
	/// <summary>
	/// Columns are consumed strictly in sequence. A missing column throws on the array index, and a
	/// non-numeric one fails in ParseInt.
	/// </summary>
	public void Load(int no, string src){
		sort_ = no;
		int seq_num = 0;
		string[] data_arr = StringUtil.Split(src, "\t");
		id_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		kind_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		name_ = data_arr[seq_num];
		seq_num++;
		base_name_  = data_arr[seq_num];
		seq_num++;
		category_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		quality_[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		quality_[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		topic_[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		topic_[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		serving_[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		serving_[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		romance_[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		romance_[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		income_[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		income_[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		upkeep_[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		upkeep_[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		stock_[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		stock_[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		build_cost_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		buy_price_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		for(int i=0; i<necess_lvUpNum.Length; ++i){
			necess_lvUpNum[i] = JInteger.ParseInt(data_arr[seq_num]);
			seq_num++;
		}
		for(int i=0; i<bonus_lvUp.Length; ++i){
			bonus_lvUp[i] = JInteger.ParseInt(data_arr[seq_num]);
			seq_num++;
		}
		
		num_itemEquip = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		for(int i=0; i<service_id.Length; ++i){
			service_id[i] = JInteger.ParseInt(data_arr[seq_num]);
			seq_num++;
		}
		rareItem_id = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		
		string wk = data_arr[seq_num];
		seq_num++;
		// An empty column leaves like_floor null, unlike fukidashi_id_ below, which becomes an
		// empty array.
		if(wk.Equals(string.Empty)){
			like_floor = null;
		}
		else{
			string[] wks = StringUtil.Split(wk, "," );
			like_floor = new int[wks.Length];
			for(int i=0; i<wks.Length; ++i){
				int index = wks[i].IndexOf("B");
				// Plain entries map n to n+4, and entries with a B have their first character
				// dropped and map to 5-n. So "1" gives 5, "B1" gives 4 and "B2" gives 3, placing
				// basement floors directly below floor 1 in one index range.
				if( index == -1){
					like_floor[i] = JInteger.ParseInt(wks[i]) + 5 - 1;
				}
				else{
					
					wks[i] = wks[i].SubstringJ(1);
					like_floor[i] = -JInteger.ParseInt(wks[i]) + 5;
				}
			}
		}
		
		season_id = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;



		
		
		
		img_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		seb_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		frame_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		type_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
				

		haveNum_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		explain_ = data_arr[seq_num];
		seq_num++;
		proc_id_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		regiIcon_id_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		getItemIcon_id_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		wk = data_arr[seq_num];
		seq_num++;
		if(wk.Equals(string.Empty)){
			fukidashi_id_ = new int[0];
		}
		else{
			string[] wks = StringUtil.Split(wk, "," );
			fukidashi_id_ = new int[wks.Length];
			for(int i=0; i<wks.Length; ++i){
				fukidashi_id_[i] = JInteger.ParseInt(wks[i]);
			}
		}
		
		
		
		store_lv_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		getHeart_min_  = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		getHeart_max_  = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		buildWait_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		
		size_yoko_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		size_tate_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		screen_offset[0] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		screen_offset[1] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		screen_offset[2] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		screen_offset[3] = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
		// Parsed by AppData.GetInt2Array into a jagged array.
		mpoint_data = AppData.GetInt2Array( data_arr[seq_num] );
		seq_num++;
		
		// flag_ is the last column, tested against the FLAG_ bits above.
		flag_ = JInteger.ParseInt(data_arr[seq_num]);
		seq_num++;
		
	}

	/// <summary>
	/// Adds necess_lvUpNum[1] per level to necess_lvUpNum[0] and caps the result at
	/// necess_lvUpNum[2]. With {10, 5, 30}, level 2 gives 20 and level 5 gives 35, capped to 30.
	/// </summary>
	public int GetNumNextLvUp(int now_lv){
		int max = necess_lvUpNum[0] + necess_lvUpNum[1]*now_lv;
		if(max > necess_lvUpNum[2]){
			max = necess_lvUpNum[2];
		}
		return max;
	}


	/// <summary>
	/// Level 1 yields bonus_lvUp[0], and each further level adds bonus_lvUp[1] up to the cap
	/// bonus_lvUp[2]. With {2, 1, 5}, level 3 gives 4 and level 10 gives 5. Level 0 gives
	/// bonus_lvUp[0] minus bonus_lvUp[1].
	/// </summary>
	public int GetLvUpBonus(int now_lv){
		int result = bonus_lvUp[0] + bonus_lvUp[1]*(now_lv - 1);
		if(result > bonus_lvUp[2]){
			result = bonus_lvUp[2];
		}
		return result;
	}

	public int GetWidthNum(){
		return size_yoko_;
	}
	public int GetHeightNum(){
		return size_tate_;
	}
}
}
