// EFBRealmPracticeID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFBRealmPracticeID
	{
		EFBRealmPractice_Epic = 0,
		EFBRealmPractice_Excellent = 1,
		EFBRealmPractice_Master = 2,
		EFBRealmPractice_Noraml = 3,
		EFBRealmPractice_Rare = 4,
	}
}
