/*
 * Runs one frame of input and animation for a SubForm, choosing its behaviour by type_. The
 * screens covered are shop lists, skill selling, tenant service slots, customer lists, the area
 * screen, clerk hiring, sale and rank-up results, event animations and a capture prompt. Most
 * branches first move select_ and scrollValue_ from repeated arrow keys on canvas_. They then act
 * on A, or on a held B when Config.DEBUG_CMD is set, by spending hearts or money, changing p_data
 * or apdat_ state, and pushing talk forms, dialogs or detail SubForms. Yes/no and detail forms are
 * kept in dialog_, and their result_ is read on a later frame. A branch that returns early passes
 * back the result of its Push or Pop; otherwise the method returns true.
 */
using main;
using bririlin.unity.form;
using bririlin.unity.util;
using bririlin.common.cfg;
using game_kasa;
using data_kasa;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		//----------------[Update] 繰り返し
		private bool UpdateShopAndEvents(){
			FormManager formMng = FormManager.GetInstance ();
			// Tenant shop: a list shown four rows at a time, where BT_LEFT and BT_RIGHT jump by a
			// whole window and BT_UP and BT_DOWN wrap around at both ends.
			if (type_ == TYPE_SKILL_BUY_TENANT) {
				//表示数・列数
				int show = 3;//３つ
				int column = 4; //４列
				// show is the highest reachable select_. It is 3, or the list's last index when
				// the list has five or more models, so 7 models give show = 6. With fewer than
				// four models the cursor can reach empty rows, so the purchase code checks the
				// index against the list size.
				if ((model_v.Size () - 1) > show) {
					show = model_v.Size () - 1;
				}

				if (canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
					select_--;
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
					select_++;
				}
				// listEnd (show - 3) is the largest scroll that still fills the window. For
				// example, with show = 6, scroll 2 and select_ 3, adding 4 gives 6 and 7; the loop
				// then pulls both back three times to 3 and 4, so the cursor moves only as far as
				// the list allows.
				if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
					//リスト末尾
					int listEnd = show - (column - 1);
					select_ += column;
					scrollValue_ += column;
					while (scrollValue_ > listEnd) {
						select_--;
						scrollValue_--;
					}
				}
				// The mirror of the right jump: both values drop by 4, then step back up together
				// until scroll is no longer negative. The cursor keeps its row inside the window.
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
					select_ -= column;
					scrollValue_ -= column;
					while (scrollValue_ < 0) {
						select_++;
						scrollValue_++;
					}
				}
				// Wrap-around. Going above index 0 lands on show with scroll show % show = 0, and
				// the window check below then moves scroll to show - 3. Going past show returns to
				// the top of the list.
				if (select_ == -1) {
					select_ = show;
					scrollValue_ = select_ % show;
				} else if (select_ == show + 1) {
					scrollValue_ = 0;
					select_ = 0;
				}

				//スクロールビューを移動させる
				int num = select_;
				// Keeps select_ inside the four-row window [scrollValue_, scrollValue_ + 3]. For
				// example, select_ 5 with scroll 1 moves scroll to 2.
				if (num >= scrollValue_ + column) {
					scrollValue_ = num - (column - 1);
				}
				if (num < scrollValue_) {
					scrollValue_ = num;
				}

				// && binds tighter than ||, so a held B counts as confirm only when
				// Config.DEBUG_CMD is true. Every confirm check below uses the same form.
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (select_ < model_v.Size ()) {
						ChipModel model2 = (ChipModel)model_v.ElementAt (select_);

						//共存情報申請
						bool check=false;
						// Linear scan for the model's id in AppData.shareBlockTenantID. check
						// becomes true on any match and is never reset inside the loop.
						for (int i = 0; i < main.AppData.shareBlockTenantID.Length; i++) {
							if(main.AppData.shareBlockTenantID[i]==model2.id_){
								check=true;
							}
						}
						// Models in the share list never go through the heart check and are not
						// charged. While sysSave_.ints[16] is 0, only the share window opens and
						// the model stays in the list.
						if(check==true){
							//アプリデータ.システムセーブ値陣[１６]で共存情報取得の確認判定を行う
							if(apdat_.sysSave_.ints[16]==0){
								//共存情報相談ﾌｫｰﾑ
								return Push (MakeShareWindow (1));
							}else{
								// The policy event form is pushed before the model is removed.
								// Removing it shifts later entries up, so select_ now points at
								// the next model. An emptied list ends the shop with talk 10.
								SubForm sub = new SubForm (TYPE_DEPART_POLICY_EVENT_T, model2.id_);
								Push (sub);
								model_v.RemoveElement (model2);
								if (model_v.Size () == 0) {
									Push (MakeTalkForm (10, (string)null));
									return Pop ();
								}
							}
						}else{//通常

							//購入したときの処理
							if (p_data.num_heart >= model2.buy_price_) {
								// This is the same flow as the shared case, except that SubHeart
								// charges buy_price_ and runs only when num_heart covers the
								// price.
								SubForm sub = new SubForm (TYPE_DEPART_POLICY_EVENT_T, model2.id_);
								Push (sub);
								p_data.SubHeart (model2.buy_price_);
								model_v.RemoveElement (model2);
								if (model_v.Size () == 0) {
									Push (MakeTalkForm (10, (string)null));
									return Pop ();
								}
							} else {
								return Push (MakeDialog ("ハートが足りません"));
							}
						}
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					// Closing the shop happens on every soft-key press, but talk 56 and the
					// new-mark icon appear only the first time. Bit 256 of flg_eventAct is set
					// before the talk is pushed, so later closings skip them.
					formMng.Pop ();

					//デモフラグ・デモ実行
					if (!BitUtil.Check (p_data.flg_eventAct, 256)) {
						p_data.flg_eventAct = BitUtil.On (p_data.flg_eventAct, 256);

						Push (MakeTalkForm (56, (string)null));

						//マークON
						p_data.flg_newMark = BitUtil.On (p_data.flg_newMark, FormBase.NEWICON_LINE_2);

					}
				} else if (apdat_.IsPushSoftLabel (52)){//†****調査****
					// Soft label 52 opens the build info for the highlighted model. The index
					// guard is needed because the cursor can rest on an empty row when the list is
					// short.
					if(select_<model_v.Size()){
					ChipModel chipModel1 = (ChipModel)model_v.ElementAt(select_);
					return Push (new SubForm (TYPE_TENANT_INFO_BUILD, chipModel1.id_));
				  }
				}
			} else if (type_ == TYPE_SKILL_BUY_SECRET) {
				//表示数
				int show = 5;
				// dialog_ is the end-of-trade yes/no pushed by the soft key below. On YES the shop
				// sets new-mark bit 32, queues talk 7 and closes. Any other result clears dialog_
				// so it is not read again.
				if (dialog_ != null) {
					int dialogResult = dialog_.result_;
					if (dialogResult == FormBase.DIALOG_YES) {
						p_data.flg_newMark = BitUtil.On (p_data.flg_newMark, 32);
						Push (MakeTalkForm (7, (string)null));
						return Pop ();
					}
					dialog_ = null;
				}

				// The two adjustments together always leave last at service_v.Size() - 1. More
				// than five items raise it, fewer lower it, and exactly five already match.
				int last = show - 1;
				if ((service_v.Size () - 1) > last) {
					last = service_v.Size () - 1;
				}
				if ((service_v.Size () - 1) < (show - 1)) {
					last = service_v.Size () - 1;
				}

				if (canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
					select_--;
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
					select_++;
				}

				// Wrapping to last keeps the old scroll, and the window check moves it. With 8
				// items, select_ 7 sets scroll to 7 - 4 = 3.
				if (select_ == -1) {
					select_ = last;
				} else if (select_ == last + 1) {
					scrollValue_ = 0;
					select_ = 0;
				}

				//スクロールビューを移動させる
				int num = select_;
				if (num >= scrollValue_ + show) {
					scrollValue_ = num - (show - 1);
				}
				if (num < scrollValue_) {
					scrollValue_ = num;
				}

				//リスト移動処理
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (select_ < service_v.Size()) {
						SpFloor service2 = (SpFloor)service_v.ElementAt (select_);
						// Money is compared against save_.lngs[0]. On success select_ is reset to
						// 0 and four forms are pushed in order: dialog, talk 92 with the floor
						// name, the dictionary entry and talk 93.
						if (apdat_.save_.lngs [0] >= service2.buy_price_) {
							//購入効果
							select_ = 0;
							string msg = StringUtil.Replace(MyFormBase.LT("<0>を購入しました!"),java.lang.JString.ValueOf(service2.name_));
							Push (MakeDialog (msg));
							Push (MakeTalkForm (92, service2.name_ ));
							Push (new SubForm (TYPE_SPFLOOR_DICTIONARY_TBUY, service2.id_));
							Push (MakeTalkForm (93, (string)null));

							// value1_ counts purchases made while this form is open. The second
							// purchase adds talks 8 and 7 and closes the shop, unless the
							// emptied-list exit has already returned.
							value1_++;

							//辞書に情報ゲット
							p_data.spFloor_numFind[service2.id_] = true;
							//支払いと記録
							apdat_.SubMoney(service2.buy_price_);
							p_data.AddReportMonthMinus(service2.buy_price_, FormBase.AP_COST_SHOPBUY_OTHER, false);

							//在庫切れ判定
							service_v.RemoveElement (service2);
							// The bought floor leaves the list. An empty list ends the shop with
							// talk 10 before the purchase count is checked.
							if (service_v.Size () == 0) {
								Push (MakeTalkForm (10, (string)null));
								return Pop ();
							}

							//購入発言処理
							if (value1_ >= 2) {
								Push (MakeTalkForm (8, (string)null));
								Push (MakeTalkForm (7, (string)null));
								return Pop ();
							}

						} else {
							return Push(MakeDialog("お金が足りません"));
						}
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					//確認
					dialog_ = MakeDialog ("取引を終了しますか", BUTTONSTR_HAI_IIE);
					return Push (dialog_);
				}
			} else if (type_ == TYPE_SKILL_SELL) {
				// Skill selling uses a six-row window, and last is at least 5 or else the list's
				// last index.
				int show = 6;
				int last = show - 1;

				if ((service_v.Size () - 1) > last)
					last = service_v.Size () - 1;

				if (canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
					select_--;
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
					select_++;
				}
				// Page jump by six. With 10 skills last is 9 and listEnd is 4, so scroll 2 would
				// become 8 and is pulled back to 4, with select_ moving the same amount.
				if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
					//リスト末尾
					int listEnd = last - (show - 1);
					select_ += show;
					scrollValue_ += show;
					while (scrollValue_ > listEnd) {
						select_--;
						scrollValue_--;
					}
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
					select_ -= show;
					scrollValue_ -= show;
					while (scrollValue_ < 0) {
						select_++;
						scrollValue_++;
					}
				}
				// Going above the top sets scroll to last % last, which is 0, so the window check
				// below recomputes it. For last 9 it becomes 4.
				if (select_ == -1) {
					select_ = last;
					scrollValue_ = select_ % last;
				} else if (select_ == last + 1) {
					scrollValue_ = 0;
					select_ = 0;
				}

				//スクロールビューを移動させる
				int num = select_;
				if (num >= scrollValue_ + show) {
					scrollValue_ = num - (show - 1);
				}
				if (num < scrollValue_) {
					scrollValue_ = num;
				}

				//リスト移動処理
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (select_ < service_v.Size() && select_ < service_v.Size()){
						// Selling lowers the owned count of that item id by one. The entry leaves
						// the list only when no copies remain, and an emptied list closes the form
						// with a dialog.
						Service service2 = (Service)service_v.ElementAt (select_);

						string msg = StringUtil.Replace(MyFormBase.LT("<0>を売却しました"),java.lang.JString.ValueOf(service2.name_));
						Push (MakeDialog (msg));

						p_data.item_numHave[service2.id_]--;
						if (p_data.item_numHave[service2.id_] <= 0) {
							service_v.RemoveElement (service2);
							if (service_v.Size () == 0) {
								Push (MakeDialog ("所持ｽｷﾙがありません"));
								return Pop ();
							}
						}
					}
				} else if (apdat_.IsPushSoftLabel (51)) {
					// Soft label 51 shows the highlighted skill's explain_ text as a dialog
					// through the form manager.
					if (select_ < service_v.Size()){
					  Service service2 = (Service)service_v.ElementAt (select_);
					  return formMng.Push (MakeDialog (service2.explain_));
				    }
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_SKILL_GET) {
				//選択開始・終了
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_SERVICE_INTRODUCE || type_ == TYPE_SERVICE_INTRODUCE2) {
				// A two-button choice: either arrow flips select_ between 0 and 1.
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
					select_ = (1 - select_);
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
					select_ = (1 - select_);
				}

				//リスト移動処理
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
						apdat_.frmTest_.SetAllDraw ();
						if (select_ == 0) {
							//サービスIDの取得

							int serviceId;
							// Intro mode takes the service at the tenant's slot_nowIndex. Intro2
							// takes the slot given in value1_, which the on/off screen fills with
							// its selected slot.
							if (type_ == TYPE_SERVICE_INTRODUCE) {
								serviceId = tenant.chip_tenant.service_id [tenant.tenantData.slot_nowIndex];
							} else {
								serviceId = tenant.chip_tenant.service_id [value1_];
							}
							Service service = apdat_.service [serviceId];
							int cost = service.challenge_cost_;
							//導入なら開発の１／４の金額
							if (type_ == TYPE_SERVICE_INTRODUCE) {
								cost = cost / 4;
							}
							// This form closes and the hearts are taken before the develop
							// animation form for the chosen service is pushed.
							if (p_data.num_heart >= cost) {
								formMng.Pop ();
								p_data.SubHeart (cost);
								return Push (new SubForm (TYPE_SERVICE_DEVELOP, serviceId));
							} else {
								return Push (MakeDialog ("ﾊｰﾄが足りません"));
							}
						} else {
							formMng.Pop ();
						}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
				// Runs on every frame of these two screens, after the input has been handled.
				surface.GameView.AddTouch (1 << 1);
			} else if (type_ == TYPE_SERVICE_ONOFF) {
				// old_select lets the code tell whether the cursor moved during this frame.
				int old_select = select_;

				int maxIndex = tenant.tenantData.num_serviceEquip;
				// The slot cursor wraps within num_serviceEquip. Adding maxIndex before the modulo
				// keeps the result non-negative: with 3 slots, 0 - 1 becomes 2. A count of 0 skips
				// the cursor code, which avoids a modulo by zero.
				if (maxIndex != 0) {
					if (canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
						select_ = (select_ - 1 + maxIndex) % maxIndex;
					}
					if (canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
						select_ = (select_ + 1) % maxIndex;
					}

					// Soft labels are rebuilt when the cursor moves. On a still frame they are
					// rebuilt only for a released slot whose left label still equals
					// softLabels_[0].
					if (old_select != select_) {
						SetSoftLabel_serviceOnOff (tenant.tenantData, select_);
					} else {
						if (BitUtil.Check (tenant.tenantData.slot_release, (1 << select_))) {
							//ｿﾌﾄﾗﾍﾞﾙを開く為の処理
							if (this.GetLeftSoftLabel ().Equals (main.AppData.softLabels_ [0])) {
								SetSoftLabel_serviceOnOff (tenant.tenantData, select_);
							}
						}
					}
				}

				//リスト移動処理
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// A does something only on a slot whose bit in slot_release is clear. It opens
					// the research choice, passing the slot index as value1_.
					if (!BitUtil.Check (tenant.tenantData.slot_release, (1 << select_))) {
						//サービス研究
						SubForm subForm = new SubForm (TYPE_SERVICE_INTRODUCE2, select_);

						Push (subForm);
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (56)) {
					// Soft label 56 works only on a released slot. It switches the slot on and
					// opens the change screen with the service currently in that slot.
					if (BitUtil.Check (tenant.tenantData.slot_release, (1 << select_))) {
						//サービス入れ替え
						tenant.tenantData.service_onOff [select_] = true;
						SetSoftLabel_serviceOnOff (tenant.tenantData,select_);

						return Push (new SubForm (TYPE_SERVICE_CHANGE, tenant.tenantData.service_id [select_]));
					}
				} else if (apdat_.IsPushSoftLabel (57)) {
					//サービス止める
					if (BitUtil.Check (tenant.tenantData.slot_release, (1 << select_))) {
						tenant.tenantData.service_onOff [select_] = false;
						SetSoftLabel_serviceOnOff (tenant.tenantData,select_);
						tenant.tenantData.SetParamData ();
					}
				}
			} else if (type_ == TYPE_SERVICE_CHANGE) {
				// tempAnime_cnt is checked against the ascending limits in equipChange_animeTime.
				// Only the second phase updates the jump object.
				frame_++;
				tempAnime_cnt = (tempAnime_cnt + 1) % int.MaxValue;
				if (tempAnime_cnt < equipChange_animeTime [0]) {
				} else if (tempAnime_cnt < equipChange_animeTime [1]) {
					tempAnime_jampObj.Update ();
					//スライド
				} else if (tempAnime_cnt < equipChange_animeTime [2]) {
				} else if (tempAnime_cnt < equipChange_animeTime [3]) {
				} else if (tempAnime_cnt < equipChange_animeTime [4]) {
				}

				//リスト移動処理
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// The first A during the animation skips to its end, equipChange_animeTime[4].
					// A second A applies the change.
					if (tempAnime_cnt < equipChange_animeTime [4]) {
						tempAnime_cnt = equipChange_animeTime [4];
					} else {
						int newServiceId=value1_;
						int oldIndex=0;
						// Looks for the slot whose chip_tenant service id equals value1_. oldIndex
						// stays 0 when nothing matches.
						for (int i = 0; i < tenant.tenantData.service_id.Length; i++) {
								if (tenant.chip_tenant.service_id [i] == newServiceId) {
									oldIndex = i;
									break;
								}
						}
						//入れ替え処理
						tenant.tenantData.service_id [oldIndex] = newServiceId;
						tenant.tenantData.service_onOff [oldIndex] = true;
						tenant.tenantData.SetParamData ();

						this.Pop ();
					}
				}
			} else if (type_ == TYPE_SERVICE_DEVELOP) {
				// Both outcomes count frames the same way, but a failed development jumps from
				// serviceDevelop_animeTime[3] straight to the last limit, which skips the later
				// phases.
				frame_++;
				//アニメ時間
				tempAnime_cnt = (tempAnime_cnt + 1) % int.MaxValue;
				//失敗の場合は途中で終了する
				if (!p_data.flg_serviceDevelopSuccess) {
					if (tempAnime_cnt == serviceDevelop_animeTime [3]) {
						tempAnime_cnt = serviceDevelop_animeTime [serviceDevelop_animeTime.Length - 1];
					}
				}

				//効果音
				if (p_data.flg_serviceDevelopSuccess) {
					// On success the sound plays exactly when the counter reaches
					// serviceDevelop_animeTime[2].
					if (tempAnime_cnt == serviceDevelop_animeTime [2]) {
						apdat_.PlaySe (FormBase.SE_KEIHINSHUTOKU);
					}
				}

				//リスト移動処理
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// A does nothing until the counter reaches the final limit. After that this
					// form closes, and service_knowhow goes up for both success and failure.
					if (tempAnime_cnt >= serviceDevelop_animeTime [serviceDevelop_animeTime.Length - 1]) {
						//終了
						this.Pop ();
						int newServiceId = value1_;

						//ノウハウをカウント
						tenant.tenantData.service_knowhow++;

						//  ↓成功
						if (p_data.flg_serviceDevelopSuccess) {
							apdat_.PlaySe (FormBase.SE_KEIHINSHUTOKU);

							//新サービスを解禁する
							//テナントｻｰﾋﾞｽの位置
							int newIndex = 0;
							// Finds the tenant slot for the new service, which defaults to slot 0,
							// and sets that slot's bit in slot_release.
							for (int i = 0; i < tenant.chip_tenant.service_id.Length; i++) {
								if (newServiceId == tenant.chip_tenant.service_id [i]) {
									newIndex = i;
									break;
								}
							}
							tenant.tenantData.slot_release = BitUtil.On (tenant.tenantData.slot_release, (1 << newIndex));

							//解禁されてない位置を表示する
							for (int i = 0; i < tenant.chip_tenant.service_id.Length; i++) {
								if (!BitUtil.Check (tenant.tenantData.slot_release, (1 << i))) {
									tenant.tenantData.slot_nowIndex = i;
									break;
								}
								if (i == tenant.chip_tenant.service_id.Length - 1) {
									tenant.tenantData.slot_nowIndex = tenant.chip_tenant.service_id.Length - 1;
									break;
								}
							}

							//サービス入れ替え画面へ
							Push (new SubForm (TYPE_SERVICE_CHANGE, newServiceId));

							//初回デモ
							if (!BitUtil.Check (p_data.flg_eventAct, 16777216)) {
								p_data.flg_eventAct = BitUtil.On (p_data.flg_eventAct, 16777216);
								Push (MakeTalkForm (73, (string)null));
							}
							return true;
						} else {
							//失敗
							//失敗デモ初回
							if (!BitUtil.Check (p_data.flg_eventAct2, 2)) {
								p_data.flg_eventAct2 = BitUtil.On (p_data.flg_eventAct2, 2);
								Push (MakeTalkForm (82, (string)null));//失敗説明
							}
						}
					}
				}
			} else if (type_ == TYPE_CUSTOMER_LIST) {
				//選択結果
				if (dialog_ != null) {
					if (dialog_.result_ == 0) {
						dialog_ = null;
						return Pop ();
					} else {
						dialog_ = null;
					}
				}

				frame_ = (frame_ + 1) % int.MaxValue;
				int move = 0;
				// The list is a two-column grid where row = select_ / 2. show is the highest
				// index: 7, or the list's last index when larger, and an even value is raised by
				// one so the grid ends in the right column. For example, 11 customers give 10,
				// which becomes 11.
				int show = 6 + 1;
				if ((customer_v.Size () - 1) > show) {
					show = customer_v.Size () - 1;
				}
				//奇数調整
				if (show % 2 == 0) {
					show++;
				}

				// Up and down move one row (two indexes) and stop at the edges instead of
				// wrapping.
				if (select_ - 2 >= 0 && canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
					select_ -= 2;
				}
				if (select_ + 2 <= show && canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
					select_ += 2;
				}
				// Left from the right column moves the cursor left. Left from the left column
				// instead asks for the previous page, and right works the same way toward the next
				// page.
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
					if (select_ % 2 == 1) {
						select_--;
					} else {
						//左右キーを使ったページ移動
						move = -1;
					}
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
					if (select_ % 2 == 0) {
						select_++;
					} else {
						//左右キーを使ったページ移動
						move = 1;
					}
				}

				//表示行数
				int column = 4;
				//縦位置
				int view_num = select_ / 2;

				// Four rows are visible at a time, so scroll keeps view_num within [scrollValue_,
				// scrollValue_ + 3].
				if (view_num >= scrollValue_ + column) {
					scrollValue_ = view_num - (column - 1);
				}

				if (view_num < scrollValue_) {
					scrollValue_ = view_num;
				}

				// A page change resets the cursor and scroll and rebuilds customer_v. page_ cycles
				// through 0 to 2, and adding 3 keeps it non-negative: 0 - 1 + 3 gives 2.
				if (move != 0) {
					select_ = 0;		//選択肢位置を初期化
					scrollValue_ = 0;	//リスト位置を初期化
					page_ = (page_ + move + 3) % 3;
					CreateCustomerList (page_);
				}

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// Empty grid cells beyond the list are ignored.
					if (select_ < customer_v.Size()){
					    Customer customer = (Customer)customer_v.ElementAt (select_);

						// On page 0, a customer that GetHumanId finds gets the detail variant that
						// can move the camera. That form is kept in dialog_ so its result_ is read
						// at the top of this branch. A regular_info other than 0 or 1 opens
						// nothing.
						if (page_ == 0) {
							int humanId = GetHumanId (customer.id_);
							if (humanId != -1) {
								if (customer.regular_info == 1) {
									dialog_ = new SubForm (TYPE_CUSTOMER_REGULAR_INFO_DEPART, customer.id_);
									dialog_.human_id = humanId;
									return Push (dialog_);
								} else if (customer.regular_info == 0) {
									dialog_ = new SubForm (TYPE_CUSTOMER_ITIGEN_INFO_DEPART, customer.id_);
									dialog_.human_id = humanId;
									return Push (dialog_);
								}
							} else {
								if (customer.regular_info == 1) {
									return Push (new SubForm (TYPE_CUSTOMER_REGULAR_INFO, customer.id_));
								} else if (customer.regular_info == 0) {
									return Push (new SubForm (TYPE_CUSTOMER_ITIGEN_INFO, customer.id_));
								}
							}
						} else {
							if (customer.regular_info == 1) {
								return Push (new SubForm (TYPE_CUSTOMER_REGULAR_INFO, customer.id_));
							} else if (customer.regular_info == 0) {
								return Push (new SubForm (TYPE_CUSTOMER_ITIGEN_INFO, customer.id_));
							}
						}
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_CUSTOMER_APART_LIST) {

				// The customer grid for one area: the same row and scroll rules as the main list,
				// but without paging.
				frame_ = (frame_ + 1) % int.MaxValue;
				int show = 6 + 1;
				if ((customer_v.Size () - 1) > show) {
					show = customer_v.Size () - 1;
				}
				//奇数調整
				if (show % 2 == 0) {
					show++;
				}
				if (select_ - 2 >= 0 && canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
					select_ -= 2;
				}
				if (select_ + 2 <= show && canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
					select_ += 2;
				}
				// Left and right both just swap columns within the row: an even index goes right
				// and an odd index goes left.
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
					if (select_ % 2 == 1) {
						select_--;
					} else {
						select_++;
					}
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
					if (select_ % 2 == 0) {
						select_++;
					} else {
						select_--;
					}
				}

				//表示行数
				int column = 4;
				//縦位置
				int view_num = select_ / 2;

				if (view_num >= scrollValue_ + column) {
					scrollValue_ = view_num - (column - 1);
				}

				if (view_num < scrollValue_) {
					scrollValue_ = view_num;
				}

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// The chosen customer is kept in customer_select. Any regular_info other than
					// 1 opens the one-time customer view.
					if (select_ < customer_v.Size()){
					   customer_select = (Customer)customer_v.ElementAt (select_);
					   if (customer_select.regular_info == 1) {
						return Push (new SubForm (TYPE_CUSTOMER_REGULAR_INFO, customer_select.id_));
					   } else {
						  return Push (new SubForm (TYPE_CUSTOMER_ITIGEN_INFO, customer_select.id_));
					   }
				    }
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_CUSTOMER_REGULAR_INFO) {
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_CUSTOMER_REGULAR_INFO_DEPART) {
				// Choice 0 sets result_ to 0, points the camera at human_id and closes, which also
				// closes the list that opened this form. Choice 1 pushes a random comment of
				// customer_select as a talk.
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
					select_ = (1 - select_);
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
					select_ = (1 - select_);
				}
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (select_ == 0) {
						result_ = 0;
						Camera.GetInstance ().SetScopeMode (human_id);
						formMng.Pop ();
					} else {
						// GameUtil.Random is given the array length to pick an entry from
						// regular_commentId, which is then looked up in customer_comment.
						int commentId = customer_select.regular_commentId [GameUtil.Random (customer_select.regular_commentId.Length)];
						string comment = this.apdat_.customer_comment [commentId].comment_;
						Push (MakeTalkForm (customer_select.id_, comment, (string)null));
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					// A result_ of -1 tells the opening list to keep itself open.
					result_ = -1;
					formMng.Pop ();
				}
			} else if (type_ == TYPE_CUSTOMER_ITIGEN_INFO || type_ == TYPE_CUSTOMER_ITIGEN_INFO_DEPART) {
				// textLay_.Frame is advanced every frame, before input is read.
				textLay_.Frame ();

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					result_ = 0;
					// Only the variant opened from the customer list moves the camera. Both
					// variants report 0 on A and -1 on the soft key.
					if(type_ == TYPE_CUSTOMER_ITIGEN_INFO_DEPART){
					  Camera.GetInstance ().SetScopeMode(human_id);
					}
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					result_ = -1;
					formMng.Pop ();
				}

				
			} else if (type_ == TYPE_AREA_TOP) {
			} else if (type_ == TYPE_AREA_TOP2) {
				// err_line is set to a rising sequence of markers as this branch runs.
				err_line = 100;
				frame2_ = (frame2_ + 1) % int.MaxValue;

				// proj2 is the current task of the displayed area, task_data at task_index, and it
				// is read every frame before any input.
				ApartProject2 proj2 = (ApartProject2)apdat_.apart_area [page_].task_data.ElementAt (apdat_.apart_area [page_].task_index);

				err_line = 101;
				err_line = 102;
				//開発物件の発注に対しての確認
				if (dialog_ != null) {
					err_line = 103;
					if (dialog_.result_ == 0) {
						apdat_.SubMoney (proj2.cost_);
						p_data.AddReportMonthMinus(proj2.cost_, FormBase.AP_COST_DEVELOP, false);
						//画面戻って
						Pop ();
						Push (MakeTalkForm (48, proj2.name_));

						apdat_.apart_area [page_].task_state = 1;
						apdat_.apart_area [page_].task_restCnt = GameUtil.RateConvert (proj2.develop_term_, 0, 100, 0, 43200, false);

						string text = StringUtil.Replace(MyFormBase.LT("<0>の開発をｽﾀｰﾄしました。"),java.lang.JString.ValueOf(proj2.name_));
						apdat_.frmTest_.Regist_topHelp (text, 15);
						dialog_ = null;
						return true;
					} else {
						dialog_ = null;
					}
				}

				err_line = 104;
				err_line = 105;
				// value1_ 0 browses areas with left and right; value1_ 1 is a two-item menu
				// toggled with up and down. Area changes are accepted only while AREA_CAMERA_CNT
				// is 0, and page_ stays within 0 to 3.
				if (value1_ == 0) {
					if (AREA_CAMERA_CNT == 0) {
						int prePage = page_;
						if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
							page_ = main.AppData.ClampMin (page_ - 1, 0);
						}
						if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
							page_ = main.AppData.ClampMax (page_ + 1, 3);
						}
						if (prePage != page_) {
							SetNextComeCustomer (page_);
						}
					}
				} else if (value1_ == 1) {
					if (canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
						select_ = (1 - select_);
					}
					if (canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
						select_ = (1 - select_);
					}
				}
				err_line = 106;
				//エリア切り替え時のカメラ処理
				if (page_ != AREA_CAMERA_GOAL_INDEX) {
					Regist_areaCamera ();
					AREA_CAMERA_GOAL_INDEX = page_;
				}
				Update_areaCamera ();
				err_line = 107;
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					err_line = 108;
					// In browse mode A opens the menu, but only while AREA_CAMERA_CNT is 0.
					if (value1_ == 0 && AREA_CAMERA_CNT == 0) {
						value1_ = 1;
					} else if (value1_ == 1) {
						err_line = 109;
						if (select_ == 0) {
							// Develop option. It looks for the first area whose task_state is 1,
							// then checks in this order: a finished or unavailable task here, a
							// task already running somewhere, and finally funds.
							int task_prog = -1;
							//開発中の事業を探す
							for (int i = 0; i < apdat_.apart_area.Length; i++) {
								if (apdat_.apart_area [i].task_state == 1) {
									task_prog = i;
									break;
								}
							}

							if (apdat_.apart_area[page_].task_state == 2 || apdat_.apart_area[page_].task_state == -1) {
								return Push (MakeDialog("新しい開発計画はありません。"));
							} else if (task_prog != -1) {
								//開発中
								ApartProject2 proj = (ApartProject2)apdat_.apart_area [task_prog].task_data.ElementAt (apdat_.apart_area [task_prog].task_index);
								// Talk 47 says this area is busy. Talk 46 gets the other area's
								// name and its project name, separated by a tab.
								if (task_prog == page_) {
									return Push (MakeTalkForm (47, proj.name_));
								} else {
								return Push (MakeTalkForm (46, apdat_.apart_area [task_prog].name_ + "\t" + proj.name_));
								}
							} else {
								//資金あり
								if (apdat_.save_.lngs [0] >= proj2.cost_) {
									// The message takes two tab-separated values, the project name
									// and the formatted cost. The yes/no dialog is kept in dialog_
									// for the check above.
									string text = StringUtil.Replace(MyFormBase.LT("<0>の開発を行います<br>費用 <1>"),proj2.name_ + "\t" + MyFormBase.YEN("万円", proj2.cost_));
									dialog_ = MakeDialog (text, BUTTONSTR_HAI_IIE);
									return Push (dialog_);
								} else {
									return Push (MakeDialog ("資金が足りません"));
								}
							}
						} else if (select_ == 1) {
							// The second option shows rival info on area 1 only when a rival
							// exists now. Every other area opens its customer grid with page_ as
							// the value.
							if (page_ == 1) {
								//ライバル情報
								if (Rival.GetInstance ().ChExistNow ()) {
									return Push (new SubForm (TYPE_AREA_RIVAL_INFO));
								}
							} else {
								return Push (new SubForm (TYPE_CUSTOMER_APART_LIST, page_));
							}
						}
						err_line = 110;
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					// The soft key steps back from the menu to browsing, and from browsing closes
					// the screen.
					if (value1_ == 0) {
						formMng.Pop ();
					} else if (value1_ == 1) {
						value1_ = 0;
					}
				}
				err_line = 111;
				err_line = 199;
			} else if (type_ == TYPE_AREA_ATTRACT) {
				// frame_ counts up while the mini characters animate, and A can close the screen
				// only after 60 frames.
				frame_++;

				for (int i4 = 0; i4 < FormBase.MINI_CHARACTER; i4++) {
					Update_miniC (i4);
				}

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (frame_ >= 60) {
						formMng.Pop ();
					}
				}
			} else if (type_ == TYPE_AREA_INVEST_INFO) {
			} else if (type_ == TYPE_AREA_INVEST_ADD) {
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_AREA_INVEST_SALE) {
			} else if (type_ == TYPE_AREA_LVUP) {
				frame_++;

				for (int i4 = 0; i4 < FormBase.MINI_CHARACTER; i4++) {
					Update_miniC (i4);
				}

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (frame_ >= 60) {
						formMng.Pop ();
					}
				}
			} else if (type_ == TYPE_AREA_CONST_SELECT) {

			} else if (type_ == TYPE_AREA_BATTLE) {
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_AREA_RIVAL_INFO) {
				// Only frame_ is advanced; either key closes.
				frame_++;

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_CLERK_MANAGER) {

				// max counts the true entries in temp_flgSetClerk, while the cursor still wraps
				// over all CU_CLERK_MAX rows.
				int max = 0;
				for (int i = 0; i < temp_flgSetClerk.Length; i++) {
					if (temp_flgSetClerk [i]) {
						max++;
					}
				}


				if (canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
					select_ = (select_ - 1 + FormBase.CU_CLERK_MAX) % FormBase.CU_CLERK_MAX;
				} else if (canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
					select_ = (select_ + 1) % FormBase.CU_CLERK_MAX;
				}
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// flg is the index of the first true entry, and plus = select_ + flg maps the
					// row to a clerk slot. For example, {false, true, true} gives flg 1 and max 2,
					// so row 1 is slot 2.
					int flg = 0;
					for (int i = 0; i < temp_flgSetClerk.Length; i++) {
						if (temp_flgSetClerk [i]) {
							break;
						}
						flg++;
					}
					int plus = select_ + flg;

					// Rows below max hire into an empty slot (-1) or show the current clerk, which
					// is first stored in the clerk field. Rows past max set bit 524288 and push
					// talk 68 on every press.
					if (select_ < max) {
						//雇用か変更か
						if (p_data.clerk_id [plus] == -1) {
							return Push (new SubForm (TYPE_CLERK_SELECT_INFO, plus));
						} else {
							clerk = apdat_.clerk [p_data.clerk_id [plus]];
							return Push (new SubForm (TYPE_CLERK_INFO, plus));
						}
					} else {
						//数外側を押した場合
						p_data.flg_eventAct = BitUtil.On (p_data.flg_eventAct, 524288);
						Push (MakeTalkForm (68, (string)null));
					}						
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();

					// After closing, talk 71 is shown once, and only if every clerk_id is -1.
					bool getDemo = false;
					for (int i = 0; i < p_data.clerk_id.Length; i++) {
						if (p_data.clerk_id [i] != -1) {
							getDemo = true;
							break;
						}
					}

					if (!getDemo) {
						if (!BitUtil.Check (p_data.flg_eventAct, 4194304)) {
							p_data.flg_eventAct = BitUtil.On (p_data.flg_eventAct, 4194304);

							apdat_.frmTest_.Push (MakeTalkForm (71, (string)null));
						}
					}
				}
			} else if (type_ == TYPE_SALE_RESULT) {
				//スキップ
				tempAnime_cnt = (tempAnime_cnt + 1) % int.MaxValue;

				// During the animation a plain A does nothing. Only the debug B hold jumps to the
				// final limit.
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (tempAnime_cnt < saleResult_animeTime [saleResult_animeTime.Length - 1]) {
						if (Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
							tempAnime_cnt = saleResult_animeTime [saleResult_animeTime.Length - 1];
						}
					} else {
						//終了
						formMng.Pop ();

						//報酬加算
						int rankPrice = p_data.GetDepartRankingPrice (p_data.now_departRank);
						if (rankPrice > 0) {
							apdat_.AddMoney (rankPrice);
							p_data.AddReportMonthPlus (rankPrice, FormBase.AP_COST_SALE, false);
						}

						string price = string.Empty;
						price = MyFormBase.YEN ("万円", (long)rankPrice);

						// Talk 115 plays the first time and talk 114 every later time, each given
						// the rank and price separated by a tab.
						if (!BitUtil.Check (p_data.flg_eventAct2, 65536)) {
							p_data.flg_eventAct2 = BitUtil.On (p_data.flg_eventAct2, 65536);
							Push (MakeTalkForm (115, p_data.now_departRank + "\t" + price));
						} else {
							Push (MakeTalkForm (114, p_data.now_departRank + "\t" + price));
						}

						// ranking_step is capped to the last index of ranking_eva before it is
						// used, so goal_older is always read from a valid entry.
						int eva = p_data.ranking_step;
						if (eva > apdat_.ranking_eva.Length - 1) {
							eva = apdat_.ranking_eva.Length - 1;
						}
						int goal_older = apdat_.ranking_eva [eva].goal_older;
						
						// Reaching rank 1 runs event 29 and discovers tenant model 85 once,
						// guarded by bit 4194304 of flg_eventAct3.
						if (p_data.now_departRank == 1) {
							if (!BitUtil.Check (p_data.flg_eventAct3, 4194304)) {
								p_data.flg_eventAct3 = BitUtil.On (p_data.flg_eventAct3, 4194304);

								apdat_.ExecEvent (29, apdat_.save_.strs [0]);
								p_data.DiscoverTenant (apdat_.chipModels_K_ [85]);
							}
						}
						//ランキング更新処理
						if (p_data.now_departRank > goal_older && p_data.now_departRank > p_data.pri_departRank) {
						} else if (p_data.now_departRank > goal_older) {
						} else {
							p_data.ranking_step ++;
							if (p_data.ranking_step > apdat_.ranking_eva.Length-1) {
								p_data.ranking_step = apdat_.ranking_eva.Length-1;
							}
						}
					}
				}
			} else if (type_ == TYPE_SALE_RESULT_RANKUP) {
				//昇格処理

				if (tempAnime_cnt == 0) {
					apdat_.PriPlaySe_downBgmVolume (FormBase.SE_RANKUP_IN);
				}

				if (tempAnime_cnt == 3) {
					apdat_.PlaySe (FormBase.SE_RANKUP_IN);
				}

				if (tempAnime_cnt == saleRankUp_animeTime [saleRankUp_animeTime.Length - 1]) {
					apdat_.SetBgmVolume ();
				}


				//スキップ
				tempAnime_cnt = (tempAnime_cnt + 1) % int.MaxValue;

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// A does nothing until the counter reaches the last limit in
					// saleRankUp_animeTime.
					if (tempAnime_cnt < saleRankUp_animeTime [saleRankUp_animeTime.Length - 1]) {
					} else {
						//終了
						formMng.Pop ();
						//解禁店舗があるか判定
						for (int i = 0; i < p_data.chipModel_store.Length; i++) {
							if (apdat_.chipModels_K_ [i].store_lv_ == p_data.depart_lv) {
								if (!p_data.chipModel_find[i]) {
									//未登録ならお知らせに出す
									apdat_.frmTest_.Regist_topHelp ("購入できる店舗が増えました", 60);
									//アイコンマーク
									p_data.flg_newMark = BitUtil.On (p_data.flg_newMark, FormBase.NEWICON_LINE_2);

									break;
								}
							}
						}
						//解禁され雇える店員の候補追加
						bool getNewClerk = false;
						// Every clerk not yet found whose appear_lv_ equals depart_lv is
						// discovered, but the notice is shown only once.
						for (int i = 0; i < apdat_.clerk.Length; i++) {
							if (p_data.clerk_find [i]) {
								continue;
							}
							if (p_data.depart_lv != apdat_.clerk [i].appear_lv_) {
								continue;
							}

							//それ以外はﾘｽﾄ追加
							p_data.DiscoverClerk (apdat_.clerk [i]);
							getNewClerk = true;
						}

						if(getNewClerk){
						   apdat_.frmTest_.Regist_topHelp ("雇える店員の候補が増えました", 120);
						}

						// Clears bit 67108864 and resets every flg_rup entry, so the next rank-up
						// check starts from none met.
						p_data.flg_eventAct = BitUtil.Off (p_data.flg_eventAct, 67108864);

						//状態解除
						for (int i = 0; i < p_data.flg_rup.Length; i++) {
							p_data.flg_rup [i] = false;
						}
					}
				}
			} else if (type_ == TYPE_ADVERTISE) {
				frame_ = (frame_ + 1) % int.MaxValue;

				//表示数
				int max = 0;
				// max counts the ADVER_VALUE rows whose column 6 is at or below depart_lv, and the
				// cursor wraps inside that count.
				for (int i = 0; i < PlayerData.ADVER_VALUE.Length; i++) {
					if (p_data.depart_lv >= PlayerData.ADVER_VALUE [i] [6]) {
						max++;
					}
				}

				//ループ
				if (canvas_.CheckKeyRepeat (FormBase.BT_UP)) {
					select_ = (select_ - 1 + max) % max;
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_DOWN)) {
					select_ = (select_ + 1) % max;
				}

				//選択反映
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT) || canvas_.CheckKeyRepeat (FormBase.BT_RIGHT) || canvas_.CheckKeyPulse (FormBase.BT_A)) {
					if (p_data.flg_adverUse [select_]) {
						p_data.flg_adverUse [select_] = false;
					} else {
						p_data.flg_adverUse [select_] = true;
					}
				}

				//終了条件
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_CLERK_SELECT_INFO) {
				frame_ = (frame_ + 1) % int.MaxValue;
				if (canvas_.CheckKeyRepeat (FormBase.BT_LEFT)) {
					// left and right cycle through the clerk_v candidates with wrap-around.
					select_ = (select_ - 1 + clerk_v.Size ()) % clerk_v.Size ();
				}
				if (canvas_.CheckKeyRepeat (FormBase.BT_RIGHT)) {
					select_ = (select_ + 1) % clerk_v.Size ();
				}
				//A
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					Clerk c = (Clerk)clerk_v.ElementAt (select_);
					// Hiring needs save_.lngs[0] to cover contract_. The money is taken and logged
					// before SetClerkData fills slot value1_, which is the slot index passed in by
					// the clerk manager.
					if (apdat_.save_.lngs [0] >= c.contract_) {
						//契約処理
						apdat_.SubMoney (c.contract_);
						p_data.AddReportMonthMinus (c.contract_,FormBase.AP_COST_CONTRACTCLERK_RESIGN, false);

						HumanManager.GetInstance ().SetClerkData (value1_, c);
						formMng.Pop ();

						string AA = StringUtil.Replace(MyFormBase.LT("<0>さんを<br>雇用しました!"),java.lang.JString.ValueOf(c.name_));
						Push (MakeDialog (AA));

						// A clerk with its own employ talk uses it. Otherwise talk 26 plus
						// GameUtil.Random(5) is pushed, and humanCharaIndex_ is set on it after
						// the push.
						if (c.talkId_employ_ != -1) {
							Push (MakeTalkForm (c.talkId_employ_, (string)null));//雇用ｲﾍﾞﾝﾄ
						} else {
							int num = 0;
							num = GameUtil.Random (5);
							SubForm s = MakeTalkForm (26 + num, (string)null);//ノーマル雇用ｾﾘﾌ
							Push (s);
							s.humanCharaIndex_ = (c.id_ + FormBase.CHARA_CLERK);
						}
					} else {
						return Push (MakeDialog ("お金が足りません"));
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
				
			} else if (type_ == TYPE_CLERK_INFO) {
				frame_ = (frame_ + 1) % int.MaxValue;
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// The clerk record is read before clerk_id is cleared, because the id is
					// needed for the index. The slot is then emptied, its human is marked absent
					// and SetDepartData recomputes the store.
					Clerk c = apdat_.clerk [p_data.clerk_id [value1_]];
					p_data.clerk_id [value1_] = -1;
					HumanManager.GetInstance ().human_k [value1_].flg_exist = 0;
					p_data.SetDepartData ();
					formMng.Pop ();

					// As with hiring: the clerk's own dismissal talk if it has one, otherwise talk
					// 36 plus GameUtil.Random(5).
					if (c.talkId_sack_ != -1) {
						Push (MakeTalkForm (c.talkId_sack_, (string)null));//解雇ｲﾍﾞﾝﾄ
					} else {
						int num = 0;
						num = GameUtil.Random (5);
						SubForm s = MakeTalkForm (36 + num, (string)null);//ノーマル解雇ｾﾘﾌ
						Push (s);
						s.humanCharaIndex_ = (c.id_ + FormBase.CHARA_CLERK);
					}

				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_CLERK_INFO_DEPART) {
				frame_ = (frame_ + 1) % int.MaxValue;
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// A points the camera at human_id before closing; the soft key only closes.
					Camera.GetInstance ().SetScopeMode (human_id);
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_EVENT_EXPAND) {
				//効果音 前
				if (frame_ == 0) {
					apdat_.PriPlaySe_downBgmVolume (FormBase.SE_EXPAND);
				}
				//丁度音が重なるように
				if (frame_ == 3) {
					apdat_.PlaySe (FormBase.SE_EXPAND); 
				}
				//効果音
				if (frame_ == 40) {
					apdat_.SetBgmVolume ();
				}

				frame_++;

				for (int i = 0; i < FormBase.MINI_CHARACTER; i++) {
					Update_miniC (i);
				}


				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// A is ignored until frame 40, then applies the expansion chosen by value1_.
					// Each first-time notice is guarded by its own flag bit.
					if (frame_ >= 40) {
						if (value1_ == 0) {
							PlayerData.now_FNum += 4;
							if (!BitUtil.Check (p_data.flg_game, 8)) {
								p_data.flg_game = BitUtil.On (p_data.flg_game, 8);

								apdat_.frmTest_.Regist_topHelp ("ﾒﾆｭｰ｢店員変更｣が追加されました", 60);
								p_data.flg_newMark = BitUtil.On (p_data.flg_newMark, FormBase.NEWICON_LINE_4);

								Push (MakeTalkForm (125, (string)null));
							}
						} else if (value1_ == 1) {
							PlayerData.now_BFNum += 3;
							if (!BitUtil.Check (p_data.flg_eventAct, 8388608)) {
								p_data.flg_eventAct = BitUtil.On (p_data.flg_eventAct, 8388608);

								Push (MakeTalkForm (74, (string)null));
							}

						} else if (value1_ == 2) {
							// Each pass adds 2 to now_HNNum and calls SetInitDepartEntrance with
							// the running total, UP_HOSPITAL_MAX times in all.
							for (int i = 0; i < FormBase.UP_HOSPITAL_MAX; i++) {
								PlayerData.now_HNNum += 2;
								Map.GetInstance ().SetInitDepartEntrance (PlayerData.now_HNNum);
							}
						}

						//カメラ補正
						Camera.GetInstance ().SetCameraLimitData ();
						// SetCameraLimitData runs after the counts change, so the camera limits
						// match the expanded map.
						return Pop ();
					}
				}
			} else if (type_ == TYPE_EVENT_NEWCUSTOMER) {
				//効果音 前
				if (frame_ == 0) {
					apdat_.PriPlaySe_downBgmVolume (FormBase.SE_EXPAND);
				}
				//丁度音が重なるように
				if (frame_ == 3) {
					apdat_.PlaySe (FormBase.SE_EXPAND); 
				}
				//効果音
				if (frame_ == eventComeCustomer_animeTime [1]) {
					apdat_.SetBgmVolume ();
				}

				frame_++;

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// The first A before that point skips frame_ to it; a later A closes.
					if (frame_ < eventComeCustomer_animeTime [1]) {
						//まき
						frame_ = eventComeCustomer_animeTime [1];
					} else if (frame_ >= eventComeCustomer_animeTime [1]) {
						formMng.Pop ();
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					// The soft key restores the volume itself, because closing here can happen
					// before frame_ reaches the restore point.
					apdat_.SetBgmVolume ();
					formMng.Pop ();
				}
			} else if (type_ == TYPE_EVENT_NEWREGULAR) {
				//効果音 前
				if (frame_ == 0) {
					apdat_.PriPlaySe_downBgmVolume (FormBase.SE_EXPAND);
				}
				//丁度音が重なるように
				if (frame_ == 3) {
					apdat_.PlaySe (FormBase.SE_EXPAND); 
				}
				//効果音
				if (frame_ == 60) {
					apdat_.SetBgmVolume ();
				}

				frame_++;

				for (int i = 0; i < FormBase.MINI_CHARACTER; i++) {
					Update_miniC (i);
				}


				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					// A before frame 60 skips to 60. After that the form closes, and a customer
					// with a nonzero regularBonus_id_ gets a first-time talk for that bonus type
					// followed by the bonus form.
					if (frame_ < 60) {
						//まき
						frame_ = 60;
					} else if (frame_ >= 60) {
						formMng.Pop ();

						//報酬のみ
						if (customer_select.regularBonus_id_ != 0) {
							//ボーナスidにあったテキストを掴ませる
							if (customer_select.regularBonus_id_ == 1) {
								if (!BitUtil.Check (p_data.flg_eventAct2, 2097152)) {
									p_data.flg_eventAct2 = BitUtil.On (p_data.flg_eventAct2, 2097152);
									SubForm sub = MakeTalkForm (123, (string)null);
									Push (sub);
									sub.humanCharaIndex_ = customer_select.id_;
								}
							} else if (customer_select.regularBonus_id_ == 2) {
								if (!BitUtil.Check (p_data.flg_eventAct2, 262144)) {
									p_data.flg_eventAct2 = BitUtil.On (p_data.flg_eventAct2, 262144);

									//デモ
									if(value2_>=0 && value2_<apdat_.chipModels_K_.Length){
										SubForm sub = MakeTalkForm (120, apdat_.save_.strs [0]);
										Push (sub);
										sub.humanCharaIndex_ = customer_select.id_;
									}
								}
							} else if (customer_select.regularBonus_id_ == 3) {
								if (!BitUtil.Check (p_data.flg_eventAct2, 1048576)) {
									p_data.flg_eventAct2 = BitUtil.On (p_data.flg_eventAct2, 1048576);

									//デモ
									SubForm sub = MakeTalkForm (122, (string)null);
									Push (sub);
									sub.humanCharaIndex_ = customer_select.id_;
								}
							} else if (customer_select.regularBonus_id_ == 4) {
							} else if (customer_select.regularBonus_id_ == 5) {
							} else if (customer_select.regularBonus_id_ == 6) {
								if (!BitUtil.Check (p_data.flg_eventAct2, 524288)) {
									p_data.flg_eventAct2 = BitUtil.On (p_data.flg_eventAct2, 524288);
									SubForm sub = MakeTalkForm (121, (string)null);
									Push (sub);
									sub.humanCharaIndex_ = customer_select.id_;
								}
							}

							//報酬表示に移行
							SubForm s = new SubForm (TYPE_EVENT_NEWREGULAR_BONUS, value1_);
							return this.Push (s);
						}
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_EVENT_NEWREGULAR_BONUS) {

				// The sound plays once, on the first frame.
				if (frame_ == 0) {
					apdat_.PlaySe (FormBase.SE_KEIHINSHUTOKU);
				}

				frame_++;

				for (int i = 0; i < FormBase.MINI_CHARACTER; i++) {
					Update_miniC (i);
				}

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (frame_ < 60) {
						//まき
						frame_ = 60;
					} else if (frame_ >= 60) {								
						//報酬ゲット
						if (customer_select.regularBonus_id_ == 1) {
							p_data.DiscoverTenant (apdat_.chipModels_K_ [customer_select.regularBonus_param_]);
						} else if (customer_select.regularBonus_id_ == 2) {
							p_data.DiscoverCustomer (apdat_.customer [customer_select.regularBonus_param_]);
						} else if (customer_select.regularBonus_id_ == 3) {
							p_data.AddHeart (customer_select.regularBonus_param_);
						} else if (customer_select.regularBonus_id_ == 4) {
							p_data.Cal_departSalePoint (FormBase.SALERESULT_PRICE_PEACE, customer_select.regularBonus_param_);
						} else if (customer_select.regularBonus_id_ == 5) {
							p_data.DiscoverClerk (apdat_.clerk [customer_select.regularBonus_param_]);
						} else if (customer_select.regularBonus_id_ == 6) {						
							apdat_.AddMoney (customer_select.regularBonus_param_);
							p_data.AddReportMonthPlus (customer_select.regularBonus_param_, FormBase.AP_COST_SALE, false);
						}
						formMng.Pop ();

						//１回目
						if (!BitUtil.Check (p_data.flg_eventAct, 16384)) {
							p_data.flg_eventAct = BitUtil.On (p_data.flg_eventAct, 16384);
							Push (MakeTalkForm (61, (string)null));
						}

						//顧客紐づき案内
						if (customer_select.regularBonus_id_ == 2) {
							if (customer_select.regularBonus_param_ == Customer.ID_TINPANG) {
								Push (MakeTalkForm (113, (string)null));
							} else if (customer_select.regularBonus_param_ == Customer.ID_SOFUKO) {
								Push (MakeTalkForm (112, (string)null));
							}
						}
					}
				}

			} else if (type_ == TYPE_EVENT_RIVALAPPEAR || type_ == TYPE_EVENT_RIVALESCAPE) {
				// Only frame2_ is advanced here; either key closes.
				frame2_++;
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					formMng.Pop ();
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_EVENT_DEPART_RANKUP) {
			} else if (type_ == TYPE_EVENT_PROJECT_WEATHER) {
				// As with the other event screens, A closes only after 40 frames.
				frame_++;

				for (int i = 0; i < FormBase.MINI_CHARACTER; i++) {
					Update_miniC (i);
				}

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (frame_ >= 40) {
						formMng.Pop ();
					}
				}
			} else if (type_ == TYPE_EVENT_PROJECT_BUSINESS) {
				frame_++;

				for (int i = 0; i < FormBase.MINI_CHARACTER; i++) {
					Update_miniC (i);
				}

				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					if (frame_ >= 40) {
						formMng.Pop ();
					}
				}

			} else if (type_ == TYPE_MONTH_RANKUP) {
				if (canvas_.CheckKeyPulse (FormBase.BT_A) || Config.DEBUG_CMD && canvas_.CheckKeyState (FormBase.BT_B)) {
					formMng.Pop ();
					if (value1_ == 0) {//report
						//全てﾌﾗｸﾞONなら昇格
						bool chFlg = true;
						int ptn_cnt = 4;
						// ptn_cnt starts at 4 and drops by one for each unmet flg_rup entry. All
						// met calls DepartRankUp. Exactly one unmet gives talk 124, for example
						// {T, T, F, T}; more unmet gives talk 101.
						for (int i = 0; i < p_data.flg_rup.Length; i++) {
							if (p_data.flg_rup [i] == false) {
								ptn_cnt--;
								chFlg = false;
							}
						}

						if (chFlg) {
							p_data.DepartRankUp(this);
						} else if(ptn_cnt==3){
							Push (MakeTalkForm (124, (string)null));
						}else{
							Push (MakeTalkForm (101, (string)null));
						}
					} else if (value1_ == 1) {
						return Push (MakeTalkForm (105, (string)null));
					} else if (value1_ == 2) {
					}
				} else if (apdat_.IsPushSoftLabel (FormBase.SLBT_RIGHT1)) {
					formMng.Pop ();
				}
			} else if (type_ == TYPE_TWITTED) {
				// dialog_ holds the capture yes/no. It is cleared before branching so it is
				// handled once. YES closes every sub form, saves, starts capture mode with value1_
				// and sets value2_.
				if (dialog_ != null) {
					int ret = dialog_.result_;
					dialog_ = null;
					if (ret == FormBase.DIALOG_YES) {
						//キャプチャー撮影
						apdat_.PopAllSubForms ();
						apdat_.SaveGame (true);
						apdat_.frmTest_.CaptureMode (value1_);
						value2_ = 1;
						return true;
					} else {
						//NO
						Pop ();
					}
				}

				// On the next frame value2_ is reset, and the frame ends early without other input
				// handling.
				if (value2_ > 0) {
					value2_ = 0;
					return true;
				}
			}
			// Types with no early exit, including those whose branch is empty, return true.
			return true;
		}
	}
}
