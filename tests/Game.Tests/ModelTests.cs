/*
 * Tests the data model without frames. Each test resets AppData with NewGame, then calls model
 * methods directly, using Place to add tenants to PlayerData's list. The tests cover money
 * subtraction, the month rank-up check, the national ranking, clear points, a save written to and
 * read back from a temp folder, and GameUtil.RateConvert.
 */
using System;
using System.IO;
using data_kasa;
using form;
using game_kasa;
using main;
using Xunit;

public class ModelTests
{
    static AppData NewGame()
    {
        AppData apdat = AppData.GetInstance();
        // LoadData comes before NewGame, which then resets the play state the previous test left.
        apdat.LoadData();
        apdat.NewGame();
        return apdat;
    }

    static TenantData Place(int modelId, int floor, int house)
    {
        Tenant t = new Tenant(AppData.GetInstance().chipModels_K_[modelId], floor, house);
        // Unlike RulesTests.Place, this does not call SetDepartData, so tests that need the
        // store's figures call it themselves.
        PlayerData.GetInstance().tenantData_v.AddElement(t.tenantData);
        return t.tenantData;
    }

    [Fact]
    public void SubMoneyNeverGoesBelowZero()
    {
        AppData apdat = NewGame();
        apdat.save_.lngs[0] = 100;
        // 150 exceeds the 100 held, so the call fails and leaves the money untouched; exactly 100
        // then succeeds and reaches zero.
        Assert.False(apdat.SubMoney(150));
        Assert.Equal(100, apdat.save_.lngs[0]);
        Assert.True(apdat.SubMoney(100));
        Assert.Equal(0, apdat.save_.lngs[0]);
    }

    [Fact]
    public void MonthRankUpChecksEachTargetOfTheLevel()
    {
        AppData apdat = NewGame();
        PlayerData p = PlayerData.GetInstance();
        RankingEva eva = apdat.ranking_eva[p.depart_lv];
        int month = 3;
        p.player_income[0][1][month][(int)income_.INPUT] = eva.monthRankUp_term_income - 1;
        p.Ch_monthRankUp(0, month);
        // With income one below the level's target and no tenants or regulars, none of the four
        // flags is set.
        Assert.Equal(new[] { false, false, false, false }, p.flg_rup);

        p.player_income[0][1][month][(int)income_.INPUT] = eva.monthRankUp_term_income;
        for (int i = 0; i < eva.monthRankUp_term_tenantRootNum; i++)
            Place(eva.monthRankUp_term_tenantId, 5 + i % 3, i / 3);
        for (int i = 0; i < eva.monthRankUp_term_regularNum; i++)
            apdat.customer[Customer.CLERK_OFFSET + i].regular_info = 1;
        p.Ch_monthRankUp(0, month);
        Assert.Equal(new[] { true, true, true, true }, p.flg_rup);
    }

    [Fact]
    public void RankingFollowsTheYearsSalesReputationAndQuality()
    {
        NewGame();
        PlayerData p = PlayerData.GetInstance();
        TenantData low = Place(12, 5, 0);
        TenantData high = Place(13, 5, 1);
        p.SetDepartData();
        low.report_month_plus[0][0] = 600;
        high.report_month_plus[0][0] = 24000;
        int lowRank = p.GetDepartRanking(low);
        int highRank = p.GetDepartRanking(high);
        // A smaller rank number is a better place: 24000 in sales beats 600.
        Assert.True(highRank < lowRank);
        Assert.InRange(highRank, 1, 9999);
        // The year's sales on the rows' monthly scale: a year at one row's monthly target does not
        // pass the next row.
        RankingEva[] eva = AppData.GetInstance().ranking_eva;
        high.report_month_plus[0][0] = 12 * eva[2].monthRankUp_term_income;
        p.depart_topic = 0;
        Assert.True(p.GetDepartRanking(high) > eva[3].goal_older);
        int plain = p.GetDepartRanking(low);
        p.depart_topic = 10000;
        int reputed = p.GetDepartRanking(low);
        Assert.True(reputed < plain);
        low.tenant_bonusParam[0] = 999;
        high.tenant_bonusParam[0] = 999;
        p.SetDepartData();
        p.depart_topic = 10000;
        Assert.True(p.GetDepartRanking(low) < reputed);
        // The prize falls as the rank worsens: rank 1 pays more than rank 500 or worse, and 9999
        // pays nothing.
        Assert.True(p.GetDepartRankingPrice(1) > p.GetDepartRankingPrice(highRank < 500 ? 500 : highRank));
        Assert.Equal(0, p.GetDepartRankingPrice(9999));
    }

