/*
 * Subclasses FBProvider with itself and FB_VipHaoLi as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_VipHaoLiProvider : FBProvider<FB_VipHaoLiProvider, FB_VipHaoLi>
	{
	}
}
