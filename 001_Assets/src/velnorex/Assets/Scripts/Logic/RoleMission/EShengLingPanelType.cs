// EShengLingPanelType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EShengLingPanelType
	{
		Type_Invalid = 0,
		Type_Jie = 1,
		Type_JiHuo = 2,
		Type_QiangHua = 3,
	}
}
