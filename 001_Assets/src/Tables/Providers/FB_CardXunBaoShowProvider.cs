/*
 * Keeps FB_CardXunBaoShow rows; lookup of an unknown id returns null.
 */
namespace Shark
{
	public class FB_CardXunBaoShowProvider : FBProvider<FB_CardXunBaoShowProvider, FB_CardXunBaoShow>
	{
	}
}
