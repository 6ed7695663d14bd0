// EJuHunType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EJuHunType
	{
		EJuHunType_Core = 0,
		EJuHunType_CoreBlue = 1,
		EJuHunType_CoreRed = 2,
		EJuHunType_DiXingCore = 3,
		EJuHunType_JiangXingCore = 4,
		EJuHunType_SpecialCore = 5,
		EJuHunType_TianXingCore = 6,
	}
}
