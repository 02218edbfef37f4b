// Stand-in for the porting framework's touch area, registered for one frame.
namespace bririlin.unity.surface
{
	public class TouchComponent
	{
		public int id;
		public int value;
		public int[] values;          // extra values of the TouchOption
		public int x, y, w, h;        // hit rectangle on the screen, margins included
		public float paintX, paintY;  // where the area (or its sprite) was drawn
		public int paintFrame;        // the sprite frame, or -1
	}
}
