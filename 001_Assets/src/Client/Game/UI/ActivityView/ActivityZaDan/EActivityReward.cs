// EActivityReward: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: ActivityEggReward 109, ActivityZaDanData.EggType (the reward rows' Type).

namespace Shark
{
	public enum EActivityReward
	{
		ActivityEggReward = 109,
	}
}
