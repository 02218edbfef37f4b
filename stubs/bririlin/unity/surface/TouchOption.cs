// Stand-in for the porting framework's touch options: the hit-area margins and the extra values of a touch area.
using System.Collections.Generic;

namespace bririlin.unity.surface
{
	public class TouchOption
	{
		internal int left_, right_, top_, bottom_;
		internal List<int> values_ = new List<int>();

		// The kind, scroll and drag settings steer the player's own feedback; nothing here reads them.
		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int kind)
		{
			return new TouchOption();
		}

		public static TouchOption Create(int[] scroll)
		{
			return new TouchOption();
		}

		public static TouchOption Drag(int x, int y, int w, int h, int steps, int flag)
		{
			return new TouchOption();
		}

		public TouchOption Flag(int flag)
		{
			return this;
		}

		// A further value, applied after the area's own one.
		public TouchOption ExtendValues(int v)
		{
			values_.Add(v);
			return this;
		}

		// Enlarges the hit area on each side.
		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			left_ = left;
			right_ = right;
			top_ = top;
			bottom_ = bottom;
			return this;
		}
	}
}
