using bririlin.unity.form;
using bririlin.unity.util;
using data_kasa;
using game_kasa;
using main;
namespace form
{
    /// <summary>
    /// The game clock and calendar. The field ticks once per frame (twice at the fast speed) while
    /// it is the top form, so any window stops the clock. A tick is TICK_TIME minutes; save_.ints[3]
    /// holds the minutes into the month, [2] the month and [1] the year (both from 0). A month is
    /// 30 days, 43200 minutes, the scale of the areas' project countdown (14:772); a week is 7 days.
    /// </summary>
    public partial class TestForm
    {
        private const int TICK_TIME = 12;
        private const int DAY_TIME = 1440;
        private const int WEEK_TIME = 7 * DAY_TIME;
        private const int MONTH_TIME = 30 * DAY_TIME;
        // Ticks a customer spends in the store before visiting a tenant.
        private const int STAY_TICKS = 30;
        /// <summary>
        /// The game ends with the results of this year (the fifth).
        /// </summary>
        public const int END_YEAR = 5;
        // A rival opens at the start of this month (index) and leaves after RIVAL_MONTHS months.
        private const int RIVAL_OPEN_MONTH = 6;
        private const int RIVAL_MONTHS = 6;
        // Report categories (7:319): shops, clerks, other.
        private const int COST_SHOP = 1;
        private const int COST_CLERK = 2;
        private const int COST_OTHER = 4;
        // flg_eventAct3 bits: news 8 (monthly sales 500万) and 9 (5000万) shown.
        private const int EVENT3_NEWS_500 = 1;
        private const int EVENT3_NEWS_5000 = 2;

        // The tenant holding this month's sale, or null.
        private TenantData saleTenant_;
        // Ticks each visitor (HumanManager slot) has been in the store.
        private int[] stay_;
        // The game's end: the clear window waits until the year-end windows have closed, and the
        // system save until the clear window has.
        private bool clearPending_;
        private SubForm clearForm_;

        private void UpdateClock()
        {
            int ticks = AppData.GetInstance().sysSave_.ints[CONFIG_SLOTS[1]] == 1 ? 2 : 1;
            for (int i = 0; i < ticks && FormManager.GetInstance().GetTopForm() == this; i++)
                Tick();
        }

        private void Tick()
        {
            AppData apdat = AppData.GetInstance();
            PlayerData p_data = PlayerData.GetInstance();
            bool fever = PlayerData.depart_popularPoint >= p_data.GetFeverPoint();
            for (int i = 0; i < apdat.apart_area.Length; i++)
            {
                apdat.apart_area[i].Update(TICK_TIME);
                // A customer who appears is in the store (Human_K.SetBaseData); UpdateCustomers
                // takes it from there.
                if (fever)
                    apdat.apart_area[i].Proc_appearCntFeverVer();
                else
                    apdat.apart_area[i].Proc_appearCnt();
            }
            UpdateCustomers();
            int before = apdat.save_.ints[3];
            int after = before + TICK_TIME;
            apdat.save_.ints[3] = after;
            if (after / WEEK_TIME > before / WEEK_TIME && after / WEEK_TIME <= 4)
            {
                for (int i = 0; i < apdat.apart_area.Length; i++)
                    apdat.apart_area[i].Update_week();
            }
            if (after >= MONTH_TIME)
            {
                apdat.save_.ints[3] = after - MONTH_TIME;
                EndMonth();
            }
        }

        // A visitor who has stayed STAY_TICKS visits a tenant and leaves.
        private void UpdateCustomers()
        {
            Human_K[] humans = HumanManager.GetInstance().human_k;
            if (stay_ == null || stay_.Length != humans.Length)
                stay_ = new int[humans.Length];
            for (int i = Customer.CLERK_OFFSET; i < humans.Length; i++)
            {
                Human_K h = humans[i];
                if (h.flg_exist == 0 || h.c_data == null)
                {
                    stay_[i] = 0;
                    continue;
                }
                if (++stay_[i] < STAY_TICKS)
                    continue;
                // Windows 34 and 75 read shared statics, so a visitor waits while one is open.
                if (FormManager.GetInstance().GetTopForm() != this)
                    return;
                stay_[i] = 0;
                Customer c = h.c_data;
                h.flg_exist = 0;
                h.c_data = null;
                h.c_data_id = -1;
                c.flg_inDepart = false;
                Visit(c);
            }
        }

