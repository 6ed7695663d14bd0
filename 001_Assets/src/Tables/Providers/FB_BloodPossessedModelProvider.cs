/*
 * Keeps FB_BloodPossessedModel rows; no members added to FBProvider.
 */
namespace Shark
{
	public class FB_BloodPossessedModelProvider : FBProvider<FB_BloodPossessedModelProvider, FB_BloodPossessedModel>
	{
	}
}
