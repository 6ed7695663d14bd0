/*
 * Keeps FB_ActivityPray rows both in a list and in an id dictionary.
 */
namespace Shark
{
	public class FB_ActivityPrayProvider : FBProvider<FB_ActivityPrayProvider, FB_ActivityPray>
	{
	}
}
