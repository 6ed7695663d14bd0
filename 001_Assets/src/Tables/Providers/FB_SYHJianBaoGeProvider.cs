/*
 * All behaviour for FB_SYHJianBaoGe comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SYHJianBaoGeProvider : FBProvider<FB_SYHJianBaoGeProvider, FB_SYHJianBaoGe>
	{
	}
}
