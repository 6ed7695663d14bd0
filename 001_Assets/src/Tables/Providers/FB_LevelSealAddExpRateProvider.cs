/*
 * An empty subclass naming FBProvider for FB_LevelSealAddExpRate, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_LevelSealAddExpRateProvider : FBProvider<FB_LevelSealAddExpRateProvider, FB_LevelSealAddExpRate>
	{
	}
}
