// DataType: static class of constants (the code hands its members to int parameters and compares them with ints), written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class DataType
	{
		public const int DT_EquipTips = 0;
		public const int DT_Skill = 1;
	}
}
