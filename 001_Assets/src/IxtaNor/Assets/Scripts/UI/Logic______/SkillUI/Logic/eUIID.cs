// eUIID: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

public static class eUIID
{
	public const int BroadSword = 3403; // new UIInfo.BroadSword
	public const int EquipRefine = 3404; // new UIInfo.EquipRefine
	public const int MissionReward = 3405; // new UIInfo.MissionReward
	public const int Skill = 17; // UIInfo.UI_NewSkillModule (SkillTabCtrlLogic)
	public const int TheInherit = 3407; // new UIInfo.TheInherit
}
