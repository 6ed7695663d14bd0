/*
 * Keeps FB_DestinyObjParams rows; a repeated id overwrites its lookup entry.
 */
namespace Shark
{
	public class FB_DestinyObjParamsProvider : FBProvider<FB_DestinyObjParamsProvider, FB_DestinyObjParams>
	{
	}
}
