/*
 * Boots Main by hand, without GameRunner, pointing saves at a new folder that does not exist so no
 * save is found. It checks that one keyless frame reaches the field and draws the store name, the
 * first date and the money in 万円.
 */
using System.Linq;
using bririlin.unity.ui;
using form;
using main;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartReachesTheFieldWhichDrawsNameDateAndMoney()
    {
        System.Environment.SetEnvironmentVariable("GAME_SAVE_DIR", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "no-save-" + System.Guid.NewGuid()));
        FormManager.GetInstance().RemoveAllForms();
        Main game = new Main();
        game.Start();
        Canvas.GetInstance().SetKeyState(0);
        game.Update();
        Assert.IsType<TestForm>(FormManager.GetInstance().GetTopForm());
        string[] texts = game.g_.texts.Select(t => t.text).ToArray();
        Assert.Contains(AppData.GetInstance().save_.strs[0], texts);
        Assert.Contains("1年目 1月", texts);
        Assert.Contains(texts, t => t.Contains("万円"));
    }
}