        // The visit counts; at a tenant the customer buys for its price (double during its sale).
        // Enough customers level the tenant up (34); visits to the customer's favourite model
        // make a regular (75).
        private void Visit(Customer c)
        {
            AppData apdat = AppData.GetInstance();
            PlayerData p_data = PlayerData.GetInstance();
            int month = apdat.save_.ints[2];
            c.num_comeDepart++;
            p_data.numCustomer_year++;
            p_data.depart_month_numCostomer[month]++;
            TenantData td = ChooseTenant(c);
            if (td == null)
                return;
            int price = td.GetIncome();
            if (td == saleTenant_)
                price *= 2;
            td.stock--;
            td.report_month_plus[0][month] += price;
            p_data.AddReportMonthPlus(price, COST_SHOP, false);
            apdat.AddMoney(price);
            td.tenant_numCustomer++;
            Tenant t = td.parent;
            if (td.tenant_lv + 1 < TenantData.LV_MAX && td.tenant_numCustomer >= t.chip_tenant.GetNumNextLvUp(td.tenant_lv))
            {
                td.tenant_lv++;
                td.tenant_numCustomer = 0;
                td.tenant_bonusParam[5] += t.chip_tenant.GetLvUpBonus(td.tenant_lv);
                p_data.SetDapartData();
                SubForm sub = new SubForm(SubForm.TYPE_TENANT_LVUP, t.chip_tenant.id_);
                sub.SetTenant(t);
                Push(sub);
            }
            if (c.regular_info == 0 && t.chip_tenant.id_ == c.regular_chipModelId && c.num_comeDepart >= c.toRegular_numCome[0])
            {
                c.regular_info = 1;
                Push(new SubForm(SubForm.TYPE_EVENT_NEWREGULAR, c.id_));
                // Hearts, which buy shops, come from regulars (76): the shop menu opens with the
                // first one.
                if (!BitUtil.Check(p_data.flg_game, 2))
                {
                    p_data.flg_game = BitUtil.On(p_data.flg_game, 2);
                    p_data.flg_newMark = BitUtil.On(p_data.flg_newMark, FormBase.NEWICON_LINE_2);
                    Regist_topHelp("ﾒﾆｭｰ｢店舗購入｣が追加されました", 60);
                }
            }
        }

        // A tenant with a price and stock on a floor the customer can reach: the favourite model
        // first, else one of a liked kind, else any.
        private TenantData ChooseTenant(Customer c)
        {
            java.util.Vector v = PlayerData.GetInstance().tenantData_v;
            java.util.Vector all = new java.util.Vector();
            java.util.Vector liked = new java.util.Vector();
            for (int i = 0; i < v.Size(); i++)
            {
                TenantData td = (TenantData)v.ElementAt(i);
                if (td.GetIncome() <= 0 || td.stock <= 0 || !IsReachable(td.parent.floor))
                    continue;
                if (td.parent.chip_tenant.id_ == c.regular_chipModelId)
                    return td;
                all.AddElement(td);
                if (System.Array.IndexOf(c.hobby_, td.parent.chip_tenant.kind_) >= 0)
                    liked.AddElement(td);
            }
            if (liked.Size() > 0)
                all = liked;
            if (all.Size() == 0)
                return null;
            return (TenantData)all.ElementAt(GameUtil.Random(all.Size()));
        }

        // Customers come in at 1F; another floor is reached when it and every floor between it
        // and 1F hold a step object (talk 51).
        private bool IsReachable(int floor)
        {
            int dir = floor > 5 ? -1 : 1;
            for (int f = floor; f != 5; f += dir)
            {
                if (!HasStep(f))
                    return false;
            }
            return true;
        }

