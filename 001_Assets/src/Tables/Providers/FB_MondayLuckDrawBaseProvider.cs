/*
 * Closes FBProvider over this class and FB_MondayLuckDrawBase; its body is empty.
 */
namespace Shark
{
	public class FB_MondayLuckDrawBaseProvider : FBProvider<FB_MondayLuckDrawBaseProvider, FB_MondayLuckDrawBase>
	{
	}
}
