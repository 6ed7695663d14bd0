// ESceneQualityType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESceneQualityType
	{
		Hight = 0,
		Low = 1,
		Middle = 2,
		UltraHigh = 3,
	}
}
