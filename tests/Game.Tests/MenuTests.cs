/*
 * Drives the menus and windows only through GameRunner frames and the shared FormManager, then
 * checks the top SubForm's type and the texts the last frame drew. Most tests start from the
 * field, open a main-menu row with SOFT1, DOWN and SELECT, and close with SOFT2. The save tests
 * first write a real save in a temp folder and start again over it, so the save menu opens on top.
 * Dialogs and talks are also pushed straight onto the FormManager to test them alone.
 */
using bririlin.unity.ui;
using form;
using main;
using Xunit;

// The menus, a talk, a dialog and the start's save menu, driven as the host drives the game.
public class MenuTests
{
    const int LEFT = Canvas.KEY_LEFT, UP = Canvas.KEY_UP, DOWN = Canvas.KEY_DOWN;
    const int SELECT = Canvas.KEY_SELECT, SOFT1 = Canvas.KEY_SOFT1, SOFT2 = Canvas.KEY_SOFT2;

    /// <summary>
    /// The field is a TestForm, not a SubForm, so -1 here means no menu or window is on top.
    /// </summary>
    static int TopType()
    {
        SubForm top = GameRunner.TopForm as SubForm;
        return top == null ? -1 : top.type_;
    }

    // Opens the main-menu row (0 建築 .. 4 撮影 with no 投資) from the field.
    static void OpenMainMenuItem(int row)
    {
        GameRunner.Frame(SOFT1);
        for (int i = 0; i < row; i++)
            GameRunner.Frame(DOWN);
        // SELECT opens the row's menu; the keyless frame after it lets that form draw, so Texts()
        // holds its contents.
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
    }

    [Fact]
    public void TheMainMenuOpensFromTheFieldAndItsChildMenusOpenFromIt()
    {
        GameRunner.Start();
        Assert.IsType<TestForm>(GameRunner.TopForm);

        GameRunner.Frame(SOFT1);
        GameRunner.Frame(0);
        Assert.Equal(SubForm.TYPE_MAIN_MENU, TopType());
        Assert.Contains("建築", GameRunner.Texts());
        Assert.Contains("ｼｽﾃﾑ", GameRunner.Texts());

        int[] children = { SubForm.TYPE_ACTION_MENU, SubForm.TYPE_INFO_MENU, SubForm.TYPE_SYSTEM_MENU };
        string[] firstItems = { "ﾗﾝｸｱｯﾌﾟ", "全体情報", "セーブ" };
        // The loop never moves the cursor back: each SOFT2 returns to the main menu with its
        // cursor kept, so one more DOWN reaches the next child, rows 1, 2 and 3 in turn.
        for (int i = 0; i < children.Length; i++)
        {
            GameRunner.Frame(DOWN);
            GameRunner.Frame(SELECT);
            GameRunner.Frame(0);
            Assert.Equal(children[i], TopType());
            Assert.Contains(firstItems[i], GameRunner.Texts());
            GameRunner.Frame(SOFT2);
            Assert.Equal(SubForm.TYPE_MAIN_MENU, TopType());
        }
        GameRunner.Frame(SOFT2);
        Assert.IsType<TestForm>(GameRunner.TopForm);
    }

    [Fact]
    public void EachInfoWindowOpensDrawsAndClosesWithSoft2()
    {
        GameRunner.Start();
        int[] windows = { SubForm.TYPE_DEPART_INFO, SubForm.TYPE_DIALOG, SubForm.TYPE_CUSTOMER_LIST, SubForm.TYPE_TENANT_INCOME, SubForm.TYPE_SPFLOOR_DICTIONARY };    // 施設一覧 with no tenant says so in a dialog
        string[] own = { "全国ﾗﾝｸ", "施設は存在しません。", "お客リスト 1/", "収支一覧 1/", "専門フロア辞典 1/" };
        for (int i = 0; i < windows.Length; i++)
        {
            // Each pass reopens the info menu (main-menu row 2) from the field and goes down i
            // rows, so windows[i] pairs with row i.
            OpenMainMenuItem(2);
            for (int j = 0; j < i; j++)
                GameRunner.Frame(DOWN);
            GameRunner.Frame(SELECT);
            GameRunner.Frame(0);
            // The floor dictionary's first opening shows a talk above it.
            for (int n = 0; n < 10 && TopType() == SubForm.TYPE_TALK; n++)
                GameRunner.Frame(SELECT);
            // The talk loop gives up after ten SELECTs even if a talk stays on top; this frame
            // then draws the window beneath it.
            GameRunner.Frame(0);
            Assert.Equal(windows[i], TopType());
            Assert.Contains(GameRunner.Texts(), t => t.StartsWith(own[i]));
            GameRunner.Frame(LEFT);
            GameRunner.Frame(SOFT2);
            Assert.IsType<TestForm>(GameRunner.TopForm);
        }
    }

