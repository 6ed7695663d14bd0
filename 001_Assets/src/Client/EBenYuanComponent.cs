// EBenYuanComponent: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EBenYuanComponent
	{
		BYComponent_None = 0,
		Black = 1,
		Bluelight = 2,
		BYComponent_Breakdown = 3,
		BYComponent_Control = 4,
		BYComponent_Fire = 5,
		BYComponent_Freeze = 6,
		BYComponent_Lighening = 7,
		BYComponent_Thunder = 8,
		BYComponent_Wind = 9,
		Empty = 10,
		Green = 11,
		Greenlight = 12,
		Lightseal = 13,
		Purple = 14,
		Yellow = 15,
		Max = 16,
		BYComponent_Max = 17,
	}
}
