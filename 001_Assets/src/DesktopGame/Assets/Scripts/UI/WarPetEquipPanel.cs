// WarPetEquipPanel: partial class holding EShowType, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class WarPetEquipPanel
	{
		public enum EShowType
		{
			SkillPanel = 0,
			StrengthenPanel = 1,
			TacticsPanel = 2,
		}
	}
}
