// EPrintBehaviorLogID: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EPrintBehaviorLogID
	{
		ID_OPEN_XINSHOU_VIDEO = 0,
		PRINT_BEHAVIOR_LOGIC_STORY_END_ID = 1,
		PRINT_BEHAVIOR_LOGIC_STORY_SKIP_ID = 2,
		ID_RECV_VIDEO_END = 3,
	}
}
