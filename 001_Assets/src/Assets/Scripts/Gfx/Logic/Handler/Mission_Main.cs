// Mission_Main: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class Mission_Main
	{
		public const int MISSION_ID_ZHAOCAI = 0;
	}
}
