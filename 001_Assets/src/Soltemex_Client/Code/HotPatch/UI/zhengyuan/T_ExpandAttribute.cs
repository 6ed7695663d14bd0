// T_ExpandAttribute: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum T_ExpandAttribute
	{
		XEA_CLAW_EXP_RATE = 0,
	}
}
