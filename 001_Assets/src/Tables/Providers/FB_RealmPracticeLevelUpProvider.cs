/*
 * An empty subclass naming FBProvider for FB_RealmPracticeLevelUp, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_RealmPracticeLevelUpProvider : FBProvider<FB_RealmPracticeLevelUpProvider, FB_RealmPracticeLevelUp>
	{
	}
}
