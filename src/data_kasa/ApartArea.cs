/*
 * Keeps one shopping area's table definition together with its saved progress: a chain of
 * investment projects, per-block image ids and the counter that paces customer arrivals. Load
 * parses the table row, SetTaskData gives each area the projects whose area_id_ points at it, and
 * NewGame or Deserialize sets the changing state. Update_week offers the next project once its
 * tenant conditions hold. Update counts down an acting project and applies its event when it
 * finishes. Proc_appearCnt and Appear spawn a discovered customer of this area at the interval
 * SetAppearRate derives from player ratings and weather.
 */
using UnityEngine;
using form;
using bririlin.unity.util;
using main;
using System;
using java.io;
using java.lang;
using java.util;

namespace data_kasa{
public class ApartArea : BaseData{

	public const int AREA_ID_HOUSE  = 0;
	public const int AREA_ID_DEPART = 1;
	public const int AREA_ID_OFFICE = 2;
	public const int AREA_ID_PARK   = 3;

	public const int TASK_STATE_INIT   = -1;
	public const int TASK_STATE_NONSELECT   = 0;
	public const int TASK_STATE_ACTING = 1;
	public const int TASK_STATE_CLEAR  = 2;

	public const int EVENT_ID_ELSE    = 0;
	public const int EVENT_ID_BUILD   = 1;
	public const int EVENT_ID_WEATHER = 2;
	public const int EVENT_ID_BUSINESS= 3;
	public const int EVENT_ID_TENANT  = 4;
	public const int EVENT_ID_EXPAND  = 5;

	public AppData apdat_;
	public PlayerData p_data;

	public string  name_;
	public string  explain_;
	/// <summary>
	/// Entry 0 is the arrival interval at evaluation 0 and entry 1 the interval at evaluation 100
	/// in SetAppearRate; entry 1 is also the fixed interval used by Proc_appearCntFeverVer.
	/// </summary>
	public int[]   base_appearRate_ = new int[2];
	public Vector  task_data;
	/// <summary>
	/// One image id per block; EVENT_ID_BUILD projects overwrite the entry at their block_id_.
	/// </summary>
	public int[]   apart_img_id = new int[4];
	/// <summary>
	/// Count of finished projects; Update_week reads the condition of the project at this index,
	/// and Update discovers customers whose appearApart_taskId_ equals it.
	/// </summary>
	public int     task_lv;
	/// <summary>
	/// Index in task_data of the project currently offered or acting.
	/// </summary>
	public int     task_index;
	public int     task_state;
	public int     task_restCnt;

	public int     appear_cnt;
	public int     appear_rate;
	public int     step_rain;
	public int     step_business;

	public int     num_customer;
	public int     num_regular;

	public int     appearRate_eva_departTopic;
	public int     appearRate_eva_business;
	public int     appearRate_eva_popular;
	public int     appearRate_eva;
	public float   appearRate_weatherMulti;

	public ApartArea(int no, string src){

		apdat_  = AppData.GetInstance();
		p_data  = PlayerData.GetInstance();
		Load(no, src);
	}

	public static  string[] AREA_NAME =new string[]{
		"住宅街",
		"my_depart",
		"オフィス街",
		"公園",
	};
	/// <summary>
	/// Scratch list that all areas share, refilled on each Appear call.
	/// </summary>
	static Vector temp_customer_v = new Vector();

	/// <summary>
	/// Columns in order: id, name, the two base arrival intervals, explanation, flag.
	/// </summary>
	public void Load(int no, string src){
		int seq_num = 0;
		string[] data_arr = StringUtil.Split(src, "\t");
		id_ = JInteger.ParseInt(data_arr[seq_num++]);
		name_  = data_arr[seq_num++];
		for(int i=0; i<base_appearRate_.Length; ++i){
			base_appearRate_[i] = JInteger.ParseInt(data_arr[seq_num++]);
		}
		explain_ = data_arr[seq_num++];
		flag_ = JInteger.ParseInt(data_arr[seq_num++]);

	}
	public void NewGame(){
		
		// Sets the starting count: house starts at 230 and park at 320. Proc_appearCnt spawns once
		// the count reaches appear_rate.
		appear_cnt = 230 + id_ * 30;
		SetAppearRate();
		
		if(id_==AREA_ID_HOUSE){
			for(int i=0; i<apart_img_id.Length; ++i){
				apart_img_id[i] = -3;
			}
			apart_img_id[0] = 5;
		}
		else if(id_==AREA_ID_DEPART){
			for(int i=0; i<apart_img_id.Length; ++i){
				apart_img_id[i] = -3;
			}
		}
		else if(id_==AREA_ID_OFFICE){
			for(int i=0; i<apart_img_id.Length; ++i){
				apart_img_id[i] = -1;
			}
			apart_img_id[0] = 16;
		}
		else if(id_==AREA_ID_PARK){
			for(int i=0; i<apart_img_id.Length; ++i){
				apart_img_id[i] = -2;
			}
			apart_img_id[0] = 31;
		}
		
		// The depart area ends with {-4, 0, -3, -3}, replacing the values from its loop above.
		if(id_==AREA_ID_DEPART){
			apart_img_id[0] = -4;
			apart_img_id[1] = 0;
			apart_img_id[2] = -3;
			apart_img_id[3] = -3;
		}
		task_lv = 0;
		task_index = 0;
		// In INIT, Update_week offers task_index 0 without first advancing it.
		task_state = TASK_STATE_INIT;
	}


