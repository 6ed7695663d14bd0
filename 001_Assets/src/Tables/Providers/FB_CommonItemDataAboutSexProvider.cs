/*
 * Keeps FB_CommonItemDataAboutSex rows; GetData exposes the live dictionary.
 */
namespace Shark
{
	public class FB_CommonItemDataAboutSexProvider : FBProvider<FB_CommonItemDataAboutSexProvider, FB_CommonItemDataAboutSex>
	{
	}
}
