/*
 * Keeps FB_IapGiftUI rows; Clear resets the id map and ListData.
 */
namespace Shark
{
	public class FB_IapGiftUIProvider : FBProvider<FB_IapGiftUIProvider, FB_IapGiftUI>
	{
	}
}
