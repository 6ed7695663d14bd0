/*
 * An empty subclass naming FBProvider for FB_ShenQiRenZhuType, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShenQiRenZhuTypeProvider : FBProvider<FB_ShenQiRenZhuTypeProvider, FB_ShenQiRenZhuType>
	{
	}
}
