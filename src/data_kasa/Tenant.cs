namespace data_kasa{
/// <summary>
/// A shop or facility placed in the store, at (house_number, floor) of the map.
/// </summary>
public class Tenant{
	public TenantData tenantData;
	public ChipModel chip_tenant;
	/// <summary>
	/// The stairs chip sharing the cell, or null.
	/// </summary>
	public ChipModel chip_step;
	/// <summary>
	/// 5 is 1F; lower indices are basements (3 is B2F).
	/// </summary>
	public int floor;
	public int house_number;
	/// <summary>
	/// [0] is the width in cells.
	/// </summary>
	public int[] size_yoko;

	/// <summary>
	/// A new tenant of model at level 1 with full stock. Its number_shop counts the tenants of the
	/// same model already in PlayerData.tenantData_v; adding it there is the caller's part.
	/// </summary>
	public Tenant(ChipModel model, int in_floor, int houseNumber){
		chip_tenant = model;
		floor = in_floor;
		house_number = houseNumber;
		size_yoko = new int[]{ model.size_yoko_ };
		tenantData = new TenantData(this);

		java.util.Vector v = PlayerData.GetInstance().tenantData_v;
		for(int i=0; i<v.Size(); ++i){
			if(((TenantData)v.ElementAt(i)).parent.chip_tenant.id_ == model.id_){
				tenantData.number_shop++;
			}
		}
		tenantData.SetParamData();
		tenantData.stock = tenantData.GetStock_max();
	}
}
}
