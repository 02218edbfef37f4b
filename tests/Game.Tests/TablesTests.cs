using bririlin.unity.ui;
using data_kasa;
using form;
using main;
using Xunit;

// The tables' numbers as play meets them.
public class TablesTests
{
    static AppData Apdat => AppData.GetInstance();
    static PlayerData P => PlayerData.GetInstance();

    // Ticks between visitors of the area in fair weather and a middling economy: larger is fewer.
    static int AppearRate(ApartArea area)
    {
        P.business_value = 50;
        P.now_weather = 0;
        area.SetAppearRate();
        return area.appear_rate;
    }

    [Fact]
    public void AnAdvertisementBringsVisiblyMoreVisitorsAfterItsMonth()
    {
        GameRunner.Start();
        GameRunner.Frame(Canvas.KEY_SOFT1);
        GameRunner.Frame(Canvas.KEY_DOWN);
        GameRunner.Frame(Canvas.KEY_SELECT);               // 行動
        GameRunner.Frame(Canvas.KEY_DOWN);
        GameRunner.Frame(Canvas.KEY_SELECT);               // 宣伝する: talk first
        while (((SubForm)GameRunner.TopForm).type_ == 0)
            GameRunner.Frame(Canvas.KEY_SELECT);
        GameRunner.Frame(0);
        GameRunner.Frame(Canvas.KEY_SELECT);               // チラシ配り: する
        Assert.True(P.flg_adverUse[0]);
        while (GameRunner.TopForm is SubForm s)
            s.Pop();
        ApartArea area = Apdat.apart_area[0];
        int before = AppearRate(area);
        Apdat.save_.ints[3] = 43200 - 12;
        GameRunner.Frame(0);
        Assert.True(AppearRate(area) * 20 < before * 19);  // at least a twentieth fewer ticks
    }
}