	/// <summary>
	/// Only an acting project counts down. When it reaches zero, this shows the completion talk,
	/// applies the project's event, reports newly discovered customers and raises task_lv.
	/// </summary>
	public void Update(int progress_time){
		if(task_state == TASK_STATE_ACTING){
			task_restCnt -= progress_time;
			if(task_restCnt <= 0){
				task_restCnt = 0;
				task_state = TASK_STATE_CLEAR;

				ApartProject2 next_project = (ApartProject2)task_data.ElementAt(task_index);
				apdat_.frmTest_.Push(SubForm.MakeTalkForm( 49, Language.TranslateText( AREA_NAME[next_project.area_id_],true ) + '\t' + next_project.name_ ));
				switch(next_project.event_id_){
				case EVENT_ID_ELSE:
					break;

				case EVENT_ID_BUILD:
					// Replaces the image of the block named by the project with event_param_.
					apart_img_id[next_project.block_id_] = next_project.event_param_;
					break;

				case EVENT_ID_WEATHER:
					main.AppData.GetInstance().frmTest_.Push( new SubForm( SubForm.TYPE_EVENT_PROJECT_WEATHER, next_project.event_param_ ) );
					// step_rain and step_business feed the weather multiplier and business percent
					// in SetAppearRate, so they take effect from the next SetAppearRate call.
					apdat_.apart_area[next_project.area_id_].step_rain += next_project.event_param_;
					break;

				case EVENT_ID_BUSINESS:
					main.AppData.GetInstance().frmTest_.Push( new SubForm( SubForm.TYPE_EVENT_PROJECT_BUSINESS, next_project.event_param_ ) );
					apdat_.apart_area[next_project.area_id_].step_business += next_project.event_param_;
					break;

				case EVENT_ID_TENANT:
					main.AppData.GetInstance().frmTest_.Push( new SubForm( SubForm.TYPE_DEPART_POLICY_EVENT_T, next_project.event_param_ ) );
					break;
					
				case EVENT_ID_EXPAND:
					
					main.AppData.GetInstance().frmTest_.Push( new SubForm( SubForm.TYPE_EVENT_EXPAND, next_project.event_param_ ) );
					break;
				}


				// customer_v is static and is read by the TYPE_EVENT_NEWCUSTOMER window. It is emptied
				// first so it lists only the customers newly found by this completion.
				if(SubForm.customer_v.Size() > 0){
					SubForm.customer_v.RemoveAllElements();
				}
				// task_lv has not been raised yet, so this matches customers tied to the project
				// that has just finished.
				for(int i=0; i<apdat_.customer.Length; ++i){
					if(id_!=apdat_.customer[i].apartArea_id_){continue;}
					if( task_lv == apdat_.customer[i].appearApart_taskId_ ){
						if(!p_data.customer_find[i]){
							p_data.DiscoverCustomer( apdat_.customer[i] );
							SubForm.customer_v.AddElement( apdat_.customer[i] );
						}
					}
				}
				if(SubForm.customer_v.Size() > 0){
					apdat_.frmTest_.Push(new SubForm( SubForm.TYPE_EVENT_NEWCUSTOMER, id_ ));



				}
				task_state = TASK_STATE_CLEAR;
				// Raised after the discovery loop so the next completion matches the next tier of
				// customers.
				task_lv++;
			}
		}
	}

