using bririlin.unity.util;
using java.lang;
using main;

namespace data_kasa{
/// <summary>
/// A special floor: a floor holding a tenant of each of the three models in spFloorId. Every
/// tenant on such a floor gets its quality_, topic_ and income_ bonuses.
/// </summary>
public class SpFloor : BaseData{
	public string name_;
	public int[] spFloorId;
	public int quality_;
	public int topic_;
	public int income_;
	/// <summary>
	/// Money in 万.
	/// </summary>
	public int buy_price_;
	/// <summary>
	/// The depart_lv at which the shop offers it; -1 never.
	/// </summary>
	public int store_lv_;

	public SpFloor(int no, string src){
		Load(no, src);
	}

	public void Load(int no, string src){
		int seq_num = 0;
		string[] data_arr = StringUtil.Split(src, "\t");
		id_ = JInteger.ParseInt(data_arr[seq_num++]);
		name_ = data_arr[seq_num++];
		spFloorId = AppData.GetIntArray(data_arr[seq_num++]);
		quality_ = JInteger.ParseInt(data_arr[seq_num++]);
		topic_ = JInteger.ParseInt(data_arr[seq_num++]);
		income_ = JInteger.ParseInt(data_arr[seq_num++]);
		buy_price_ = JInteger.ParseInt(data_arr[seq_num++]);
		store_lv_ = JInteger.ParseInt(data_arr[seq_num++]);
	}

	/// <summary>
	/// Refreshes PlayerData's spFloor_numBuild (all three models found, so the floor can be built)
	/// and spFloor_numExist (some floor of the store holds it).
	/// </summary>
	public static void SetDepartSpFloorBuild(){
		AppData apdat = AppData.GetInstance();
		PlayerData p_data = PlayerData.GetInstance();
		for(int i=0; i<apdat.spFloor.Length; ++i){
			SpFloor sp = apdat.spFloor[i];
			bool build = true;
			for(int j=0; j<sp.spFloorId.Length; ++j){
				if(!p_data.chipModel_find[sp.spFloorId[j]]){
					build = false;
				}
			}
			p_data.spFloor_numBuild[i] = build;

			p_data.spFloor_numExist[i] = false;
			for(int j=0; j<p_data.tenantData_v.Size(); ++j){
				TenantData td = (TenantData)p_data.tenantData_v.ElementAt(j);
				if(sp.ChExistFloor(td.parent.floor)){
					p_data.spFloor_numExist[i] = true;
					break;
				}
			}
		}
	}

	/// <summary>
	/// True when the floor holds a tenant of every model in spFloorId.
	/// </summary>
	internal bool ChExistFloor(int floor){
		PlayerData p_data = PlayerData.GetInstance();
		for(int j=0; j<spFloorId.Length; ++j){
			bool found = false;
			for(int k=0; k<p_data.tenantData_v.Size(); ++k){
				Tenant t = ((TenantData)p_data.tenantData_v.ElementAt(k)).parent;
				if(t.floor == floor && t.chip_tenant.id_ == spFloorId[j]){
					found = true;
					break;
				}
			}
			if(!found){
				return false;
			}
		}
		return true;
	}
}
}
