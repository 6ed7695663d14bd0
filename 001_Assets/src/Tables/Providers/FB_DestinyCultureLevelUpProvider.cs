/*
 * FB_DestinyCultureLevelUp rows kept by id and in add order.
 */
namespace Shark
{
	public class FB_DestinyCultureLevelUpProvider : FBProvider<FB_DestinyCultureLevelUpProvider, FB_DestinyCultureLevelUp>
	{
	}
}
