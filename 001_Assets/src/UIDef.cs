// UIDef: enum, written from its uses in 1 file of the tree.
// The tree's panels are the JiLing windows whose titles fix their numbers (JiLingJingJieUI 613, JiLingQiLingUILogic 614,
// JiLingTianMingUILogic 615, JiLingWuHunUILogic 616); the all-attribute node (its label the attribute percent, its red point
// the percent's cost item) opens the percent's level-up tip, JiLingAllAttrTipLogic (UIInfo.JiLingAllAttrUpTip, by which it closes).

namespace Shark
{
	public enum UIDef
	{
		JiLingTreeUIAttrAddPanel = UIInfo.JiLingAllAttrUpTip,
		JiLingTreeUIJingJiePanel = UIInfo.JiLingJingJieUI,
		JiLingTreeUIQiLingPanel = UIInfo.JiLingQiLingUILogic,
		JiLingTreeUITianMingPanel = UIInfo.JiLingTianMingUILogic,
		JiLingTreeUIWuHunPanel = UIInfo.JiLingWuHunUILogic,
	}
}
