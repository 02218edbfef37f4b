using bririlin.unity.util;
using bririlin.unity.ui;
using data_kasa;
using form;
using main;
using Xunit;

// One test a window's job, reached through the menus with keys and frames as a user does.
public class WindowJobTests
{
    const int LEFT = Canvas.KEY_LEFT, RIGHT = Canvas.KEY_RIGHT, UP = Canvas.KEY_UP, DOWN = Canvas.KEY_DOWN;
    const int SELECT = Canvas.KEY_SELECT, SOFT1 = Canvas.KEY_SOFT1, SOFT2 = Canvas.KEY_SOFT2;

    static AppData Apdat => AppData.GetInstance();
    static PlayerData P => PlayerData.GetInstance();

    static int TopType()
    {
        SubForm top = GameRunner.TopForm as SubForm;
        return top == null ? -1 : top.type_;
    }

    static void Keys(params int[] keys)
    {
        foreach (int k in keys)
            GameRunner.Frame(k);
    }

    // SELECT through the talks on top, then a frame to draw the window beneath.
    static void PastTalks()
    {
        for (int i = 0; i < 30 && TopType() == SubForm.TYPE_TALK; i++)
            GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
    }

    // 行動 (no 投資 in the main menu), then its row.
    static void ActionMenu(int row)
    {
        Keys(SOFT1, DOWN, SELECT, 0);
        for (int i = 0; i < row; i++)
            GameRunner.Frame(DOWN);
        Keys(SELECT, 0);
        PastTalks();
    }

    // ｼｽﾃﾑ, then its row: セーブ, 設定変更, 遊び方, ハイスコア, ｹﾞｰﾑ終了.
    static void SystemMenu(int row)
    {
        Keys(SOFT1, DOWN, DOWN, DOWN, SELECT, 0);
        for (int i = 0; i < row; i++)
            GameRunner.Frame(DOWN);
        Keys(SELECT, 0);
    }

    [Fact]
    public void InvestingInWindow57ChargesTheProjectsCostAndStartsIt()
    {
        GameRunner.Start();
        P.flg_game |= 1;                                // 投資 in the main menu
        ApartArea area = Apdat.apart_area[1];           // 57 opens on this area
        area.task_state = ApartArea.TASK_STATE_NONSELECT;
        ApartProject2 proj = (ApartProject2)area.task_data.ElementAt(area.task_index);
        long money = Apdat.save_.lngs[0];
        Keys(SOFT1, DOWN, SELECT, 0);
        PastTalks();
        Assert.Equal(SubForm.TYPE_AREA_TOP2, TopType());
        Keys(SELECT, SELECT, 0);                        // the area's menu, 投資する
        Assert.Contains(proj.name_ + "の開発を行います", GameRunner.Texts());
        Keys(SELECT, 0);                                // はい
        Assert.Equal(money - proj.cost_, Apdat.save_.lngs[0]);
        Assert.Equal(ApartArea.TASK_STATE_ACTING, area.task_state);
        Assert.True(area.task_restCnt > 0);
    }

    [Fact]
    public void Window41SellsAShopForHeartsIntoTheBuildListAndAShareGatedOneAsksForAShare()
    {
        GameRunner.Start();
        P.flg_game |= 2;                                // 店舗購入 in the action menu
        P.num_heart = 1000;
        P.chipModel_store[60] = true;                   // ペットショップ, shared to get
        Apdat.sysSave_.ints[16] = 0;                    // not shared yet
        ChipModel shop = Apdat.chipModels_K_[12];       // 紳士服店, first in the list
        ActionMenu(1);
        Assert.Equal(SubForm.TYPE_SKILL_BUY_TENANT, TopType());
        Keys(SELECT, SELECT, 0);                        // buy; the event window 25 skips to its end
        Assert.Equal(1000 - shop.buy_price_, P.num_heart);
        Assert.Contains(shop.name_, GameRunner.Texts());
        Assert.Contains("建設可能になりました。", GameRunner.Texts());
        Keys(SELECT, 0);
        Assert.DoesNotContain(shop.name_, GameRunner.Texts());

        for (int i = 0; i < 7; i++)
            GameRunner.Frame(DOWN);
        Keys(SELECT, 0);
        FormManager fm = FormManager.GetInstance();
        Assert.Equal(SubForm.TYPE_TWITTED, ((SubForm)fm.GetForm(fm.Count() - 2)).type_);
        Keys(LEFT, SELECT, 0);                          // はい: the capture
        Assert.Equal(1, Apdat.sysSave_.ints[16]);
        Assert.Same(Apdat.frmTest_, GameRunner.TopForm);

        Keys(SOFT1, SELECT, 0);                         // 建築, 店舗: the bought shop is last
        PastTalks();
        Keys(RIGHT, UP, 0);
        Assert.Contains(shop.name_, GameRunner.Texts());
    }