	/// <summary>
	/// Runs only when no project is acting or awaiting selection, and stops on the first gate that
	/// fails.
	/// </summary>
	public void Update_week(){
		if(task_state == TASK_STATE_CLEAR  || task_state==TASK_STATE_INIT){
			if(id_==AREA_ID_DEPART && p_data.depart_lv < 1){
				return;
			}
			// Holds back offers while save_.ints[1] is 0 and save_.ints[2] is below 5.
			if(apdat_.save_.ints[ 1 ]+1==1 && apdat_.save_.ints[ 2 ]+1<6){
				return;
			}
			// Nothing more is offered once the last project in the list has been reached.
			if(task_index == task_data.Size()-1){//最後のやつ
				return;
			}
			if(task_lv < task_data.Size()){
				bool is_impel = true;

				ApartProject2 next_project = (ApartProject2)task_data.ElementAt(task_lv);
				//条件判定
				for(int i=0; i<next_project.term_tenantId_.Length; ++i){
					is_impel = false;
					for(int j=0; j<p_data.tenantData_v.Size(); ++j){
						TenantData tenant_data = (TenantData)p_data.tenantData_v.ElementAt( j );
						if(tenant_data.parent.chip_tenant.id_ == next_project.term_tenantId_[i]
							&& tenant_data.tenant_lv+1 >= next_project.term_tenantLv_[i]
							){
							is_impel = true;
							break;
						}
					}
					if(!is_impel){
						break;
					}
				}


				if(is_impel){
					// From CLEAR this moves on to the next project. From INIT index 0 stays, so
					// the first project is offered.
					if(task_state == TASK_STATE_CLEAR){//実行
						task_index++;
					}


					task_state = TASK_STATE_NONSELECT;
					next_project = (ApartProject2)task_data.ElementAt(task_index);
					string message = StringUtil.Replace(Language.TranslateText("<0>に投資計画を追加",true),Language.TranslateText(JString.ValueOf(AREA_NAME[next_project.area_id_]),true));
					apdat_.frmTest_.Regist_topHelp(message);
					p_data.flg_newMark = BitUtil.On(p_data.flg_newMark, 1);
					//初回はメッセージ
					if(!BitUtil.Check(p_data.flg_game, 1)){
						p_data.flg_game = BitUtil.On(p_data.flg_game, 1);
						apdat_.frmTest_.Regist_topHelp("ﾒﾆｭｰ｢投資｣が追加されました", 60);
						p_data.flg_newMark = BitUtil.On(p_data.flg_newMark, 1);
					}

					//ここでイベント発動
					if(BitUtil.Check( next_project.flag_, ApartProject2.FLAG_PLEASE)){
						Log.Info("■ApartArea.java update_week() next_project.img_id = " + next_project.c_id + ", apdat_.customer[Customer.ID_BRIRILIN].imgId_ = " + apdat_.customer[Customer.ID_BRIRILIN].imgId_);
						if(next_project.c_id==Customer.ID_BRIRILIN){
							SubForm form = SubForm.MakeTalkForm(110);
							apdat_.frmTest_.Push(form);
							form.humanCharaIndex_ = next_project.c_id;
						}
						else if(next_project.c_id==Customer.ID_ABUFARA){
							SubForm form = SubForm.MakeTalkForm(111);
							apdat_.frmTest_.Push(form);
							form.humanCharaIndex_ = next_project.c_id;
						}
						else if(next_project.term_tenantId_.Length>0 && next_project.term_tenantId_[0] != -1){
							string talk_arg = apdat_.chipModels_K_[next_project.term_tenantId_[0]].name_ + '\t' + apdat_.save_.strs[0]
							                       + '\t' + Language.TranslateText( AREA_NAME[next_project.area_id_], true);
							SubForm form = SubForm.MakeTalkForm(63, talk_arg );
							apdat_.frmTest_.Push(form);	
							form.humanCharaIndex_ = next_project.c_id;
							if(!BitUtil.Check( p_data.flg_eventAct, 1048576 )){
								p_data.flg_eventAct = BitUtil.On( p_data.flg_eventAct, 1048576 );
								apdat_.frmTest_.Push(SubForm.MakeTalkForm(69));
							}
						}
					}
					else if(next_project.event_id_==ApartArea.EVENT_ID_TENANT){
						// Only event params 3, 4, 6, 7 and 8 have an announcement talk; other
						// values show none.
						if(next_project.event_param_==3){
							apdat_.frmTest_.Push( SubForm.MakeTalkForm(99, apdat_.save_.strs[ 0 ] ) );	
						}
						else if(next_project.event_param_==4){
							apdat_.frmTest_.Push( SubForm.MakeTalkForm(100, apdat_.save_.strs[ 0 ] ) );	
						}
						else if(next_project.event_param_==6){
							apdat_.frmTest_.Push( SubForm.MakeTalkForm(98, apdat_.save_.strs[ 0 ] ) );	
						}
						else if(next_project.event_param_==7){
							apdat_.frmTest_.Push( SubForm.MakeTalkForm(108, apdat_.save_.strs[ 0 ] ) );	
						}
						else if(next_project.event_param_==8){
							apdat_.frmTest_.Push( SubForm.MakeTalkForm(109, apdat_.save_.strs[ 0 ] ) );	
						}
					}

				}
			}
		}
	}

