/*
 * All behaviour for FB_SYHXianYuShengHuiBase comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_SYHXianYuShengHuiBaseProvider : FBProvider<FB_SYHXianYuShengHuiBaseProvider, FB_SYHXianYuShengHuiBase>
	{
	}
}
