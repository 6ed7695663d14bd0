/*
 * Keeps FB_ClientStoryTable rows; missing ids give null on lookup.
 */
namespace Shark
{
	public class FB_ClientStoryTableProvider : FBProvider<FB_ClientStoryTableProvider, FB_ClientStoryTable>
	{
	}
}
