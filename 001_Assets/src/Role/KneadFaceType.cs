// KneadFaceType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum KneadFaceType
	{
		Face = 0,
		Face_Brow = 1,
		Face_Eye = 2,
		Face_Face = 3,
		Face_Mouth = 4,
		Face_Nose = 5,
		Hair = 6,
		Hair_Hair = 7,
		MakeUp = 8,
		MakeUp_Brow = 9,
		MakeUp_Eye = 10,
		MakeUp_Mouth = 11,
		MakeUp_PupilColor = 12,
		MakeUp_Tattoo = 13,
		Prefab = 14,
		Prefab_Prefab = 15,
	}
}
