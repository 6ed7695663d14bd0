/*
 * Closes FBProvider over this class and FB_LingBaoType; it adds no members of its own.
 */
namespace Shark
{
	public class FB_LingBaoTypeProvider : FBProvider<FB_LingBaoTypeProvider, FB_LingBaoType>
	{
	}
}
