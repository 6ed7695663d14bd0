// DestinyDetailPanelType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum DestinyDetailPanelType
	{
		DDPT_MingHun = 0,
		DDPT_MingYuan = 1,
		DDPT_MingYuanItem = 2,
		DDPT_NatalChat = 3,
	}
}
