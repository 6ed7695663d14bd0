/*
 * An empty subclass naming FBProvider for FB_JuLingCSbase, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_JuLingCSbaseProvider : FBProvider<FB_JuLingCSbaseProvider, FB_JuLingCSbase>
	{
	}
}
