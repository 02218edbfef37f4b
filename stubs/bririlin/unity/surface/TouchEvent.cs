// Stand-in for the porting framework's touch event, passed to FormBase.OnTouchEvent.
namespace bririlin.unity.surface
{
	public class TouchEvent
	{
		public TouchComponent component;
		public int type;  // 0 is a tap
	}
}
