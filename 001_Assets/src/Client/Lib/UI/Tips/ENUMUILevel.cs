// ENUMUILevel: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ENUMUILevel
	{
		public const int Tips = 0;
		public const int Tips116 = 1;
		public const int Tips237 = 2;
		public const int Warehouse = 3;
	}
}
