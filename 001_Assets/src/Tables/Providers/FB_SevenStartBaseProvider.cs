/*
 * Closes FBProvider over this class and FB_SevenStartBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SevenStartBaseProvider : FBProvider<FB_SevenStartBaseProvider, FB_SevenStartBase>
	{
	}
}
