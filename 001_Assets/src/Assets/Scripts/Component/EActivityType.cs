// EActivityType: enum written from its uses in the 2 files that name it outside the activity UI classes (which keep private enums
// of the same name with other members). No value is fixed by the code: the members are only ordered (by name).

namespace Shark
{
	public enum EActivityType
	{
		eJuLing = 0,
		RefineForce = 1,
	}
}
