// FunctionUIType: activity ids of the function entries that ActivityItem treats apart (compared with the activity's ID
// and used as case labels beside AutoSearchType's values 0..6 in one switch, so they start above those).
// No value is fixed by the code: the members are only ordered (as their names suggest).
public enum FunctionUIType
{
	eFT_ChongJiFeng = 10,
	eFT_FuLiDaTing = 11,
	eFT_Ladder = 12,
	eRewardConcentration = 13,
	eWelfareHall = 14,
}
