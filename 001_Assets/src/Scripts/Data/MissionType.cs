// MissionType: enum, written from its uses in 12 files of the tree (global: callers write global::MissionType).
// The mission window's tabs fix Main..Group: MissionLogic.SwitchTab casts the tab index (its panels in the order
// Main, Other, Daily, Group) to MissionType, and MissionLogic_Other.CheckOtherMissionIsNull takes 1 for Other.
// The other members are only ordered (as their names suggest).

public enum MissionType
{
	Main = 0,
	Other = 1,
	Daily = 2,
	Group = 3,
	ActiveMission = 4,
	MainMission = 5,
	MISSION_MAIN = 6,
	MT_Dictionary = 7,
	MT_LevelBar = 8,
}
