/*
 * Closes FBProvider over this class and FB_LevelSealBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_LevelSealBaseProvider : FBProvider<FB_LevelSealBaseProvider, FB_LevelSealBase>
	{
	}
}