        private bool HasStep(int floor)
        {
            java.util.Vector v = PlayerData.GetInstance().tenantData_v;
            for (int i = 0; i < v.Size(); i++)
            {
                Tenant t = ((TenantData)v.ElementAt(i)).parent;
                if (t.floor == floor && (IsStep(t.chip_tenant) || t.chip_step != null))
                    return true;
            }
            return false;
        }

        // The month's results: upkeep, salaries and advertising are paid, stock is refilled, the
        // sale and a fever end; then the news, the rank-up check, the rival, the year end and the
        // merchant, shown in that order.
        private void EndMonth()
        {
            AppData apdat = AppData.GetInstance();
            PlayerData p_data = PlayerData.GetInstance();
            int month = apdat.save_.ints[2];
            int upkeep = 0;
            for (int i = 0; i < p_data.tenantData_v.Size(); i++)
            {
                TenantData td = (TenantData)p_data.tenantData_v.ElementAt(i);
                td.report_month_minus[0][month] += td.GetUpkeep();
                upkeep += td.GetUpkeep();
                td.stock = td.GetStock_max();
            }
            int salary = 0;
            for (int i = 0; i < p_data.clerk_id.Length; i++)
            {
                if (p_data.clerk_id[i] != -1)
                    salary += apdat.clerk[p_data.clerk_id[i]].salary_;
            }
            if (PlayerData.depart_popularPoint >= p_data.GetFeverPoint())
                PlayerData.depart_popularPoint = 0;
            int adver = 0;
            for (int i = 0; i < PlayerData.ADVER_VALUE.Length; i++)
            {
                if (p_data.flg_adverUse[i])
                {
                    adver += PlayerData.ADVER_VALUE[i][5];
                    p_data.Cal_departSalePoint(FormBase.SALERESULT_PRICE_PEACE, PlayerData.ADVER_VALUE[i][0]);
                }
            }
            p_data.AddReportMonthMinus(upkeep, COST_SHOP, false);
            p_data.AddReportMonthMinus(salary, COST_CLERK, false);
            p_data.AddReportMonthMinus(adver, COST_OTHER, false);
            apdat.save_.lngs[0] -= upkeep + salary + adver;
            saleTenant_ = null;

            int sales = p_data.player_income[0][COST_SHOP][month][(int)income_.INPUT];
            string arg = apdat.save_.strs[0] + "\t" + YEN("万円", sales);
            if (sales >= 500 && !BitUtil.Check(p_data.flg_eventAct3, EVENT3_NEWS_500))
            {
                p_data.flg_eventAct3 = BitUtil.On(p_data.flg_eventAct3, EVENT3_NEWS_500);
                Push(SubForm.MakeNews(8, arg));
            }
            if (sales >= 5000 && !BitUtil.Check(p_data.flg_eventAct3, EVENT3_NEWS_5000))
            {
                p_data.flg_eventAct3 = BitUtil.On(p_data.flg_eventAct3, EVENT3_NEWS_5000);
                Push(SubForm.MakeNews(9, arg));
            }

            // The rank-up review (82, from the action menu) is open from the first month end on:
            // talk 107 says there is no review yet, talk 105 that it is monthly.
            p_data.Ch_monthRankUp(0, month);
            p_data.flg_nextRankWatch = true;

            UpdateRival(month == 11 ? 0 : month + 1);
            if (month == 11)
                EndYear();
            else
                apdat.save_.ints[2] = month + 1;
            // The merchant (ﾊﾟﾝﾌﾟｷﾝ商会) visits at the start of every third month.
            if (apdat.save_.ints[2] % 3 == 0)
                Push(new SubForm(SubForm.TYPE_SKILL_BUY_TOP));
        }

