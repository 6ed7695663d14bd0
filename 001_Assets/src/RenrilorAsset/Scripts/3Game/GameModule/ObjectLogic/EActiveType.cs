// EActiveType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EActiveType
	{
		EActiveType_Dinner = 2, // GuildDinnerStageUILogic reads the dinner as FB_GuildActiveBase 2
	}
}
