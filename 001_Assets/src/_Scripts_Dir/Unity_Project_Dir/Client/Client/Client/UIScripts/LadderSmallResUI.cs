// LadderSmallResUI: partial class holding GameObjEnum, LabelEnum, SpriteEnum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class LadderSmallResUI
	{
		public enum GameObjEnum
		{
			DrawResEffect = 0,
			LoseResEffect = 1,
			LoseUIBg = 2,
			ResultEffectRoot = 3,
			WinResEffect = 4,
			WinUIBg = 5,
		}

		public enum LabelEnum
		{
			CountTime = 0,
			Round1Label = 1,
			Round2Label = 2,
			Round3Label = 3,
		}

		public enum SpriteEnum
		{
			Round1 = 0,
			Round2 = 1,
			Round3 = 2,
		}
	}
}
