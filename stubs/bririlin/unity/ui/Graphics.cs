// Stand-in for the porting framework's renderer: records what is drawn so the host can print it.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class DrawnText
	{
		public string text;
		public int x, y;
		public int anchor;
		public int color;
	}

	public class DrawnImage
	{
		public Image img;
		public int x, y, w, h;
	}

	public class DrawnRect
	{
		public int x, y, w, h;
		public bool fill;
		public int color;
	}

	public class Graphics
	{
		// Anchors: 0 or 1 left, 2 centred on x, 4 right-aligned at x.
		public const int HCENTER = 2;
		public const int CENTER = 2;
		public const int RIGHT = 4;

		// What was drawn since the last Reset, in screen coordinates (origin applied).
		public List<DrawnText> texts = new List<DrawnText>();
		public List<DrawnImage> images = new List<DrawnImage>();
		public List<DrawnRect> rects = new List<DrawnRect>();

		private int originX_, originY_;
		private int color_;
		private Font font_ = new Font();
		private float[] clip_;  // x, y, w, h on screen; null for none
		private Stack<float[]> clipStack_ = new Stack<float[]>();

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return (r << 16) | (g << 8) | b;
		}

		// Starts a new frame's record.
		public void Reset()
		{
			texts.Clear();
			images.Clear();
			rects.Clear();
			originX_ = originY_ = 0;
			color_ = 0;
			clip_ = null;
			clipStack_.Clear();
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		internal int GetOriginX()
		{
			return originX_;
		}

		internal int GetOriginY()
		{
			return originY_;
		}

		public void SetColor(int rgb)
		{
			color_ = rgb;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		public Font GetFont(Font f = null)
		{
			return font_;
		}

		public void SetFont(Font f)
		{
			font_ = f;
		}

		public void SetRenderMode()
		{
		}

		public void SetRenderMode(int mode, int alpha)
		{
		}

		public void SetRenderMode(int mode, int alpha, int alpha2)
		{
		}

		public void DrawString(string s, float x, float y)
		{
			DrawString(s, x, y, 0);
		}

		public void DrawString(string s, float x, float y, int anchor)
		{
			if (!Visible(x, y, 0, 0))
			{
				return;
			}
			DrawnText t = new DrawnText();
			t.text = s;
			t.x = originX_ + (int)x;
			t.y = originY_ + (int)y;
			t.anchor = anchor;
			t.color = color_;
			texts.Add(t);
		}

		public void DrawString(int value, float x, float y, int anchor)
		{
			DrawString(value.ToString(), x, y, anchor);
		}

		/// <summary>
		/// This stub ignores the font argument and records the text as the overload without a font
		/// does, whereas the framework's renderer draws the text in the font it is given.
		/// </summary>
		public void DrawString(Font f, string s, float x, float y)
		{
			DrawString(s, x, y, 0);
		}

		public void DrawString(Font f, string s, float x, float y, int anchor)
		{
			DrawString(s, x, y, anchor);
		}

		public void DrawString2(string s, float x, float y)
		{
			DrawString(s, x, y, 0);
		}

		public void DrawString2(string s, float x, float y, int anchor)
		{
			DrawString(s, x, y, anchor);
		}

		public void DrawImage(Image img, float x, float y)
		{
			AddImage(img, x, y, img == null ? 0 : img.GetWidth(), img == null ? 0 : img.GetHeight());
		}

		public void DrawImage(Image img, float x, float y, int sx, int sy, int sw, int sh)
		{
			AddImage(img, x, y, sw, sh);
		}

		public void DrawScaledImage(Image img, float x, float y, int w, int h, int sx, int sy, int sw, int sh)
		{
			AddImage(img, x, y, w, h);
		}

		public void FillRect(float x, float y, float w, float h)
		{
			AddRect(x, y, w, h, true);
		}

		public void DrawRect(float x, float y, float w, float h)
		{
			AddRect(x, y, w, h, false);
		}

		/// <summary>
		/// This stub records no lines, so the host never prints them, whereas the framework's
		/// renderer draws them on screen.
		/// </summary>
		public void DrawLine(float x1, float y1, float x2, float y2)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		// Pushes the clip; with intersect the new one lies within the old one.
		public void ClipRect(float x, float y, float w, float h, bool intersect)
		{
			clipStack_.Push(clip_);
			float[] c = { originX_ + x, originY_ + y, w, h };
			if (intersect && clip_ != null)
			{
				float x1 = System.Math.Max(c[0], clip_[0]);
				float y1 = System.Math.Max(c[1], clip_[1]);
				float x2 = System.Math.Min(c[0] + c[2], clip_[0] + clip_[2]);
				float y2 = System.Math.Min(c[1] + c[3], clip_[1] + clip_[3]);
				c = new float[] { x1, y1, System.Math.Max(0, x2 - x1), System.Math.Max(0, y2 - y1) };
			}
			clip_ = c;
		}

		public void PopClip()
		{
			clip_ = clipStack_.Pop();
		}

		public void SetClip(float x, float y, float w, float h)
		{
			clip_ = new float[] { originX_ + x, originY_ + y, w, h };
		}

		public void ClearClip()
		{
			clip_ = null;
		}

		// A draw counts when its box touches the clip; a text is the point it is drawn at.
		private bool Visible(float x, float y, float w, float h)
		{
			if (clip_ == null)
			{
				return true;
			}
			float sx = originX_ + x, sy = originY_ + y;
			return sx <= clip_[0] + clip_[2] && sx + w >= clip_[0] && sy < clip_[1] + clip_[3] && sy + h >= clip_[1];
		}

		private void AddImage(Image img, float x, float y, int w, int h)
		{
			if (!Visible(x, y, w, h))
			{
				return;
			}
			DrawnImage d = new DrawnImage();
			d.img = img;
			d.x = originX_ + (int)x;
			d.y = originY_ + (int)y;
			d.w = w;
			d.h = h;
			images.Add(d);
		}

		private void AddRect(float x, float y, float w, float h, bool fill)
		{
			if (!Visible(x, y, w, h))
			{
				return;
			}
			DrawnRect r = new DrawnRect();
			r.x = originX_ + (int)x;
			r.y = originY_ + (int)y;
			r.w = (int)w;
			r.h = (int)h;
			r.fill = fill;
			r.color = color_;
			rects.Add(r);
		}
	}
}
