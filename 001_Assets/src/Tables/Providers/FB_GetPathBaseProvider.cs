/*
 * FB_GetPathBase rows; a repeated id replaces the earlier lookup entry.
 */
namespace Shark
{
	public class FB_GetPathBaseProvider : FBProvider<FB_GetPathBaseProvider, FB_GetPathBase>
	{
	}
}
