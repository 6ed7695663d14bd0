// StrDictionaryFinal: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum StrDictionaryFinal
	{
		EStrId_AddBasePro = 0,
		EStrId_RenewTime = 9711, // FB_StrDictionary 1 is ENTER_NEED_LEVEL
		EStrId_ShenBing = 2,
	}
}
