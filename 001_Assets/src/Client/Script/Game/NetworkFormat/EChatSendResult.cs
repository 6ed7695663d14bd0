// EChatSendResult: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EChatSendResult
	{
		ECHAT_RESULT_SEND_SUCCESS = 0,
		EChatSendResult_ItemLimit = 1,
		EChatSendResult_LvLimit = 2,
		EChatSendResult_NoGuild = 3,
		EChatSendResult_NoTeam = 4,
		EChatSendResult_SilenceLimit = 5,
		EChatSendResult_Success = 6,
		EChatSendResult_TimeLimit = 7,
		EChatSendResult_VitalityLimit = 8,
		ECSE_Item = 9,
		ECSE_Send = 10,
	}
}
