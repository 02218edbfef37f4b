using bririlin.unity.util;
using java.util;
using main;

namespace data_kasa{
/// <summary>
/// The running data of one placed tenant: level, customers, monthly reports, service slots and
/// the parameters SetParamData works out from them.
/// </summary>
public class TenantData{
	/// <summary>
	/// Levels 1 to LV_MAX; tenant_lv holds level - 1.
	/// </summary>
	public const int LV_MAX = 10;
	/// <summary>
	/// Debug switch: 1 makes every service development succeed (SubForm.Init). Keep it 0.
	/// </summary>
	public static readonly int FLG_SERVICE_DEVELOP = 0;

	/// <summary>
	/// Tenant kinds (ChipModel.kind_, Customer.hobby_, Clerk.bonus_tenantKind_). The shop-balance
	/// page shows all but the last.
	/// </summary>
	public static readonly string[] KIND_NAME = new string[]{
		"ファッション",
		"グルメ",
		"雑貨",
		"ホビー",
		"くらし",
		"施設",
		"その他",
	};
	/// <summary>
	/// Parameter names: 0 quality, 1 topic, 2 income.
	/// </summary>
	public static readonly string[] PID_STR = new string[]{
		"品質",
		"評判",
		"価格",
	};
	/// <summary>
	/// {quality, topic} added when a tenant stands on one of its model's liked floors, by floor
	/// index (0-4 basements, 5 = 1F, up to the top row 19).
	/// </summary>
	public static readonly int[][] FLOOR_BONUS_LIKE = new int[][]{
		new int[]{15, 5},
		new int[]{15, 5},
		new int[]{15, 5},
		new int[]{15, 5},
		new int[]{15, 5},
		new int[]{5, 15},
		new int[]{10, 10},
		new int[]{10, 10},
		new int[]{10, 10},
		new int[]{10, 10},
		new int[]{10, 10},
		new int[]{10, 10},
		new int[]{10, 10},
		new int[]{5, 20},
		new int[]{5, 20},
		new int[]{5, 20},
		new int[]{5, 20},
		new int[]{5, 20},
		new int[]{5, 20},
		new int[]{5, 20},
	};
	/// <summary>
	/// Topic added to every tenant except kind 5 on high floors (index 14 up), middle floors (9 up)
	/// and basements (below 5).
	/// </summary>
	public static readonly int[] FLOOR_BOUNUS_FLOOR = new int[]{30, 15, 10};

	// Parameter slots, in the order of SubForm.GetTenantParamLv.
	const int P_QUALITY = 0;
	const int P_TOPIC   = 1;
	const int P_INCOME  = 2;
	const int P_UPKEEP  = 3;
	const int P_STOCK   = 4;
	const int PARAM_MAX = 999;
	const int SERVICE_SLOT_MAX = 10;

	public Tenant parent;
	public int tenant_lv;
	/// <summary>
	/// 0 for the first tenant of its model; shown +1 as "n号店".
	/// </summary>
	public int number_shop;
	public int stock;
	/// <summary>
	/// Customers counted toward the next level.
	/// </summary>
	public int tenant_numCustomer;
	/// <summary>
	/// [year][month] income and costs in 万; year 0 is this year, 1 last year, 2 the year before.
	/// </summary>
	public int[][] report_month_plus = JTool.MakeArray<int[][]>(new int[]{3, 12});
	public int[][] report_month_minus = JTool.MakeArray<int[][]>(new int[]{3, 12});
	public int[] report_benefit_month = new int[12];

