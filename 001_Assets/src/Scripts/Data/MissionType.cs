// MissionType: enum, written from its uses in 12 files of the tree (global: callers write global::MissionType).
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum MissionType
{
	ActiveMission = 0,
	Daily = 1,
	Group = 2,
	Main = 3,
	MainMission = 4,
	MISSION_MAIN = 5,
	MT_Dictionary = 6,
	MT_LevelBar = 7,
	Other = 8,
}
