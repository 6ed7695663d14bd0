/*
 * Closes FBProvider over this class and FB_LevelExp; its body is empty.
 */
namespace Shark
{
	public class FB_LevelExpProvider : FBProvider<FB_LevelExpProvider, FB_LevelExp>
	{
	}
}
