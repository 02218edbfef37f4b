using data_kasa;
using main;

namespace game_kasa{
/// <summary>
/// Holds every person on the map. Slots 0 to Customer.CLERK_OFFSET-1 are the clerks of the four
/// floor slots (clerk_id index = slot); visitors take the slots after them.
/// </summary>
public class HumanManager{
	static HumanManager instance_;

	/// <summary>
	/// Every slot holds an object, and there are at least as many as customers (SubForm.GetHumanId).
	/// </summary>
	public Human_K[] human_k;

	public static HumanManager GetInstance(){
		if(instance_ == null){
			instance_ = new HumanManager();
		}
		return instance_;
	}

	HumanManager(){
		human_k = new Human_K[Customer.CLERK_OFFSET + AppData.GetInstance().customer.Length];
		for(int i=0; i<human_k.Length; ++i){
			human_k[i] = new Human_K();
		}
	}

	/// <summary>
	/// A free visitor slot, cleared, or null when every slot is taken. The slot stays free until
	/// the caller sets c_data and calls SetBaseData, so a dropped result costs nothing.
	/// </summary>
	public Human_K GenerateCustomer(){
		for(int i=Customer.CLERK_OFFSET; i<human_k.Length; ++i){
			if(human_k[i].flg_exist == 0){
				human_k[i].c_data = null;
				human_k[i].c_data_id = -1;
				return human_k[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The visitors now in the store; clerks are not counted.
	/// </summary>
	public int GetActiveHumanNum(){
		int num = 0;
		for(int i=Customer.CLERK_OFFSET; i<human_k.Length; ++i){
			if(human_k[i].flg_exist != 0 && human_k[i].c_data != null){
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Hires clerk c into floor slot slot: records it in clerk_id, puts the clerk on the map and
	/// gives the tenants the clerk's bonus. Dismissal undoes all three (SubForm.UpdateShopAndEvents).
	/// </summary>
	public void SetClerkData(int slot, Clerk c){
		PlayerData.GetInstance().clerk_id[slot] = c.id_;
		human_k[slot].c_data = null;
		human_k[slot].c_data_id = -1;
		human_k[slot].flg_exist = 1;
		PlayerData.GetInstance().SetDepartData();
	}
}
}
