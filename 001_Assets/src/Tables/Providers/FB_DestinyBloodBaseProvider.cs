/*
 * FB_DestinyBloodBase table; AddRow casts each object to FB_DestinyBloodBase.
 */
namespace Shark
{
	public class FB_DestinyBloodBaseProvider : FBProvider<FB_DestinyBloodBaseProvider, FB_DestinyBloodBase>
	{
	}
}
