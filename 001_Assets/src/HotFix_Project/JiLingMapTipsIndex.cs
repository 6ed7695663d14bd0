// JiLingMapTipsIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum JiLingMapTipsIndex
	{
		Index_BtnLabel = 0,
		Index_closeBtn = 1,
		Index_DoubleRewardItem = 2,
		Index_Grid = 3,
		Index_ItemPrefab = 4,
		Index_MapDesc = 5,
		Index_mapRoot = 6,
		Index_TanSuoBtn = 7,
		Index_Title = 8,
	}
}
