/*
 * Stores FB_HuanJingJiBan rows; lookups of unknown ids return null.
 */
namespace Shark
{
	public class FB_HuanJingJiBanProvider : FBProvider<FB_HuanJingJiBanProvider, FB_HuanJingJiBan>
	{
	}
}
