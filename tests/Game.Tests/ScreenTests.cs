using System.Linq;
using bririlin.unity.ui;
using data_kasa;
using main;
using Xunit;

// What the player sees: the main menu's project box, the field's message line and the area names.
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
}
