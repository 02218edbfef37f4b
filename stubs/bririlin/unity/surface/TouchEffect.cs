// Stand-in for the porting framework's tap effect (nothing animates it here).
namespace bririlin.unity.surface
{
	public class TouchEffect
	{
		public float vx_;
	}
}
