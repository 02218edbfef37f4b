// Stand-in for the porting framework's game view: screen size, the touch areas of the current frame and tap dispatch.
using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.ui;

namespace bririlin.unity.surface
{
	public class GameView
	{
		private static GameView instance_;

		// The screen is 240 x 240.
		private const int SIZE = 240;

		// Touch areas registered in the current frame, in order.
		public List<TouchComponent> touches = new List<TouchComponent>();

		public GameView()
		{
			instance_ = this;
		}

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				new GameView();
			}
			return instance_;
		}

		public int GetGameWidth()
		{
			return SIZE;
		}

		public int GetGameHeight()
		{
			return SIZE;
		}

		public int GetSideSoftWidth()
		{
			return 0;
		}

		public void ClearTouchComponent()
		{
			touches.Clear();
		}

		public TouchComponent GetComponent(int id, int value)
		{
			foreach (TouchComponent c in touches)
			{
				if (c.id == id && c.value == value)
				{
					return c;
				}
			}
			return null;
		}

		public TouchEffect AddEffect(int kind, float x, float y, int frame, TouchComponent c)
		{
			return new TouchEffect();
		}

		// Whole-window areas.
		public static void AddTouch(int id)
		{
			AddTouch(id, 0, null);
		}

		public static void AddTouch(int id, TouchOption opt)
		{
			AddTouch(id, 0, opt);
		}

		public static void AddTouch(int id, int value, TouchOption opt)
		{
			Add(id, value, 0, 0, SIZE, SIZE, -1, opt);
		}

		// Rectangles, relative to the Graphics origin.
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			AddTouch(g, id, x, y, w, h, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			Add(id, value, g.GetOriginX() + x, g.GetOriginY() + y, w, h, -1, opt);
		}

		// A sprite frame: drawn here, and its rectangle is the area.
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value)
		{
			AddTouch(g, id, x, y, seb, frame, value, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption opt)
		{
			seb.DrawFrame(g, x, y, null, frame, -1);
			int[] sp = seb.GetSprite(0, frame);
			TouchComponent c = Add(id, value, g.GetOriginX() + x + sp[6], g.GetOriginY() + y + sp[7], sp[4], sp[5], frame, opt);
			c.paintX = g.GetOriginX() + x;
			c.paintY = g.GetOriginY() + y;
		}

		private static TouchComponent Add(int id, int value, int x, int y, int w, int h, int frame, TouchOption opt)
		{
			TouchComponent c = new TouchComponent();
			c.id = id;
			c.value = value;
			c.paintX = x;
			c.paintY = y;
			c.paintFrame = frame;
			c.values = opt == null ? new int[0] : opt.values_.ToArray();
			if (opt != null)
			{
				x -= opt.left_;
				y -= opt.top_;
				w += opt.left_ + opt.right_;
				h += opt.top_ + opt.bottom_;
			}
			c.x = x;
			c.y = y;
			c.w = w;
			c.h = h;
			GetInstance().touches.Add(c);
			return c;
		}

		// Taps area `index` of this frame for the form on top: a press, a release and the tap, as a
		// finger gives them. Where the form leaves the tap itself to the view (OnTouchEvent returns
		// true), each value is applied with SetTouchValue and a value naming a key presses it for
		// the next frame; id 2 is the confirm area and presses SELECT.
		public bool Tap(int index, FormBase top)
		{
			if (index < 0 || index >= touches.Count)
			{
				return false;
			}
			TouchComponent c = touches[index];
			bool leftToView = false;
			foreach (int type in new int[] { TouchEvent.PRESS, TouchEvent.RELEASE, TouchEvent.TAP })
			{
				TouchEvent e = new TouchEvent();
				e.component = c;
				e.type = type;
				leftToView = top.OnTouchEvent(e);
			}
			if (leftToView)
			{
				Apply(top, c.value);
				foreach (int v in c.values)
				{
					Apply(top, v);
				}
				if (c.id == 2)
				{
					Canvas.GetInstance().PressKey(Canvas.KEY_SELECT);
				}
			}
			return true;
		}

		// Low bits 16..22 name a key (16 left .. 20 select, 22 SOFT2) when the high word is 0 or 1;
		// higher words carry a row or setting there instead.
		private static void Apply(FormBase top, int value)
		{
			top.SetTouchValue(value, value & 0xFFFF);
			int k = value & 0xFFFF;
			if ((value >>> 16) <= 1 && k >= 16 && k <= 22)
			{
				Canvas.GetInstance().PressKey(1 << k);
			}
		}
	}
}
