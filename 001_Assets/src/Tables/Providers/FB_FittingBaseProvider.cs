/*
 * Keeps FB_FittingBase rows via the provider's static Instance.
 */
namespace Shark
{
	public class FB_FittingBaseProvider : FBProvider<FB_FittingBaseProvider, FB_FittingBase>
	{
	}
}
