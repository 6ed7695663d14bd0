/*
 * Closes FBProvider over this class and FB_ShenQiRenZhuClass; its body is empty.
 */
namespace Shark
{
	public class FB_ShenQiRenZhuClassProvider : FBProvider<FB_ShenQiRenZhuClassProvider, FB_ShenQiRenZhuClass>
	{
	}
}
