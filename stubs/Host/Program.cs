// Stand-in for the Unity player: starts main.Main (Start once, Update every frame) and drives it from standard input.
using System;
using System.Linq;
using bririlin.unity.form;
using bririlin.unity.sound;
using bririlin.unity.surface;
using bririlin.unity.ui;
using form;

main.Main game = new main.Main();
Canvas canvas = Canvas.GetInstance();
game.Start();
if (Frame(0))
	return;
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	int n = 0;
	bool hasNumber = words.Length > 1 && int.TryParse(words[1], out n);
	int mask = KeyMask(words.Length > 1 ? words[1] : "");
	bool end = false;
	switch (words[0]) {
	case "quit":
		return;
	case "key":
		if (mask == 0) {
			goto default;
		}
		// Released in between, so each key command is a fresh press.
		canvas.SetKeyState(0);
		end = Frame(mask);
		break;
	case "touch":
		if (!hasNumber) {
			goto default;
		}
		canvas.SetKeyState(0);
		GameView.GetInstance().Tap(n, FormManager.GetInstance().GetTopForm());
		end = Frame(0);
		break;
	case "frames":
		if (!hasNumber) {
			goto default;
		}
		for (int i = 0; i < n && !end; i++) {
			end = Frame(0);
		}
		break;
	case "screen":
		if (Sound.played.Count > 0) {
			Console.WriteLine("SOUND " + string.Join(", ", Sound.played));
			Sound.played.Clear();
		}
		foreach (DrawnText t in game.g_.texts.OrderBy(t => t.y).ThenBy(t => t.x)) {
			Console.WriteLine(t.x + "," + t.y + " " + t.text);
		}
		var touches = GameView.GetInstance().touches;
		for (int i = 0; i < touches.Count; i++) {
			TouchComponent c = touches[i];
			Console.WriteLine("[" + i + "] id=" + c.id + " value=0x" + c.value.ToString("X") + " " + c.x + "," + c.y + "," + c.w + "," + c.h);
		}
		break;
	default:
		Console.WriteLine("unknown command: " + line);
		break;
	}
	if (end) {
		return;
	}
}

// One frame with these keys held; true once no form is left.
bool Frame(int keys) {
	canvas.SetKeyState(keys);
	game.Update();
	if (!game.IsEnd()) {
		// The framework draws the top form's soft labels under the screen: SOFT1 left, SOFT2 right.
		FormBase top = FormManager.GetInstance().GetTopForm();
		if (top.GetLeftSoftLabel() != null) {
			game.g_.DrawString(top.GetLeftSoftLabel(), 0, 240);
		}
		if (top.GetRightSoftLabel() != null) {
			game.g_.DrawString(top.GetRightSoftLabel(), 240, 240, Graphics.RIGHT);
		}
		return false;
	}
	Console.WriteLine("GAME END");
	return true;
}

static int KeyMask(string name) {
	switch (name) {
	case "LEFT": return Canvas.KEY_LEFT;
	case "RIGHT": return Canvas.KEY_RIGHT;
	case "UP": return Canvas.KEY_UP;
	case "DOWN": return Canvas.KEY_DOWN;
	case "SELECT": return Canvas.KEY_SELECT;
	case "SOFT1": return Canvas.KEY_SOFT1;
	case "SOFT2": return Canvas.KEY_SOFT2;
	}
	return 0;
}
