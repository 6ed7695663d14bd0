// TipTagGroup: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace CSCommon.CSDefine
{
	public enum TipTagGroup
	{
		TipTagGroup_ChangeJob = 0,
	}
}
