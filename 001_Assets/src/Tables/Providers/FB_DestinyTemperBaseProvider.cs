/*
 * Holds FB_DestinyTemperBase rows; no members added to the base.
 */
namespace Shark
{
	public class FB_DestinyTemperBaseProvider : FBProvider<FB_DestinyTemperBaseProvider, FB_DestinyTemperBase>
	{
	}
}