	/// <summary>
	/// Service slots: a Service id or -1. Slot i below the model's service count holds the model's
	/// service_id[i] once that slot is released (bit i of slot_release); service_onOff switches a
	/// released slot. Other filled slots hold skills equipped from the stock and always count.
	/// </summary>
	public int[] service_id = new int[SERVICE_SLOT_MAX];
	public bool[] service_onOff = new bool[SERVICE_SLOT_MAX];
	/// <summary>
	/// Slots shown: the model's num_itemEquip, at most its five services.
	/// </summary>
	public int num_serviceEquip;
	public int slot_release;
	/// <summary>
	/// The next slot to research.
	/// </summary>
	public int slot_nowIndex;
	/// <summary>
	/// Development attempts so far.
	/// </summary>
	public int service_knowhow;
	/// <summary>
	/// How many bonuses (special floor, clerk, equipment, liked floor, floor height) apply now.
	/// </summary>
	public int bonus_num;
	/// <summary>
	/// Points allocated at level-up: 0 quality, 1 topic, 4 stock; 5 is the unspent pool.
	/// </summary>
	public int[] tenant_bonusParam = new int[6];
	/// <summary>
	/// Bit i: special floor i gives its bonus here.
	/// </summary>
	public int flg_spFloor;
	/// <summary>
	/// Bit i: equipment build i (PlayerData.GetEquipBuildModel) stands on this floor.
	/// </summary>
	public int flg_equipBonus;

	// The parameters from the last SetParamData, uncapped.
	int[] param_ = new int[5];

	public TenantData(Tenant in_parent){
		parent = in_parent;
		for(int i=0; i<service_id.Length; ++i){
			service_id[i] = -1;
		}
	}

	/// <summary>
	/// Profit of year (0 this year): income minus costs over its 12 months.
	/// </summary>
	public int GetReportYear(int year){
		int total = 0;
		for(int i=0; i<12; ++i){
			total += report_month_plus[year][i] - report_month_minus[year][i];
		}
		return total;
	}

	/// <summary>
	/// The price one customer pays, in 万.
	/// </summary>
	public int GetIncome(){
		return Limit(param_[P_INCOME]);
	}

	public int GetUpkeep(){
		return GetUpkeep(true);
	}

	/// <summary>
	/// With limit the value is held to 0..999; without it is the raw sum, which the callers
	/// add a service difference to and cap themselves (SubForm.DrawSkillEquip).
	/// </summary>
	public int GetUpkeep(bool limit){
		return limit ? Limit(param_[P_UPKEEP]) : param_[P_UPKEEP];
	}

	public int GetQuality(){
		return GetQuality(true);
	}

	public int GetQuality(bool limit){
		return limit ? Limit(param_[P_QUALITY]) : param_[P_QUALITY];
	}

	public int GetTopic(){
		return GetTopic(true);
	}

	public int GetTopic(bool limit){
		return limit ? Limit(param_[P_TOPIC]) : param_[P_TOPIC];
	}

	public int GetStock_max(){
		return GetStock_max(true);
	}

	public int GetStock_max(bool limit){
		return limit ? Limit(param_[P_STOCK]) : param_[P_STOCK];
	}

	static int Limit(int v){
		if(v < 0){
			return 0;
		}
		return AppData.ClampMax(v, PARAM_MAX);
	}

	/// <summary>
	/// True while the slot to research next is shown and not yet released.
	/// </summary>
	public bool ChSlotRelease(){
		return slot_nowIndex < num_serviceEquip && !BitUtil.Check(slot_release, 1 << slot_nowIndex);
	}

	/// <summary>
	/// {quality, topic, income, upkeep, stock} of model m at level lv (0-based). Each column pair
	/// of the model is {value at level 1, value at LV_MAX}, the levels between on a straight line
	/// (like ApartArea.base_appearRate_); lv -1 gives one step below level 1.
	/// </summary>
	public static int[] GetBaseParam(ChipModel m, int lv){
		return new int[]{
			LvValue(m.quality_, lv),
			LvValue(m.topic_, lv),
			LvValue(m.income_, lv),
			LvValue(m.upkeep_, lv),
			LvValue(m.stock_, lv),
		};
	}

	static int LvValue(int[] pair, int lv){
		return game_kasa.GameUtil.RateConvert(lv, 0, LV_MAX - 1, pair[0], pair[1]);
	}

