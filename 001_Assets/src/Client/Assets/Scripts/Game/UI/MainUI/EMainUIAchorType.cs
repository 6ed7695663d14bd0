// EMainUIAchorType: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EMainUIAchorType
	{
		Type_Bottom = 0,
		Type_BottomLeft = 1,
		TYpe_BottomRight = 2,
		Type_Center = 3,
		Type_Left = 4,
		Type_Top = 5,
		Type_TopLeft = 6,
		Type_TopRight = 7,
	}
}
