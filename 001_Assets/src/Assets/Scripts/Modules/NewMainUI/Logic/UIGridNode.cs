// UIGridNode: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: Left_KillingBoss (the comment after its use: 198); Left_LiaoTianConfig (the comment after its use: 197).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

public enum UIGridNode
{
	Bottom_AutoFindWay = 0,
	Bottom_ChatMsg = 1,
	BOTTOM_LIMITACTIVITY = 2,
	Bottom_LoverInvite = 3,
	Bottom_PlayerExp = 4,
	Bottom_ShowExp = 5,
	Bottom_SystemNotice = 6,
	BottomLeft_FlyTakeOff = 7,
	BottomLeft_PhoneInfo = 8,
	BottomLeft_Ride = 9,
	BottomLeft_ZhuJue = 10,
	BottomRight_Fly = 11,
	BottomRight_Notice = 12,
	BottomRight_Skill = 13,
	Center_GMEventQue = 14,
	Center_GroupCollect = 15,
	Center_KuaFu = 16,
	Center_MissionBottomDesc = 17,
	Center_NpcBubble = 18,
	Center_Progress = 19,
	Left_FindExpBall = 20,
	Left_FreeVip = 21,
	Left_XSMSMonthly = 22,
	PassiveSkillPanel = 23,
	Top_LadderTarget = 24,
	Top_OfflineCompetition = 25,
	Top_TargetBoss = 26,
	Top_TargetPram = 27,
	TopLeft_PlayerInfo = 28,
	TopRight_Minimap = 29,
	Left_LiaoTianConfig = 197,
	Left_KillingBoss = 198,
}
