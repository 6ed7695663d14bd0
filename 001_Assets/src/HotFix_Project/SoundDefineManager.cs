// SoundDefineManager: partial class holding EType, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class SoundDefineManager
	{
		public static class EType
		{
			public const int ScenarioGoBattleBtn = 0;
			public const int SubFunctionbtn = 1;
		}
	}
}
