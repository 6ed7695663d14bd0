// KneadFaceDataType: enum, written from its uses in 6 files of the tree.
// Prefab, Hair and MakeUp are fixed by the ranges KneadFaceSelectItemCtr reads (1..99 a preset, 101..199 a hair,
// MakeUp + 50, + 100 ... its five kinds); the others are only ordered (as their names suggest).

namespace Shark
{
	public enum KneadFaceDataType
	{
		Cloth = 0,
		Face = 1,
		Face_Brow_Position = 2,
		Face_Brow_Shape = 3,
		Face_Eye_Distance = 4,
		Face_Eye_Down = 5,
		Face_Eye_In = 6,
		Face_Eye_Out = 7,
		Face_Eye_Position = 8,
		Face_Eye_PupilScale = 9,
		Face_Eye_Up = 10,
		Face_Face_ChinPosition = 11,
		Face_Face_ChinRaise = 12,
		Face_Face_ChinScale = 13,
		Face_Face_FaceScale = 14,
		Face_Mouth_Hight = 15,
		Face_Mouth_Ply = 16,
		Face_Mouth_Position = 17,
		Face_Mouth_Width = 18,
		Face_Nose_Base_Height = 19,
		Face_Nose_Height = 20,
		Face_Nose_Position = 21,
		Face_Nose_Scale = 22,
		Hair = 100,
		MakeUp = 200,
		Prefab = 0,
	}
}
