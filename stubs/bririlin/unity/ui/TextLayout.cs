// Stand-in for the porting framework's text layout: wraps a text to a box and reveals it like a typewriter.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class TextLayout
	{
		// Lines are 18 px apart whatever the line space; six lines make a page.
		private const int LINE_HEIGHT = 18;
		private const int PAGE_LINES = 6;
		private const int FONT_SIZE = 12;

		private int width_, height_;
		private int speed_;
		private int color_;
		private int fontSize_ = FONT_SIZE;
		private List<string> lines_ = new List<string>();
		private int length_;  // characters in all lines
		private int shown_;   // characters revealed so far

		public TextLayout()
		{
		}

		public TextLayout(bool a, bool b)
		{
		}

		public void SetSize(float w, float h)
		{
			width_ = (int)w;
			height_ = (int)h;
		}

		// Speed 1000 reveals one character per frame (3000: three); 0 shows the text at once.
		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetLineSpace(int space)
		{
		}

		public void SetFontSize(int size)
		{
			fontSize_ = size;
		}

		public void SetText(string text)
		{
			lines_ = Wrap(text, width_, fontSize_);
			length_ = 0;
			foreach (string l in lines_)
			{
				length_ += l.Length;
			}
			shown_ = speed_ > 0 ? 0 : length_;
		}

		public void Frame()
		{
			shown_ = System.Math.Min(length_, shown_ + System.Math.Max(1, speed_ / 1000));
		}

		// The first page is fully shown (nothing turns the page; longer texts are scrolled by Draw).
		public bool IsEnd()
		{
			return shown_ >= FirstPageLength();
		}

		public void Flush()
		{
			shown_ = length_;
		}

		public int GetHeight()
		{
			return lines_.Count * LINE_HEIGHT;
		}

		public void Draw(Graphics g, int x, int y)
		{
			Draw(g, x, y, 0);
		}

		// Draws the revealed part of each line whose top lies inside the box, scrolled up by scrollY.
		public void Draw(Graphics g, int x, int y, int scrollY)
		{
			g.SetColor(color_);
			int left = shown_;
			for (int i = 0; i < lines_.Count && left > 0; i++)
			{
				string s = lines_[i].Length > left ? lines_[i].Substring(0, left) : lines_[i];
				left -= s.Length;
				int ly = LINE_HEIGHT * i - scrollY;
				if (ly >= 0 && ly < height_)
				{
					g.DrawString(s, x, y + ly);
				}
			}
		}

		// Draws a whole text wrapped into a box at once.
		public static void Draw(Graphics g, string text, int x, int y, int w, int h, int color, int lineSpace, int flag)
		{
			g.SetColor(color);
			List<string> lines = Wrap(text, w, FONT_SIZE);
			for (int i = 0; i < lines.Count && LINE_HEIGHT * i < h; i++)
			{
				g.DrawString(lines[i], x, y + LINE_HEIGHT * i);
			}
		}

		// Characters on the first page.
		private int FirstPageLength()
		{
			int n = 0;
			for (int i = 0; i < lines_.Count && i < PAGE_LINES; i++)
			{
				n += lines_[i].Length;
			}
			return n;
		}

		// Breaks at "<br>" and "\n", and wherever the next character would pass the width.
		private static List<string> Wrap(string text, int width, int size)
		{
			List<string> lines = new List<string>();
			foreach (string para in text.Replace("<br>", "\n").Replace("\r", "").Split('\n'))
			{
				int start = 0, w = 0;
				for (int i = 0; i < para.Length; i++)
				{
					int cw = Font.CharWidth(para[i], size);
					if (i > start && w + cw > width)
					{
						lines.Add(para.Substring(start, i - start));
						start = i;
						w = 0;
					}
					w += cw;
				}
				lines.Add(para.Substring(start));
			}
			return lines;
		}
	}
}
