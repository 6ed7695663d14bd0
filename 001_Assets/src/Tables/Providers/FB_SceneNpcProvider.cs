/*
 * Closes FBProvider over this class and FB_SceneNpc; its body is empty.
 */
namespace Shark
{
	public class FB_SceneNpcProvider : FBProvider<FB_SceneNpcProvider, FB_SceneNpc>
	{
	}
}
