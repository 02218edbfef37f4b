using System.Collections.Generic;
using System.Linq;
using bririlin.unity.form;
using bririlin.unity.ui;
using form;

/// <summary>
/// Starts main.Main as the host does and runs frames with keys held.
/// </summary>
public static class GameRunner
{
    /// <summary>
    /// A fresh start with the saves in saveDir (a new temp folder when null); then one frame.
    /// </summary>
    public static main.Main Start(string saveDir = null)
    {
        if (saveDir == null)
            saveDir = System.IO.Directory.CreateTempSubdirectory("game-test").FullName;
        System.Environment.SetEnvironmentVariable("GAME_SAVE_DIR", saveDir);
        FormManager.GetInstance().RemoveAllForms();
        main.Main game = new main.Main();
        game.Start();
        Frame(0);
        return game;
    }

    /// <summary>
    /// One frame with these keys held, released before it, like the host's key command.
    /// </summary>
    public static void Frame(int keys)
    {
        Canvas.GetInstance().SetKeyState(0);
        Canvas.GetInstance().SetKeyState(keys);
        main.Main.instance_.Update();
    }

    public static FormBase TopForm
    {
        get { return FormManager.GetInstance().GetTopForm(); }
    }

    /// <summary>
    /// The texts the last frame drew.
    /// </summary>
    public static List<string> Texts()
    {
        return main.Main.instance_.g_.texts.Select(t => t.text).ToList();
    }
}
