/*
 * FB_CreatePlayer rows; unknown ids make GetDataById return null.
 */
namespace Shark
{
	public class FB_CreatePlayerProvider : FBProvider<FB_CreatePlayerProvider, FB_CreatePlayer>
	{
	}
}
