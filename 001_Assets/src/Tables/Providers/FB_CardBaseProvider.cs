/*
 * FB_CardBase rows; a repeated id keeps the newer row for lookups.
 */
namespace Shark
{
	public class FB_CardBaseProvider : FBProvider<FB_CardBaseProvider, FB_CardBase>
	{
	}
}
