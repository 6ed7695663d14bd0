/*
 * FB_CharXingHun table; Clear empties both id map and ListData.
 */
namespace Shark
{
	public class FB_CharXingHunProvider : FBProvider<FB_CharXingHunProvider, FB_CharXingHun>
	{
	}
}
