/*
 * Keeps FB_ItemGiftBase rows; duplicate ids stay twice in ListData.
 */
namespace Shark
{
	public class FB_ItemGiftBaseProvider : FBProvider<FB_ItemGiftBaseProvider, FB_ItemGiftBase>
	{
	}
}
