namespace game_kasa{
/// <summary>
/// A position on the map, in pixels.
/// </summary>
public class Vector3D{
	public float x;
	public float y;
}
}
