// EUIId: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EUIId
	{
		ActivityUI = 0,
		AutoEquipTip = 1,
		AutoFindWay = 2,
		BossAttentionUI = 3,
		BottomRightMenu = 4,
		BottomRightNotice = 5,
		Center_MarryUI = 6,
		ChatRoom = 197,
		FindExpBallBtn = 8,
		FlyPanel = 9,
		FreeVipTip = 10,
		Joystick = 11,
		Ladder_Target_UI = 356,
		MainChat = 13,
		MiniMap = 207,
		MissionShort = 15,
		OfflineCompetionTargetUI = 851,
		PhineInfo = 17,
		PlayerExp = 18,
		PlayerInfPanel = 19,
		ShowExp = 20,
		SkillBar = 21,
		SystemNotice = 22,
		TargerInfoBoss = 219,
		TargetInfoBoard_Player = 203,
		XianShiMiaoSha2UI = 25,
	}
}