        // The rival opens at the start of month RIVAL_OPEN_MONTH and leaves RIVAL_MONTHS months
        // later; while it exists it books a monthly profit.
        private void UpdateRival(int nextMonth)
        {
            Rival rival = Rival.GetInstance();
            if (rival.ChExistNow())
            {
                System.Array.Copy(rival.rival_income, 0, rival.rival_income, 1, rival.rival_income.Length - 1);
                rival.rival_income[0] = GameUtil.Random(200 * (rival.rival_departLv + 1)) - 50;
                rival.exist_month++;
                if (rival.exist_month > RIVAL_MONTHS)
                {
                    Push(SubForm.MakeTalkForm(-1, "<0>が撤退していきました!", rival.name_));
                    Push(new SubForm(SubForm.TYPE_EVENT_RIVALESCAPE));
                    rival.exist_month = 0;
                }
            }
            else if (nextMonth == RIVAL_OPEN_MONTH)
            {
                rival.exist_month = 1;
                rival.rival_departLv = PlayerData.GetInstance().depart_lv;
                rival.rival_income = new int[12];
                Push(SubForm.MakeTalkForm(-1, "近くに<0>が出店してきました!", rival.name_));
                Push(new SubForm(SubForm.TYPE_EVENT_RIVALAPPEAR));
            }
        }

        // Talk 91 and window 70 for the year's best-selling tenant, then the reports move back a
        // year. The sale menu opens after the first year's results (talk 67: a sale shows in the
        // national rank). The end year's results end the game.
        private void EndYear()
        {
            AppData apdat = AppData.GetInstance();
            PlayerData p_data = PlayerData.GetInstance();
            TenantData best = null;
            int bestSales = 0;
            for (int i = 0; i < p_data.tenantData_v.Size(); i++)
            {
                TenantData td = (TenantData)p_data.tenantData_v.ElementAt(i);
                int s = 0;
                for (int m = 0; m < 12; m++)
                    s += td.report_month_plus[0][m];
                if (s > bestSales)
                {
                    best = td;
                    bestSales = s;
                }
            }
            if (best != null)
            {
                SubForm.tenant_data = best;
                Push(SubForm.MakeTalkForm(91, YEN("万円", bestSales) + "\t" + best.parent.chip_tenant.name_));
                Push(new SubForm(SubForm.TYPE_SALE_RESULT));
            }

            int[][][][] income = p_data.player_income;
            for (int y = income.Length - 1; y > 0; y--)
                income[y] = income[y - 1];
            income[0] = java.util.JTool.MakeArray<int[][][]>(new int[]{6, 12, 2});
            for (int i = 0; i < p_data.tenantData_v.Size(); i++)
            {
                TenantData td = (TenantData)p_data.tenantData_v.ElementAt(i);
                for (int y = td.report_month_plus.Length - 1; y > 0; y--)
                {
                    td.report_month_plus[y] = td.report_month_plus[y - 1];
                    td.report_month_minus[y] = td.report_month_minus[y - 1];
                }
                td.report_month_plus[0] = new int[12];
                td.report_month_minus[0] = new int[12];
            }
            p_data.numCustomer_year = 0;
            p_data.depart_month_numCostomer = new int[12];
            apdat.save_.ints[1]++;
            apdat.save_.ints[2] = 0;

            if (!BitUtil.Check(p_data.flg_game, 4))
            {
                p_data.flg_game = BitUtil.On(p_data.flg_game, 4);
                p_data.flg_newMark = BitUtil.On(p_data.flg_newMark, 16);
                Regist_topHelp("ﾒﾆｭｰ｢SALE開催｣が追加されました", 60);
            }
            if (apdat.save_.ints[1] == END_YEAR)
                clearPending_ = true;
        }

        // After the end year's windows: the clear points (15) with the clear flag set, and once
        // they have closed, the system save with the high score. True while it opens a window.
        private bool UpdateGameEnd()
        {
            AppData apdat = AppData.GetInstance();
            if (clearForm_ != null)
            {
                clearForm_ = null;
                apdat.SaveSystem();
            }
            if (!clearPending_)
                return false;
            clearPending_ = false;
            apdat.sysSave_.ints[11] = 1;
            clearForm_ = new SubForm(SubForm.TYPE_CLEARPOINT);
            Push(clearForm_);
            return true;
        }
    }
}
