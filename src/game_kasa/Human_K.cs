using data_kasa;

namespace game_kasa{
/// <summary>
/// One person on the map: a clerk (no c_data) or a visiting customer.
/// </summary>
public class Human_K{
	/// <summary>
	/// 0 for a free slot, 1 while the person is on the map.
	/// </summary>
	public int flg_exist;
	public Customer c_data;
	public int c_data_id = -1;

	/// <summary>
	/// Called once c_data is set: the person appears and the customer counts as inside the store,
	/// so the same customer is not generated twice.
	/// </summary>
	public void SetBaseData(){
		flg_exist = 1;
		c_data_id = c_data.id_;
		c_data.flg_inDepart = true;
	}
}
}
