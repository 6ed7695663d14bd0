/*
 * FB_EternalTreasure table; unknown ids make GetDataById return null.
 */
namespace Shark
{
	public class FB_EternalTreasureProvider : FBProvider<FB_EternalTreasureProvider, FB_EternalTreasure>
	{
	}
}
