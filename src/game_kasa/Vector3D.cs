namespace game_kasa{
/// <summary>
/// A position; the map and camera use x and y in pixels.
/// </summary>
public class Vector3D{
	public float x;
	public float y;
	public float z;

	public Vector3D(){
	}
}
}
