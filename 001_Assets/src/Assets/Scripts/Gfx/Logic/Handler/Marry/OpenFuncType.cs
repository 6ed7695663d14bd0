// OpenFuncType: static class of constants (the code hands its members to int parameters and compares them with ints), written from its uses in 3 files of the tree.
// MergeEquip is a function-open bit (GCSyncMissionMD.cs:19); no value of it is fixed by the code.
// OpenWenYuTiShi, 2, 3 are event queue types (the marriage gift handlers raise them): which marriage cell of EventItem
// (EFunctionEventType.EFET_Marry_*) each is, the code does not say; numbers no other event uses, clear of the fixed ones
// (0 dead, 1 temp bag, 2 PK, 3 team invite, 4 guild invite, 13 mail, 15 marriage proposal).

namespace Shark
{
	public static class OpenFuncType
	{
		public const int MergeEquip = 0;
		public const int OpenWenYuTiShi = 26;
		public const int OpenWenYuTiShi2 = 27;
		public const int OpenWenYuTiShi3 = 28;
	}
}
