/*
 * Each SubForm kind, chosen by type_, gets its state from Init and is then drawn by Draw. Init
 * sets the soft labels and adds the menu entries for its kind. It also fills working lists such as
 * service_v, model_v, clerk_v, tenant_v and buildList_ from PlayerData and AppData, and sets
 * animation and text-layout fields. Some branches push talk or dialog forms, pop this form, or
 * both, and a few return the Push result at once instead of true. Draw moves the drawing origin so
 * 240-wide content sits inside larger screens, draws, then resets the origin and may clear touch
 * input.
 */
using System;
using game_kasa;
using data_kasa;
using surface;
using bririlin.common;
using bririlin.common.cfg;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
using java.util;
using main;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Builds this form's state from type_ plus the value1_ and page_ fields, which must be set
        /// before the call. Branches that only need state set elsewhere are left empty. The result
        /// is true unless an early exit returns the outcome of Push.
        /// </summary>
        public override bool Init()
        {
            // The base result is ignored. This method's own return decides success.
            base.Init();
            // err_method labels the current step for error reporting elsewhere in the form.
            err_method = "init()";
            // The shared singletons are cached in fields, because Draw and the branches below use
            // them without fetching them again.
            apdat_ = AppData.GetInstance();
            canvas_ = bririlin.unity.ui.Canvas.GetInstance();
            formMan_ = FormManager.GetInstance();
            p_data = PlayerData.GetInstance();
            canvas_.DecideKeyState();
            // jingle_ -1 and frame_ 0 reset per-open playback state, so reopening a form starts
            // clean.
            jingle_ = -1;
            frame_ = 0;
            java.util.Vector v = new java.util.Vector();
            // softLabels_ is indexed by type_: entry 0 picks the left label and entry 1 the right
            // label from AppData.softLabels_.
            int n1 = softLabels_[type_][0];
            int n2 = softLabels_[type_][1];

            // In trial builds every menu-type form swaps its left label for entry 19 of
            // AppData.softLabels_.
            if (Config.TRIAL_VERSION && this.IsMenu())
                n1 = 19;
            this.SetSoftLabel(AppData.softLabels_[n1], AppData.softLabels_[n2], null, null);
            // Each menu type adds a fixed list of entries, in the order they appear. Only the main
            // menu clears menus_ before adding its entries.
            if (type_ == TYPE_MAIN_MENU)
            {
                this.menus_ = null;
                this.AddMenu(MENU_BUILD, 1);
                // MENU_AREA appears only once bit 0 of flg_game is set; MENU_BUYTENANT, MENU_CLERK
                // and MENU_SALE below are gated the same way on bits 1, 3 and 2.
                if (BitUtil.Check(p_data.flg_game, 1 << 0))
                    this.AddMenu(MENU_AREA, 1);
                this.AddMenu(MENU_ACTION, 1);
                this.AddMenu(MENU_INFO, 1);
                this.AddMenu(MENU_SYSTEM, 1);
                this.AddMenu(MENU_SHARE, 1);
                // Runs after the main-menu entries are in place, and only for the main menu.
                SetApartAreaProject_pp();
            }
            else if (type_ == TYPE_ACTION_MENU)
            {
                this.AddMenu(MENU_RANKUP, 1);
                // The action menu shows three of its five entries only when their flg_game masks
                // are set. MENU_RANKUP and MENU_ADVERTISE are always present.
                if (BitUtil.Check(p_data.flg_game, 1 << 1))
                    this.AddMenu(MENU_BUYTENANT, 1);
                if (BitUtil.Check(p_data.flg_game, 1 << 3))
                    this.AddMenu(MENU_CLERK, 1);
                this.AddMenu(MENU_ADVERTISE, 1);
                if (BitUtil.Check(p_data.flg_game, 1 << 2))
                    this.AddMenu(MENU_SALE, 1);
            }
            else if (type_ == TYPE_LIST_MENU)
            {
                this.AddMenu(MENU_STORE, 1);
                this.AddMenu(MENU_CUSTOMER, 1);
            }
            else if (type_ == TYPE_INFO_MENU)
            {
                this.AddMenu(MENU_DEPART, 1);
                this.AddMenu(MENU_STORE, 1);
                this.AddMenu(MENU_CUSTOMER, 1);
                this.AddMenu(MENU_INCOME, 1);
                this.AddMenu(MENU_DICTIONARY, 1);
            }
            else if (type_ == TYPE_SYSTEM_MENU)
            {
                this.AddMenu(MENU_SAVE, 1);
                this.AddMenu(MENU_CONFIG, 1);
                this.AddMenu(MENU_TUTORIAL, 1);
                this.AddMenu(MENU_RANKING, 1);
                this.AddMenu(MENU_EXIT, 1);
            }
            else if (type_ == TYPE_MANUAL)
            {
                this.textLay_ = new bririlin.unity.ui.TextLayout();
                // Japanese text uses a 146-wide box with line space 6. Other languages get a wider
                // 186 box, line space 8 and font size 10. The height is 124 in both cases.
                if (MyFormBase.Jp())
                {
                    this.textLay_.SetSize(146, 124);
                    this.textLay_.SetLineSpace(6);
                }
                else
                {
                    this.textLay_.SetSize(186, 124);
                    this.textLay_.SetLineSpace(8);
                    this.textLay_.SetFontSize(10);
                }
                this.textLay_.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                // page_ selects which manual text is laid out, so it must be a valid index into
                // manualTexts_.
                this.textLay_.SetText(this.apdat_.manualTexts_[this.page_]);
                this.textLay_.Flush();
            }
            else if (type_ == TYPE_SAVE)
            {
                this.InitDialog("ゲームセーブ中", string.Empty);
            }
            else if (type_ == TYPE_NEWS)
            {
            }
            else if (type_ == TYPE_CLEARPOINT)
            {
                // The high score is captured before SetClearPoint runs, so the form holds the
                // value read before that call.
                this.clearPoint_highScore = this.apdat_.GetHighScore();
                this.p_data.SetClearPoint();
            }
            else if (type_ == TYPE_EVENT)
            {
                // The four mini character slots are set up as a mirrored pair: slots 0 and 3 use
                // MC_INIT_PY1 and slots 1 and 2 use MC_INIT_PY1_2. All four take the same two
                // trailing arguments. The same pattern repeats in the event, area and project
                // branches below.
                this.SetParam_miniC(0, MC_INIT_PY1, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY1, 80000, 10);
            }
            else if (type_ == TYPE_SAVE_MENU)
            {
                AddMenu(MENU_CONTINUE, 1);
                AddMenu(MENU_NEWGAME, 1);
                AddMenu(MENU_DELETE, 1);
            }

            // The build list is filled in a second chain of checks, separate from the menu chain
            // above, so it depends only on type_ == TYPE_BUILD.
            if ((type_ == TYPE_BUILD))
            {
                // There are three category buckets. After ClampMin with 0, a model's category_
                // must be below 3 or the bucket index goes out of range.
                java.util.Vector[] v_list_category = new java.util.Vector[3];
                for (int i = 0; i < v_list_category.Length; i++)
                    v_list_category[i] = new java.util.Vector();

                // Models 0, 1, 3 and 4 go first, in this order, whatever their place in
                // getModelOrder_v. Each is added at most once, because the inner loop breaks on
                // its first match.
                int[] sort = new int[] { 0, 1, 3, 4 };
                //---まずは階ビルド施設順に並べる
                for (int i = 0; i < sort.Length; i++)
                {
                    // A sort id that does not appear in getModelOrder_v is skipped without error.
                    for (int j = 0; j < p_data.getModelOrder_v.Size(); j++)
                    {
                        JInteger pid_idx_j = (JInteger)p_data.getModelOrder_v.ElementAt(j);
                        if (sort[i] == pid_idx_j.IntValue())
                        {
                            ChipModel m = apdat_.chipModels_K_[pid_idx_j.IntValue()];
                            int c_type = AppData.ClampMin(m.category_, 0);
                            v_list_category[c_type].AddElement(pid_idx_j);
                            break;
                        }
                    }
                }
                //---次にその他の施設を並べる
                for (int i = 0; i < p_data.getModelOrder_v.Size(); i++)
                {
                    JInteger pid_idx_j = (JInteger)p_data.getModelOrder_v.ElementAt(i);
                    // This pass adds every other model in getModelOrder_v order. The four fixed
                    // ids are skipped so they are not listed twice.
                    if (pid_idx_j.IntValue() == sort[0] || pid_idx_j.IntValue() == sort[1] || pid_idx_j.IntValue() == sort[2] || pid_idx_j.IntValue() == sort[3])
                        continue;
                    ChipModel m = apdat_.chipModels_K_[pid_idx_j.IntValue()];
                    int c_type = AppData.ClampMin(m.category_, 0);
                    v_list_category[c_type].AddElement(pid_idx_j);
                }

                buildList_ = new int[3][][];
                for (int i = 0; i < v_list_category.Length; i++)
                {
                    int addNum = 0;
                    // Category 0 reserves two leading slots for the marker rows set after the
                    // loop. The other categories have no extra slots.
                    if (i == 0)
                        addNum = 2;
                    buildList_[i] = new int[v_list_category[i].Size() + addNum][];
                    for (int j = 0; j < v_list_category[i].Size(); j++)
                    {
                        int id = ((JInteger)v_list_category[i].ElementAt(j)).IntValue();
                        // Each row is {owned count, model id}. The count is read now, so it does
                        // not change while the form is open.
                        buildList_[i][j + addNum] = new int[] { p_data.chipModel_haveNum[id], id };
                    }
                }
                // This moves the first category-0 model to the front and puts the markers {-1} and
                // {-2} after it. Example: models 0, 1 and 5 give [null, null, {h0,0}, {h1,1},
                // {h5,5}], which becomes [{h0,0}, {-1}, {-2}, {h1,1}, {h5,5}]. It needs at least
                // one category-0 model, because with none the array has only the two reserved
                // slots.
                buildList_[0][0] = buildList_[0][2];
                buildList_[0][1] = new int[] { -1 };
                buildList_[0][2] = new int[] { -2 };
                // The build screen opens on category 0, the one holding the marker rows.
                buildCategory_ = 0;
            }
            else if (type_ == TYPE_DESTRUCT)
            {
                // The destruct form starts with entry 1 selected, not entry 0.
                this.select_ = 1;
            }
            else if (type_ == TYPE_DEPART_INFO)
            {
                // value1_ is overwritten here from save_.ints[2], so any caller-supplied value1_
                // is not used by this type. The two PlayerData refreshes run before drawing reads
                // them.
                this.value1_ = this.apdat_.save_.ints[2];
                this.p_data.SetDepartData();
                this.p_data.SetDepartSharePoint();
            }
            else if (type_ == TYPE_DEPART_POLICY)
            {
            }
            else if (type_ == TYPE_DEPART_POLICY_RANKUP)
            {
            }
            else if (type_ == TYPE_DEPART_POLICY_EVENT_T)
            {
                this.SetParam_miniC(0, MC_INIT_PY1, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY1, 80000, 10);
            }
            else if (type_ == TYPE_DEPART_POLICY_CHANGE)
            {
            }
            else if (type_ == TYPE_SPFLOOR_DICTIONARY ||
                type_ == TYPE_SPFLOOR_DICTIONARY_TBUY
                )
            {
                // spFloor_v is rebuilt from scratch on each Init. It holds only discovered special
                // floors, in apdat_.spFloor index order.
                if (spFloor_v.Size() > 0)
                    spFloor_v.RemoveAllElements();
                for (int i = 0; i < p_data.spFloor_numFind.Length; i++)
                {
                    if (!p_data.spFloor_numFind[i])
                        continue;
                    spFloor_v.AddElement(apdat_.spFloor[i]);
                }
                // Runs after the list is rebuilt and for both dictionary types.
                SpFloor.SetDepartSpFloorBuild();

                // Clears mask 32 (bit 5) of flg_newMark.
                this.p_data.flg_newMark = BitUtil.Off(p_data.flg_newMark, 32);
                // The first-visit talk 87 is pushed only for the plain dictionary, not for the
                // TBUY variant. Setting the 64 mask first stops it from being pushed again.
                if ((type_ == TYPE_SPFLOOR_DICTIONARY) &&
                    (!BitUtil.Check(p_data.flg_eventAct2, 64)))
                {
                    p_data.flg_eventAct2 = BitUtil.On(p_data.flg_eventAct2, 64);
                    this.Push(MakeTalkForm(87));
                }
            }
            else if (type_ == TYPE_TENANT_INFO)
            {
                // As with department info, value1_ is replaced from save_.ints[2].
                value1_ = this.apdat_.save_.ints[2];
            }
            else if (type_ == TYPE_TENANT_INFO_2)
            {
                // The bonus info is prepared before value1_ is replaced, so Init_tenantBonusInfo
                // still sees the caller's value1_.
                this.Init_tenantBonusInfo();
                this.value1_ = this.apdat_.save_.ints[2];
            }
            else if (type_ == TYPE_TENANT_INFO_BUILD)
            {
                // value1_ must be a valid model index here.
                temp_model = apdat_.chipModels_K_[this.value1_];
            }
            else if (type_ == TYPE_TENANT_ALL)
            {
                if (tenant_v.Size() > 0)
                    tenant_v.RemoveAllElements();
                data_kasa.TenantData temp = null;
                // tenant_v is ordered by floor 0 to 19, and within a floor by its order in
                // tenantData_v. Tenants whose parent floor is outside 0 to 19 are left out.
                for (int i = 0; i < 20; i++)
                {
                    for (int j = 0; j < p_data.tenantData_v.Size(); j++)
                    {
                        temp = (TenantData)p_data.tenantData_v.ElementAt(j);
                        if (i == temp.parent.floor)
                            tenant_v.AddElement(temp);
                    }
                }

                if (tenant_v.Size() == 0)
                {
                    // With no tenants the form pops itself and returns the result of pushing the
                    // notice dialog. CalNumDepartObj is skipped in that case.
                    Pop();
                    return Push(MakeDialog("現在デパート内に\n施設は存在しません。"));
                }

                p_data.CalNumDepartObj();
            }
            else if (type_ == TYPE_TENANT_INCOME)
            {
            }
            else if (type_ == TYPE_TENANT_LVUP)
            {
                // The level-up animation counter restarts at 0. Its jump object spans half the gap
                // between the two equipChange_animeTime entries. For example, times 10 and 40 give
                // 15.
                tempAnime_cnt = 0;
                temp_model = apdat_.chipModels_K_[this.value1_];
                this.tempAnime_jampObj = new game_kasa.JampObj(0, 120000, (equipChange_animeTime[1] - equipChange_animeTime[0]) / 2, 0);
            }
            else if (type_ == TYPE_TENANT_BONUS)
            {
                // All six bonus slots start at 0 except slot 5, which is copied from the tenant's
                // bonus parameter 5. This needs tenant and its tenantData to be set before Init.
                temp_paramArray = new int[6];
                for (int i = 0; i < temp_paramArray.Length; i++)
                    temp_paramArray[i] = 0;
                temp_model = apdat_.chipModels_K_[this.value1_];
                this.temp_paramArray[5] = tenant.tenantData.tenant_bonusParam[5];
            }
            else if (type_ == TYPE_SKILL_ALL)
            {
                // service_v holds every discovered item, in apdat_.service index order.
                if (service_v.Size() > 0)
                    service_v.RemoveAllElements();
                for (int i = 0; i < p_data.item_numFind.Length; i++)
                {
                    if (p_data.item_numFind[i])
                        service_v.AddElement(this.apdat_.service[i]);
                }
            }
            else if (type_ == TYPE_SKILL_EQUIP)
            {
            }
            else if (type_ == TYPE_SKILL_EQUIPCHANGE)
            {
                tempAnime_cnt = 0;
                this.tempAnime_jampObj = new game_kasa.JampObj(0, 120000, (equipChange_animeTime[1] - equipChange_animeTime[0]) / 2, 0);
            }
            else if (type_ == TYPE_SKILL_BUY_TOP)
            {
            }
            else if (type_ == TYPE_SKILL_BUY)
            {
                // service_v is filled from items marked in item_store. When none are marked, the
                // notice dialog is pushed and this form is popped.
                if (service_v.Size() > 0)
                    service_v.RemoveAllElements();
                for (int i = 0; i < p_data.item_store.Length; i++)
                {
                    if (p_data.item_store[i])
                        service_v.AddElement(this.apdat_.service[i]);
                }

                if (service_v.Size() == 0)
                {
                    this.Push(MakeDialog("販売できるものがありません"));
                    this.Pop();
                }
            }
            else if (type_ == TYPE_SKILL_BUY_TENANT)
            {
                // Opening the tenant shop clears mask 2 of flg_newMark.
                p_data.flg_newMark = BitUtil.Off(p_data.flg_newMark, 2);

                if (model_v.Size() > 0)
                    model_v.RemoveAllElements();
                for (int i = 0; i < p_data.chipModel_store.Length; i++)
                {
                    // A model is offered if it is marked in store and not yet found, or if its
                    // store_lv_ is at or below depart_lv and not -1 and it is not found. So
                    // store_lv_ -1 leaves the level rule off. Example: with depart_lv 3, an
                    // unfound model with store_lv_ 2 is listed and one with store_lv_ 4 is not.
                    if ((p_data.chipModel_store[i]) && (!p_data.chipModel_find[i]))
                        model_v.AddElement(this.apdat_.chipModels_K_[i]);
                    else if ((apdat_.chipModels_K_[i].store_lv_ <= p_data.depart_lv) && (apdat_.chipModels_K_[i].store_lv_ != -1) && (!p_data.chipModel_find[i]))
                        model_v.AddElement(this.apdat_.chipModels_K_[i]);
                }

                // An empty list at depart_lv 5 pops and returns the talk-116 push at once. Below
                // level 5 it pushes talk 11, then pops. value1_ 1 skips the greeting talk.
                // Otherwise talk 76 plays the first time, through the 67108864 mask, and talk 9
                // plays after that.
                if ((model_v.Size() == 0) && (p_data.depart_lv == 5))
                {
                    Pop();
                    return Push(MakeTalkForm(116));
                }
                else if (model_v.Size() == 0)
                {
                    this.Push(MakeTalkForm(11));
                    this.Pop();
                }
                else if (this.value1_ == 1)
                {// nop
                }
                else
                {
                    if (!BitUtil.Check(p_data.flg_eventAct, 67108864))
                    {
                        p_data.flg_eventAct = BitUtil.On(p_data.flg_eventAct, 67108864);
                        this.Push(MakeTalkForm(76));
                    }
                    else
                        this.Push(MakeTalkForm(9));
                }
            }
            else if (type_ == TYPE_SKILL_BUY_SECRET)
            {
                if (service_v.Size() > 0)
                    service_v.RemoveAllElements();
                // This uses the same rule as the tenant shop, applied to special floors and
                // spFloor_numFind. It pops when nothing qualifies, and pushes talk 6 otherwise.
                for (int i = 0; i < this.apdat_.spFloor.Length; i++)
                {
                    if (p_data.spFloor_store[i] && (!p_data.spFloor_numFind[i]))
                        service_v.AddElement(this.apdat_.spFloor[i]);
                    else if ((apdat_.spFloor[i].store_lv_ <= p_data.depart_lv) && (apdat_.spFloor[i].store_lv_ != -1) && (!p_data.spFloor_numFind[i]))
                        service_v.AddElement(this.apdat_.spFloor[i]);

                }

                if (service_v.Size() == 0)
                    this.Pop();
                else
                    this.Push(MakeTalkForm(6));
            }
            else if (type_ == TYPE_SKILL_SELL)
            {
                // Only items with a held count above zero are listed. An empty list pops first and
                // then pushes the notice dialog.
                if (service_v.Size() > 0)
                    service_v.RemoveAllElements();
                for (int i = 0; i < p_data.item_numHave.Length; i++)
                {
                    if (p_data.item_numHave[i] > 0)
                        service_v.AddElement(this.apdat_.service[i]);
                }

                if (service_v.Size() == 0)
                {
                    this.Pop();
                    this.Push(MakeDialog("所持ｽｷﾙがありません"));
                }
            }
            else if (type_ == TYPE_SKILL_GET)
            {
            }
            else if (type_ == TYPE_SERVICE_INTRODUCE || type_ == TYPE_SERVICE_INTRODUCE2)
            {
            }
            else if (type_ == TYPE_SERVICE_ONOFF)
            {
                // The service toggle labels are set from the selected tenant's data, so tenant
                // must be set before Init.
                this.SetSoftLabel_serviceOnOff(tenant.tenantData, 0);
            }
            else if (type_ == TYPE_SERVICE_CHANGE)
            {
                // service_change is looked up by value1_, so value1_ must index apdat_.service.
                tempAnime_cnt = 0;
                this.tempAnime_jampObj = new game_kasa.JampObj(0, 120000, (equipChange_animeTime[1] - equipChange_animeTime[0]) / 2, 0);
                service_change = apdat_.service[value1_];
            }
            else if (type_ == TYPE_SERVICE_DEVELOP)
            {
                tempAnime_cnt = 0;
                service_change = apdat_.service[value1_];
                p_data.flg_serviceDevelopSuccess = false;
                // The success chance is twice the introduce rate. With x = 30 the draw from
                // Random(100) must be below 60. The outcome is fixed here in Init, before anything
                // is shown.
                int x = this.GetRateServiceIntroduce(service_change, tenant.tenantData);
                if (game_kasa.GameUtil.Random(100) < x * 2)
                    p_data.flg_serviceDevelopSuccess = true;
                // When TenantData.FLG_SERVICE_DEVELOP equals 1, success is forced whatever the
                // draw.
                if (TenantData.FLG_SERVICE_DEVELOP == 1)
                    p_data.flg_serviceDevelopSuccess = true;
            }
            else if (type_ == TYPE_CUSTOMER_LIST)
            {
                CreateCustomerList(0);
            }
            else if (type_ == TYPE_CUSTOMER_APART_LIST)
            {
                // Lists only found customers whose apartArea_id_ matches the area chosen by
                // value1_, in apdat_.customer order.
                apart_area = apdat_.apart_area[value1_];
                if (customer_v.Size() > 0)
                    customer_v.RemoveAllElements();
                for (int i = 0; i < apdat_.customer.Length; i++)
                {
                    if (apdat_.customer[i].apartArea_id_ != apart_area.id_)
                        continue;
                    if (!p_data.customer_find[i])
                        continue;
                    customer_v.AddElement(apdat_.customer[i]);
                }
            }
            else if (type_ == TYPE_CUSTOMER_REGULAR_INFO)
            {
                this.customer_select = apdat_.customer[value1_];
            }
            else if (type_ == TYPE_CUSTOMER_REGULAR_INFO_DEPART)
            {
                this.customer_select = apdat_.customer[value1_];
            }
            else if ((type_ == TYPE_CUSTOMER_ITIGEN_INFO) 
                || (type_ == TYPE_CUSTOMER_ITIGEN_INFO_DEPART))
            {
                // The hint text is split on tab characters into pages, and page 0 is shown first.
                // textAry_ and textIdx_ keep the remaining pages for later steps.
                this.customer_select = apdat_.customer[value1_];
                this.textAry_ = bririlin.unity.util.StringUtil.Split(this.customer_select.toRegular_hint, "\t");
                this.textIdx_ = 0;
                this.textLay_ = new bririlin.unity.ui.TextLayout();
                this.textLay_.SetSize(180, 60);
                this.textLay_.SetSpeed(3000);
                this.textLay_.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(37, 35, 54));
                this.textLay_.SetLineSpace(6);
                this.textLay_.SetText(this.textAry_[this.textIdx_]);
            }
            else if (type_ == TYPE_AREA_TOP)
            {
                // Each area's customer count is refreshed before summing. depart_userNum is reset
                // to 0 first so repeated Inits do not add onto an old total.
                p_data.SetDepartData();
                for (int i = 0; i < apdat_.apart_area.Length; i++)
                    apdat_.apart_area[i].SetNumCustomer();
                p_data.depart_userNum = 0;
                for (int i = 0; i < this.apdat_.apart_area.Length; i++)
                    this.p_data.depart_userNum += apdat_.apart_area[i].num_customer;
                this.SetAreaPosData();
                // The camera starts on the goal area itself, so there is no scroll on entry.
                this.page_ = AREA_CAMERA_GOAL_INDEX;
                AREA_CAMERA_PX = AREAAPART_CX[AREA_CAMERA_GOAL_INDEX];
            }
            else if (type_ == TYPE_AREA_TOP2)
            {
                // TYPE_AREA_TOP2 does the same refresh as TYPE_AREA_TOP except the user total. It
                // also zeroes the camera counters and motion, and plays talk 54 once through the
                // 64 mask of flg_eventAct.
                p_data.SetDepartData();
                for (int i = 0; i < apdat_.apart_area.Length; i++)
                    apdat_.apart_area[i].SetNumCustomer();
                this.SetAreaPosData();
                this.page_ = AREA_CAMERA_GOAL_INDEX;
                AREA_CAMERA_PX = AREAAPART_CX[AREA_CAMERA_GOAL_INDEX];
                AREA_CAMERA_PX = AREA_CX[AREA_CAMERA_GOAL_INDEX];
                AREA_CAMERA_CNT = 0;
                AREA_CAMERA_VX = 0;
                AREA_CAMERA_AX = 0;

                if (!BitUtil.Check(p_data.flg_eventAct, 64))
                {
                    p_data.flg_eventAct = BitUtil.On(p_data.flg_eventAct, 64);
                    Push(MakeTalkForm(54));
                }

                // The next incoming customer is chosen for the area at page_, after page_ has been
                // set to the goal index.
                this.SetNextComeCustomer(this.page_);
                p_data.flg_newMark = BitUtil.Off(p_data.flg_newMark, 1);
            }
            else if (type_ == TYPE_AREA_ATTRACT)
            {
                this.SetParam_miniC(0, MC_INIT_PY2, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY2_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY2_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY2, 80000, 10);
            }
            else if (type_ == TYPE_AREA_INVEST_INFO)
            {
            }
            else if (type_ == TYPE_AREA_INVEST_ADD)
            {
            }
            else if (type_ == TYPE_AREA_INVEST_SALE)
            {
            }
            else if (type_ == TYPE_AREA_LVUP)
            {
                this.SetParam_miniC(0, MC_INIT_PY1, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY1, 80000, 10);
            }
            else if (type_ == TYPE_AREA_CONST_SELECT)
            {
            }
            else if (type_ == TYPE_AREA_BATTLE)
            {
            }
            else if (type_ == TYPE_AREA_RIVAL_INFO)
            {
                p_data.SetDepartSharePoint();
            }
            else if (type_ == TYPE_CLERK_MANAGER)
            {
                // The current clerk ids are copied into temp_oldClerkId, so changes can be
                // compared with the old setup. clerk_id must be at least as long as
                // temp_oldClerkId.
                for (int i = 0; i < p_data.temp_oldClerkId.Length; i++)
                    p_data.temp_oldClerkId[i] = p_data.clerk_id[i];
                for (int i = 0; i < temp_flgSetClerk.Length; i++)
                    temp_flgSetClerk[i] = false;
                // Clerk slots unlock by building size. Slot 0 needs now_FNum 9 or more, slot 1
                // needs 5 or more, slot 2 is always open, and slot 3 needs now_BFNum of at least
                // 1. Example: now_FNum 6 and now_BFNum 0 open slots 1 and 2.
                if (PlayerData.now_FNum >= 9)
                    temp_flgSetClerk[0] = true;
                if (PlayerData.now_FNum >= 5)
                    temp_flgSetClerk[1] = true;
                temp_flgSetClerk[2] = true;
                if (PlayerData.now_BFNum >= 1)
                    temp_flgSetClerk[3] = true;
                // 32768 is bit 15. It makes talk 62 play only on the first opening.
                if (!BitUtil.Check(p_data.flg_eventAct, 32768))
                {
                    p_data.flg_eventAct = BitUtil.On(p_data.flg_eventAct, 32768);
                    Push(MakeTalkForm(62));
                }

                // Opening the clerk manager clears mask 4 of flg_newMark.
                p_data.flg_newMark = BitUtil.Off(p_data.flg_newMark, 4);

            }
            else if (type_ == TYPE_CLERK_SELECT_INFO)
            {
                if (clerk_v.Size() > 0)
                    clerk_v.RemoveAllElements();
                for (int i = 0; i < this.apdat_.clerk.Length; i++)
                {
                    Clerk clerk = apdat_.clerk[i];
                    // A found clerk always passes this level check. An unfound clerk is skipped
                    // while depart_lv is below its appear_lv_.
                    if (p_data.clerk_find[i])
                    {
                    }
                    else if (p_data.depart_lv < clerk.appear_lv_)
                        continue;
                    // j reaches clerk_id.Length only when the clerk's id_ is not already assigned,
                    // so clerks already employed are left out.
                    int j = 0;
                    for (j = 0; j < p_data.clerk_id.Length; j++)
                    {
                        if (p_data.clerk_id[j] == this.apdat_.clerk[i].id_)
                            break;
                    }

                    if (j != p_data.clerk_id.Length)
                        continue;
                    clerk_v.AddElement(apdat_.clerk[i]);
                }

                // With no one to hire, the form pops and returns the dialog push. Otherwise the
                // 33554432 mask is set and talk 75 is pushed with the candidate count as text.
                if (clerk_v.Size() == 0)
                {
                    Pop();
                    return Push(MakeDialog("雇える店員がいません。"));
                }

                p_data.flg_eventAct = BitUtil.On(p_data.flg_eventAct, 33554432);
                Push(MakeTalkForm(75, string.Empty + clerk_v.Size()));
            }
            else if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_DEPART)
            {
            }
            else if (type_ == TYPE_SALE_RESULT)
            {
                this.tempAnime_cnt = 0;
                int month_plus_all = 0;

                for (int i = 0; i < 12; i++)
                    month_plus_all += tenant_data.report_month_plus[0][i];
                // The old rank is saved into pri_departRank before now_departRank is recomputed.
                // Reversing the two lines would lose the previous rank.
                this.p_data.pri_departRank = this.p_data.now_departRank;
                this.p_data.now_departRank = this.p_data.GetDepartRanking(tenant_data);
            }
            else if (type_ == TYPE_SALE_RESULT_RANKUP)
            {
                this.tempAnime_cnt = 0;
            }
            else if (type_ == TYPE_ADVERTISE)
            {
                // Talk 85 plays the first time only, through the 16 mask of flg_eventAct2. Mask 8
                // of flg_newMark is cleared on every open.
                if (!BitUtil.Check(p_data.flg_eventAct2, 16))
                {
                    p_data.flg_eventAct2 = BitUtil.On(p_data.flg_eventAct2, 16);
                    Push(MakeTalkForm(85));
                }

                p_data.flg_newMark = BitUtil.Off(p_data.flg_newMark, 8);
            }
            else if (type_ == TYPE_EVENT_EXPAND)
            {
                this.SetParam_miniC(0, MC_INIT_PY1, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY1, 80000, 10);
            }
            else if (type_ == TYPE_EVENT_NEWCUSTOMER)
            {
                // value1_ picks the area being announced.
                apart_area = apdat_.apart_area[value1_];
            }
            else if (type_ == TYPE_EVENT_NEWREGULAR)
            {
                this.customer_select = apdat_.customer[value1_];
                this.SetParam_miniC(0, MC_INIT_PY1, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY1, 80000, 10);
            }
            else if (type_ == TYPE_EVENT_NEWREGULAR_BONUS)
            {
                this.customer_select = apdat_.customer[value1_];
                this.SetParam_miniC(0, MC_INIT_PY1, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY1, 80000, 10);
            }
            else if (type_ == TYPE_EVENT_RIVALAPPEAR || type_ == TYPE_EVENT_RIVALESCAPE)
            {
                // Rival events refresh share points and centre the camera on area index 1 with no
                // motion.
                p_data.SetDepartSharePoint();
                this.SetAreaPosData();
                this.page_ = 1;
                AREA_CAMERA_PX = AREA_CX[this.page_];
                AREA_CAMERA_CNT = 0;
                AREA_CAMERA_VX = 0;
                AREA_CAMERA_AX = 0;
            }
            else if (type_ == TYPE_EVENT_DEPART_RANKUP)
            {
            }
            else if (type_ == TYPE_EVENT_PROJECT_WEATHER ||
                type_ == TYPE_EVENT_PROJECT_BUSINESS)
            {
                this.SetParam_miniC(0, MC_INIT_PY1, 80000, 10);
                this.SetParam_miniC(1, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(2, MC_INIT_PY1_2, 80000, 10);
                this.SetParam_miniC(3, MC_INIT_PY1, 80000, 10);
            }
            else if (type_ == TYPE_MONTH_RANKUP)
            {
                // Uses the same save_.ints[2] value that the info screens copy into value1_.
                p_data.Ch_monthRankUp(0, this.apdat_.save_.ints[2]);
            }
            else if (type_ == TYPE_TWITTED)
            {
                // value1_ 1 asks for confirmation with a localized dialog, and Japanese builds
                // show the sharing dialog. In either case dialog_ is stored and pushed after the
                // chain. Any other case pops all subforms, saves, enters capture mode, marks
                // value2_ as 1, and returns true without pushing anything.
                if (this.value1_ == 1)
                {
                    string str = MyFormBase.LT("画面を撮影してシェアでお店を\n入手できます。撮影しますか");

                    this.dialog_ = MakeDialog(str, BUTTONSTR_HAI_IIE, 1);
                }
                else if (bririlin.unity.util.Language.Japanese())
                {
                    this.dialog_ = MakeDialog("あなたのデパートを\n友達に自慢しよう!", BUTTONSTR_HAI_IIE, 1);
                }
                else
                {
                    apdat_.PopAllSubForms();
                    apdat_.SaveGame(true);
                    this.apdat_.frmTest_.CaptureMode(this.value1_);
                    this.value2_ = 1;
                    return true;
                }
                Push(dialog_);
            }

            return (true);
        }

        /// <summary>
        /// Draws within a 240-unit-wide layout. On larger screens the origin is moved so that
        /// content is placed in the middle, or lower, of the screen.
        /// </summary>
        public override void Draw(bririlin.unity.ui.Graphics g)
        {
            base.Draw(g);
            int originX = this.x_;
            int originY = this.y_;

            // The x_ and y_ position is used as is when both game dimensions are 240 or less, and
            // for menu forms on any screen.
            if (MyFormBase.view_.GetGameWidth() > 240 || MyFormBase.view_.GetGameHeight() > 240)
            {
                bririlin.unity.form.FormBase formBase = formMan_.GetForm(0);
                int formID = formBase.GetId();
                if (!this.IsMenu())
                {
                    // When the bottom form has id 1 and the screen is taller than 240, the content
                    // is only pushed down by 40. If only the width exceeds 240, that case falls to
                    // the centring branch instead.
                    if (formID == 1 && MyFormBase.view_.GetGameHeight() > 240)
                    {
                        originY += 40;
                    }
                    else if (type_ == TYPE_CONFIG)
                    {
                        originX += (MyFormBase.view_.GetGameWidth() - 240) / 2;
                        originY += (MyFormBase.view_.GetGameHeight() - 240) / 2;
                        // If the bottom edge would reach the screen height, y_ is dropped and the
                        // window is re-centred on 238. With height 320 and y_ 50, originY becomes 90;
                        // 90 + 235 = 325 is at least 320, so originY becomes 41.
                        if (originY + 235 >= MyFormBase.view_.GetGameHeight())
                            originY = (MyFormBase.view_.GetGameHeight() - 238) / 2;
                    }
                    else
                    {
                        // Centres a 240 by 240 box. Example: a 320 by 240 screen with x_ 0 and y_
                        // 0 gives originX 40 and originY 0.
                        originX += (MyFormBase.view_.GetGameWidth() - 240) / 2;
                        originY += (MyFormBase.view_.GetGameHeight() - 240) / 2;
                    }
                }
            }

            bririlin.unity.form.FormBase formBaseTop = formMan_.GetTopForm();
            // All drawing in DrawTalkAndMenus is relative to this origin.
            g.SetOrigin(originX, originY);

            try
            {
                this.DrawTalkAndMenus(g);
            }
            finally
            {
                // The origin is reset even if DrawTalkAndMenus throws, so later drawing is not offset.
                g.SetOrigin(0, 0);
                // While fewer than 500 ms have passed since touchInvalidTime_ was set, and it is
                // non-zero, every frame clears the touch component. This drops touch input during
                // that window.
                if (this.touchInvalidTime_ != 0L && JSystem.CurrentTimeMillis() - this.touchInvalidTime_ < 500L)
                {
                    surface.GameView.GetInstance().ClearTouchComponent();
                }
            }
        }
    }
}
