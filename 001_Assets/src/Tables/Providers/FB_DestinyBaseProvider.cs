/*
 * Holds FB_DestinyBase rows; RowType returns typeof(FB_DestinyBase).
 */
namespace Shark
{
	public class FB_DestinyBaseProvider : FBProvider<FB_DestinyBaseProvider, FB_DestinyBase>
	{
	}
}
