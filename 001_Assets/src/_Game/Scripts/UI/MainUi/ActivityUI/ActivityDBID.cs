// ActivityDBID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ActivityDBID
	{
		ChiJiMatchActivity = 63, // FB_ActivityBase 63: the chiji activity of ActivityUtils.IsChiJiActivityTime
	}
}
