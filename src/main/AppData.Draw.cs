using bririlin.unity.ui;

namespace main{
/// <summary>
/// Shared drawing: windows, boxes, sprites, numbers and scroll bars. No art ships, so numbers are
/// drawn as text and frames as plain rectangles.
/// </summary>
public partial class AppData{

	static readonly int COLOR_BLACK = Graphics.GetColorOfRGB(0, 0, 0);
	static readonly int COLOR_WINDOW = Graphics.GetColorOfRGB(255, 255, 255);
	static readonly int COLOR_TITLE = Graphics.GetColorOfRGB(64, 112, 200);
	static readonly int COLOR_FRAME = Graphics.GetColorOfRGB(40, 60, 120);
	static readonly int COLOR_BOX = Graphics.GetColorOfRGB(232, 240, 255);
	static readonly int COLOR_BOX2 = Graphics.GetColorOfRGB(255, 248, 224);
	static readonly int COLOR_SCROLL = Graphics.GetColorOfRGB(200, 200, 200);
	static readonly int COLOR_SCROLL_BAR = Graphics.GetColorOfRGB(64, 112, 200);

	/// <summary>
	/// A w by h window centred on (120, 120), with a 16-pixel title strip at the top. For w 222
	/// and h 204 the body under the strip is top 34, left 9, right 231, bottom 222. style is
	/// always 0.
	/// </summary>
	public void DrawWindow(Graphics g, int w, int h, int style, string title){
		int left = 120 - w / 2;
		int top = 120 - h / 2;
		g.SetColor(COLOR_WINDOW);
		g.FillRect(left, top, w, h);
		g.SetColor(COLOR_TITLE);
		g.FillRect(left, top, w, 16);
		g.SetColor(COLOR_FRAME);
		g.DrawRect(left, top, w, h);
		g.SetColor(COLOR_WINDOW);
		g.DrawString(title, 120, top + 2, Graphics.HCENTER);
		g.SetColor(COLOR_BLACK);
	}

	/// <summary>
	/// An inner panel; the arguments are its edges, not its size.
	/// </summary>
	public void DrawBox(Graphics g, int left, int top, int right, int bottom){
		DrawPanel(g, COLOR_BOX, left, top, right, bottom);
	}

	/// <summary>
	/// A second panel style, edges as DrawBox. style is always 0.
	/// </summary>
	public void DrawBox2(Graphics g, int left, int top, int right, int bottom, int style){
		DrawPanel(g, COLOR_BOX2, left, top, right, bottom);
	}

	void DrawPanel(Graphics g, int color, int left, int top, int right, int bottom){
		g.SetColor(color);
		g.FillRect(left, top, right - left, bottom - top);
		g.SetColor(COLOR_FRAME);
		g.DrawRect(left, top, right - left, bottom - top);
		g.SetColor(COLOR_BLACK);
	}

	/// <summary>
	/// One rectangle outline of the halo drawn by SubForm.DrawHowaLight.
	/// </summary>
	public static void DrawRect3(Graphics g, int x, int y, int w, int h){
		g.DrawRect(x, y, w, h);
	}

	/// <summary>
	/// Frame `frame` of a sprite sheet cut from the single image img.
	/// </summary>
	public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame){
		seb.DrawFrame(g, x, y, new Image[]{ img }, frame, -1);
	}

	/// <summary>
	/// Draws value with numeral set `font`. The five-argument form is right-aligned at x. The
	/// digits are drawn as text, so font and mode (the digit style) change nothing here.
	/// </summary>
	public void DrawNumImage(Graphics g, int font, long value, int x, int y, int mode = 0, int anchor = Graphics.RIGHT){
		g.DrawString(value.ToString(), x, y, anchor);
	}

	/// <summary>
	/// Like DrawNumImage, with thousands separators. Callers pass values already scaled.
	/// </summary>
	public void DrawMoneyNumImage(Graphics g, int font, long value, int x, int y, int mode = 0, int anchor = Graphics.RIGHT){
		g.DrawString(CommaSeparate(value), x, y, anchor);
	}

	public void DrawMoneyNumImage2(Graphics g, int font, long value, int x, int y){
		DrawMoneyNumImage(g, font, value, x, y);
	}

	/// <summary>
	/// Cuts from..to into `parts` equal areas, n pixels apart, and returns {start, end} of area
	/// `index`.
	/// </summary>
	public int[] GetEvenlyDivisionArea(int from, int to, int parts, int index, int n){
		int w = (to - from - n * (parts - 1)) / parts;
		int start = from + (w + n) * index;
		return new int[]{ start, start + w };
	}

	/// <summary>
	/// A scroll bar for a list: value runs 0..max, `visible` rows show at once.
	/// </summary>
	public void DrawVerticalScroll2(Graphics g, int x, int y, int w, int h, int value, int max, int visible){
		DrawScroll(g, x, y, w, h, value, max, visible);
	}

	/// <summary>
	/// A scroll bar for pages 0..maxPage, n pages showing at once.
	/// </summary>
	public void DrawVerticalScrollPage(Graphics g, int x, int y, int w, int h, int page, int maxPage, int n){
		DrawScroll(g, x, y, w, h, page, maxPage, n);
	}

	public void DrawVerticalScrollPage2(Graphics g, int x, int y, int w, int h, int page, int maxPage, int n){
		DrawScroll(g, x, y, w, h, page, maxPage, n);
	}

	// The track fills the whole height; the bar is visible/(max+visible) of it.
	void DrawScroll(Graphics g, int x, int y, int w, int h, int value, int max, int visible){
		g.SetColor(COLOR_SCROLL);
		g.FillRect(x, y, w, h);
		int barH = h;
		int barY = y;
		if(max > 0){
			barH = h * visible / (max + visible);
			barY = y + (h - barH) * ClampMax(ClampMin(value, 0), max) / max;
		}
		g.SetColor(COLOR_SCROLL_BAR);
		g.FillRect(x, barY, w, barH);
		g.SetColor(COLOR_BLACK);
	}
}
}
