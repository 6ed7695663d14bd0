/*
 * Subclasses FBProvider with itself and FB_ZhongShenDian as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_ZhongShenDianProvider : FBProvider<FB_ZhongShenDianProvider, FB_ZhongShenDian>
	{
	}
}
