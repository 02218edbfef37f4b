/*
 * Plays the game through GameRunner one frame at a time, passing a key code for each frame, then
 * reads the results back from the AppData and PlayerData singletons and from the texts the last
 * frame drew. Each test first calls Start, which begins a run in a new temporary save directory.
 * Most tests then shortcut to the situation they need by writing to the save arrays or by placing
 * tenants directly, and either press keys through menus or close every window while frames pass.
 * Because the game state is process-wide, these tests depend on the assembly-wide switch in
 * DataTablesTests that stops tests from running in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using data_kasa;
using form;
using game_kasa;
using main;
using Xunit;

// The field's play and the clock, driven as the host drives the game: keys and frames.
public class FieldTests
{
    /// <summary>
    /// These are clock values in save_.ints[3] at which a month and a week end. At normal speed one
    /// frame adds 12 to the clock, as TheFastSpeedTicksTwicePerFrame checks.
    /// </summary>
    const int MONTH_TIME = 43200;
    const int WEEK_TIME = 10080;

    /// <summary>
    /// GameRunner.Start is given this directory, and the last test expects system.sav to be written
    /// into it.
    /// </summary>
    string saveDir_;

    /// <summary>
    /// These properties read the singletons on each access, so they always refer to what the latest
    /// GameRunner.Start set up.
    /// </summary>
    static AppData Apdat => AppData.GetInstance();
    static PlayerData P => PlayerData.GetInstance();
    static TestForm Field => Apdat.frmTest_;
    static FormBase Top => GameRunner.TopForm;
    /// <summary>
    /// Window is null whenever the top form is not a SubForm, for example while the field itself is
    /// on top.
    /// </summary>
    static SubForm Window => Top as SubForm;

    void Start()
    {
        // Each test gets its own new directory, so every run starts from a separate save location.
        saveDir_ = Directory.CreateTempSubdirectory("field-test").FullName;
        GameRunner.Start(saveDir_);
        // The system save's ints[21] selects the fast speed (1 ticks the clock twice per frame),
        // and ints[11] becomes 1 when the final year is cleared. All three values are zeroed so
        // that every test starts from the same settings.
        Apdat.sysSave_.ints[11] = 0;
        Apdat.sysSave_.ints[16] = 0;
        Apdat.sysSave_.ints[21] = 0;
    }

    // One frame with the key pressed (0 for none), as the host's key command.
    static void Frame(int key)
    {
        GameRunner.Frame(key);
    }

    static string[] Texts()
    {
        // ToArray copies the texts as they are now, so the test can use them while later frames
        // run.
        return GameRunner.Texts().ToArray();
    }

    int[] WindowTypes()
    {
        FormManager fm = FormManager.GetInstance();
        // This checks every form on the manager's stack, not only the top one, so a test can see
        // event windows waiting under the window in front.
        return Enumerable.Range(0, fm.Count()).Select(i => fm.GetForm(i)).OfType<SubForm>().Select(s => s.type_).ToArray();
    }

    void CloseWindows()
    {
        // Every form above the field must be a SubForm, because Window is null otherwise.
        while (Top != Field)
            Window.Pop();
    }

    // Frames with every window closed as it opens, until cond holds.
    void RunUntil(Func<bool> cond, int limit)
    {
        // Windows are closed before each frame so that events which open them do not stop the
        // clock. The assert fails the test if cond has not become true within limit frames.
        for (int i = 0; i < limit && !cond(); i++)
        {
            CloseWindows();
            Frame(0);
        }
        Assert.True(cond());
    }

    // The clock reaches the end of this month in the next frame.
    void EndMonthNextFrame()
    {
        // The clock is set 12 short of the month's end, so one frame at normal speed, which Start
        // selects, ends the month.
        Apdat.save_.ints[3] = MONTH_TIME - 12;
        Frame(0);
    }

    internal static Tenant Place(int modelId, int floor, int house)
    {
        // The tenant is put straight into the player's data, so no build cost is charged and no
        // owned count is used up.
        Tenant t = new Tenant(Apdat.chipModels_K_[modelId], floor, house);
        P.tenantData_v.AddElement(t.tenantData);
        // SetDepartData recomputes the department data from the tenant list; the month-end test
        // shows it recalculating depart_topMonthIncome.
        P.SetDepartData();
        return t;
    }

    // Only this customer is found, so only this one comes.
    static Customer OnlyCustomer(int id)
    {
        // Every other customer's found flag is cleared, so customer id is the only one marked as
        // found.
        for (int i = 0; i < P.customer_find.Length; i++)
            P.customer_find[i] = i == id;
        return Apdat.customer[id];
    }

    [Fact]
    public void BuildingFromTheListChargesTheCostAndTheFieldListsTheShop()
    {
        Start();
        // SOFT1 opens the main menu, and SELECT on its first row opens the build window.
        Frame(Canvas.KEY_SOFT1);
        Frame(Canvas.KEY_SELECT);                       // 建築: talk 50 first
        while (Window.type_ == SubForm.TYPE_TALK)
            Frame(Canvas.KEY_SELECT);
        Assert.Equal(SubForm.TYPE_BUILD, Window.type_);
        Frame(0);
        Frame(Canvas.KEY_RIGHT);                        // 店舗 tab: 婦人服店 first
        Frame(Canvas.KEY_SELECT);
        // Choosing a model closes the window and leaves the field in placement mode.
        Assert.Same(Field, Top);
        long money = Apdat.save_.lngs[0];
        Frame(Canvas.KEY_SELECT);
        ChipModel m = Apdat.chipModels_K_[11];
        Assert.Equal(money - m.build_cost_, Apdat.save_.lngs[0]);
        // Cell (5, 0) is the cursor's starting cell, so model 11 is placed at floor 5, house 0.
        Assert.Equal(11, Field.GetTenantAt(5, 0).chip_tenant.id_);
        // The build cost is recorded as an outlay in player_income[0][0][0][1].
        Assert.Equal(m.build_cost_, P.player_income[0][0][0][1]);
        Assert.Equal(0, P.chipModel_haveNum[11]);
        // Floor 5 is drawn as the "1F" row, and angle brackets mark the cursor's cell, which here
        // holds the new shop.
        Assert.Contains("1F <婦人服店>[    ][    ][    ][    ][    ][    ][    ]", Texts());
        Frame(Canvas.KEY_RIGHT);
        Frame(Canvas.KEY_SELECT);                       // none of the model left to build
        Assert.Null(Field.GetTenantAt(5, 1));
        Assert.Contains("これ以上建てられません", Texts());
        // SOFT2 leaves placement mode. UP then moves the cursor one floor higher, so the cursor's
        // brackets now appear on the second cell of 2F.
        Frame(Canvas.KEY_SOFT2);
        Frame(Canvas.KEY_UP);
        Assert.Contains("2F [    ]<    >[    ][    ][    ][    ][    ][    ]", Texts());
        Assert.DoesNotContain(Texts(), s => s.StartsWith("建築"));
    }

    // The main menu's row menuRow, then row of the window it opens: the field takes the mode that
    // row picks (its first-time talks read).
    void MenuRow(int menuRow, int row)
    {
        Frame(Canvas.KEY_SOFT1);
        for (int i = 0; i < menuRow; i++)
            Frame(Canvas.KEY_DOWN);
        Frame(Canvas.KEY_SELECT);
        while (Window != null && Window.type_ == SubForm.TYPE_TALK)
            Frame(Canvas.KEY_SELECT);
        Frame(0);
        for (int i = 0; i < row; i++)
            Frame(Canvas.KEY_DOWN);
        Frame(Canvas.KEY_SELECT);
        while (Window != null && Window.type_ == SubForm.TYPE_TALK)
            Frame(Canvas.KEY_SELECT);
        Assert.Same(Field, Top);
    }

    [Fact]
    public void DemolishingACellWithAShopAndStairsAsksWhichThenRemovesIt()
    {
        // The shop cell also carries stairs (model 0) through chip_step, and the next cell holds a
        // model-25 tenant.
        Start();
        Tenant shop = Place(11, 5, 0);
        shop.chip_step = Apdat.chipModels_K_[0];
        Place(25, 5, 1);
        MenuRow(0, 1);                                  // 建築 > 撤去
        Frame(Canvas.KEY_SELECT);
        Assert.Equal(SubForm.TYPE_DESTRUCT, Window.type_);
        // Because the cell holds two things, a choice window opens, and SELECT removes the stairs
        // while leaving the shop in place.
        Frame(Canvas.KEY_SELECT);                       // 21 starts on the step
        Frame(0);
        Assert.Null(shop.chip_step);
        Assert.Same(shop, Field.GetTenantAt(5, 0));
        int have = P.chipModel_haveNum[25];
        Frame(Canvas.KEY_RIGHT);
        // The neighbouring cell holds only the tenant, so it is removed with no choice window, and
        // its model goes back to the owned count.
        Frame(Canvas.KEY_SELECT);
        Assert.Null(Field.GetTenantAt(5, 1));
        Assert.Equal(have + 1, P.chipModel_haveNum[25]);
    }

    [Fact]
    public void MovingAShopCosts50AndStairsStay()
    {
        Start();
        // The shop is at house 0 and the stairs are at house 3, so moving right twice puts the
        // shop on house 2.
        Tenant shop = Place(11, 5, 0);
        Tenant stairs = Place(0, 5, 3);
        MenuRow(0, 2);                                  // 建築 > 配置替え
        long money = Apdat.save_.lngs[0];
        Frame(Canvas.KEY_SELECT);                       // pick
        Frame(Canvas.KEY_RIGHT);
        Frame(Canvas.KEY_RIGHT);
        Frame(Canvas.KEY_SELECT);                       // put
        Assert.Equal(2, shop.house_number);
        Assert.Equal(money - 50, Apdat.save_.lngs[0]);
        Frame(Canvas.KEY_RIGHT);
        // SELECT on the stairs picks nothing up, so the SELECT on house 4 moves nothing and no
        // second charge of 50 is made.
        Frame(Canvas.KEY_SELECT);                       // stairs cannot be picked
        Frame(Canvas.KEY_RIGHT);
        Frame(Canvas.KEY_SELECT);
        Assert.Equal(3, stairs.house_number);
        Assert.Equal(money - 50, Apdat.save_.lngs[0]);
    }

    [Fact]
    public void CustomersBuyAndMoneyRisesOverFrames()
    {
        Start();
        TenantData td = Place(11, 5, 0).tenantData;
        long money = Apdat.save_.lngs[0];
        // The shop's month takings are added directly to the money and also recorded in
        // player_income[0][1][0][0].
        RunUntil(() => P.numCustomer_year >= 3 && td.report_month_plus[0][0] > 0, 3000);
        Assert.Equal(money + td.report_month_plus[0][0], Apdat.save_.lngs[0]);
        Assert.Equal(td.report_month_plus[0][0], P.player_income[0][1][0][0]);
        // The yearly customer count must equal the department's month count and the total of every
        // customer's num_comeDepart.
        Assert.Equal(P.numCustomer_year, P.depart_month_numCustomer[0]);
        Assert.Equal(P.numCustomer_year, Apdat.customer.Sum(c => c.num_comeDepart));
        Assert.True(td.tenant_numCustomer > 0);
    }

    [Fact]
    public void AShopUpstairsIsReachedOnlyByStairs()
    {
        Start();
        // Floor 6 is the floor above floor 5, which is drawn as 1F. Customers arrive at the
        // department but do not reach the shop until stairs are placed on that floor.
        TenantData td = Place(11, 6, 0).tenantData;
        for (int i = 0; i < 1500; i++)
            Frame(0);
        Assert.True(P.numCustomer_year > 0);
        Assert.Equal(0, td.tenant_numCustomer);
        Place(0, 6, 5);
        RunUntil(() => td.tenant_numCustomer > 0, 3000);
    }

    [Fact]
    public void ASaleDoublesTheTakingsUntilTheMonthEnds()
    {
        Start();
        OnlyCustomer(8);
        TenantData td = Place(11, 5, 0).tenantData;
        // Bit 4 of flg_game adds the SALE row to the action menu, which is the same bit the year
        // end sets in the later test.
        P.flg_game |= 4;
        MenuRow(1, 2);                                  // 行動 > SALE開催
        Frame(Canvas.KEY_SELECT);
        Assert.Contains(Texts(), s => s.Contains("婦人服店(SALE)"));
        RunUntil(() => td.tenant_numCustomer > 0, 2000);
        // The check runs on the frame of the only customer's first purchase, so the month's
        // takings so far are one sale at double price.
        Assert.Equal(2 * td.GetIncome(), td.report_month_plus[0][0]);
        EndMonthNextFrame();
        CloseWindows();
        // The month end ends the sale, and the idle frame redraws the field without the "(SALE)"
        // label.
        Frame(0);
        Assert.DoesNotContain(Texts(), s => s.Contains("(SALE)"));
    }

    [Fact]
    public void EnoughCustomersLevelATenantUpAndOpen34Then35()
    {
        Start();
        OnlyCustomer(8);
        TenantData td = Place(11, 5, 0).tenantData;
        // The count is set one short of the number needed at level 0, so the next customer raises
        // the tenant to level 1.
        td.tenant_numCustomer = td.parent.chip_tenant.GetNumNextLvUp(0) - 1;
        RunUntil(() => Window != null && Window.type_ == SubForm.TYPE_TENANT_LVUP, 2000);
        Assert.Equal(1, td.tenant_lv);
        // Levelling up resets the customer count and adds GetLvUpBonus(1) to tenant_bonusParam[5].
        Assert.Equal(0, td.tenant_numCustomer);
        Assert.Equal(td.parent.chip_tenant.GetLvUpBonus(1), td.tenant_bonusParam[5]);
        Frame(Canvas.KEY_SELECT);
        Frame(Canvas.KEY_SELECT);
        Assert.Equal(SubForm.TYPE_TENANT_BONUS, Window.type_);
    }

    [Fact]
    public void AFavouriteShopMakesARegularWhoOpens75AndTheShopMenu()
    {
        Start();
        Customer c = OnlyCustomer(8);
        // The customer is one visit short of becoming a regular, and a shop of the customer's
        // favourite model is placed so the next visit counts.
        c.num_comeDepart = c.toRegular_numCome[0] - 1;
        Place(c.regular_chipModelId, 5, 0);
        RunUntil(() => Window != null && Window.type_ == SubForm.TYPE_EVENT_NEWREGULAR, 2000);
        Assert.Equal(1, c.regular_info);
        // The new-regular window carries the customer's id in value1_.
        Assert.Equal(c.id_, Window.value1_);
        Assert.True((P.flg_game & 2) != 0);
    }

    [Fact]
    public void TheFastSpeedTicksTwicePerFrame()
    {
        Start();
        int t = Apdat.save_.ints[3];
        Frame(0);
        // At normal speed one frame adds 12 to the clock. At fast speed it adds 24, so two frames
        // give 12 + 24 = 36.
        Assert.Equal(t + 12, Apdat.save_.ints[3]);
        Apdat.sysSave_.ints[21] = 1;
        Frame(0);
        Apdat.sysSave_.ints[21] = 0;
        Assert.Equal(t + 36, Apdat.save_.ints[3]);
    }

    [Fact]
    public void AWeekEndOffersAProjectFromTheSixthMonth()
    {
        Start();
        // Month index 5 is the sixth month, and the clock is set one frame before the week ends.
        Apdat.save_.ints[2] = 5;
        Apdat.save_.ints[3] = WEEK_TIME - 12;
        Frame(0);
        // Area 0 now has a project on offer that has not been chosen yet, and bit 1 of flg_game is
        // set.
        Assert.Equal(ApartArea.TASK_STATE_NONSELECT, Apdat.apart_area[0].task_state);
        Assert.True((P.flg_game & 1) != 0);
    }

    [Fact]
    public void ACompletedProjectRunsItsEvent()
    {
        Start();
        ApartArea area = Apdat.apart_area[0];
        ApartProject2 proj = (ApartProject2)area.task_data.ElementAt(2);
        Assert.Equal(ApartArea.EVENT_ID_BUSINESS, proj.event_id_);
        // Project 2 is set as running at level 2 with 12 remaining, so the next frame completes
        // it.
        area.task_lv = 2;
        area.task_index = 2;
        area.task_state = ApartArea.TASK_STATE_ACTING;
        area.task_restCnt = 12;
        Frame(0);
        Assert.Equal(ApartArea.TASK_STATE_CLEAR, area.task_state);
        // Completing the project gives the area its step_business value from the project's
        // event_param_, and the event windows are queued behind one another.
        Assert.Equal(proj.event_param_, area.step_business);
        Assert.Contains(SubForm.TYPE_EVENT_PROJECT_BUSINESS, WindowTypes());
        Assert.Contains(SubForm.TYPE_EVENT_NEWCUSTOMER, WindowTypes());
    }

    [Fact]
    public void TheFirstBasementExpansionTalksEvenAfterTheFirstDevelopmentSuccess()
    {
        Start();
        P.flg_eventAct = BitUtil.On(P.flg_eventAct, 16777216);    // talk 73 already shown
        int basements = PlayerData.now_BFNum;
        // An expansion event with value 1 is pushed onto the field. After 41 idle frames, SELECT
        // confirms it, which adds 3 to the number of basement floors.
        Field.Push(new SubForm(SubForm.TYPE_EVENT_EXPAND, 1));
        for (int i = 0; i < 41; i++)
            Frame(0);
        Frame(Canvas.KEY_SELECT);
        Assert.Equal(basements + 3, PlayerData.now_BFNum);
        Assert.Equal(SubForm.TYPE_TALK, Window.type_);
        // The talk's text is the third TAB-separated field of talks_[74]. After 10 frames the
        // typewriter reveal has drawn a prefix of it at least 3 characters long.
        string page = AppData.talks_[74].Split('\t')[2];
        for (int i = 0; i < 10; i++)
            Frame(0);
        Assert.Contains(Texts(), t => t.Length >= 3 && page.StartsWith(t));
    }

    [Fact]
    public void AMonthEndPaysUpkeepShowsTheNewsAndOpensTheRankReview()
    {
        Start();
        TenantData td = Place(11, 5, 0).tenantData;
        P.player_income[0][1][0][0] = 600;
        long money = Apdat.save_.lngs[0];
        EndMonthNextFrame();
        // Month index 0 advances to 1.
        Assert.Equal(1, Apdat.save_.ints[2]);
        // Each tenant's upkeep is taken from the money and recorded in its
        // report_month_minus[0][0].
        Assert.Equal(money - td.GetUpkeep(), Apdat.save_.lngs[0]);
        Assert.Equal(td.GetUpkeep(), td.report_month_minus[0][0]);
        Assert.Equal(600, P.depart_topMonthIncome);     // 全体情報's 月間最高売上
        P.player_income[0][1][0][0] = 0;                // as when the month's year is no longer stored
        // After recomputing, the record of 600 still holds even though the month's income is now
        // 0, so depart_topMonthIncome keeps the highest value reached.
        P.SetDepartData();
        Assert.Equal(600, P.depart_topMonthIncome);
        Assert.Equal(SubForm.TYPE_NEWS, Window.type_);
        Assert.True(P.flg_nextRankWatch);
        CloseWindows();
        Frame(Canvas.KEY_SOFT1);
        Frame(Canvas.KEY_DOWN);
        Frame(Canvas.KEY_SELECT);                       // 行動
        Assert.Equal(SubForm.TYPE_ACTION_MENU, Window.type_);
        // Once flg_nextRankWatch is set, the first row of the action menu opens the rank review.
        Frame(Canvas.KEY_SELECT);                       // ﾗﾝｸｱｯﾌﾟ
        Assert.Equal(SubForm.TYPE_MONTH_RANKUP, Window.type_);
    }

    [Fact]
    public void AYearEndOpens70ForTheBestTenantThenTheNewYearAndTheSaleMenu()
    {
        Start();
        TenantData a = Place(11, 5, 0).tenantData;
        TenantData b = Place(25, 5, 1).tenantData;
        // Slot 3 of the current year's report row decides the year's best tenant, so a, with 1200
        // against 50, is the one talk 70 presents.
        a.report_month_plus[0][3] = 1200;
        b.report_month_plus[0][3] = 50;
        Apdat.save_.ints[2] = 11;
        EndMonthNextFrame();
        Assert.Equal(SubForm.TYPE_TALK, Window.type_);  // talk 91, then 70 ranks the year's sales
        Assert.Same(a, SubForm.tenant_data);
        Window.Pop();
        Assert.Equal(SubForm.TYPE_SALE_RESULT, Window.type_);
        Assert.True(P.now_departRank < 9999);
        // The year in ints[1] and the drawn date stay on the old year's last day until the
        // year-end windows close.
        Assert.Equal(0, Apdat.save_.ints[1]);
        Frame(0);
        Assert.Contains("1年目 12月", Texts());         // the year's last day while 70 shows
        Assert.Contains("30日", Texts());
        CloseWindows();
        Frame(0);
        Assert.Equal(SubForm.TYPE_SKILL_BUY_TOP, Window.type_);
        Assert.Contains("2年目 1月", Texts());
        Assert.Contains("1日", Texts());
        Assert.Equal(1, Apdat.save_.ints[1]);
        Assert.Equal(0, Apdat.save_.ints[2]);
        // The new year shifts each report row down, moving 1200 from [0] to [1] and clearing [0].
        // It also sets bit 4 of flg_game, so the action menu offers SALE開催.
        Assert.Equal(1200, a.report_month_plus[1][3]);
        Assert.Equal(0, a.report_month_plus[0][3]);
        Assert.True((P.flg_game & 4) != 0);
        CloseWindows();
        Frame(Canvas.KEY_SOFT1);
        Frame(Canvas.KEY_DOWN);
        Frame(Canvas.KEY_SELECT);
        Frame(0);
        Assert.Equal(SubForm.TYPE_ACTION_MENU, Window.type_);
        Assert.Contains("SALE開催", Texts());
    }

    // SELECT on each window as it comes on top, until the field or a window of type stop is on
    // top: the windows seen, each as its type and the texts it drew.
    List<string> SelectThrough(int stop)
    {
        List<string> seen = new List<string>();
        FormBase last = null;
        // The stop check reads Window only after Top != Field has passed; the tests pass -1 to
        // select through until the field is on top. The loop is capped at 80 presses.
        for (int i = 0; i < 80 && Top != Field && Window.type_ != stop; i++)
        {
            // A new entry starts only when a different form comes on top, so a window that needs
            // several presses gathers all its texts into one entry.
            if (Top != last)
                seen.Add(Window.type_ + ":");
            last = Top;
            // The idle frame draws the window, so its texts are recorded before SELECT acts on it.
            Frame(0);
            seen[seen.Count - 1] += string.Join("/", Texts());
            Frame(Canvas.KEY_SELECT);
        }
        return seen;
    }

    // The merchant comes at the month's start; 秘密の設計図, and the list after its greeting.
    void OpenSecretBlueprints(int month)
    {
        CloseWindows();
        // The month is set one earlier, because EndMonthNextFrame advances it into the given
        // month, when the merchant arrives.
        Apdat.save_.ints[2] = month - 1;
        EndMonthNextFrame();
        Assert.Equal(SubForm.TYPE_SKILL_BUY_TOP, Window.type_);
        // Two presses of DOWN reach the third row of the merchant's menu.
        Frame(Canvas.KEY_DOWN);
        Frame(Canvas.KEY_DOWN);
        Frame(Canvas.KEY_SELECT);
        SelectThrough(SubForm.TYPE_SKILL_BUY_SECRET);
        Assert.Equal(SubForm.TYPE_SKILL_BUY_SECRET, Window.type_);
    }

    [Fact]
    public void TheMerchantSellsABlueprintShowingTheDialogTalk92TheFloorThenTalk93()
    {
        Start();
        Apdat.save_.ints[2] = 1;
        // Ending month index 1 brings no merchant, while ending month index 2 (next test) or month
        // - 1 does.
        EndMonthNextFrame();
        Assert.DoesNotContain(SubForm.TYPE_SKILL_BUY_TOP, WindowTypes());
        OpenSecretBlueprints(3);
        long money = Apdat.save_.lngs[0];
        Frame(Canvas.KEY_SELECT);                       // スイーツ横丁, 200万
        // The price shown as 200万 is taken from the money as 200.
        Assert.Equal(money - 200, Apdat.save_.lngs[0]);
        Assert.True(P.spFloor_numFind[0]);
        List<string> seen = SelectThrough(-1);
        // seen[0] is the window of type 1 with the purchase message, seen[2] is the window of type
        // 28 showing the floor, and the talks come before and after them.
        Assert.StartsWith("1:", seen[0]);
        Assert.Contains("スイーツ横丁を購入しました!", seen[0]);
        Assert.Contains("スイーツ横丁の設計図ですね。", seen[1]);
        Assert.StartsWith("28:", seen[2]);
        Assert.Contains("スイーツ横丁/建設不可", seen[2]);
        Assert.Contains("お買い上げありがとうございます。", seen[2]);
        Assert.Contains("設計図はフロア図鑑で確認でき", seen[3]);

        P.depart_lv = 1;                                // グルメ街 is offered from the next visit
        OpenSecretBlueprints(9);
        Frame(Canvas.KEY_SELECT);
        seen = SelectThrough(-1);
        Assert.Contains("グルメ街/建設不可", seen[2]);
    }

    [Fact]
    public void TheMerchantsSkillRowSellsAServiceForItsPrice()
    {
        Start();
        Apdat.save_.ints[2] = 2;
        EndMonthNextFrame();
        Assert.Equal(SubForm.TYPE_SKILL_BUY_TOP, Window.type_);
        Frame(Canvas.KEY_SELECT);                       // スキル購入
        Frame(0);
        Assert.Equal(SubForm.TYPE_SKILL_BUY, Window.type_);
        long money = Apdat.save_.lngs[0];
        Frame(Canvas.KEY_SELECT);                       // ポイントカード
        // The first service on the skill list is bought, so its owned count becomes 1 and its
        // buy_price_ is taken from the money.
        Assert.Equal(1, P.item_numHave[0]);
        Assert.Equal(money - Apdat.service[0].buy_price_, Apdat.save_.lngs[0]);
    }

    [Fact]
    public void TheRivalAppearsInTheSeventhMonthAndLeavesSixMonthsLater()
    {
        Start();
        // Ending month index 5 brings the rival, and the rival leaves at the sixth month end after
        // that.
        Apdat.save_.ints[2] = 5;
        EndMonthNextFrame();
        Assert.True(Rival.GetInstance().ChExistNow());
        Assert.Contains(SubForm.TYPE_EVENT_RIVALAPPEAR, WindowTypes());
        for (int i = 0; i < 6; i++)
        {
            CloseWindows();
            EndMonthNextFrame();
        }
        Assert.False(Rival.GetInstance().ChExistNow());
        Assert.Contains(SubForm.TYPE_EVENT_RIVALESCAPE, WindowTypes());
    }

    [Fact]
    public void TheEndYearShowsTheClearPointsAndSavesTheSystemRecord()
    {
        Start();
        // The year is set to the last year before END_YEAR and the month to its last month, so the
        // next month end finishes the game.
        Apdat.save_.ints[1] = TestForm.END_YEAR - 1;
        Apdat.save_.ints[2] = 11;
        EndMonthNextFrame();
        CloseWindows();
        Frame(0);
        Assert.Equal(SubForm.TYPE_CLEARPOINT, Window.type_);
        // Clearing the game sets the system save's ints[11] to 1 and writes system.sav to the save
        // directory.
        Assert.Equal(1, Apdat.sysSave_.ints[11]);
        CloseWindows();
        Frame(0);
        Apdat.sysSave_.ints[11] = 0;
        Assert.True(File.Exists(Path.Combine(saveDir_, "system.sav")));
    }
}
