// XinHunDaJiType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum XinHunDaJiType
	{
		FquInfo = 1, // the couple's own wedding: XinHunDaJi.InitPanel's type 1 (MyHunLiId); 0 closed the window
	}
}
