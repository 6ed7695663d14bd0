// EArtifactSprite: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EArtifactSprite
	{
		ArtifactActived = 0,
		BGLCurExp = 1,
		LadderIcon = 2,
		RenZhuArtifactActived = 3,
		RenZhuBGLCurExp = 4,
		RenZhuSkillIcon = 5,
		SkillIcon = 6,
	}
}
