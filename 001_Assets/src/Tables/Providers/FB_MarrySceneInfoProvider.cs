/*
 * Closes FBProvider over this class and FB_MarrySceneInfo; its body is empty.
 */
namespace Shark
{
	public class FB_MarrySceneInfoProvider : FBProvider<FB_MarrySceneInfoProvider, FB_MarrySceneInfo>
	{
	}
}
