/*
 * An empty subclass naming FBProvider for FB_SYHXianShiQiangGou, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHXianShiQiangGouProvider : FBProvider<FB_SYHXianShiQiangGouProvider, FB_SYHXianShiQiangGou>
	{
	}
}