    [Fact]
    public void ClearPointsCountMoneyRegularsVisitorsHeartsAndShops()
    {
        AppData apdat = NewGame();
        PlayerData p = PlayerData.GetInstance();
        apdat.save_.lngs[0] = 5000;
        apdat.customer[10].regular_info = 1;
        apdat.customer[10].num_comeDepart = 7;
        apdat.customer[11].num_comeDepart = 3;
        p.AddHeart(4);
        p.SetClearPoint();
        // The money row holds 5000 and 500, and the regulars row holds 1 and 100 for the one
        // regular; the visitor row sums 7 + 3 = 10, counting customer 11, who is not a regular.
        Assert.Equal(new long[] { 5000, 500 }, p.clear_point[0]);
        Assert.Equal(new long[] { 1, 100 }, p.clear_point[1]);
        Assert.Equal(10, p.clear_point[2][0]);
        Assert.Equal(4, p.clear_point[3][0]);
        Assert.True(p.clear_point[4][0] > 0);                  // the shops known at the start
    }

    [Fact]
    public void GameSaveReadsBackTheSameState()
    {
        // A Guid names a folder that does not exist yet; the save is written there, and the folder
        // is deleted at the end.
        string dir = Path.Combine(Path.GetTempPath(), "game-save-" + Guid.NewGuid());
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", dir);
        AppData apdat = NewGame();
        PlayerData p = PlayerData.GetInstance();
        apdat.save_.lngs[0] = 1234;
        apdat.save_.ints[2] = 7;
        apdat.save_.strs[0] = "テスト店";
        TenantData td = Place(12, 6, 2);
        td.tenant_lv = 2;
        td.report_month_plus[0][7] = 88;
        p.depart_lv = 3;
        apdat.customer[20].regular_info = 1;
        apdat.apart_area[2].task_state = ApartArea.TASK_STATE_ACTING;
        apdat.apart_area[2].task_restCnt = 999;
        apdat.SaveGame();

        // NewGame empties the tenant list, so the values checked after LoadGame can only come from
        // the file.
        apdat.NewGame();
        Assert.Equal(0, p.tenantData_v.Size());
        Assert.True(apdat.LoadGame());
        Assert.Equal(1234, apdat.save_.lngs[0]);
        Assert.Equal(7, apdat.save_.ints[2]);
        Assert.Equal("テスト店", apdat.save_.strs[0]);
        Assert.Equal(3, p.depart_lv);
        Assert.Equal(1, p.tenantData_v.Size());
        TenantData back = (TenantData)p.tenantData_v.ElementAt(0);
        Assert.Equal(new[] { 12, 6, 2, 2, 88 }, new[] { back.parent.chip_tenant.id_, back.parent.floor, back.parent.house_number, back.tenant_lv, back.report_month_plus[0][7] });
        Assert.Equal(1, apdat.customer[20].regular_info);
        Assert.Equal(999, apdat.apart_area[2].task_restCnt);

        apdat.DeleteGame();
        Assert.False(apdat.HasGameSave());
        Directory.Delete(dir, true);
    }

    [Fact]
    public void RateConvertMapsAndClamps()
    {
        // 5 is halfway through 0..10, so it maps to 50 of 0..100; 20 clamps to 100 when the last
        // argument is true and maps to 200 without it.
        Assert.Equal(50, GameUtil.RateConvert(5, 0, 10, 0, 100, true));
        Assert.Equal(100, GameUtil.RateConvert(20, 0, 10, 0, 100, true));
        Assert.Equal(200, GameUtil.RateConvert(20, 0, 10, 0, 100));
        Assert.Equal(75, GameUtil.RateConvert(25, 100, 0, 0, 100, true));   // falling input range
        Assert.Equal(7, GameUtil.RateConvert(3, 3, 3, 7, 9, true));         // empty range: no division
        // 50 is halfway through 0..100, and halfway from 2.5 down to 1 is 1.75.
        Assert.Equal(1.75f, GameUtil.RateConvert(50f, 0f, 100f, 2.5f, 1f));
    }
}
