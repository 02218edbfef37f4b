using bririlin.unity.util;
using form;
using game_kasa;
using java.io;
using java.lang;
using java.util;
using main;

namespace data_kasa{
/// <summary>
/// The player's store: flags, what has been found, money reports, rank and the placed tenants.
/// The object exists before the tables load (areas cache it); NewGame or Deserialize sizes the
/// arrays from the tables before play.
/// </summary>
public class PlayerData{
	/// <summary>
	/// Map blocks of the area screen: 4 areas of 4 blocks.
	/// </summary>
	public const int NUM_AREABLOCK = 16;

	const int DEPART_LV_MAX = 5;
	const int RANK_MAX = 9999;
	// Rows of player_income: 0 construction, 1 shops, 2 clerks, 3 investment, 4 other, 5 the sum.
	const int INCOME_SHOP  = 1;
	const int INCOME_TOTAL = 5;
	const int INCOME_YEARS = 3;

	static PlayerData instance_;

	/// <summary>
	/// Floors above ground (4 at the start, +4 per floor expansion), basement floors (+3) and the
	/// width in cells (+2 per step).
	/// </summary>
	public static int now_FNum;
	public static int now_BFNum;
	public static int now_HNNum;
	/// <summary>
	/// Popularity, 0 to GetFeverPoint().
	/// </summary>
	public static int depart_popularPoint;

	/// <summary>
	/// One row per advertisement, sorted by column 6: popularity added each month it runs (0), its
	/// monthly cost in 万 (5) and the depart_lv that unlocks it (6). Columns 1-4 are not read.
	/// </summary>
	public static readonly int[][] ADVER_VALUE = new int[][]{
		new int[]{300,  20,  5,  0,  0,  1, 0},
		new int[]{400,  40,  5,  5,  5,  3, 1},
		new int[]{600,  60, 10, 10,  5,  5, 2},
		new int[]{900, 100,  5, 20,  5, 10, 3},
		new int[]{1500, 200, 20, 20, 20, 20, 4},
	};
	public static readonly string[] ADVER_NAME = new string[]{
		"チラシ配り",
		"新聞広告",
		"ラジオCM",
		"駅の看板",
		"テレビCM",
	};
	public static readonly string[] ADVER_EXPLAIN = new string[]{
		"住宅街にチラシを配ります",
		"新聞に広告をのせます",
		"ラジオでお店を紹介します",
		"オフィス街の駅に看板を出します",
		"テレビで全国に宣伝します",
	};

	static readonly int[] TOPIC_LINE = new int[]{0, 50, 100, 200, 400, 700};
	static readonly string[] TOPIC_STR = new string[]{"無名", "ちらほら", "話題", "評判", "人気", "大人気"};

	/// <summary>
	/// Menu bits: 1 invest, 2 buy a shop, 4 hold a sale, 8 change clerks.
	/// </summary>
	public int flg_game;
	/// <summary>
	/// "new" badges: 1 invest, 2 shop, 4 clerks, 8 advertise, 16 sale, 32 floor dictionary.
	/// </summary>
	public int flg_newMark;
	/// <summary>
	/// One bit per thing shown once.
	/// </summary>
	public int flg_eventAct;
	public int flg_eventAct2;
	public int flg_eventAct3;
	public bool flg_nextRankWatch;
	/// <summary>
	/// Rank-up targets met: sales, shop count, regulars, building.
	/// </summary>
	public bool[] flg_rup = new bool[4];
	public bool[] flg_adverUse;
	public bool flg_serviceDevelopSuccess;
	/// <summary>
	/// {value, points} for final money, regulars, visitors, hearts got and shop models found.
	/// </summary>
	public long[][] clear_point;

	/// <summary>
	/// JInteger model ids in the order they were got.
	/// </summary>
	public Vector getModelOrder_v = new Vector();
	public int[] chipModel_haveNum;
	public bool[] chipModel_store;
	public bool[] chipModel_find;
	public int num_stair;
	public int num_escalator;
	public int num_elevator;

	public bool[] spFloor_numFind;
	public bool[] spFloor_store;
	public bool[] spFloor_numBuild;
	public bool[] spFloor_numExist;

	/// <summary>
	/// TenantData of every placed tenant.
	/// </summary>
	public Vector tenantData_v = new Vector();

	public bool[] item_store;
	public bool[] item_numFind;
	public int[] item_numHave;