	/// <summary>
	/// Rebuilds every area's list, then appends each project to the area its area_id_ names,
	/// keeping input order. task_lv and task_index index into that order.
	/// </summary>
	public static void SetTaskData(ApartArea[] apart_area, ApartProject2[] in_task){
		
		for(int i=0; i<apart_area.Length; ++i){
			apart_area[i].task_data = new Vector();
		}
		
		for(int j=0; j<in_task.Length; ++j){
			apart_area[in_task[j].area_id_].task_data.AddElement( in_task[j] );
		}
	}

	/// <summary>
	/// Counts one call at a time. When appear_rate is reached, the count resets and the rate is
	/// recomputed before spawning. With appear_rate 120, one spawn is tried every 120 calls.
	/// </summary>
	public game_kasa.Human_K Proc_appearCnt(){

		appear_cnt++;
		if(appear_cnt>=appear_rate){
			appear_cnt = 0;
			SetAppearRate();
			return Appear();
		}
		return null;
	}
	/// <summary>
	/// Uses the fixed base_appearRate_[1] interval and leaves appear_rate unchanged.
	/// </summary>
	public game_kasa.Human_K Proc_appearCntFeverVer(){

		appear_cnt++;
		if(appear_cnt>=base_appearRate_[1]){
			appear_cnt = 0;
			return Appear();
		}
		return null;
	}


	/// <summary>
	/// If the generated human exists but no customer qualifies, it is dropped and null is returned.
	/// </summary>
	public game_kasa.Human_K Appear(){
		game_kasa.Human_K human = game_kasa.HumanManager.GetInstance().GenerateCustomer();
		if(human != null){
			if(temp_customer_v.Size() > 0){
				temp_customer_v.RemoveAllElements();
			}
			//ここで登場客
			AppData app_data = AppData.GetInstance();
			// Candidates start at Customer.CLERK_OFFSET and must belong to this area, be
			// discovered, and be in neither depart.
			for(int i=Customer.CLERK_OFFSET; i<app_data.customer.Length; ++i){
				//表記で存在した人たちの中から出現
				if(app_data.customer[i].apartArea_id_!=id_){ continue ;}
				if(app_data.customer[i].flg_inDepart){ continue ;}
				if(app_data.customer[i].flg_inRivalDepart){ continue ;}
				if(!p_data.customer_find[i]){ continue;}
				temp_customer_v.AddElement( app_data.customer[i] );
			}
			if(temp_customer_v.Size() == 0){
				return null;
			}
			// Picks one candidate by a random index over the candidate count.
			int rand = game_kasa.GameUtil.Random( temp_customer_v.Size() );
			human.c_data = (Customer)temp_customer_v.ElementAt( rand );
			human.c_data_id = human.c_data.id_;
			human.SetBaseData();

			return human;
		}
		return null;
	}


	/// <summary>
	/// Unlike Appear, this counts from index 0 and ignores flg_inRivalDepart, so it can exceed the
	/// size of Appear's pool.
	/// </summary>
	public int GetNowAppearNum(){
		int nowNum = 0;
		AppData app_data = AppData.GetInstance();
		for(int i=0; i<app_data.customer.Length; ++i){
			//表記で存在した人たちの中から出現
			if(app_data.customer[i].apartArea_id_!=id_){ continue ;}
			if(!p_data.customer_find[i]){ continue;}
			if(app_data.customer[i].flg_inDepart){ continue ;}
			++nowNum;
		}
		return nowNum;
	}

