// PetSkillLevelUpLogic: partial class holding SYNC_ENUM, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class PetSkillLevelUpLogic
	{
		public enum SYNC_ENUM
		{
			PET = 0,
		}
	}
}