	/// <summary>
	/// Stars, 0 to 5.
	/// </summary>
	public int depart_lv;
	public bool[] customer_find;
	public int depart_userNum;
	/// <summary>
	/// Clerk per floor slot (0 9F-12F, 1 5F-8F, 2 1F-4F, 3 basements), -1 for none.
	/// </summary>
	public int[] clerk_id = new int[4];
	public int[] temp_oldClerkId = new int[4];
	public bool[] clerk_find;

	/// <summary>
	/// National rank, 1 to 9999, and the one before the last result.
	/// </summary>
	public int now_departRank;
	public int pri_departRank;
	/// <summary>
	/// The ranking_eva row whose goal_older is aimed at next.
	/// </summary>
	public int ranking_step;

	/// <summary>
	/// [year][category][month][income_.INPUT or OUTPUT] in 万. Year 0 is this year; category 5
	/// holds the sum of 0-4.
	/// </summary>
	public int[][][][] player_income;
	public int numCustomer_year;
	public int[] depart_month_numCustomer = new int[12];
	/// <summary>
	/// Bustle (the economy), 0 to 100; the clock moves it each week.
	/// </summary>
	public int business_value;
	/// <summary>
	/// Reputation of the whole store, 0 to 10000.
	/// </summary>
	public int depart_topic;
	public int depart_averageIncome;
	public int depart_upkeep;
	public int depart_topMonthIncome;
	public int depart_numRegular;
	/// <summary>
	/// Share of each tenant kind among the shops, in percent.
	/// </summary>
	public int[] depart_kindPercent;
	/// <summary>
	/// Share against the rival in the house, office and park districts, in percent.
	/// </summary>
	public int[] depart_share = new int[3];
	public int[] depart_benefit_month = new int[12];
	public int num_heart;
	/// <summary>
	/// Facilities that lend their topic to tenants on their floor; bit i of
	/// TenantData.flg_equipBonus is entry i.
	/// </summary>
	public Vector equipBuild_v = new Vector();
	/// <summary>
	/// 0 none, 1 to 3 worsening; the clock sets it each day.
	/// </summary>
	public int now_weather;

	// Every heart ever got, for the clear points.
	int num_heartTotal;

	public static PlayerData GetInstance(){
		if(instance_ == null){
			instance_ = new PlayerData();
		}
		return instance_;
	}

	PlayerData(){
	}

