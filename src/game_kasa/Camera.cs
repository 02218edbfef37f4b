using data_kasa;

namespace game_kasa{
/// <summary>
/// The field camera. pos is the map point at the centre of the view; the mode says what moves it.
/// </summary>
public class Camera{
	public const int MODE_FREE      = 0;
	public const int MODE_AUTOFOCUS = 1;
	public const int MODE_SCOPE     = 2;
	// Set by the build menu itself when build mode starts (13:859).
	public const int MODE_BUILD     = 5;

	static Camera instance_;

	public int camera_mode;
	/// <summary>
	/// The person followed in MODE_SCOPE.
	/// </summary>
	public Human_K scope_obj;
	public Vector3D pos = new Vector3D();
	/// <summary>
	/// Where MODE_AUTOFOCUS pans to.
	/// </summary>
	public Vector3D focus_pos = new Vector3D();

	float limit_left;
	float limit_top;
	float limit_right;
	float limit_bottom;

	public static Camera GetInstance(){
		if(instance_ == null){
			instance_ = new Camera();
		}
		return instance_;
	}

	/// <summary>
	/// Pans to p. p is copied, because callers pass a reused Vector3D.
	/// </summary>
	public void SetAutoFocusMode(Vector3D p){
		camera_mode = MODE_AUTOFOCUS;
		scope_obj = null;
		focus_pos.x = p.x;
		focus_pos.y = p.y;
		focus_pos.z = p.z;
	}

	/// <summary>
	/// Follows HumanManager's human_k[humanIndex].
	/// </summary>
	public void SetScopeMode(int humanIndex){
		camera_mode = MODE_SCOPE;
		scope_obj = HumanManager.GetInstance().human_k[humanIndex];
	}

	/// <summary>
	/// The camera may show the store's cells: now_HNNum wide, from the top floor (index
	/// 4 + now_FNum) down to the lowest basement (index 5 - now_BFNum). Called after the store grows.
	/// </summary>
	public void SetCameraLimitData(){
		Map map = Map.GetInstance();
		Vector3D tmp = new Vector3D();
		map.GetScreenPosFromAdress(0, 4 + PlayerData.now_FNum, tmp);
		limit_left = tmp.x;
		limit_top = tmp.y;
		map.GetScreenPosFromAdress(PlayerData.now_HNNum, 5 - PlayerData.now_BFNum, tmp);
		limit_right = tmp.x;
		limit_bottom = tmp.y + Map.CHIP_H;
		Clamp(pos);
		Clamp(focus_pos);
	}

	void Clamp(Vector3D p){
		if(p.x > limit_right){
			p.x = limit_right;
		}
		if(p.x < limit_left){
			p.x = limit_left;
		}
		if(p.y > limit_bottom){
			p.y = limit_bottom;
		}
		if(p.y < limit_top){
			p.y = limit_top;
		}
	}
}
}
