/*
 * An empty subclass naming FBProvider for FB_PropertyIntro, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_PropertyIntroProvider : FBProvider<FB_PropertyIntroProvider, FB_PropertyIntro>
	{
	}
}
