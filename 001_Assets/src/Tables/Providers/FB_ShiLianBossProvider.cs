/*
 * All behaviour for FB_ShiLianBoss comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_ShiLianBossProvider : FBProvider<FB_ShiLianBossProvider, FB_ShiLianBoss>
	{
	}
}
