// KneadFaceType: enum, written from its uses in 2 files of the tree.
// Values fixed by the ranges KneadFaceItemCtr.KneadFaceTypeID reads (a side-tab button's parent: 3..7 the face, 9 the
// hair, above 10 the make-up) and by KneadFaceUILogic.Init, which numbers a tab's buttons tab + 1, + 2 ... in the order
// of its content boards (Awake's [1..5] eye, brow, mouth, nose, face; [6] hair; [7..11] pupil colour, eye, brow, mouth,
// tattoo); the preset tab has no side buttons.

namespace Shark
{
	public enum KneadFaceType
	{
		Prefab = 0,
		Prefab_Prefab = 1,
		Face = 2,
		Face_Eye = 3,
		Face_Brow = 4,
		Face_Mouth = 5,
		Face_Nose = 6,
		Face_Face = 7,
		Hair = 8,
		Hair_Hair = 9,
		MakeUp = 10,
		MakeUp_PupilColor = 11,
		MakeUp_Eye = 12,
		MakeUp_Brow = 13,
		MakeUp_Mouth = 14,
		MakeUp_Tattoo = 15,
	}
}
