// ActivityType: enum, written from its uses in 7 files of the tree.
// Values fixed by the code: Apple 110 and Egg 109, ActivityZaDanData.AppleType / EggType, which the awards compare with.

namespace Shark
{
	public enum ActivityType
	{
		Apple = 110,
		Egg = 109,
		ETked_OnlineGiftInfo = 2,
		God_Kin_Inheritance = 3,
	}
}