    [Fact]
    public void Window67HiresAClerkForTheContractFeeAnd68FiresHer()
    {
        GameRunner.Start();
        P.flg_game |= 8;                                // 店員変更 in the action menu
        long money = Apdat.save_.lngs[0];
        Clerk c = Apdat.clerk[0];
        // A shop of her kind on 1F, under the first slot listed (1F-4F): her quality bonus
        // applies at once.
        TenantData shop = FieldTests.Place(11, 5, 0).tenantData;
        Assert.Equal(c.bonus_tenantKind_, shop.parent.chip_tenant.kind_);
        int quality = shop.GetQuality();
        ActionMenu(1);
        Assert.Equal(SubForm.TYPE_CLERK_MANAGER, TopType());
        Keys(SELECT, 0);
        PastTalks();
        Assert.Equal(SubForm.TYPE_CLERK_SELECT_INFO, TopType());
        Keys(SELECT, 0);                                // 雇用する
        Assert.Equal(money - c.contract_, Apdat.save_.lngs[0]);
        int slot = System.Array.IndexOf(P.clerk_id, c.id_);
        Assert.True(slot >= 0);
        Assert.Equal(quality + c.bonus_param_, shop.GetQuality());
        Keys(SELECT);                                   // the dialog, then her talk
        PastTalks();
        Assert.Contains(c.name_, GameRunner.Texts());   // 66 lists her in the slot

        Keys(SELECT, 0);
        Assert.Equal(SubForm.TYPE_CLERK_INFO, TopType());
        Keys(SELECT, 0);                                // 解雇する
        Assert.Equal(-1, P.clerk_id[slot]);
        Assert.Equal(quality, shop.GetQuality());
    }

    [Fact]
    public void AnAdTurnedOnInWindow72IsChargedAtTheMonthEndAndBringsMoreVisitors()
    {
        GameRunner.Start();
        ActionMenu(1);
        Assert.Equal(SubForm.TYPE_ADVERTISE, TopType());
        Keys(SELECT, SOFT2);                            // チラシ配り: する
        long money = Apdat.save_.lngs[0];
        ApartArea area = Apdat.apart_area[0];
        int before = AppearRate(area);
        Apdat.save_.ints[3] = 43200 - 12;               // the month ends in the next frame
        GameRunner.Frame(0);
        Assert.Equal(money - PlayerData.ADVER_VALUE[0][5], Apdat.save_.lngs[0]);
        // Ticks between the area's visitors in the same weather and economy: a twentieth fewer.
        Assert.True(AppearRate(area) * 20 < before * 19);
    }

    static int AppearRate(ApartArea area)
    {
        P.business_value = 50;
        P.now_weather = 0;
        area.SetAppearRate();
        return area.appear_rate;
    }

    [Fact]
    public void Window82AppliesOnlyWithEveryConditionMetThenRanksUpAndShows71()
    {
        GameRunner.Start();
        RankingEva eva = Apdat.ranking_eva[0];
        P.flg_nextRankWatch = true;                     // after a month end
        P.player_income[0][1][0][0] = eva.monthRankUp_term_income;
        FieldTests.Place(eva.monthRankUp_term_tenantId, 5, 0);
        for (int i = 1; i < eva.monthRankUp_term_tenantRootNum; i++)
            FieldTests.Place(11, 5, i);
        for (int i = 1; i < eva.monthRankUp_term_regularNum; i++)
            Apdat.customer[i].regular_info = 1;         // one regular short
        ActionMenu(0);
        Assert.Equal(SubForm.TYPE_MONTH_RANKUP, TopType());
        Keys(SELECT, 0);                                // 申請する
        Assert.Equal(SubForm.TYPE_TALK, TopType());     // talk 124: one condition is missing
        Assert.Equal(0, P.depart_lv);

        Apdat.customer[0].regular_info = 1;
        PastTalks();                                    // back in the action menu
        Keys(SELECT, 0);
        Assert.Contains("申請する", GameRunner.Texts());
        Assert.False(BitUtil.Check(P.flg_newMark, 8));
        Keys(SELECT, 0);
        Assert.Equal(1, P.depart_lv);
        Assert.Equal(SubForm.TYPE_SALE_RESULT_RANKUP, TopType());
        Assert.True(BitUtil.Check(P.flg_newMark, 8));   // 新聞広告 comes with the first star
    }