    [Fact]
    public void TheBuildListFirstShowsItsTalkThenDrawsOnceAndCloses()
    {
        GameRunner.Start();
        OpenMainMenuItem(0);
        Assert.Equal(SubForm.TYPE_TALK, TopType());
        // Texts are joined over every frame because each page of the talk appears only in the
        // frame that drew it.
        string seen = "";
        for (int i = 0; i < 20 && TopType() == SubForm.TYPE_TALK; i++)
        {
            GameRunner.Frame(SELECT);
            seen += string.Join("", GameRunner.Texts());
        }
        Assert.Contains("ここでは設備やお店を建てられます。", seen);
        Assert.Equal(SubForm.TYPE_BUILD, TopType());
        GameRunner.Frame(0);
        // The list draws all forms inside its Update too; a frame still records each text once.
        Assert.Single(GameRunner.Texts(), "撤去");
        GameRunner.Frame(SOFT2);
        Assert.IsType<TestForm>(GameRunner.TopForm);
    }

    [Fact]
    public void QuitRemovesEveryFormAndTheGameEnds()
    {
        Main game = GameRunner.Start();
        OpenMainMenuItem(3);
        // UP from セーブ, the first row, wraps to ｹﾞｰﾑ終了 at the bottom.
        GameRunner.Frame(UP);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.Contains("ゲームを終了します", GameRunner.Texts());
        // LEFT moves the confirm dialog to はい; a bare SELECT would choose いいえ, as in the dialog
        // test below.
        GameRunner.Frame(LEFT);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);                       // the system menu reads the answer
        Assert.True(game.IsEnd());
    }

    [Fact]
    public void ATalkPagesThroughItsTextsAndCloses()
    {
        GameRunner.Start();
        // Talk 3: "スコアは<0>ptsでした。", then a second page.
        SubForm talk = SubForm.MakeTalkForm(3, "1234");
        FormManager.GetInstance().Push(talk);
        string seen = "";
        for (int i = 0; i < 20 && GameRunner.TopForm == talk; i++)
        {
            GameRunner.Frame(SELECT);
            seen += string.Join("", GameRunner.Texts());
        }
        Assert.Contains("スコアは1234ptsでした。", seen);
        Assert.Contains("次はハイスコアを目指しましょう!", seen);
        Assert.IsType<TestForm>(GameRunner.TopForm);
    }

    [Fact]
    public void AYesNoDialogReturnsItsChoiceInResult()
    {
        GameRunner.Start();
        SubForm no = SubForm.MakeDialog("はいかいいえ", SubForm.BUTTONSTR_HAI_IIE, 1);
        FormManager.GetInstance().Push(no);
        GameRunner.Frame(0);
        Assert.Contains("はいかいいえ", GameRunner.Texts());
        // With no cursor move, SELECT gives result 1, and the dialog removes itself, leaving the
        // field on top.
        GameRunner.Frame(SELECT);
        Assert.Equal(1, no.result_);
        Assert.IsType<TestForm>(GameRunner.TopForm);

        SubForm yes = SubForm.MakeDialog("はいかいいえ", SubForm.BUTTONSTR_HAI_IIE, 1);
        FormManager.GetInstance().Push(yes);
        GameRunner.Frame(LEFT);
        GameRunner.Frame(SELECT);
        Assert.Equal(0, yes.result_);
        Assert.IsType<TestForm>(GameRunner.TopForm);
    }

    // A start over a game save named "保存店", written by ｼｽﾃﾑ > セーブ (12); the save menu is on top.
    static string StartOverASave()
    {
        // One folder serves both starts, so the second Start finds the save the first one wrote.
        string dir = System.IO.Directory.CreateTempSubdirectory("game-test").FullName;
        GameRunner.Start(dir);
        Assert.IsType<TestForm>(GameRunner.TopForm);
        // A distinctive store name marks the saved state, so a later read can tell a load from a
        // fresh start.
        AppData.GetInstance().save_.strs[0] = "保存店";
        OpenMainMenuItem(3);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.Equal(SubForm.TYPE_SAVE, TopType());
        GameRunner.Frame(0);                       // it saves in its second frame
        Assert.Contains("ゲームセーブ完了", GameRunner.Texts());
        GameRunner.Frame(SELECT);
        Assert.IsType<TestForm>(GameRunner.TopForm);
        // Starting again over the same folder now opens the save menu on top instead of the field.
        GameRunner.Start(dir);
        Assert.Equal(SubForm.TYPE_SAVE_MENU, TopType());
        Assert.Contains("続きから", GameRunner.Texts());
        return dir;
    }

    [Fact]
    public void TheSaveWindowWritesASaveThatContinueLoads()
    {
        StartOverASave();
        // Before 続きから is chosen, the state is a fresh start's, so the name is not the saved one
        // yet.
        Assert.NotEqual("保存店", AppData.GetInstance().save_.strs[0]);
        // SELECT on the first row, 続きから, loads the save and closes the menu.
        GameRunner.Frame(SELECT);
        Assert.IsType<TestForm>(GameRunner.TopForm);
        Assert.Equal("保存店", AppData.GetInstance().save_.strs[0]);
    }

    [Fact]
    public void NewGameAfterAYesStartsNewAndKeepsTheFileUntilTheNextSave()
    {
        StartOverASave();
        // The name is set back so the assert below shows the new game reset it.
        AppData.GetInstance().save_.strs[0] = "保存店";
        GameRunner.Frame(DOWN);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.Contains("上書きされます", GameRunner.Texts());
        GameRunner.Frame(LEFT);
        // はい confirms the overwrite warning; the new game starts, but the file stays until a save
        // replaces it.
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.IsType<TestForm>(GameRunner.TopForm);
        Assert.NotEqual("保存店", AppData.GetInstance().save_.strs[0]);
        Assert.True(AppData.GetInstance().HasGameSave());
    }

    [Fact]
    public void DeleteAfterAYesRemovesTheSaveAndANoOrCancelKeepsIt()
    {
        StartOverASave();
        GameRunner.Frame(UP);                      // wraps to 削除する
        GameRunner.Frame(SELECT);
        GameRunner.Frame(SELECT);                  // いいえ
        GameRunner.Frame(SOFT2);                   // cancel: the save menu opens again
        GameRunner.Frame(0);
        Assert.Equal(SubForm.TYPE_SAVE_MENU, TopType());
        Assert.True(AppData.GetInstance().HasGameSave());

        // Second pass: 削除する again, then LEFT to はい, which deletes the file and leaves a new game
        // on the field.
        GameRunner.Frame(UP);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(LEFT);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.IsType<TestForm>(GameRunner.TopForm);
        Assert.False(AppData.GetInstance().HasGameSave());
        Assert.NotEqual("保存店", AppData.GetInstance().save_.strs[0]);
    }
    [Fact]
    public void SelectTurnsTheManualsPageAndOnlyBackClosesIt()
    {
        GameRunner.Start();
        OpenMainMenuItem(3);
        GameRunner.Frame(DOWN);
        GameRunner.Frame(DOWN);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.Equal(SubForm.TYPE_MANUAL, TopType());
        Assert.Contains(GameRunner.Texts(), t => t.StartsWith("遊び方 1/"));
        // SELECT only turns the page; the manual stays on top until SOFT2.
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.Equal(SubForm.TYPE_MANUAL, TopType());
        Assert.Contains(GameRunner.Texts(), t => t.StartsWith("遊び方 2/"));
        GameRunner.Frame(SOFT2);
        Assert.NotEqual(SubForm.TYPE_MANUAL, TopType());
    }

    [Fact]
    public void TappingTheCustomerListsArrowTurnsItsPage()
    {
        GameRunner.Start();
        OpenMainMenuItem(2);
        // Two DOWNs from 全体情報 reach the customer list, which has three pages here.
        GameRunner.Frame(DOWN);
        GameRunner.Frame(DOWN);
        GameRunner.Frame(SELECT);
        GameRunner.Frame(0);
        Assert.Equal(SubForm.TYPE_CUSTOMER_LIST, TopType());
        Assert.Contains(GameRunner.Texts(), t => t == "お客リスト 1/3");
        var view = bririlin.unity.surface.GameView.GetInstance();
        // Looks up the touch area registered with id 1 and value 18 and taps it on the top form,
        // as a touch would, instead of pressing a key.
        int right = view.touches.FindIndex(c => c.id == 1 && c.value == 18);
        view.Tap(right, GameRunner.TopForm);
        GameRunner.Frame(0);
        Assert.Contains(GameRunner.Texts(), t => t == "お客リスト 2/3");
    }
}
