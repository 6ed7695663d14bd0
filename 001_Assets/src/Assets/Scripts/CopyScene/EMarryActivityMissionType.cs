// EMarryActivityMissionType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMarryActivityMissionType
	{
		eMarryActivityMission_Arena = 0,
		eMarryActivityMission_Consume = 1,
		eMarryActivityMission_EvilSpirit = 2,
		eMarryActivityMission_JewelLeftPos = 3,
		eMarryActivityMission_JewelMidPos = 4,
		eMarryActivityMission_JewelRightPos = 5,
		eMarryActivityMission_JiaShu = 6,
		eMarryActivityMission_QiFu = 7,
		eMarryActivityMission_Recharge = 8,
		eMarryActivityMission_Send110 = 9,
		eMarryActivityMission_Send111 = 10,
		eMarryActivityMission_Send112 = 11,
		eMarryActivityMission_StoneLeftPos = 12,
		eMarryActivityMission_StoneMidPos = 13,
		eMarryActivityMission_StoneRightPos = 14,
		eMarryActivityMission_Win_Exp = 15,
		eMarryActivityMission_Win_Tangu = 16,
		eMarryActivityMission_Win_WuLinDaHui = 17,
	}
}
