/*
 * An empty subclass naming FBProvider for FB_SYHFestivalMonster, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHFestivalMonsterProvider : FBProvider<FB_SYHFestivalMonsterProvider, FB_SYHFestivalMonster>
	{
	}
}
