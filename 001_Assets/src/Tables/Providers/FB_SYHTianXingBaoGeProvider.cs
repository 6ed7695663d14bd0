/*
 * All behaviour for FB_SYHTianXingBaoGe comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SYHTianXingBaoGeProvider : FBProvider<FB_SYHTianXingBaoGeProvider, FB_SYHTianXingBaoGe>
	{
	}
}
