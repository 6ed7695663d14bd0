using System.Collections.Generic;
using Games.Item;

/// <summary>
/// 寻宝仓库：寻宝得到的物品先放在这里，再取到背包。界面显示前自己排序，排过后把 IsSort 置 true；
/// 仓库内容变了（买了、取了）就把 IsSort 置 false，下次打开重新排。
/// </summary>
public class TreasureWarehouseData
{
	public CItemContainer m_WarehouseList = new CItemContainer(0);

	public bool IsSort = false;

	public List<CItem> GetItemList()
	{
		return m_WarehouseList.GetList();
	}
}
