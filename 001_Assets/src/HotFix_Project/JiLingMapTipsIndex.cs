// JiLingMapTipsIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: JiLingMapTips indexes three lists with it (m_lstGameObj: the double-reward cell, the cell
// template, the grid, the map root; m_lstLabel: the title, the words, the button's text; m_lstUIButton: close, explore),
// each from 0 in the order InitInspector reads them.

namespace Shark
{
	public enum JiLingMapTipsIndex
	{
		Index_BtnLabel = 2,
		Index_closeBtn = 0,
		Index_DoubleRewardItem = 0,
		Index_Grid = 2,
		Index_ItemPrefab = 1,
		Index_MapDesc = 1,
		Index_mapRoot = 3,
		Index_TanSuoBtn = 1,
		Index_Title = 0,
	}
}
