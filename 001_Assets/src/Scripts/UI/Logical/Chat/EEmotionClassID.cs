// EEmotionClassID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EEmotionClassID
	{
		EmotionClass_Big = 0,
		EmotionClass_Steady = 1,
	}
}
