/*
 * Closes FBProvider over this class and FB_SYHXianShiBox; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SYHXianShiBoxProvider : FBProvider<FB_SYHXianShiBoxProvider, FB_SYHXianShiBox>
	{
	}
}
