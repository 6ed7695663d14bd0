// EScript_Logic_Type: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EScript_Logic_Type
	{
		Script_CollectItem = 0,
		Script_CommonItemSubmit = 1,
		Script_GodItemSumbit = 2,
		Script_ItemSubmit = 3,
		Script_Mag4ItemSubmit = 4,
		Script_PerfectGuaJi = 5,
		Script_PurgeBadGuys = 6,
		Script_WanderMonster = 7,
		Script_WingItemSubmit = 8,
		Script_WingSkillPointSubmit = 9,
		Script_XMItemSubmit = 10,
		ST_CGNPCChoiceBox = 11,
		ST_Reward_Item = 12,
		T_Trigger = 13,
	}
}
