using System.Linq;
using bririlin.unity.ui;
using data_kasa;
using main;
using Xunit;

// What the player sees and keeps: the main menu's project box, the message line, area names, saves.
public class ScreenTests
{
    static AppData Apdat => AppData.GetInstance();

    static string[] Texts()
    {
        return GameRunner.Texts().ToArray();
    }

    [Fact]
    public void TheMainMenuShowsTheRunningProjectAndItsPercentage()
    {
        GameRunner.Start();
        ApartArea area = Apdat.apart_area[0];
        area.task_state = ApartArea.TASK_STATE_ACTING;
        area.task_restCnt = 4320;                       // half of the first project's 8640
        GameRunner.Frame(Canvas.KEY_SOFT1);
        for (int i = 0; i < 4; i++)
            GameRunner.Frame(0);
        Assert.Contains("公園の遊具を新しくを開発中", Texts());
        Assert.Contains("50%", Texts());
    }

    [Fact]
    public void MessagesRegisteredInOneTickShowInTurnAndALaterOneReplacesTheOneShowing()
    {
        GameRunner.Start();
        Apdat.save_.ints[2] = 5;                        // a week's end in the sixth month
        Apdat.save_.ints[3] = 10080 - 12;
        GameRunner.Frame(0);
        Assert.Contains("住宅街に投資計画を追加", Texts());
        for (int i = 0; i < 60; i++)
            GameRunner.Frame(0);
        Assert.Contains("ﾒﾆｭｰ｢投資｣が追加されました", Texts());
        // A later message, from the build list with the model used up, replaces the one left showing.
        PlayerData.GetInstance().chipModel_haveNum[11] = 0;
        GameRunner.Frame(Canvas.KEY_SOFT1);
        GameRunner.Frame(Canvas.KEY_SELECT);            // 建築: talk 50 first
        while (GameRunner.TopForm is form.SubForm { type_: form.SubForm.TYPE_TALK })
            GameRunner.Frame(Canvas.KEY_SELECT);
        GameRunner.Frame(0);
        GameRunner.Frame(Canvas.KEY_RIGHT);             // 店舗 tab: 婦人服店 first
        GameRunner.Frame(Canvas.KEY_SELECT);
        Assert.Equal(form.SubForm.TYPE_BUILD, ((form.SubForm)GameRunner.TopForm).type_);
        Assert.Contains("これ以上建てられません", Texts());
    }

    [Fact]
    public void AProjectOfArea1NamesTheArea()
    {
        GameRunner.Start();
        ApartArea area = Apdat.apart_area[1];
        area.task_state = ApartArea.TASK_STATE_ACTING;
        area.task_restCnt = 12;
        GameRunner.Frame(0);
        for (int i = 0; i < 30; i++)
            GameRunner.Frame(0);
        Assert.Contains(Texts(), t => t.StartsWith("デパート前の"));
    }

    [Fact]
    public void TheSaleAndTheShareFlagSurviveARestart()
    {
        string dir = System.IO.Directory.CreateTempSubdirectory("screen-test").FullName;
        GameRunner.Start(dir);
        PlayerData.GetInstance().tenantData_v.AddElement(new Tenant(Apdat.chipModels_K_[11], 5, 0).tenantData);
        PlayerData.GetInstance().SetDepartData();
        Apdat.frmTest_.ChangeState(5);
        GameRunner.Frame(Canvas.KEY_SELECT);           // the sale at 1F
        Apdat.frmTest_.Push(form.SubForm.MakeShareWindow(1));
        GameRunner.Frame(0);
        GameRunner.Frame(0);
        GameRunner.Frame(Canvas.KEY_LEFT);
        GameRunner.Frame(Canvas.KEY_SELECT);           // はい: saves, then marks the share
        GameRunner.Frame(0);
        Apdat.sysSave_.ints[16] = 0;
        GameRunner.Start(dir);
        GameRunner.Frame(Canvas.KEY_SELECT);           // 続きから
        GameRunner.Frame(0);
        Assert.Equal(1, Apdat.sysSave_.ints[16]);
        Assert.Contains(Texts(), t => t.Contains("婦人服店(SALE)"));
    }
}
