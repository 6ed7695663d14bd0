// EZaDanAction: enum, written from its uses in 1 file of the tree.
// Values fixed by the senders of the same CG_ActivityZaDan_Ask: ActivityDrawAction (the apple drum): 0 ask, 1 draw, 3 refresh, 4 all at once.

namespace Shark
{
	public enum EZaDanAction
	{
		BatchZanDanEgg = 4,
		OpenUI = 0,
		ResetOption = 3,
		ZaDanEgg = 1,
	}
}
