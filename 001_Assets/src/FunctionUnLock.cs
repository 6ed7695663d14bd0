// FunctionUnLock: static class of constants and nested types, written from its uses in 1 file of the tree.
// Only the JiLing system's id is fixed: it is the JiLing window's title (UICommonTitle.Init), the window 612.

namespace Shark
{
	public static class FunctionUnLock
	{
		public enum FunctionID
		{
			eFunctionID_JILINGSYSTEM = UIInfo.JiLingUILogic, // JiLingUILogic's title: the JiLing window 612
		}
	}
}
