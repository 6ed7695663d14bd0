// EArtifactSkill: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EArtifactSkill
	{
		First = 0,
		Fourth = 1,
		Second = 2,
		Third = 3,
		Max = 4,
	}
}
