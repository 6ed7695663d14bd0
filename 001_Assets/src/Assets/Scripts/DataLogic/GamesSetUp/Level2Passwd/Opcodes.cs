// Opcodes: static class of constants and nested types, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class Opcodes
	{
		public enum ELV2PWD_TYPE
		{
			ELV2PWD_TYPE_CANCEL = 0,
			ELV2PWD_TYPE_CHANGE_PWD = 1,
			ELV2PWD_TYPE_FORCECANCEL_ASK = 2,
		}
	}
}
