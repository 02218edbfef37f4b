/*
 * Runs the game through GameRunner frames and jumps the clock in save_.ints[3] to just before a
 * week or month end, so the next frame applies that boundary's updates. Run pops every SubForm
 * before each frame and returns their types, so thousands of frames can pass without a window
 * stopping the clock.
 */
using System.Collections.Generic;
using System.Linq;
using data_kasa;
using form;
using game_kasa;
using main;
using Xunit;

// The store's rules that the clock sets as the game runs: economy, weather, the rival's pull and
// the big-purchase news.
public class RulesTests
{
    const int WEEK_TIME = 10080;

    static AppData Apdat => AppData.GetInstance();
    static PlayerData P => PlayerData.GetInstance();

    // Frames with every window closed as it opens; the types of the windows that opened.
    static List<int> Run(int frames)
    {
        List<int> opened = new List<int>();
        for (int i = 0; i < frames; i++)
        {
            // Pops until the field is on top; the list keeps one entry per window opened.
            while (GameRunner.TopForm is SubForm s)
            {
                opened.Add(s.type_);
                s.Pop();
            }
            GameRunner.Frame(0);
        }
        return opened;
    }

    static int AppearRate(ApartArea area, int business, int weather)
    {
        P.business_value = business;
        P.now_weather = weather;
        area.SetAppearRate();
        return area.appear_rate;
    }

    [Fact]
    public void TheClockMovesTheEconomyAndTheWeatherWhichSetTheVisitorsThatProjectsSoften()
    {
        GameRunner.Start();
        HashSet<int> economy = new HashSet<int>();
        for (int w = 1; w <= 4; w++)
        {
            // This sets the clock twelve short of week w's end, so the single frame after crosses
            // into it.
            Apdat.save_.ints[3] = w * WEEK_TIME - 12;
            GameRunner.Frame(0);
            economy.Add(P.business_value);
            Assert.InRange(P.business_value, 0, 100);
            Assert.InRange(P.now_weather, 0, 3);
        }
        Assert.True(economy.Count > 1);

        // appear_rate is ticks between visitors: larger is fewer.
        ApartArea area = Apdat.apart_area[0];
        Assert.True(AppearRate(area, 0, 0) > AppearRate(area, 100, 0));
        int noProject = AppearRate(area, 40, 0);
        area.step_business = 100;
        // A business project on the area lowers the interval; rain, weather 3, raises it, and a
        // rain project lowers it again.
        Assert.True(AppearRate(area, 40, 0) < noProject);
        Assert.True(AppearRate(area, 40, 3) > AppearRate(area, 40, 0));
        int rain = AppearRate(area, 40, 3);
        area.step_rain = 100;
        Assert.True(AppearRate(area, 40, 3) < rain);
    }

    [Fact]
    public void WhileTheRivalIsOpenItTakesItsShareOfTheCustomersUntilTheMonthEnds()
    {
        GameRunner.Start();
        Rival.GetInstance().exist_month = 1;
        // A store with no reputation and no regulars has no share against the rival.
        Run(1500);
        P.SetDepartSharePoint();
        Assert.Equal(new[] { 0, 0, 0 }, P.depart_share);
        Customer[] shareAreas = Apdat.customer.Where(c => PlayerData.SHARE_AREA_ID.Contains(c.apartArea_id_) && P.customer_find[c.id_]).ToArray();
        Assert.Contains(shareAreas, c => c.flg_inRivalDepart);
        // Found customers of the share areas go to the rival, and none of them has come to the
        // store.
        Assert.All(shareAreas, c => Assert.Equal(0, c.num_comeDepart));

        // The month end in the next frame closes the rival and clears every customer's flag.
        Apdat.save_.ints[3] = 43200 - 12;
        Run(1);
        Assert.DoesNotContain(Apdat.customer, c => c.flg_inRivalDepart);
    }

    [Fact]
    public void APurchaseOver100ManOpensNews17Once()
    {
        GameRunner.Start();
        Apdat.chipModels_K_[11].income_ = new[] { 150, 150 };
        TenantData td = Place(11, 5, 0);
        List<int> opened = Run(2000);
        // With model 11's income raised to 150 per entry, its month's sales pass 300 within the
        // run; the news window opens once, not again on later purchases.
        Assert.True(td.report_month_plus[0][0] >= 300);
        Assert.Single(opened, SubForm.TYPE_NEWS);
    }

    static TenantData Place(int modelId, int floor, int house)
    {
        Tenant t = new Tenant(Apdat.chipModels_K_[modelId], floor, house);
        P.tenantData_v.AddElement(t.tenantData);
        P.SetDepartData();
        return t.tenantData;
    }
}
