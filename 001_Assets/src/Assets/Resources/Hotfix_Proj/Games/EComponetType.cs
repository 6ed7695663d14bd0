// EComponetType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EComponetType
	{
		Arm = 0,
		Foot = 1,
		Head = 2,
		Leg = 3,
		WeaponCount = 4,
		Wrist = 5,
	}
}
