/*
 * Keeps FB_JiLingDecompose rows; GetData exposes the live dictionary.
 */
namespace Shark
{
	public class FB_JiLingDecomposeProvider : FBProvider<FB_JiLingDecomposeProvider, FB_JiLingDecompose>
	{
	}
}