	/// <summary>
	/// The start of a game: a four-floor store, nothing found but the models, clerks and customers
	/// the tables mark as known from the start. Also clears the people on the map and the rival.
	/// </summary>
	public void NewGame(){
		AppData apdat = AppData.GetInstance();
		now_FNum = 4;
		now_BFNum = 0;
		now_HNNum = 8;
		depart_popularPoint = 0;

		flg_game = 0;
		flg_newMark = 0;
		flg_eventAct = 0;
		flg_eventAct2 = 0;
		flg_eventAct3 = 0;
		flg_nextRankWatch = false;
		flg_rup = new bool[4];
		flg_adverUse = new bool[ADVER_VALUE.Length];
		flg_serviceDevelopSuccess = false;
		clear_point = JTool.MakeArray<long[][]>(new int[]{5, 2});

		int n = apdat.chipModels_K_.Length;
		chipModel_haveNum = new int[n];
		chipModel_store = new bool[n];
		chipModel_find = new bool[n];
		getModelOrder_v = new Vector();
		equipBuild_v = new Vector();
		for(int i=0; i<n; ++i){
			ChipModel m = apdat.chipModels_K_[i];
			if(m.Check(ChipModel.FLAG_INIT)){
				DiscoverTenant(m);
			}
			// Facilities and special builds, but not stairs, escalators or elevators.
			if(m.category_ != ChipModel.CATEGORY_WORKSHOP && m.type_ != 2 && m.type_ != 3 && m.type_ != 4){
				equipBuild_v.AddElement(m);
			}
		}
		num_stair = 0;
		num_escalator = 0;
		num_elevator = 0;

		n = apdat.spFloor.Length;
		spFloor_numFind = new bool[n];
		spFloor_store = new bool[n];
		spFloor_numBuild = new bool[n];
		spFloor_numExist = new bool[n];

		tenantData_v = new Vector();

		// The skill shop sells the services that have a price.
		n = apdat.service.Length;
		item_store = new bool[n];
		item_numFind = new bool[n];
		item_numHave = new int[n];
		for(int i=0; i<n; ++i){
			item_store[i] = apdat.service[i].buy_price_ > 0;
		}

		depart_lv = 0;
		n = apdat.customer.Length;
		customer_find = new bool[n];
		for(int i=0; i<n; ++i){
			Customer c = apdat.customer[i];
			c.regular_info = 0;
			c.num_comeDepart = 0;
			c.flg_inDepart = false;
			c.flg_inRivalDepart = false;
			customer_find[i] = c.appearApart_taskId_ < 0;
		}
		depart_userNum = 0;

		n = apdat.clerk.Length;
		clerk_find = new bool[n];
		for(int i=0; i<n; ++i){
			clerk_find[i] = BitUtil.Check(apdat.clerk[i].flag_, Clerk.FLAG_INIT);
		}
		for(int i=0; i<clerk_id.Length; ++i){
			clerk_id[i] = -1;
			temp_oldClerkId[i] = -1;
		}

		now_departRank = RANK_MAX;
		pri_departRank = RANK_MAX;
		ranking_step = 0;

		player_income = JTool.MakeArray<int[][][][]>(new int[]{INCOME_YEARS, 6, 12, 2});
		numCustomer_year = 0;
		depart_month_numCustomer = new int[12];
		business_value = 50;
		depart_topic = 0;
		depart_averageIncome = 0;
		depart_upkeep = 0;
		depart_topMonthIncome = 0;
		depart_numRegular = 0;
		depart_kindPercent = new int[TenantData.KIND_NAME.Length];
		depart_share = new int[]{100, 100, 100};
		depart_benefit_month = new int[12];
		num_heart = 0;
		num_heartTotal = 0;
		now_weather = 0;

		Human_K[] humans = HumanManager.GetInstance().human_k;
		for(int i=0; i<humans.Length; ++i){
			humans[i].flg_exist = 0;
			humans[i].c_data = null;
			humans[i].c_data_id = -1;
		}
		Rival rival = Rival.GetInstance();
		rival.exist_month = 0;
		rival.rival_departLv = 0;
		rival.rival_income = new int[12];
	}

