/*
 * Stores FB_GoldCopyAward rows; GetData returns the dictionary AddRow fills.
 */
namespace Shark
{
	public class FB_GoldCopyAwardProvider : FBProvider<FB_GoldCopyAwardProvider, FB_GoldCopyAward>
	{
	}
}
