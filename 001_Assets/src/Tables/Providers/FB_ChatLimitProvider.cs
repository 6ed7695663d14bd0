/*
 * Stores FB_ChatLimit rows; long ids are cast to int before lookup.
 */
namespace Shark
{
	public class FB_ChatLimitProvider : FBProvider<FB_ChatLimitProvider, FB_ChatLimit>
	{
	}
}
