// EArtifactButton: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EArtifactButton
	{
		BGLGotoCopySceneBtn = 0,
		DesBGLAddVipBtn = 1,
		DescLevelUpBtn = 2,
		DesGotoCopySceneBtn = 3,
		LeftBtn = 4,
		LevelUpButton = 5,
		LevelUpTabBtn = 6,
		PrivilegeBtn = 7,
		RightBtn = 8,
	}
}
