// ERandGift: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: QQHall_20180828 (the number in its name); QQHall_20180829 (the number in its name).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

namespace Shark
{
	public enum ERandGift
	{
		QQHall_20180828 = 20180828,
		QQHall_20180829 = 20180829,
	}
}
