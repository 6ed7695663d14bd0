// WelfareActivityUILoic: partial class holding Class, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class WelfareActivityUILoic
	{
		public enum Class
		{
			ActivityCenter = 0,
			DianQuanShop = 1,
			GiftBack = 2,
			Power = 3,
			RetrieveResources = 4,
			VipCard = 5,
		}
	}
}
