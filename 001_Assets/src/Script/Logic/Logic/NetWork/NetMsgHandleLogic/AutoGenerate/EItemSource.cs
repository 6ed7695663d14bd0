// EItemSource: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EItemSource
	{
		EISArtificeEquip = 0,
		EISCompound = 1,
		EISFastEquip = 2,
		EISNone = 3,
		EISRefreshFunction = 4,
	}
}
