/*
 * Stores FB_GuildFoodBox rows; RowType reports FB_GuildFoodBox.
 */
namespace Shark
{
	public class FB_GuildFoodBoxProvider : FBProvider<FB_GuildFoodBoxProvider, FB_GuildFoodBox>
	{
	}
}
