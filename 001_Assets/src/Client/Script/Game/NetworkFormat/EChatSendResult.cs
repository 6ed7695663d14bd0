// EChatSendResult: enum, written from its uses in 3 files of the tree.
// Names of one result share its value: a line may go out (ECHAT_RESULT_SEND_SUCCESS, the server's Result 0;
// EChatSendResult_Success, which ChatManager.GetSendResult gives; ECSE_Send, which the horn checks), and the horn's
// item is missing (ECSE_Item, EChatSendResult_ItemLimit). The other members are only ordered (as their names suggest).

namespace Shark
{
	public enum EChatSendResult
	{
		ECHAT_RESULT_SEND_SUCCESS = 0,
		EChatSendResult_Success = 0,
		ECSE_Send = 0,
		EChatSendResult_ItemLimit = 1,
		ECSE_Item = 1,
		EChatSendResult_LvLimit = 2,
		EChatSendResult_NoGuild = 3,
		EChatSendResult_NoTeam = 4,
		EChatSendResult_SilenceLimit = 5,
		EChatSendResult_TimeLimit = 7,
		EChatSendResult_VitalityLimit = 8,
	}
}
