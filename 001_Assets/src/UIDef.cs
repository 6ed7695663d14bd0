// UIDef: enum, written from its uses in 1 file of the tree.
// The tree's panels are the JiLing windows whose titles fix their numbers (JiLingJingJieUI 613, JiLingQiLingUILogic 614,
// JiLingTianMingUILogic 615, JiLingWuHunUILogic 616); the attribute panel's number is fixed by nothing.

namespace Shark
{
	public enum UIDef
	{
		JiLingTreeUIAttrAddPanel = 0,
		JiLingTreeUIJingJiePanel = UIInfo.JiLingJingJieUI,
		JiLingTreeUIQiLingPanel = UIInfo.JiLingQiLingUILogic,
		JiLingTreeUITianMingPanel = UIInfo.JiLingTianMingUILogic,
		JiLingTreeUIWuHunPanel = UIInfo.JiLingWuHunUILogic,
	}
}
