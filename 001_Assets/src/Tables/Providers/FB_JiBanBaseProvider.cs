/*
 * Stores FB_JiBanBase rows; Clear empties both collections before refilling.
 */
namespace Shark
{
	public class FB_JiBanBaseProvider : FBProvider<FB_JiBanBaseProvider, FB_JiBanBase>
	{
	}
}
