// EnumEquipQuality: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EnumEquipQuality
	{
		public const int EEQ_ANHUN = 0;
		public const int EEQ_DARKGOLDEN = 1;
		public const int EEQ_EPIC = 2;
		public const int EEQ_LEGENDARY = 3;
		public const int EEQ_MINGWEN = 4;
	}
}