	/// <summary>
	/// Counts discovered customers of this area, and separately those with regular_info equal to 1.
	/// </summary>
	public void SetNumCustomer(){
		num_customer = 0;
		num_regular = 0;
		for(int i=0; i<apdat_.customer.Length; ++i){
			//表記で存在した人たちの中から出現
			if(apdat_.customer[i].apartArea_id_!=id_){ continue ;}
			if(!p_data.customer_find[i]){ continue;}
			num_customer++;
			if(apdat_.customer[i].regular_info == 1){
				num_regular++;
			}
		}
	}


	/// <summary>
	/// Blends ratings into appearRate_eva: business is 0.5 times popular plus 0.5 times business,
	/// and eva is 0.6 times topic plus 0.6 times that blend. For example, topic 50, popular 40 and
	/// business 60 give 50, then 60.
	/// </summary>
	public void SetAppearRate(){
		
		PlayerData data = PlayerData.GetInstance();
		
		//話題性
		appearRate_eva_departTopic = game_kasa.GameUtil.RateConvert(data.depart_topic, 0, 10000, 0, 100);
		
		//繁盛レベル
		int wk_eva = 0;
		appearRate_eva_business = data.business_value;
		// step_business maps from 0 to 100 onto a percent from 100 to 150 that scales the business
		// value.
		int business_percent = game_kasa.GameUtil.RateConvert(step_business, 0, 100, 100, 150 );
		appearRate_eva_business = appearRate_eva_business * business_percent / 100;
		
		appearRate_eva_popular = game_kasa.GameUtil.RateConvert(PlayerData.depart_popularPoint, 0, data.GetFeverPoint(), 0, 100 );
		
		wk_eva = (int)((0.5f * appearRate_eva_popular + 0.5f * appearRate_eva_business) / 1 );
		
		//総合評価
		appearRate_eva = (int)((0.6f * appearRate_eva_departTopic + 0.6f * wk_eva) / 1 );
		
		// Maps the evaluation onto the area's interval range from base_appearRate_[0] to
		// base_appearRate_[1].
		int base_rate = game_kasa.GameUtil.RateConvert( appearRate_eva, 0, 100, base_appearRate_[0], base_appearRate_[1]);
		
		//来客数レートを変化させる
		appearRate_weatherMulti = 1.0f;
		// Weathers 1 to 3 stretch the interval, and step_rain maps onto smaller factors. Any other
		// weather keeps 1.0.
		if(data.now_weather== 3){
			appearRate_weatherMulti = game_kasa.GameUtil.RateConvert( step_rain, 0.0f,  100.0f, 2.5f,  1.3f);
		}
		else if(data.now_weather== 2){
			appearRate_weatherMulti = game_kasa.GameUtil.RateConvert( step_rain, 0.0f,  100.0f, 2.0f,  1.2f);
		}
		else if(data.now_weather== 1){
			appearRate_weatherMulti = game_kasa.GameUtil.RateConvert( step_rain, 0.0f,  100.0f, 1.5f,  1.1f);
		}
		
		// A base_rate of 100 with a multiplier of 2.0 gives an interval of 200, so arrivals come
		// half as often.
		appear_rate = (int)(base_rate * appearRate_weatherMulti);

		
	}

	//save
	public void Serialize(OutputStream os){

		// Writes twelve ints in a fixed order that Deserialize reads back in the same order.
		// task_data and table fields are not saved; Load and SetTaskData supply them.
		for(int i=0; i<apart_img_id.Length; ++i){
			StreamUtil.WriteInt(os, apart_img_id[i]);
		}
		StreamUtil.WriteInt(os, task_lv);
		StreamUtil.WriteInt(os, task_index);
		StreamUtil.WriteInt(os, task_state);
		StreamUtil.WriteInt(os, task_restCnt);

		StreamUtil.WriteInt(os, appear_cnt);
		StreamUtil.WriteInt(os, appear_rate);
		StreamUtil.WriteInt(os, step_rain);
		StreamUtil.WriteInt(os, step_business);

	}
	//load
	public void Deserialize(InputStream stream){

		for(int i=0; i<apart_img_id.Length; ++i){
			apart_img_id[i] = StreamUtil.ReadInt(stream);
		}
		task_lv = StreamUtil.ReadInt(stream);
		task_index = StreamUtil.ReadInt(stream);
		task_state = StreamUtil.ReadInt(stream);
		task_restCnt = StreamUtil.ReadInt(stream);
		
		appear_cnt = StreamUtil.ReadInt(stream);
		appear_rate = StreamUtil.ReadInt(stream);
		step_rain = StreamUtil.ReadInt(stream);
		step_business = StreamUtil.ReadInt(stream);
	}




}
}
