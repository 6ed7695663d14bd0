// ElementalSoulPosEnum: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ElementalSoulPosEnum
	{
		EElementalSoulPos_Feng = 0,
		EElementalSoulPos_Huo = 1,
		EElementalSoulPos_Shui = 2,
		EElementalSoulPos_Tu = 3,
	}
}
