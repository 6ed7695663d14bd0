// UIDef: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum UIDef
	{
		JiLingTreeUIAttrAddPanel = 0,
		JiLingTreeUIJingJiePanel = 1,
		JiLingTreeUIQiLingPanel = 2,
		JiLingTreeUITianMingPanel = 3,
		JiLingTreeUIWuHunPanel = 4,
	}
}
