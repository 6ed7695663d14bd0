/*
 * Subclasses FBProvider with itself and FB_ZhuangBeiXunBao as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_ZhuangBeiXunBaoProvider : FBProvider<FB_ZhuangBeiXunBaoProvider, FB_ZhuangBeiXunBao>
	{
	}
}
