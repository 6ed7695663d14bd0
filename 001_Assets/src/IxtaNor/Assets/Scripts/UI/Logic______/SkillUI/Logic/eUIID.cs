// eUIID: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public static class eUIID
{
	public const int BroadSword = 0;
	public const int EquipRefine = 1;
	public const int MissionReward = 2;
	public const int Skill = 3;
	public const int TheInherit = 4;
}
