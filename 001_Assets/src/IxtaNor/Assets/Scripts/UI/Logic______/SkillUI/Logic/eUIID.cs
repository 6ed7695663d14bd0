// eUIID: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

public static class eUIID
{
	public const int BroadSword = UIInfo.BroadSword;
	public const int EquipRefine = UIInfo.EquipRefine;
	public const int MissionReward = UIInfo.MissionReward;
	public const int Skill = UIInfo.UI_NewSkillModule; // SkillTabCtrlLogic
	public const int TheInherit = UIInfo.TheInherit;
}
