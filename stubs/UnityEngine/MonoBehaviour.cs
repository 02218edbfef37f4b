// Stand-in for the engine's MonoBehaviour: the empty base of the start class.
namespace UnityEngine{
	public class MonoBehaviour{
	}
}