	/// <summary>
	/// Recomputes the parameters: the model's value at this level (GetBaseParam), the level-up
	/// points, the bonuses of the tenant's floor, and the services in use. Stock is cut to the new
	/// maximum.
	/// </summary>
	public void SetParamData(){
		AppData apdat = AppData.GetInstance();
		PlayerData p_data = PlayerData.GetInstance();
		ChipModel m = parent.chip_tenant;
		int floor = parent.floor;

		num_serviceEquip = m.num_itemEquip;
		if(num_serviceEquip > m.service_id.Length){
			num_serviceEquip = m.service_id.Length;
		}
		if(num_serviceEquip < 0){
			num_serviceEquip = 0;
		}

		param_ = GetBaseParam(m, tenant_lv);
		param_[P_QUALITY] += tenant_bonusParam[0];
		param_[P_TOPIC]   += tenant_bonusParam[1];
		param_[P_STOCK]   += tenant_bonusParam[4];
		bonus_num = 0;

		// Special floors made by this floor's tenants.
		flg_spFloor = 0;
		for(int i=0; i<apdat.spFloor.Length; ++i){
			SpFloor sp = apdat.spFloor[i];
			if(sp.ChExistFloor(floor)){
				flg_spFloor |= 1 << i;
				param_[P_QUALITY] += sp.quality_;
				param_[P_TOPIC] += sp.topic_;
				param_[P_INCOME] += sp.income_;
				bonus_num++;
			}
		}

		// The floor's clerk, when the clerk's kind is this tenant's.
		int clerkId = p_data.GetClerkIdFromFloor(floor);
		if(clerkId != -1 && apdat.clerk[clerkId].bonus_tenantKind_ == m.kind_){
			param_[P_QUALITY] += apdat.clerk[clerkId].bonus_param_;
			bonus_num++;
		}

		// Equipment on the same floor lends its topic, the best one of each model.
		flg_equipBonus = 0;
		for(int i=0; i<p_data.equipBuild_v.Size(); ++i){
			ChipModel e = p_data.GetEquipBuildModel(i);
			if(e.id_ == m.id_){
				continue;
			}
			bool found = false;
			int topic = 0;
			for(int j=0; j<p_data.tenantData_v.Size(); ++j){
				TenantData other = (TenantData)p_data.tenantData_v.ElementAt(j);
				if(other.parent.floor == floor && other.parent.chip_tenant.id_ == e.id_){
					found = true;
					if(other.GetTopic() > topic){
						topic = other.GetTopic();
					}
				}
			}
			if(found){
				flg_equipBonus |= 1 << i;
				param_[P_TOPIC] += topic;
				bonus_num++;
			}
		}

		// A liked floor of the model.
		if(m.like_floor != null){
			for(int i=0; i<m.like_floor.Length; ++i){
				if(m.like_floor[i] == floor){
					param_[P_QUALITY] += FLOOR_BONUS_LIKE[floor][0];
					param_[P_TOPIC] += FLOOR_BONUS_LIKE[floor][1];
					bonus_num++;
				}
			}
		}

		// High, middle and basement floors.
		if(m.kind_ != 5){
			int add = -1;
			if(floor >= 14){
				add = FLOOR_BOUNUS_FLOOR[0];
			}
			else if(floor >= 9){
				add = FLOOR_BOUNUS_FLOOR[1];
			}
			else if(floor < 5){
				add = FLOOR_BOUNUS_FLOOR[2];
			}
			if(add >= 0){
				param_[P_TOPIC] += add;
				bonus_num++;
			}
		}

		// Services in use.
		for(int i=0; i<service_id.Length; ++i){
			if(service_id[i] == -1){
				continue;
			}
			if(BitUtil.Check(slot_release, 1 << i) && !service_onOff[i]){
				continue;
			}
			Service s = apdat.service[service_id[i]];
			param_[P_QUALITY] += s.quality_;
			param_[P_TOPIC] += s.topic_;
			param_[P_STOCK] += s.stockMax_;
			param_[P_UPKEEP] += s.upkeep_;
		}

		if(stock > GetStock_max()){
			stock = GetStock_max();
		}
	}
}
}
