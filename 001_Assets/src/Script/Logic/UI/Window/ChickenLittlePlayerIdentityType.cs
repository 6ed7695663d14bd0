// ChickenLittlePlayerIdentityType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum ChickenLittlePlayerIdentityType
	{
		CEPIT_CHICKEN = 0,
		CEPIT_EAGLE = 1,
		CEPIT_EGG = 2,
	}
}
