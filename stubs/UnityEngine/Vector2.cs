// Stand-in for the engine's Vector2: only named by an unused alias, so it has no members.
namespace UnityEngine{
	public struct Vector2{
	}
}
