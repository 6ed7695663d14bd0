// EItemBoxType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EItemBoxType
	{
		ItemBoxType_BenYuan = 0,
		ItemBoxType_Normal = 1,
		ItemBoxType_ShenShou = 2,
	}
}
