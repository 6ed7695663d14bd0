// ECopySceneId: enum, written from its uses in 1 file of the tree.
// The towers' copy scenes, the FB_CopySceneLimit rows JuLingCopySceneEnterPanel reads for them (1101 attack, 1131 defence).

namespace Shark
{
	public enum ECopySceneId
	{
		JuLingAtt = 1101,
		JuLingDef = 1131,
	}
}
