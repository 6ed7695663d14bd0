/*
 * An empty subclass naming FBProvider for FB_ShakeCamera, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_ShakeCameraProvider : FBProvider<FB_ShakeCameraProvider, FB_ShakeCamera>
	{
	}
}
