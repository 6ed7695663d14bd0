/*
 * An empty subclass naming FBProvider for FB_ShenWangLiLian, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShenWangLiLianProvider : FBProvider<FB_ShenWangLiLianProvider, FB_ShenWangLiLian>
	{
	}
}
