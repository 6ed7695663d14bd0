// SpecialCurrencyType: enum, written from its uses in 1 file of the tree.
// MY_LADDER_MISSION_TITLT is the UI id TipLadderMission titles itself with: its own window, EUIType.LadderMissionUI.

namespace Shark
{
	public enum SpecialCurrencyType
	{
		MY_LADDER_MISSION_TITLT = UIInfo.LadderMissionUI,
	}
}
