// LayerDefine: static class of constants (the code hands its members to int parameters and compares them with ints), written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class LayerDefine
	{
		public const int UI_ALL = 0;
	}
}
