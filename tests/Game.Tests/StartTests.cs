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

    [Fact]
    public void AKeyPressIsAPulseInOneFrameOnly()
    {
        Canvas c = Canvas.GetInstance();
        c.SetKeyState(Canvas.KEY_SELECT);
        Assert.True(c.CheckKeyPulse(Canvas.KEY_SELECT));
        c.SetKeyState(Canvas.KEY_SELECT);
        Assert.False(c.CheckKeyPulse(Canvas.KEY_SELECT));
        Assert.True(c.CheckKeyState(Canvas.KEY_SELECT));
        c.SetKeyState(0);
        Assert.False(c.CheckKeyState(Canvas.KEY_SELECT));
    }

    [Fact]
    public void ALongTextPagesInTextLayout()
    {
        TextLayout lay = new TextLayout();
        lay.SetSize(172f, 60f);
        lay.SetSpeed(1000);
        lay.SetText("一行目<br>二行目\n三行目<br>四<br>五<br>六<br>七行目");
        Assert.False(lay.IsEnd());
        lay.Frame();
        Assert.False(lay.IsEnd());
        lay.Flush();
        Assert.True(lay.IsEnd());
        Assert.Equal(7 * 18, lay.GetHeight());
        Graphics g = new Graphics();
        lay.Draw(g, 0, 0);
        Assert.Equal("一行目", g.texts[0].text);
        Assert.True(g.texts.Count < 7);                       // only the box's lines show
    }
}
