// ActivityType: enum, written from its uses in 7 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ActivityType
	{
		Apple = 0,
		Egg = 1,
		ETked_OnlineGiftInfo = 2,
		God_Kin_Inheritance = 3,
	}
}
