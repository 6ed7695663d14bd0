// EFunctionID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFunctionID
	{
		DiamondHome = 0,
		Forge = 1,
		HalidomCom = 2,
		WingModel = 3,
		XiLian = 4,
		XuWei = 5,
	}
}
