// ENewXianYuPanelTag: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ENewXianYuPanelTag
	{
		InvalidTab = 0,
		AllPeopleTag = 1,
		FireWorkTag = 2,
		MiBaoTag = 3,
		MiJuanTag = 4,
		RankTag = 5,
	}
}
