// KneadFaceRootType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum KneadFaceRootType
	{
		FaceRoot = 0,
		HairRoot = 1,
		MakeUpRoot = 2,
		PrefabRoot = 3,
	}
}
