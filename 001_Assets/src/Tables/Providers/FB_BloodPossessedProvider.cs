/*
 * FB_BloodPossessed table; long ids are cast to int for lookup.
 */
namespace Shark
{
	public class FB_BloodPossessedProvider : FBProvider<FB_BloodPossessedProvider, FB_BloodPossessed>
	{
	}
}
