/*
 * Stores FB_CopySceneMoNengFeiXu rows through its own static Instance.
 */
namespace Shark
{
	public class FB_CopySceneMoNengFeiXuProvider : FBProvider<FB_CopySceneMoNengFeiXuProvider, FB_CopySceneMoNengFeiXu>
	{
	}
}
