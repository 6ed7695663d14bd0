/*
 * All behaviour for FB_MissionPuzzle comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MissionPuzzleProvider : FBProvider<FB_MissionPuzzleProvider, FB_MissionPuzzle>
	{
	}
}
