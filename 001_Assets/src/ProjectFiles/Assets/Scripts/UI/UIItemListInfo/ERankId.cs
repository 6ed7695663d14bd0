// ERankId: enum, written from its uses in 1 file of the tree.
// KaiFuPaiHangRankTagInfo compares them with the 1-based place (i + 1): first 1, second 2, third 3.

namespace Shark
{
	public enum ERankId
	{
		ERankIdFirst = 1,
		ERankIdSecond = 2,
		ERankIdThird = 3,
	}
}
