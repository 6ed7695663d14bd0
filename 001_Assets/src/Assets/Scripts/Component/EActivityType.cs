// EActivityType: enum written from its uses in the 2 files that name it outside the activity UI classes (which keep private enums
// of the same name with other members). eJuLing is the JuLing tower's activity row (UIType.eUIType_JuLingData, FB_ActivityBase 1015); RefineForce is only ordered.

namespace Shark
{
	public enum EActivityType
	{
		eJuLing = 1015,
		RefineForce = 1,
	}
}
