namespace game_kasa{
/// <summary>
/// The store's map: addresses are (house number, floor index) cells of CHIP_W x CHIP_H pixels;
/// floor index 5 is 1F, lower indices are basements, and index FLOOR_MAX-1 is the top row.
/// </summary>
public class Map{
	public const int CHIP_W = 32;
	public const int CHIP_H = 32;
	public const int FLOOR_MAX = 20;

	static Map instance_;

	public static Map GetInstance(){
		if(instance_ == null){
			instance_ = new Map();
		}
		return instance_;
	}

	/// <summary>
	/// Fills tmp with the top-left pixel of the cell and returns it. Floor 5, house 3 gives
	/// (96, 448).
	/// </summary>
	public Vector3D GetScreenPosFromAdress(int houseNumber, int floor, Vector3D tmp){
		tmp.x = houseNumber * CHIP_W;
		tmp.y = (FLOOR_MAX - 1 - floor) * CHIP_H;
		return tmp;
	}

	/// <summary>
	/// Called after the store grows wider. The text field draws no entrance, so there is nothing
	/// to move.
	/// </summary>
	public void SetInitDepartEntrance(int width){
	}
}
}
