// InspectorEnum: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum InspectorEnum
	{
		Btn_Close = 0,
		Btn_Help = 1,
		Btn_Season = 2,
		Btn_Sesion = 3,
		Img_title = 4,
		Label_CurSeason = 5,
		Label_my_rank = 6,
		Lable_my_score = 7,
		Lable_timelimit = 8,
		Obj_grid1 = 9,
		Obj_ladderMissionItem = 10,
		Obj_RankSeasionItem = 11,
		Obj_RankSeasonItem = 12,
		Obj_scrollview = 13,
		Obj_SeasionArrow = 14,
		Obj_SeasionGrid = 15,
		Obj_SeasionPanel = 16,
		Obj_SeasionScro = 17,
		Obj_SeasonArrow = 18,
		Obj_SeasonGrid = 19,
		Obj_SeasonPanel = 20,
		Obj_SeasonScro = 21,
		Obj_WarmTitle = 22,
		Obj_warpContent = 23,
	}
}