    [Fact]
    public void ASettingChangedInWindow10PersistsInTheSystemSave()
    {
        string dir = System.IO.Directory.CreateTempSubdirectory("game-test").FullName;
        GameRunner.Start(dir);
        int bgm = Apdat.sysSave_.ints[22], up = (bgm + 1) % 6;
        SystemMenu(1);
        Assert.Equal(SubForm.TYPE_CONFIG, TopType());
        Keys(DOWN, DOWN, RIGHT, SOFT2);                 // BGM one step up, then back
        Assert.Equal(up, Apdat.sysSave_.ints[22]);
        Apdat.sysSave_.ints[22] = bgm;
        GameRunner.Start(dir);
        Assert.Equal(up, Apdat.sysSave_.ints[22]);
    }

    [Fact]
    public void TheEventWindowShowsEachEntryInTurnThenCloses()
    {
        GameRunner.Start();
        Apdat.ExecEvent(29, "ﾃﾞﾊﾟｰﾄ");  // national rank 1: two entries
        foreach (string text in new[] { "ﾃﾞﾊﾟｰﾄが全国ランク1位", "お祝いに｢日本一記念館｣" })
        {
            for (int i = 0; i < 61; i++)
                GameRunner.Frame(0);
            Assert.Equal(SubForm.TYPE_EVENT, TopType());
            Assert.Contains(GameRunner.Texts(), t => t.StartsWith(text));
            Keys(SELECT, 0);
        }
        Assert.NotEqual(SubForm.TYPE_EVENT, TopType());
    }

    [Fact]
    public void HighScoreInTheTrialShowsTheFullVersionTalk()
    {
        GameRunner.Start();
        SystemMenu(3);
        Keys(SELECT, 0);
        Assert.Equal(SubForm.TYPE_TALK, TopType());
        Assert.Contains("正式版でご利用頂けます!!", GameRunner.Texts());
        Keys(SELECT, 0);
        Assert.Equal(SubForm.TYPE_SYSTEM_MENU, TopType());
    }

    [Fact]
    public void Window46DevelopsAndIntroducesAServiceAnd47TurnsItOff()
    {
        GameRunner.Start();
        TenantData td = FieldTests.Place(11, 5, 0).tenantData;
        td.service_knowhow = 15;                        // sure to succeed
        td.tenant_lv = TenantData.LV_MAX - 1;
        P.num_heart = 1000;
        Service service = Apdat.service[td.parent.chip_tenant.service_id[0]];
        Keys(SELECT, 0);
        Assert.Equal(SubForm.TYPE_TENANT_INFO_2, TopType());
        Keys(SELECT, 0);
        PastTalks();
        Assert.Equal(SubForm.TYPE_SERVICE_ONOFF, TopType());
        Keys(SELECT, 0);
        Assert.Equal(SubForm.TYPE_SERVICE_INTRODUCE2, TopType());
        Keys(SELECT, 0);                                // 導入する
        Assert.Equal(SubForm.TYPE_SERVICE_DEVELOP, TopType());
        Assert.Equal(1000 - service.challenge_cost_, P.num_heart);
        for (int i = 0; i < 300 && TopType() == SubForm.TYPE_SERVICE_DEVELOP; i++)
            GameRunner.Frame(SELECT);
        Assert.Equal(SubForm.TYPE_SERVICE_CHANGE, TopType());
        Keys(SELECT, SELECT);
        Assert.Equal(service.id_, td.service_id[0]);
        Assert.True(td.service_onOff[0]);
        PastTalks();
        Assert.Equal(SubForm.TYPE_SERVICE_ONOFF, TopType());
        Keys(SOFT1, 0);                                 // OFF
        Assert.False(td.service_onOff[0]);
    }
}
