// CopySceneType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum CopySceneType
	{
		CST_AUTODICE = 0,
		CST_BloodSneakingLevel2 = 1,
		CST_TheDestiny = 2,
		Mystery = 3,
	}
}
