// EMGuildPosition: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMGuildPosition
	{
		EMGP_GroupLeader = 0,
		EMGP_NewComer = 1,
	}
}
