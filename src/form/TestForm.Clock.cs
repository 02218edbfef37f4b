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
    /// 30 days, 43200 minutes, the scale of the areas' project countdown (SubForm.UpdateShopAndEvents); a week is 7 days.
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
        // Report categories (SubForm.DrawTenantLists): shops, clerks, other.
        private const int COST_SHOP = 1;
        private const int COST_CLERK = 2;
        private const int COST_OTHER = 4;
        // flg_eventAct3 bits: news 8 (monthly sales 500万), 9 (5000万) and 17 (a purchase over
        // 100万) shown.
        private const int EVENT3_NEWS_500 = 1;
        private const int EVENT3_NEWS_5000 = 2;
        private const int EVENT3_NEWS_BIGBUY = 8;

        // The tenant holding this month's sale, or null.
        private TenantData saleTenant_;
        // Ticks each visitor (HumanManager slot) has been in the store.
        private int[] stay_;
        // The game's end: the system save waits until the clear window has closed.
        private SubForm clearForm_;
        // The year's results are open; the new year begins once they have closed.
        private bool newYearPending_;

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
                // takes it from there, unless the customer goes to the rival.
                Human_K h = fever ? apdat.apart_area[i].Proc_appearCntFeverVer() : apdat.apart_area[i].Proc_appearCnt();
                if (h != null)
                    ToRival(h, i);
            }
            UpdateCustomers();
            int before = apdat.save_.ints[3];
            int after = before + TICK_TIME;
            apdat.save_.ints[3] = after;
            // Each day has its weather, 0 fair (most days) to 3 the worst.
            if (after / DAY_TIME > before / DAY_TIME)
                p_data.now_weather = AppData.ClampMin(GameUtil.Random(7) - 3, 0);
            // Each week the economy moves by up to 10, drawn back toward the middle.
            if (after / WEEK_TIME > before / WEEK_TIME && after / WEEK_TIME <= 4)
            {
                int bv = p_data.business_value;
                p_data.business_value = AppData.ClampMax(AppData.ClampMin(bv + GameUtil.Random(21) - 10 + (50 - bv) / 5, 0), 100);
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
                Leave(h);
                Visit(c);
            }
        }

        private static void Leave(Human_K h)
        {
            h.c_data.flg_inDepart = false;
            h.flg_exist = 0;
            h.c_data = null;
            h.c_data_id = -1;
        }

        // While the rival is open, a customer of the house, office or park area goes to it in the
        // rival's share that the rival window shows, and stays there until the month ends.
        private static void ToRival(Human_K h, int area)
        {
            PlayerData p_data = PlayerData.GetInstance();
            int d = System.Array.IndexOf(PlayerData.SHARE_AREA_ID, area);
            if (d < 0 || !Rival.GetInstance().ChExistNow())
                return;
            p_data.SetDepartSharePoint();
            if (GameUtil.Random(100) < p_data.depart_share[d])
                return;
            h.c_data.flg_inRivalDepart = true;
            Leave(h);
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
            p_data.depart_month_numCustomer[month]++;
            TenantData td = ChooseTenant(c);
            if (td == null)
                return;
            int price = td.GetIncome();
            if (td == saleTenant_)
                price *= 2;
            if (price > 100 && !BitUtil.Check(p_data.flg_eventAct3, EVENT3_NEWS_BIGBUY))
            {
                p_data.flg_eventAct3 = BitUtil.On(p_data.flg_eventAct3, EVENT3_NEWS_BIGBUY);
                Push(SubForm.MakeNews(17, apdat.save_.strs[0] + "\t" + td.parent.chip_tenant.name_));
            }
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
                p_data.SetDepartData();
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
            p_data.depart_topMonthIncome = AppData.ClampMin(p_data.depart_topMonthIncome, sales);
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
            p_data.flg_nextRankWatch = true;

            UpdateRival(month == 11 ? 0 : month + 1);
            if (month == 11)
            {
                // The year's last day shows until the new year.
                apdat.save_.ints[3] = MONTH_TIME - DAY_TIME;
                EndYear();
                return;
            }
            apdat.save_.ints[2] = month + 1;
            VisitMerchant();
        }

        // The merchant (ﾊﾟﾝﾌﾟｷﾝ商会) visits at the start of every third month.
        private void VisitMerchant()
        {
            if (AppData.GetInstance().save_.ints[2] % 3 == 0)
                Push(new SubForm(SubForm.TYPE_SKILL_BUY_TOP));
        }

        // The rival opens at the start of month RIVAL_OPEN_MONTH and leaves RIVAL_MONTHS months
        // later; while it exists it books a monthly profit, and its customers come back.
        private void UpdateRival(int nextMonth)
        {
            Rival rival = Rival.GetInstance();
            if (rival.ChExistNow())
            {
                Customer[] customers = AppData.GetInstance().customer;
                for (int i = 0; i < customers.Length; i++)
                    customers[i].flg_inRivalDepart = false;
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

        // Talk 91 and window 70 for the year's best-selling tenant, which reads the year's reports
        // as it opens; the new year begins once they have closed.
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
            newYearPending_ = true;
        }

        // The reports move back a year. The sale menu opens after the first year's results (talk
        // 67: a sale shows in the national rank). The end year's results end the game.
        private void NewYear()
        {
            AppData apdat = AppData.GetInstance();
            PlayerData p_data = PlayerData.GetInstance();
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
            p_data.depart_month_numCustomer = new int[12];
            apdat.save_.ints[1]++;
            apdat.save_.ints[2] = 0;
            apdat.save_.ints[3] = 0;

            if (!BitUtil.Check(p_data.flg_game, 4))
            {
                p_data.flg_game = BitUtil.On(p_data.flg_game, 4);
                p_data.flg_newMark = BitUtil.On(p_data.flg_newMark, 16);
                Regist_topHelp("ﾒﾆｭｰ｢SALE開催｣が追加されました", 60);
            }
        }

        // Once the year's windows have closed: the new year, after the end year's with the clear
        // points (15) and the clear flag set, then the merchant's visit; once those have closed,
        // the system save with the high score. True while it opens the new year.
        private bool UpdateGameEnd()
        {
            AppData apdat = AppData.GetInstance();
            if (clearForm_ != null)
            {
                clearForm_ = null;
                apdat.SaveSystem();
            }
            if (!newYearPending_)
                return false;
            newYearPending_ = false;
            NewYear();
            if (apdat.save_.ints[1] == END_YEAR)
            {
                apdat.sysSave_.ints[11] = 1;
                clearForm_ = new SubForm(SubForm.TYPE_CLEARPOINT);
                Push(clearForm_);
            }
            VisitMerchant();
            return true;
        }
    }
}
