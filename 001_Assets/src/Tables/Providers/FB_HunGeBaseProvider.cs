/*
 * Stores FB_HunGeBase rows; GetDataById returns null for absent ids.
 */
namespace Shark
{
	public class FB_HunGeBaseProvider : FBProvider<FB_HunGeBaseProvider, FB_HunGeBase>
	{
	}
}
