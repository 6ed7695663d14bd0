/*
 * FB_HuLingBase rows reached through the static Instance.
 */
namespace Shark
{
	public class FB_HuLingBaseProvider : FBProvider<FB_HuLingBaseProvider, FB_HuLingBase>
	{
	}
}
