/*
 * Stores FB_DestinyBloodSkillDes rows; missing ids yield null.
 */
namespace Shark
{
	public class FB_DestinyBloodSkillDesProvider : FBProvider<FB_DestinyBloodSkillDesProvider, FB_DestinyBloodSkillDes>
	{
	}
}
