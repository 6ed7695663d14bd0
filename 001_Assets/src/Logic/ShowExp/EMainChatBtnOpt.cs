// EMainChatBtnOpt: enum, written from its uses in 7 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EMainChatBtnOpt
	{
		EMainChatBtnOpt_ClickArrowBtn = 0,
		EMainChatBtnOpt_CommonActivit = 1,
		EMainChatBtnOpt_ProtoShow = 2,
		EType_MarryBtn = 3,
		Opt_Activity = 4,
		Opt_Activity_Box = 5,
		Opt_MainChatBtn = 6,
		Pot_LimitActivity = 7,
	}
}
