// EMessageTips: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EMessageTips
	{
		public const int NameChangeError = 0;
		public const int NameChangeNoItem = 1;
		public const int NameChangeTheSame = 2;
		public const int NameChangeTheType = 3;
	}
}
