/*
 * Five activity identifiers with implicit values 0 to 4; reordering renumbers them.
 */
namespace Shark
{
	public enum FB_ActivityID
	{
		Guild_BanQuan,
		Guild_Combat,
		Guild_Competition,
		VIP_Event,
		ZHONGQIU_QUARTERFINAL,
	}
}
