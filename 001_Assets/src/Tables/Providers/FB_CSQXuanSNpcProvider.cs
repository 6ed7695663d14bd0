/*
 * Keeps FB_CSQXuanSNpc rows; Clear wipes both id map and list.
 */
namespace Shark
{
	public class FB_CSQXuanSNpcProvider : FBProvider<FB_CSQXuanSNpcProvider, FB_CSQXuanSNpc>
	{
	}
}
