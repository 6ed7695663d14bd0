/*
 * Stores FB_JiLingMapBase rows; RowType returns typeof(FB_JiLingMapBase).
 */
namespace Shark
{
	public class FB_JiLingMapBaseProvider : FBProvider<FB_JiLingMapBaseProvider, FB_JiLingMapBase>
	{
	}
}
