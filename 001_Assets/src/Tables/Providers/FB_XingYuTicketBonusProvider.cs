/*
 * Subclasses FBProvider with itself and FB_XingYuTicketBonus as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYuTicketBonusProvider : FBProvider<FB_XingYuTicketBonusProvider, FB_XingYuTicketBonus>
	{
	}
}
