namespace game_kasa{
/// <summary>
/// The rival store. It exists while exist_month, the months since it appeared, is above 0.
/// </summary>
public class Rival{
	static Rival instance_;

	public string name_ = "ライバル店";
	/// <summary>
	/// 0 to 5 stars.
	/// </summary>
	public int rival_departLv;
	/// <summary>
	/// Monthly profit in 万, newest first; may be negative.
	/// </summary>
	public int[] rival_income = new int[12];
	public int exist_month;

	public static Rival GetInstance(){
		if(instance_ == null){
			instance_ = new Rival();
		}
		return instance_;
	}

	public bool ChExistNow(){
		return exist_month > 0;
	}
}
}
