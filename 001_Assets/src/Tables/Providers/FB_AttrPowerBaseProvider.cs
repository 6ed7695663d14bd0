/*
 * Stores FB_AttrPowerBase rows; Clear empties the dictionary and ListData together.
 */
namespace Shark
{
	public class FB_AttrPowerBaseProvider : FBProvider<FB_AttrPowerBaseProvider, FB_AttrPowerBase>
	{
	}
}
