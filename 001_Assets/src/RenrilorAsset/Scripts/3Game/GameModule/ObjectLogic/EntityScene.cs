// EntityScene: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the guild's scene is 700 (FB_SceneClass 700, the scene CG_EnterGuildScene's answer enters).

namespace Shark
{
	public enum EntityScene
	{
		GuildScene = 700,
	}
}
