/*
 * FB_GoldenBadgeBase table; GetDataById returns null for absent ids.
 */
namespace Shark
{
	public class FB_GoldenBadgeBaseProvider : FBProvider<FB_GoldenBadgeBaseProvider, FB_GoldenBadgeBase>
	{
	}
}
