namespace game_kasa{
/// <summary>
/// The field camera; the mode says what moves it. The field is drawn as text lines showing the
/// whole store, so no view follows the camera.
/// </summary>
public class Camera{
	public const int MODE_AUTOFOCUS = 1;
	public const int MODE_SCOPE     = 2;

	static Camera instance_;

	public int camera_mode;
	/// <summary>
	/// The person followed in MODE_SCOPE.
	/// </summary>
	public Human_K scope_obj;

	public static Camera GetInstance(){
		if(instance_ == null){
			instance_ = new Camera();
		}
		return instance_;
	}

	/// <summary>
	/// Pans to p.
	/// </summary>
	public void SetAutoFocusMode(Vector3D p){
		camera_mode = MODE_AUTOFOCUS;
		scope_obj = null;
	}

	/// <summary>
	/// Follows HumanManager's human_k[humanIndex].
	/// </summary>
	public void SetScopeMode(int humanIndex){
		camera_mode = MODE_SCOPE;
		scope_obj = HumanManager.GetInstance().human_k[humanIndex];
	}

	/// <summary>
	/// Called after the store grows. The text field always shows every cell, so there is no limit
	/// to keep.
	/// </summary>
	public void SetCameraLimitData(){
	}
}
}
