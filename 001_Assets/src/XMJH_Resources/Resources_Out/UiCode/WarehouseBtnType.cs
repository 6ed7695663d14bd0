// WarehouseBtnType: enum, written from its uses in 9 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum WarehouseBtnType
	{
		ID_FuDaiWarehouse_GetOut = 0,
		ID_Warehouse_GetOut = 1,
		ID_Warehouse_OnAdd = 2,
		ID_Warehouse_OnDonation = 3,
		ID_Warehouse_OnExchange = 4,
		ID_Warehouse_OnRemove = 5,
	}
}
