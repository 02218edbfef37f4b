using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using MyModel.Enum;

namespace main{
/// <summary>
/// Base of the game's forms: the config settings, the shared window helpers and the form stack calls.
/// </summary>
public class MyFormBase : FormBase{
	public static readonly int SC_WINDOW_BLACK = Graphics.GetColorOfRGB(54, 65, 81);
	public static readonly int SC_WINDOW_BLUE = Graphics.GetColorOfRGB(0, 100, 255);
	public static readonly int[][] MANUAL_PERSON_POS = new int[][]{new int[]{80, 600, 18, 1}, new int[]{115, 600, 53, 1}, new int[]{205, 600, 55, 1}, new int[]{217, 600, 16, 1}, new int[]{330, 700, 21, 1}, new int[]{455, 600, 83, 1}, new int[]{470, 600, 70, 1}, new int[]{580, 700, 29, 1}, new int[]{705, 600, 30, 1}, new int[]{720, 600, 51, 1}, new int[]{830, 600, 32, 1}, new int[]{845, 600, 36, 1}, new int[]{860, 600, 23, 1}, new int[]{955, 600, 62, 1}, new int[]{970, 600, 41, 1}, new int[]{1080, 600, 18, 1}, new int[]{1095, 600, 6, 1}, new int[]{1205, 600, 76, 1}, new int[]{1220, 600, 71, 1}, new int[]{1320, 600, 38, 1}};
	public const int MANUAL_DIS = 25700;

	/// <summary>
	/// sysSave_.ints slot of each config setting 0x60000..0xB0000: quality, speed, BGM, SE,
	/// currency (14, read directly by the windows) and orientation (-1 = auto).
	/// </summary>
	internal static readonly int[] CONFIG_SLOTS = new int[]{20, 21, 22, 23, 14, 25};

	public MyFormBase(int id) : base(id){
	}

	public static bririlin.unity.surface.GameView view_{
		get { return bririlin.unity.surface.GameView.GetInstance(); }
	}

	public Main app_{
		get { return Main.instance_; }
	}

	// Config settings live in the system save; other types are the subclass's.
	public override int GetTouchValue(int type, int index){
		int slot = ConfigSlot(type);
		if(slot < 0){
			return base.GetTouchValue(type, index);
		}
		return AppData.GetInstance().sysSave_.ints[slot];
	}

	// A tap delivers the low 16 bits, so the value is read back as signed (-1 = orientation auto).
	public override void SetTouchValue(int type, int value){
		int slot = ConfigSlot(type);
		if(slot < 0){
			base.SetTouchValue(type, value);
			return;
		}
		AppData.GetInstance().sysSave_.ints[slot] = (short)value;
		if(slot == CONFIG_SLOTS[2]){
			AppData.GetInstance().SetBgmVolume();
		}
	}

	private static int ConfigSlot(int type){
		int n = (type >> 16) - 6;
		return (n >= 0 && n < CONFIG_SLOTS.Length) ? CONFIG_SLOTS[n] : -1;
	}

	// Packs a config touch value; SetTouchValue reads the low half back as signed.
	public int Tv(int type, int value){
		return type | (value & 0xFFFF);
	}

	// SubForm draws its windows with its own override (SubForm.DrawRankUpAndWindow.cs), and no other form draws one.
	internal virtual int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int barArwSpace, int flag){
		return null;
	}

	// The first of two 18-px footer lines under the inner box.
	public int GetBoxFooterY(int innerBottom){
		return innerBottom + 3;
	}

	/// <summary>
	/// Draws a command label at x, y (anchor 2 centred, 4 right) and returns its button rectangle
	/// {x, y, w, h}, framed unless the caller paints its own bar.
	/// </summary>
	public int[] DrawCommand(Graphics g, string label, int x, int y, int anchor, bool frame, int n, bool b = true){
		int w = g.GetFont().StringWidth(label) + 16;
		int left = anchor == 2 ? x - w / 2 : anchor == 4 ? x - w : x;
		int[] rect = new int[]{left, y - 3, w, 17};
		if(frame){
			g.DrawRect(rect[0], rect[1], rect[2], rect[3]);
		}
		g.DrawString(label, x, y, anchor);
		return rect;
	}

	/// <summary>
	/// A font for one string: spec "size[,dx[,dy]]", empty fields unchanged. The offsets fit
	/// translated texts, and none ships (LT returns the text), so only the size is applied.
	/// </summary>
	public Font LF(string spec){
		Font f = new Font();
		string size = spec.Split(',')[0].Trim();
		if(size.Length > 0){
			f.SetSize(int.Parse(size), true);
		}
		return f;
	}

	// f shows once this form's earlier pushes that are still open have closed.
	public bool Push(FormBase f){
		FormManager.GetInstance().Push(f, this);
		return true;
	}

	// Removes this form wherever it stands.
	public bool Pop(){
		FormManager.GetInstance().Remove(this);
		return true;
	}

	public static bool Jp(){
		return Language.Japanese();
	}

	public static string LT(string text){
		return Language.TranslateText(text, true);
	}

	// Fills <0>, <1>.. with the TAB-separated parts of arg.
	public static string LT(string text, object arg){
		return AppData.LT(text, arg == null ? "" : arg.ToString());
	}

	/// <summary>
	/// Formats an amount given in the unit ("万" or "万円"); with the dollar setting
	/// (SysPropies.UsdConvertRate == 1) at \100 = $1.
	/// </summary>
	public static string YEN(string unit, long amount){
		if(AppData.GetInstance().sysSave_.ints[(int)SysPropies.UsdConvertRate] == 1){
			long d = amount * 100;
			return (d < 0 ? "-$" : "$") + AppData.CommaSeparate(System.Math.Abs(d));
		}
		return AppData.CommaSeparate(amount) + unit;
	}
}
}
