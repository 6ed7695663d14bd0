// EUIId: enum, written from its uses in 1 file of the tree.
// The ids under which NewMianUIControlLogic registers the main HUD's panels (per anchor); the code fixes them: the
// other pieces of NewMianUIControlLogic register the same prefabs under fixed numbers (Top: Target_Player 203,
// Target_Boss 219, Target_Ladder 356, Target_OfflineCompetition 851; TopLeft: PlayerInfoBoard 206; TopRight: MiniMapRoot
// 207; Left: ChatRoomRoot 197, MissionShortCut 198, FreeVipTipUI 486, FindExpBallBtn 570, XianShiMiaoSha2UI 818;
// Bottom: PlayerExpRoot 185, SystemNoticeUI 186, AutoFindWayUI 199, AutoCambatPanel 324, LimitActivityRoot 359,
// CenterMarryUI 402, SkillRoot 190; BottomLeft: JoyStickRoot 187, PhoneInfo 205, ChatUI 184; BottomRight: FlyRoot 189,
// NoticeUI 583 with its AutoEquipUI 91 and BossAttentionUI 240), and CloseLadderMainUI and the other anchor lookups
// (GetObjByAnchor) read them by those numbers. BottomRightMenu is fixed by nothing.

namespace Games.GlobeDefine
{
	public enum EUIId
	{
		ActivityUI = 359,
		AutoEquipTip = 91,
		AutoFindWay = 199,
		BossAttentionUI = 240,
		BottomRightMenu = 0,
		BottomRightNotice = 583,
		Center_MarryUI = 402,
		ChatRoom = 197,
		FindExpBallBtn = 570,
		FlyPanel = 189,
		FreeVipTip = 486,
		Joystick = 187,
		Ladder_Target_UI = 356,
		MainChat = 184,
		MiniMap = 207,
		MissionShort = 198,
		OfflineCompetionTargetUI = 851,
		PhineInfo = 205,
		PlayerExp = 185,
		PlayerInfPanel = 206,
		ShowExp = 324,
		SkillBar = 190,
		SystemNotice = 186,
		TargerInfoBoss = 219,
		TargetInfoBoard_Player = 203,
		XianShiMiaoSha2UI = 818,
	}
}