	/// <summary>
	/// True if a tenant of that model stands in the store.
	/// </summary>
	public bool ChTenantExistDepart(int modelId){
		for(int i=0; i<tenantData_v.Size(); ++i){
			if(((TenantData)tenantData_v.ElementAt(i)).parent.chip_tenant.id_ == modelId){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Recomputes every tenant, the special floors and the store-wide totals.
	/// </summary>
	public void SetDepartData(){
		for(int i=0; i<tenantData_v.Size(); ++i){
			((TenantData)tenantData_v.ElementAt(i)).SetParamData();
		}
		SpFloor.SetDepartSpFloorBuild();

		int topic = 0;
		int upkeep = 0;
		int income = 0;
		int shops = 0;
		int[] kinds = new int[depart_kindPercent.Length];
		for(int i=0; i<tenantData_v.Size(); ++i){
			TenantData td = (TenantData)tenantData_v.ElementAt(i);
			topic += td.GetTopic();
			upkeep += td.GetUpkeep();
			ChipModel m = td.parent.chip_tenant;
			if(m.category_ == ChipModel.CATEGORY_WORKSHOP){
				shops++;
				income += td.GetIncome();
				if(m.kind_ >= 0 && m.kind_ < kinds.Length){
					kinds[m.kind_]++;
				}
			}
		}
		depart_topic = AppData.ClampMax(topic, 10000);
		depart_upkeep = upkeep;
		depart_averageIncome = shops > 0 ? income / shops : 0;
		for(int k=0; k<kinds.Length; ++k){
			depart_kindPercent[k] = shops > 0 ? kinds[k] * 100 / shops : 0;
		}

		depart_numRegular = CountRegulars();

		for(int y=0; y<INCOME_YEARS; ++y){
			for(int m=0; m<12; ++m){
				int sales = player_income[y][INCOME_SHOP][m][(int)income_.INPUT];
				if(sales > depart_topMonthIncome){
					depart_topMonthIncome = sales;
				}
			}
		}
	}

	int CountRegulars(){
		Customer[] customers = AppData.GetInstance().customer;
		int n = 0;
		for(int i=0; i<customers.Length; ++i){
			if(customers[i].regular_info == 1){
				n++;
			}
		}
		return n;
	}

	/// <summary>
	/// The areas of the house, office and park districts, in the order of depart_share.
	/// </summary>
	public static readonly int[] SHARE_AREA_ID = new int[]{ApartArea.AREA_ID_HOUSE, ApartArea.AREA_ID_OFFICE, ApartArea.AREA_ID_PARK};

	/// <summary>
	/// Share in the house, office and park districts: 100 without a rival, otherwise the store's
	/// reputation plus 100 per regular from that district against 100 per rival star (+1).
	/// </summary>
	public void SetDepartSharePoint(){
		AppData apdat = AppData.GetInstance();
		Rival rival = Rival.GetInstance();
		int[] area_id = SHARE_AREA_ID;
		for(int d=0; d<depart_share.Length; ++d){
			if(!rival.ChExistNow()){
				depart_share[d] = 100;
				continue;
			}
			int ours = depart_topic + 1;
			for(int i=0; i<apdat.customer.Length; ++i){
				if(apdat.customer[i].apartArea_id_ == area_id[d] && apdat.customer[i].regular_info == 1){
					ours += 100;
				}
			}
			int theirs = 100 * (rival.rival_departLv + 1);
			depart_share[d] = (int)(100L * ours / (ours + theirs));
		}
	}

	/// <summary>
	/// Counts stairs, escalators and elevators (chip types 2, 3, 4) in the tenants' cells.
	/// </summary>
	public void CalNumDepartObj(){
		num_stair = 0;
		num_escalator = 0;
		num_elevator = 0;
		for(int i=0; i<tenantData_v.Size(); ++i){
			Tenant t = ((TenantData)tenantData_v.ElementAt(i)).parent;
			CountDepartObj(t.chip_tenant);
			CountDepartObj(t.chip_step);
		}
	}

	void CountDepartObj(ChipModel m){
		if(m == null){
			return;
		}
		if(m.type_ == 2){
			num_stair++;
		}
		else if(m.type_ == 3){
			num_escalator++;
		}
		else if(m.type_ == 4){
			num_elevator++;
		}
	}

	public void DiscoverCustomer(Customer c){
		customer_find[c.id_] = true;
	}

	/// <summary>
	/// The model becomes buildable: found, listed in getModelOrder_v once, and its haveNum_ added
	/// to the owned count.
	/// </summary>
	public void DiscoverTenant(ChipModel m){
		if(!chipModel_find[m.id_]){
			chipModel_find[m.id_] = true;
			getModelOrder_v.AddElement(new JInteger(m.id_));
		}
		chipModel_haveNum[m.id_] += m.haveNum_;
	}

	public void DiscoverClerk(Clerk c){
		clerk_find[c.id_] = true;
	}

	/// <summary>
	/// The national rank of the year's best tenant td. Its sales over the year, as a monthly
	/// average, are raised by up to half each for the store's reputation (depart_topic) and its
	/// shops' average quality (talk 115). The ranking_eva rows are points (monthRankUp_term_income,
	/// goal_older) on that monthly scale, joined by straight lines from (0, 9999); a score past
	/// the last row gives its rank.
	/// </summary>
	public int GetDepartRanking(TenantData td){
		RankingEva[] eva = AppData.GetInstance().ranking_eva;
		int sales = 0;
		for(int m=0; m<12; ++m){
			sales += td.report_month_plus[0][m];
		}
		int quality = 0;
		int shops = 0;
		for(int i=0; i<tenantData_v.Size(); ++i){
			TenantData t = (TenantData)tenantData_v.ElementAt(i);
			if(t.parent.chip_tenant.category_ == ChipModel.CATEGORY_WORKSHOP){
				quality += t.GetQuality();
				shops++;
			}
		}
		quality = shops > 0 ? quality / shops : 0;
		int raise = GameUtil.RateConvert(depart_topic, 0, 10000, 0, 50, true) + GameUtil.RateConvert(quality, 0, 999, 0, 50, true);
		int score = sales / 12 * (100 + raise) / 100;
		int prev_income = 0;
		int prev_rank = RANK_MAX;
		for(int k=0; k<eva.Length; ++k){
			if(score < eva[k].monthRankUp_term_income){
				return AppData.ClampMin(GameUtil.RateConvert(score, prev_income, eva[k].monthRankUp_term_income, prev_rank, eva[k].goal_older, true), 1);
			}
			prev_income = eva[k].monthRankUp_term_income;
			prev_rank = eva[k].goal_older;
		}
		return AppData.ClampMin(prev_rank, 1);
	}

	/// <summary>
	/// Prize money in 万 for a national rank; 0 outside the top 500.
	/// </summary>
	public int GetDepartRankingPrice(int rank){
		if(rank <= 1){
			return 1000;
		}
		if(rank <= 10){
			return 500;
		}
		if(rank <= 50){
			return 300;
		}
		if(rank <= 150){
			return 200;
		}
		if(rank <= 300){
			return 100;
		}
		if(rank <= 500){
			return 50;
		}
		return 0;
	}

	/// <summary>
	/// Checks the targets of ranking_eva[depart_lv] for month (0-11) of this year: shop sales,
	/// number of shops, regulars and the required building. The first argument is 0 at the only
	/// call (the TYPE_MONTH_RANKUP window as it opens) and changes nothing.
	/// </summary>
	public void Ch_monthRankUp(int mode, int month){
		AppData apdat = AppData.GetInstance();
		int lv = depart_lv;
		if(lv > apdat.ranking_eva.Length - 1){
			lv = apdat.ranking_eva.Length - 1;
		}
		RankingEva eva = apdat.ranking_eva[lv];

		flg_rup[0] = player_income[0][INCOME_SHOP][month][(int)income_.INPUT] >= eva.monthRankUp_term_income;

		int shops = 0;
		for(int i=0; i<tenantData_v.Size(); ++i){
			if(((TenantData)tenantData_v.ElementAt(i)).parent.chip_tenant.category_ == ChipModel.CATEGORY_WORKSHOP){
				shops++;
			}
		}
		flg_rup[1] = shops >= eva.monthRankUp_term_tenantRootNum;

		flg_rup[2] = CountRegulars() >= eva.monthRankUp_term_regularNum;

		flg_rup[3] = ChTenantExistDepart(eva.monthRankUp_term_tenantId);
	}

	/// <summary>
	/// One more star, then the TYPE_SALE_RESULT_RANKUP window, which announces what the new rank
	/// unlocks; an advertisement it unlocks marks 宣伝する new.
	/// </summary>
	public void DepartRankUp(SubForm caller){
		if(depart_lv < DEPART_LV_MAX){
			depart_lv++;
		}
		for(int i=0; i<ADVER_VALUE.Length; ++i){
			if(ADVER_VALUE[i][6] == depart_lv){
				flg_newMark = BitUtil.On(flg_newMark, 8);
			}
		}
		caller.Push(new SubForm(SubForm.TYPE_SALE_RESULT_RANKUP));
	}

	/// <summary>
	/// Fills clear_point: final money (1 point per 10万, none below 0), regulars (100 each),
	/// visitors (1 each), hearts got (10 each) and shop models found (100 each).
	/// </summary>
	public void SetClearPoint(){
		AppData apdat = AppData.GetInstance();
		long money = apdat.save_.lngs[0];
		long regulars = CountRegulars();
		long visitors = 0;
		for(int i=0; i<apdat.customer.Length; ++i){
			visitors += apdat.customer[i].num_comeDepart;
		}
		long shops = 0;
		for(int i=0; i<chipModel_find.Length; ++i){
			if(chipModel_find[i] && apdat.chipModels_K_[i].category_ == ChipModel.CATEGORY_WORKSHOP){
				shops++;
			}
		}
		clear_point[0][0] = money;
		clear_point[0][1] = money > 0 ? money / 10 : 0;
		clear_point[1][0] = regulars;
		clear_point[1][1] = regulars * 100;
		clear_point[2][0] = visitors;
		clear_point[2][1] = visitors;
		clear_point[3][0] = num_heartTotal;
		clear_point[3][1] = num_heartTotal * 10L;
		clear_point[4][0] = shops;
		clear_point[4][1] = shops * 100;
	}

	/// <summary>
	/// The word for a tenant's topic (0-999).
	/// </summary>
	public string GetTopicStr(int topic){
		int index = 0;
		for(int i=0; i<TOPIC_LINE.Length; ++i){
			if(topic >= TOPIC_LINE[i]){
				index = i;
			}
		}
		return TOPIC_STR[index];
	}

	public void AddHeart(int num){
		num_heart += num;
		num_heartTotal += num;
	}

	public void SubHeart(int num){
		num_heart = AppData.ClampMin(num_heart - num, 0);
	}

	/// <summary>
	/// Books income of this month (save_.ints[2]) under category (0-4) and in the total row 5.
	/// Every caller passes false for the last argument, and the code gives true no meaning.
	/// </summary>
	public void AddReportMonthPlus(int amount, int category, bool flg){
		AddReportMonth(amount, category, (int)income_.INPUT);
	}

	/// <summary>
	/// Books a cost, as AddReportMonthPlus books income.
	/// </summary>
	public void AddReportMonthMinus(int amount, int category, bool flg){
		AddReportMonth(amount, category, (int)income_.OUTPUT);
	}

	void AddReportMonth(int amount, int category, int io){
		int month = AppData.GetInstance().save_.ints[2];
		player_income[0][category][month][io] += amount;
		player_income[0][INCOME_TOTAL][month][io] += amount;
	}

	/// <summary>
	/// Adds popularity, held to 0..GetFeverPoint(). kind names the source (SALERESULT_PRICE_*);
	/// every kind counts the same.
	/// </summary>
	public void Cal_departSalePoint(int kind, int amount){
		depart_popularPoint = AppData.ClampMax(AppData.ClampMin(depart_popularPoint + amount, 0), GetFeverPoint());
	}

	/// <summary>
	/// The popularity at which fever starts; it rises with the stars.
	/// </summary>
	public int GetFeverPoint(){
		return 1000 + 500 * depart_lv;
	}

	/// <summary>
	/// The clerk of the slot covering floor index floor, or -1: slot 0 for 9F and up (index 13+),
	/// 1 for 5F-8F, 2 for 1F-4F, 3 for basements.
	/// </summary>
	public int GetClerkIdFromFloor(int floor){
		int slot = 3;
		if(floor >= 13){
			slot = 0;
		}
		else if(floor >= 9){
			slot = 1;
		}
		else if(floor >= 5){
			slot = 2;
		}
		return clerk_id[slot];
	}

	public ChipModel GetEquipBuildModel(int i){
		return (ChipModel)equipBuild_v.ElementAt(i);
	}

	/// <summary>
	/// Before the build list opens: escalators (chip type 3) come with 8 floors above ground and
	/// elevators (type 4) with 12. The shop never sells them.
	/// </summary>
	public void ChSpecialModel(){
		ChipModel[] models = AppData.GetInstance().chipModels_K_;
		for(int i=0; i<models.Length; ++i){
			if(chipModel_find[i]){
				continue;
			}
			if((models[i].type_ == 3 && now_FNum >= 8) || (models[i].type_ == 4 && now_FNum >= 12)){
				DiscoverTenant(models[i]);
			}
		}
	}

	//save
	/// <summary>
	/// The store, the customers' visits and regular state, the rival and every tenant. Values
	/// worked out from these (totals, bonuses) are not written.
	/// </summary>
	public void Serialize(OutputStream os){
		AppData apdat = AppData.GetInstance();
		StreamUtil.WriteInt(os, now_FNum);
		StreamUtil.WriteInt(os, now_BFNum);
		StreamUtil.WriteInt(os, now_HNNum);
		StreamUtil.WriteInt(os, depart_popularPoint);

		StreamUtil.WriteInt(os, flg_game);
		StreamUtil.WriteInt(os, flg_newMark);
		StreamUtil.WriteInt(os, flg_eventAct);
		StreamUtil.WriteInt(os, flg_eventAct2);
		StreamUtil.WriteInt(os, flg_eventAct3);
		StreamUtil.WriteInt(os, flg_nextRankWatch ? 1 : 0);
		WriteBools(os, flg_rup);
		WriteBools(os, flg_adverUse);

		WriteInts(os, chipModel_haveNum);
		WriteBools(os, chipModel_store);
		WriteBools(os, chipModel_find);
		StreamUtil.WriteInt(os, getModelOrder_v.Size());
		for(int i=0; i<getModelOrder_v.Size(); ++i){
			StreamUtil.WriteInt(os, ((JInteger)getModelOrder_v.ElementAt(i)).IntValue());
		}
		WriteBools(os, spFloor_numFind);
		WriteBools(os, spFloor_store);
		WriteBools(os, item_store);
		WriteBools(os, item_numFind);
		WriteInts(os, item_numHave);

		StreamUtil.WriteInt(os, depart_lv);
		WriteBools(os, customer_find);
		WriteInts(os, clerk_id);
		WriteBools(os, clerk_find);
		StreamUtil.WriteInt(os, now_departRank);
		StreamUtil.WriteInt(os, pri_departRank);
		StreamUtil.WriteInt(os, ranking_step);

		for(int y=0; y<INCOME_YEARS; ++y){
			for(int c=0; c<6; ++c){
				for(int m=0; m<12; ++m){
					StreamUtil.WriteInt(os, player_income[y][c][m][0]);
					StreamUtil.WriteInt(os, player_income[y][c][m][1]);
				}
			}
		}
		StreamUtil.WriteInt(os, numCustomer_year);
		WriteInts(os, depart_month_numCustomer);
		StreamUtil.WriteInt(os, business_value);
		StreamUtil.WriteInt(os, num_heart);
		StreamUtil.WriteInt(os, num_heartTotal);
		StreamUtil.WriteInt(os, now_weather);
		StreamUtil.WriteInt(os, depart_topMonthIncome);

		for(int i=0; i<apdat.customer.Length; ++i){
			StreamUtil.WriteInt(os, apdat.customer[i].regular_info);
			StreamUtil.WriteInt(os, apdat.customer[i].num_comeDepart);
		}

		Rival rival = Rival.GetInstance();
		StreamUtil.WriteString(os, rival.name_);
		StreamUtil.WriteInt(os, rival.rival_departLv);
		StreamUtil.WriteInt(os, rival.exist_month);
		WriteInts(os, rival.rival_income);

		StreamUtil.WriteInt(os, tenantData_v.Size());
		for(int i=0; i<tenantData_v.Size(); ++i){
			TenantData td = (TenantData)tenantData_v.ElementAt(i);
			Tenant t = td.parent;
			StreamUtil.WriteInt(os, t.chip_tenant.id_);
			StreamUtil.WriteInt(os, t.chip_step == null ? -1 : t.chip_step.id_);
			StreamUtil.WriteInt(os, t.floor);
			StreamUtil.WriteInt(os, t.house_number);
			StreamUtil.WriteInt(os, td.tenant_lv);
			StreamUtil.WriteInt(os, td.number_shop);
			StreamUtil.WriteInt(os, td.stock);
			StreamUtil.WriteInt(os, td.tenant_numCustomer);
			for(int y=0; y<td.report_month_plus.Length; ++y){
				WriteInts(os, td.report_month_plus[y]);
				WriteInts(os, td.report_month_minus[y]);
			}
			WriteInts(os, td.service_id);
			WriteBools(os, td.service_onOff);
			StreamUtil.WriteInt(os, td.slot_release);
			StreamUtil.WriteInt(os, td.slot_nowIndex);
			StreamUtil.WriteInt(os, td.service_knowhow);
			WriteInts(os, td.tenant_bonusParam);
		}
	}

	//load
	/// <summary>
	/// Reads what Serialize wrote, over a new game, then works out the totals and puts the hired
	/// clerks back on the map.
	/// </summary>
	public void Deserialize(InputStream stream){
		NewGame();
		AppData apdat = AppData.GetInstance();
		now_FNum = StreamUtil.ReadInt(stream);
		now_BFNum = StreamUtil.ReadInt(stream);
		now_HNNum = StreamUtil.ReadInt(stream);
		depart_popularPoint = StreamUtil.ReadInt(stream);

		flg_game = StreamUtil.ReadInt(stream);
		flg_newMark = StreamUtil.ReadInt(stream);
		flg_eventAct = StreamUtil.ReadInt(stream);
		flg_eventAct2 = StreamUtil.ReadInt(stream);
		flg_eventAct3 = StreamUtil.ReadInt(stream);
		flg_nextRankWatch = StreamUtil.ReadInt(stream) != 0;
		ReadBools(stream, flg_rup);
		ReadBools(stream, flg_adverUse);

		ReadInts(stream, chipModel_haveNum);
		ReadBools(stream, chipModel_store);
		ReadBools(stream, chipModel_find);
		getModelOrder_v.RemoveAllElements();
		int n = StreamUtil.ReadInt(stream);
		for(int i=0; i<n; ++i){
			getModelOrder_v.AddElement(new JInteger(StreamUtil.ReadInt(stream)));
		}
		ReadBools(stream, spFloor_numFind);
		ReadBools(stream, spFloor_store);
		ReadBools(stream, item_store);
		ReadBools(stream, item_numFind);
		ReadInts(stream, item_numHave);

		depart_lv = StreamUtil.ReadInt(stream);
		ReadBools(stream, customer_find);
		ReadInts(stream, clerk_id);
		ReadBools(stream, clerk_find);
		now_departRank = StreamUtil.ReadInt(stream);
		pri_departRank = StreamUtil.ReadInt(stream);
		ranking_step = StreamUtil.ReadInt(stream);

		for(int y=0; y<INCOME_YEARS; ++y){
			for(int c=0; c<6; ++c){
				for(int m=0; m<12; ++m){
					player_income[y][c][m][0] = StreamUtil.ReadInt(stream);
					player_income[y][c][m][1] = StreamUtil.ReadInt(stream);
				}
			}
		}
		numCustomer_year = StreamUtil.ReadInt(stream);
		ReadInts(stream, depart_month_numCustomer);
		business_value = StreamUtil.ReadInt(stream);
		num_heart = StreamUtil.ReadInt(stream);
		num_heartTotal = StreamUtil.ReadInt(stream);
		now_weather = StreamUtil.ReadInt(stream);
		depart_topMonthIncome = StreamUtil.ReadInt(stream);

		for(int i=0; i<apdat.customer.Length; ++i){
			apdat.customer[i].regular_info = StreamUtil.ReadInt(stream);
			apdat.customer[i].num_comeDepart = StreamUtil.ReadInt(stream);
		}

		Rival rival = Rival.GetInstance();
		rival.name_ = StreamUtil.ReadString(stream);
		rival.rival_departLv = StreamUtil.ReadInt(stream);
		rival.exist_month = StreamUtil.ReadInt(stream);
		ReadInts(stream, rival.rival_income);

		n = StreamUtil.ReadInt(stream);
		for(int i=0; i<n; ++i){
			int model_id = StreamUtil.ReadInt(stream);
			int step_id = StreamUtil.ReadInt(stream);
			int floor = StreamUtil.ReadInt(stream);
			int house_number = StreamUtil.ReadInt(stream);
			Tenant t = new Tenant(apdat.chipModels_K_[model_id], floor, house_number);
			if(step_id != -1){
				t.chip_step = apdat.chipModels_K_[step_id];
			}
			TenantData td = t.tenantData;
			td.tenant_lv = StreamUtil.ReadInt(stream);
			td.number_shop = StreamUtil.ReadInt(stream);
			td.stock = StreamUtil.ReadInt(stream);
			td.tenant_numCustomer = StreamUtil.ReadInt(stream);
			for(int y=0; y<td.report_month_plus.Length; ++y){
				ReadInts(stream, td.report_month_plus[y]);
				ReadInts(stream, td.report_month_minus[y]);
			}
			ReadInts(stream, td.service_id);
			ReadBools(stream, td.service_onOff);
			td.slot_release = StreamUtil.ReadInt(stream);
			td.slot_nowIndex = StreamUtil.ReadInt(stream);
			td.service_knowhow = StreamUtil.ReadInt(stream);
			ReadInts(stream, td.tenant_bonusParam);
			tenantData_v.AddElement(td);
		}

		// The stock read back is kept: SetParamData only cuts it to the maximum.
		SetDepartData();
		for(int i=0; i<clerk_id.Length; ++i){
			if(clerk_id[i] != -1){
				HumanManager.GetInstance().SetClerkData(i, apdat.clerk[clerk_id[i]]);
			}
		}
	}

	// The arrays are sized from the tables before reading, so only the values are written.
	static void WriteInts(OutputStream os, int[] a){
		for(int i=0; i<a.Length; ++i){
			StreamUtil.WriteInt(os, a[i]);
		}
	}

	static void ReadInts(InputStream stream, int[] a){
		for(int i=0; i<a.Length; ++i){
			a[i] = StreamUtil.ReadInt(stream);
		}
	}

	static void WriteBools(OutputStream os, bool[] a){
		for(int i=0; i<a.Length; ++i){
			StreamUtil.WriteInt(os, a[i] ? 1 : 0);
		}
	}

	static void ReadBools(InputStream stream, bool[] a){
		for(int i=0; i<a.Length; ++i){
			a[i] = StreamUtil.ReadInt(stream) != 0;
		}
	}
}
}
