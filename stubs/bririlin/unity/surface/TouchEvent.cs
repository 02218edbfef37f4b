// Stand-in for the porting framework's touch event, passed to FormBase.OnTouchEvent.
namespace bririlin.unity.surface
{
	public class TouchEvent
	{
		public TouchComponent component;
		public int type;

		// The types of a finger's tap, in the order it gives them.
		public const int PRESS = 0;
		public const int RELEASE = 1;
		public const int TAP = 5;
	}
}
